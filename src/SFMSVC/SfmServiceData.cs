#pragma warning disable 1591

namespace SFMSVC {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://talrotro.com/schemas/sfmsvc", IsNullable=false)]
    public class Request {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("command", typeof(rqCommand))]
        [System.Xml.Serialization.XmlElementAttribute("getFirmListing", typeof(rqGetFirmListing))]
        [System.Xml.Serialization.XmlElementAttribute("getMainListing", typeof(rqGetMainListing))]
        [System.Xml.Serialization.XmlElementAttribute("getSharedFolderListing", typeof(rqGetSharedFolderListing))]
        [System.Xml.Serialization.XmlElementAttribute("search", typeof(rqSearchBeam1))]
        [System.Xml.Serialization.XmlElementAttribute("sfm", typeof(rqSfm))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqCommand {
        
        private string funcField;
        
        private string tailField;
        
        private UserInfo viewerField;
        
        private CommandRecipient emulatingTargetField;
        
        /// <remarks/>
        public string func {
            get {
                return this.funcField;
            }
            set {
                this.funcField = value;
            }
        }
        
        /// <remarks/>
        public string tail {
            get {
                return this.tailField;
            }
            set {
                this.tailField = value;
            }
        }
        
        /// <remarks/>
        public UserInfo viewer {
            get {
                return this.viewerField;
            }
            set {
                this.viewerField = value;
            }
        }
        
        /// <remarks/>
        public CommandRecipient emulatingTarget {
            get {
                return this.emulatingTargetField;
            }
            set {
                this.emulatingTargetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class UiEntryFlat {
        
        private string nameField;
        
        private UiEntryId uiEntryIdField;
        
        private UiEntryId parentField;
        
        private EntryType uiEntryTypeField;
        
        private FileType fileTypeField;
        
        private string fileSuffixNameField;
        
        private int fileSizeField;
        
        private int createdField;
        
        private int modifiedField;
        
        private FullName modifierNameField;
        
        private int accessedField;
        
        private ulong revisionIdField;
        
        private PermissionType permissionTypeField;
        
        private PermissionType parentPermissionTypeField;
        
        private int permissionGrantedField;
        
        private FullName permissionGrantedByField;
        
        private bool isSharedField;
        
        private bool isTrashField;
        
        private string pathNameField;
        
        private string centeraAccessorField;
        
        private EntityType viewEntityTypeField;
        
        private bool viewEntityTypeFieldSpecified;
        
        private int fileTypeIdField;
        
        private bool fileTypeIdFieldSpecified;
        
        private bool hasSubFolderField;
        
        private bool hasSubFolderFieldSpecified;
        
        private bool nonEmptyFolderField;
        
        private bool nonEmptyFolderFieldSpecified;
        
        private string treeTypeField;
        
        private string parentPathField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public UiEntryId uiEntryId {
            get {
                return this.uiEntryIdField;
            }
            set {
                this.uiEntryIdField = value;
            }
        }
        
        /// <remarks/>
        public UiEntryId parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        /// <remarks/>
        public EntryType uiEntryType {
            get {
                return this.uiEntryTypeField;
            }
            set {
                this.uiEntryTypeField = value;
            }
        }
        
        /// <remarks/>
        public FileType fileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        /// <remarks/>
        public string fileSuffixName {
            get {
                return this.fileSuffixNameField;
            }
            set {
                this.fileSuffixNameField = value;
            }
        }
        
        /// <remarks/>
        public int fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        public int created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        /// <remarks/>
        public int modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        /// <remarks/>
        public FullName modifierName {
            get {
                return this.modifierNameField;
            }
            set {
                this.modifierNameField = value;
            }
        }
        
        /// <remarks/>
        public int accessed {
            get {
                return this.accessedField;
            }
            set {
                this.accessedField = value;
            }
        }
        
        /// <remarks/>
        public ulong revisionId {
            get {
                return this.revisionIdField;
            }
            set {
                this.revisionIdField = value;
            }
        }
        
        /// <remarks/>
        public PermissionType permissionType {
            get {
                return this.permissionTypeField;
            }
            set {
                this.permissionTypeField = value;
            }
        }
        
        /// <remarks/>
        public PermissionType parentPermissionType {
            get {
                return this.parentPermissionTypeField;
            }
            set {
                this.parentPermissionTypeField = value;
            }
        }
        
        /// <remarks/>
        public int permissionGranted {
            get {
                return this.permissionGrantedField;
            }
            set {
                this.permissionGrantedField = value;
            }
        }
        
        /// <remarks/>
        public FullName permissionGrantedBy {
            get {
                return this.permissionGrantedByField;
            }
            set {
                this.permissionGrantedByField = value;
            }
        }
        
        /// <remarks/>
        public bool isShared {
            get {
                return this.isSharedField;
            }
            set {
                this.isSharedField = value;
            }
        }
        
        /// <remarks/>
        public bool isTrash {
            get {
                return this.isTrashField;
            }
            set {
                this.isTrashField = value;
            }
        }
        
        /// <remarks/>
        public string pathName {
            get {
                return this.pathNameField;
            }
            set {
                this.pathNameField = value;
            }
        }
        
        /// <remarks/>
        public string centeraAccessor {
            get {
                return this.centeraAccessorField;
            }
            set {
                this.centeraAccessorField = value;
            }
        }
        
        /// <remarks/>
        public EntityType viewEntityType {
            get {
                return this.viewEntityTypeField;
            }
            set {
                this.viewEntityTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewEntityTypeSpecified {
            get {
                return this.viewEntityTypeFieldSpecified;
            }
            set {
                this.viewEntityTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int fileTypeId {
            get {
                return this.fileTypeIdField;
            }
            set {
                this.fileTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileTypeIdSpecified {
            get {
                return this.fileTypeIdFieldSpecified;
            }
            set {
                this.fileTypeIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool hasSubFolder {
            get {
                return this.hasSubFolderField;
            }
            set {
                this.hasSubFolderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSubFolderSpecified {
            get {
                return this.hasSubFolderFieldSpecified;
            }
            set {
                this.hasSubFolderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nonEmptyFolder {
            get {
                return this.nonEmptyFolderField;
            }
            set {
                this.nonEmptyFolderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonEmptyFolderSpecified {
            get {
                return this.nonEmptyFolderFieldSpecified;
            }
            set {
                this.nonEmptyFolderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string treeType {
            get {
                return this.treeTypeField;
            }
            set {
                this.treeTypeField = value;
            }
        }
        
        /// <remarks/>
        public string parentPath {
            get {
                return this.parentPathField;
            }
            set {
                this.parentPathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rsUiEntryListFlat {
        
        private UiEntryFlat[] uiEntriesField;
        
        private Preferences preferencesField;
        
        private bool hasInboxContentsField;
        
        private bool hasInboxContentsFieldSpecified;
        
        private Capabilities capabilitiesField;
        
        private UiEntry uiEntryField;
        
        private int inboxCountField;
        
        private bool inboxCountFieldSpecified;
        
        private int inboxCountSinceLastField;
        
        private bool inboxCountSinceLastFieldSpecified;
        
        private TailParsed tailParsedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uiEntries")]
        public UiEntryFlat[] uiEntries {
            get {
                return this.uiEntriesField;
            }
            set {
                this.uiEntriesField = value;
            }
        }
        
        /// <remarks/>
        public Preferences preferences {
            get {
                return this.preferencesField;
            }
            set {
                this.preferencesField = value;
            }
        }
        
        /// <remarks/>
        public bool hasInboxContents {
            get {
                return this.hasInboxContentsField;
            }
            set {
                this.hasInboxContentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasInboxContentsSpecified {
            get {
                return this.hasInboxContentsFieldSpecified;
            }
            set {
                this.hasInboxContentsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Capabilities capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        /// <remarks/>
        public UiEntry uiEntry {
            get {
                return this.uiEntryField;
            }
            set {
                this.uiEntryField = value;
            }
        }
        
        /// <remarks/>
        public int inboxCount {
            get {
                return this.inboxCountField;
            }
            set {
                this.inboxCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inboxCountSpecified {
            get {
                return this.inboxCountFieldSpecified;
            }
            set {
                this.inboxCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int inboxCountSinceLast {
            get {
                return this.inboxCountSinceLastField;
            }
            set {
                this.inboxCountSinceLastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inboxCountSinceLastSpecified {
            get {
                return this.inboxCountSinceLastFieldSpecified;
            }
            set {
                this.inboxCountSinceLastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public TailParsed tailParsed {
            get {
                return this.tailParsedField;
            }
            set {
                this.tailParsedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class Preferences {
        
        private int lastAccessField;
        
        private InboxPreference inboxPreferenceField;
        
        private ColumnsPreference columnsField;
        
        private ColumnSize[] columnSizesField;
        
        private string[] recentFoldersField;
        
        private ColumnSorting columnSortingField;
        
        private int columnZoomField;
        
        private bool columnZoomFieldSpecified;
        
        private bool showSidePanelField;
        
        private bool showSidePanelFieldSpecified;
        
        private bool enableNotificationField;
        
        private bool enableNotificationFieldSpecified;
        
        private ShowLpPopup showLpPopupField;
        
        private bool showLpPopupFieldSpecified;
        
        private bool enableRevisionUpdateNotificationField;
        
        private bool enableRevisionUpdateNotificationFieldSpecified;
        
        /// <remarks/>
        public int lastAccess {
            get {
                return this.lastAccessField;
            }
            set {
                this.lastAccessField = value;
            }
        }
        
        /// <remarks/>
        public InboxPreference inboxPreference {
            get {
                return this.inboxPreferenceField;
            }
            set {
                this.inboxPreferenceField = value;
            }
        }
        
        /// <remarks/>
        public ColumnsPreference columns {
            get {
                return this.columnsField;
            }
            set {
                this.columnsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("sizes", IsNullable=false)]
        public ColumnSize[] columnSizes {
            get {
                return this.columnSizesField;
            }
            set {
                this.columnSizesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("folders", IsNullable=false)]
        public string[] recentFolders {
            get {
                return this.recentFoldersField;
            }
            set {
                this.recentFoldersField = value;
            }
        }
        
        /// <remarks/>
        public ColumnSorting columnSorting {
            get {
                return this.columnSortingField;
            }
            set {
                this.columnSortingField = value;
            }
        }
        
        /// <remarks/>
        public int columnZoom {
            get {
                return this.columnZoomField;
            }
            set {
                this.columnZoomField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool columnZoomSpecified {
            get {
                return this.columnZoomFieldSpecified;
            }
            set {
                this.columnZoomFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool showSidePanel {
            get {
                return this.showSidePanelField;
            }
            set {
                this.showSidePanelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showSidePanelSpecified {
            get {
                return this.showSidePanelFieldSpecified;
            }
            set {
                this.showSidePanelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool enableNotification {
            get {
                return this.enableNotificationField;
            }
            set {
                this.enableNotificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableNotificationSpecified {
            get {
                return this.enableNotificationFieldSpecified;
            }
            set {
                this.enableNotificationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ShowLpPopup showLpPopup {
            get {
                return this.showLpPopupField;
            }
            set {
                this.showLpPopupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool showLpPopupSpecified {
            get {
                return this.showLpPopupFieldSpecified;
            }
            set {
                this.showLpPopupFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool enableRevisionUpdateNotification {
            get {
                return this.enableRevisionUpdateNotificationField;
            }
            set {
                this.enableRevisionUpdateNotificationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableRevisionUpdateNotificationSpecified {
            get {
                return this.enableRevisionUpdateNotificationFieldSpecified;
            }
            set {
                this.enableRevisionUpdateNotificationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class Capabilities {
        
        private bool canContributeMortgageCashflowField;
        
        private bool canContributeMortgagePrepaymentField;
        
        private bool canAttachFileToDrqsField;
        
        private bool canPfmField;
        
        private bool canDownloadField;
        
        private bool canShareField;
        
        private bool canMsgField;
        
        public Capabilities() {
            this.canAttachFileToDrqsField = false;
            this.canPfmField = false;
            this.canDownloadField = false;
            this.canShareField = false;
            this.canMsgField = false;
        }
        
        /// <remarks/>
        public bool canContributeMortgageCashflow {
            get {
                return this.canContributeMortgageCashflowField;
            }
            set {
                this.canContributeMortgageCashflowField = value;
            }
        }
        
        /// <remarks/>
        public bool canContributeMortgagePrepayment {
            get {
                return this.canContributeMortgagePrepaymentField;
            }
            set {
                this.canContributeMortgagePrepaymentField = value;
            }
        }
        
        /// <remarks/>
        public bool canAttachFileToDrqs {
            get {
                return this.canAttachFileToDrqsField;
            }
            set {
                this.canAttachFileToDrqsField = value;
            }
        }
        
        /// <remarks/>
        public bool canPfm {
            get {
                return this.canPfmField;
            }
            set {
                this.canPfmField = value;
            }
        }
        
        /// <remarks/>
        public bool canDownload {
            get {
                return this.canDownloadField;
            }
            set {
                this.canDownloadField = value;
            }
        }
        
        /// <remarks/>
        public bool canShare {
            get {
                return this.canShareField;
            }
            set {
                this.canShareField = value;
            }
        }
        
        /// <remarks/>
        public bool canMsg {
            get {
                return this.canMsgField;
            }
            set {
                this.canMsgField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class UiEntry {
        
        private string nameField;
        
        private UiEntryId uiEntryIdField;
        
        private UiEntryId parentField;
        
        private EntryType uiEntryTypeField;
        
        private FileType fileTypeField;
        
        private string fileSuffixNameField;
        
        private int fileSizeField;
        
        private int createdField;
        
        private int modifiedField;
        
        private FullName modifierNameField;
        
        private int accessedField;
        
        private ulong revisionIdField;
        
        private PermissionType[] permissionTypesField;
        
        private int permissionGrantedField;
        
        private FullName permissionGrantedByField;
        
        private bool isSharedField;
        
        private bool isTrashField;
        
        private string pathNameField;
        
        private string centeraAccessorField;
        
        private EntityType viewEntityTypeField;
        
        private bool viewEntityTypeFieldSpecified;
        
        private int fileTypeIdField;
        
        private bool fileTypeIdFieldSpecified;
        
        private bool hasSubFolderField;
        
        private bool hasSubFolderFieldSpecified;
        
        private bool nonEmptyFolderField;
        
        private bool nonEmptyFolderFieldSpecified;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public UiEntryId uiEntryId {
            get {
                return this.uiEntryIdField;
            }
            set {
                this.uiEntryIdField = value;
            }
        }
        
        /// <remarks/>
        public UiEntryId parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        /// <remarks/>
        public EntryType uiEntryType {
            get {
                return this.uiEntryTypeField;
            }
            set {
                this.uiEntryTypeField = value;
            }
        }
        
        /// <remarks/>
        public FileType fileType {
            get {
                return this.fileTypeField;
            }
            set {
                this.fileTypeField = value;
            }
        }
        
        /// <remarks/>
        public string fileSuffixName {
            get {
                return this.fileSuffixNameField;
            }
            set {
                this.fileSuffixNameField = value;
            }
        }
        
        /// <remarks/>
        public int fileSize {
            get {
                return this.fileSizeField;
            }
            set {
                this.fileSizeField = value;
            }
        }
        
        /// <remarks/>
        public int created {
            get {
                return this.createdField;
            }
            set {
                this.createdField = value;
            }
        }
        
        /// <remarks/>
        public int modified {
            get {
                return this.modifiedField;
            }
            set {
                this.modifiedField = value;
            }
        }
        
        /// <remarks/>
        public FullName modifierName {
            get {
                return this.modifierNameField;
            }
            set {
                this.modifierNameField = value;
            }
        }
        
        /// <remarks/>
        public int accessed {
            get {
                return this.accessedField;
            }
            set {
                this.accessedField = value;
            }
        }
        
        /// <remarks/>
        public ulong revisionId {
            get {
                return this.revisionIdField;
            }
            set {
                this.revisionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("permissionTypes")]
        public PermissionType[] permissionTypes {
            get {
                return this.permissionTypesField;
            }
            set {
                this.permissionTypesField = value;
            }
        }
        
        /// <remarks/>
        public int permissionGranted {
            get {
                return this.permissionGrantedField;
            }
            set {
                this.permissionGrantedField = value;
            }
        }
        
        /// <remarks/>
        public FullName permissionGrantedBy {
            get {
                return this.permissionGrantedByField;
            }
            set {
                this.permissionGrantedByField = value;
            }
        }
        
        /// <remarks/>
        public bool isShared {
            get {
                return this.isSharedField;
            }
            set {
                this.isSharedField = value;
            }
        }
        
        /// <remarks/>
        public bool isTrash {
            get {
                return this.isTrashField;
            }
            set {
                this.isTrashField = value;
            }
        }
        
        /// <remarks/>
        public string pathName {
            get {
                return this.pathNameField;
            }
            set {
                this.pathNameField = value;
            }
        }
        
        /// <remarks/>
        public string centeraAccessor {
            get {
                return this.centeraAccessorField;
            }
            set {
                this.centeraAccessorField = value;
            }
        }
        
        /// <remarks/>
        public EntityType viewEntityType {
            get {
                return this.viewEntityTypeField;
            }
            set {
                this.viewEntityTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viewEntityTypeSpecified {
            get {
                return this.viewEntityTypeFieldSpecified;
            }
            set {
                this.viewEntityTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int fileTypeId {
            get {
                return this.fileTypeIdField;
            }
            set {
                this.fileTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileTypeIdSpecified {
            get {
                return this.fileTypeIdFieldSpecified;
            }
            set {
                this.fileTypeIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool hasSubFolder {
            get {
                return this.hasSubFolderField;
            }
            set {
                this.hasSubFolderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hasSubFolderSpecified {
            get {
                return this.hasSubFolderFieldSpecified;
            }
            set {
                this.hasSubFolderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool nonEmptyFolder {
            get {
                return this.nonEmptyFolderField;
            }
            set {
                this.nonEmptyFolderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonEmptyFolderSpecified {
            get {
                return this.nonEmptyFolderFieldSpecified;
            }
            set {
                this.nonEmptyFolderFieldSpecified = value;
            }
        }
    }

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class UserContext {
        
        private Uuid viewerField;
        
        private Uuid ownerField;
        
        private string applicationIdField;
        
        private Parmcms parmcmsField;
        
        private bool dualwriteField;
        
        private bool dualwriteFieldSpecified;
        
        private TerminalInfo terminalInfoField;
        
        private Uuid p9realuuidField;
        
        /// <remarks/>
        public Uuid viewer {
            get {
                return this.viewerField;
            }
            set {
                this.viewerField = value;
            }
        }
        
        /// <remarks/>
        public Uuid owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        /// <remarks/>
        public string applicationId {
            get {
                return this.applicationIdField;
            }
            set {
                this.applicationIdField = value;
            }
        }
        
        /// <remarks/>
        public Parmcms parmcms {
            get {
                return this.parmcmsField;
            }
            set {
                this.parmcmsField = value;
            }
        }
        
        /// <remarks/>
        public bool dualwrite {
            get {
                return this.dualwriteField;
            }
            set {
                this.dualwriteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dualwriteSpecified {
            get {
                return this.dualwriteFieldSpecified;
            }
            set {
                this.dualwriteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public TerminalInfo terminalInfo {
            get {
                return this.terminalInfoField;
            }
            set {
                this.terminalInfoField = value;
            }
        }
        
        /// <remarks/>
        public Uuid p9realuuid {
            get {
                return this.p9realuuidField;
            }
            set {
                this.p9realuuidField = value;
            }
        }
    }
}

#pragma warning restore 1591
