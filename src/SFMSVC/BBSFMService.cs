namespace SFMSVC {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqAddFile {
        
        private string centeraAccessorField;
        
        private int sizeField;
        
        private string nameField;
        
        private UiEntryId parentField;
        
        private Entity toEntityField;
        
        private PermissionChoice[] shareToField;
        
        private LegacyId newLegacyIdField;
        
        private LegacyId oldLegacyIdField;
        
        private string commentField;
        
        private bool enableDestinationChoiceField;
        
        private bool enableDestinationChoiceFieldSpecified;
        
        private EntryType uiEntryTypeField;
        
        private bool uiEntryTypeFieldSpecified;
        
        private FileType fileTypeField;
        
        private bool fileTypeFieldSpecified;
        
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
        public int size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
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
        public UiEntryId parent {
            get {
                return this.parentField;
            }
            set {
                this.parentField = value;
            }
        }
        
        /// <remarks/>
        public Entity toEntity {
            get {
                return this.toEntityField;
            }
            set {
                this.toEntityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("shareTo")]
        public PermissionChoice[] shareTo {
            get {
                return this.shareToField;
            }
            set {
                this.shareToField = value;
            }
        }
        
        /// <remarks/>
        public LegacyId newLegacyId {
            get {
                return this.newLegacyIdField;
            }
            set {
                this.newLegacyIdField = value;
            }
        }
        
        /// <remarks/>
        public LegacyId oldLegacyId {
            get {
                return this.oldLegacyIdField;
            }
            set {
                this.oldLegacyIdField = value;
            }
        }
        
        /// <remarks/>
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        public bool enableDestinationChoice {
            get {
                return this.enableDestinationChoiceField;
            }
            set {
                this.enableDestinationChoiceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableDestinationChoiceSpecified {
            get {
                return this.enableDestinationChoiceFieldSpecified;
            }
            set {
                this.enableDestinationChoiceFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool uiEntryTypeSpecified {
            get {
                return this.uiEntryTypeFieldSpecified;
            }
            set {
                this.uiEntryTypeFieldSpecified = value;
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fileTypeSpecified {
            get {
                return this.fileTypeFieldSpecified;
            }
            set {
                this.fileTypeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqMoveUiEntries {
        
        private UiEntryId[] uiEntryIdsField;
        
        private UiEntryId newParentField;
        
        private Entity fromEntityField;
        
        private Entity toEntityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uiEntryIds")]
        public UiEntryId[] uiEntryIds {
            get {
                return this.uiEntryIdsField;
            }
            set {
                this.uiEntryIdsField = value;
            }
        }
        
        /// <remarks/>
        public UiEntryId newParent {
            get {
                return this.newParentField;
            }
            set {
                this.newParentField = value;
            }
        }
        
        /// <remarks/>
        public Entity fromEntity {
            get {
                return this.fromEntityField;
            }
            set {
                this.fromEntityField = value;
            }
        }
        
        /// <remarks/>
        public Entity toEntity {
            get {
                return this.toEntityField;
            }
            set {
                this.toEntityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqUploadFile {
        
        private UiEntryId parentField;
        
        private string nameField;
        
        private Entity toEntityField;
        
        private bool ignoreRevisionConflictField;
        
        private bool ignoreRevisionConflictFieldSpecified;
        
        private PermissionChoice[] shareToField;
        
        private string commentField;
        
        private bool enableDestinationChoiceField;
        
        private bool enableDestinationChoiceFieldSpecified;
        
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
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public Entity toEntity {
            get {
                return this.toEntityField;
            }
            set {
                this.toEntityField = value;
            }
        }
        
        /// <remarks/>
        public bool ignoreRevisionConflict {
            get {
                return this.ignoreRevisionConflictField;
            }
            set {
                this.ignoreRevisionConflictField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ignoreRevisionConflictSpecified {
            get {
                return this.ignoreRevisionConflictFieldSpecified;
            }
            set {
                this.ignoreRevisionConflictFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("shareTo")]
        public PermissionChoice[] shareTo {
            get {
                return this.shareToField;
            }
            set {
                this.shareToField = value;
            }
        }
        
        /// <remarks/>
        public string comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        /// <remarks/>
        public bool enableDestinationChoice {
            get {
                return this.enableDestinationChoiceField;
            }
            set {
                this.enableDestinationChoiceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableDestinationChoiceSpecified {
            get {
                return this.enableDestinationChoiceFieldSpecified;
            }
            set {
                this.enableDestinationChoiceFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqCopyUiEntries {
        
        private UiEntryId[] uiEntryIdsField;
        
        private UiEntryId newParentField;
        
        private Entity fromEntityField;
        
        private Entity toEntityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("uiEntryIds")]
        public UiEntryId[] uiEntryIds {
            get {
                return this.uiEntryIdsField;
            }
            set {
                this.uiEntryIdsField = value;
            }
        }
        
        /// <remarks/>
        public UiEntryId newParent {
            get {
                return this.newParentField;
            }
            set {
                this.newParentField = value;
            }
        }
        
        /// <remarks/>
        public Entity fromEntity {
            get {
                return this.fromEntityField;
            }
            set {
                this.fromEntityField = value;
            }
        }
        
        /// <remarks/>
        public Entity toEntity {
            get {
                return this.toEntityField;
            }
            set {
                this.toEntityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqDownloadFile {
        
        private UiEntryId uiEntryIdField;
        
        private Entity entityField;
        
        private ulong revisionField;

        private bool revisionFieldSpecified;
        
        private bool imageRestrictedField;

        private bool imageRestrictedFieldSpecified;        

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
        public Entity entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        /// <remarks/>
        public ulong revision {
            get {
                return this.revisionField;
            }
            set {
                this.revisionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revisionSpecified {
            get {
                return this.revisionFieldSpecified;
            }
            set {
                this.revisionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool imageRestricted {
            get {
                return this.imageRestrictedField;
            }
            set {
                this.imageRestrictedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool imageRestrictedSpecified {
            get {
                return this.imageRestrictedFieldSpecified;
            }
            set {
                this.imageRestrictedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqInitialListing {
        
        private Entity entityField;
        
        private bool rqEntriesField;
        
        private bool rqEntriesFieldSpecified;
        
        private bool rqFoldersField;
        
        private bool rqFoldersFieldSpecified;
        
        private bool rqPreferencesField;
        
        private bool rqPreferencesFieldSpecified;
        
        private bool rqCapabilitiesField;
        
        private bool rqCapabilitiesFieldSpecified;
        
        private bool rqTrashCanField;
        
        private bool rqTrashCanFieldSpecified;
        
        private AdditionalEntry[] rqIncludeEntriesField;
        
        /// <remarks/>
        public Entity entity {
            get {
                return this.entityField;
            }
            set {
                this.entityField = value;
            }
        }
        
        /// <remarks/>
        public bool rqEntries {
            get {
                return this.rqEntriesField;
            }
            set {
                this.rqEntriesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqEntriesSpecified {
            get {
                return this.rqEntriesFieldSpecified;
            }
            set {
                this.rqEntriesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool rqFolders {
            get {
                return this.rqFoldersField;
            }
            set {
                this.rqFoldersField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqFoldersSpecified {
            get {
                return this.rqFoldersFieldSpecified;
            }
            set {
                this.rqFoldersFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool rqPreferences {
            get {
                return this.rqPreferencesField;
            }
            set {
                this.rqPreferencesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqPreferencesSpecified {
            get {
                return this.rqPreferencesFieldSpecified;
            }
            set {
                this.rqPreferencesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool rqCapabilities {
            get {
                return this.rqCapabilitiesField;
            }
            set {
                this.rqCapabilitiesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqCapabilitiesSpecified {
            get {
                return this.rqCapabilitiesFieldSpecified;
            }
            set {
                this.rqCapabilitiesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool rqTrashCan {
            get {
                return this.rqTrashCanField;
            }
            set {
                this.rqTrashCanField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rqTrashCanSpecified {
            get {
                return this.rqTrashCanFieldSpecified;
            }
            set {
                this.rqTrashCanFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("rqIncludeEntries")]
        public AdditionalEntry[] rqIncludeEntries {
            get {
                return this.rqIncludeEntriesField;
            }
            set {
                this.rqIncludeEntriesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public class rqSfmChoice {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("addFile", typeof(rqAddFile))]
        [System.Xml.Serialization.XmlElementAttribute("attachDirect", typeof(rqAttachDirect))]
        [System.Xml.Serialization.XmlElementAttribute("attachToDRQS", typeof(rqAttachToDRQS))]
        [System.Xml.Serialization.XmlElementAttribute("attachToMSG", typeof(rqAttachToMSG))]
        [System.Xml.Serialization.XmlElementAttribute("copyUiEntries", typeof(rqCopyUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("createFolder", typeof(rqCreateFolder))]
        [System.Xml.Serialization.XmlElementAttribute("deleteUiEntries", typeof(rqDeleteUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("downloadFile", typeof(rqDownloadFile))]
        [System.Xml.Serialization.XmlElementAttribute("editRevisionComment", typeof(rqEditRevisionComment))]
        [System.Xml.Serialization.XmlElementAttribute("getCommunities", typeof(rqGetCommunities))]
        [System.Xml.Serialization.XmlElementAttribute("getInitialListing", typeof(rqInitialListing))]
        [System.Xml.Serialization.XmlElementAttribute("getIsEnabledForFile", typeof(rqIsEnabledForFile))]
        [System.Xml.Serialization.XmlElementAttribute("getParticularFileListing", typeof(rqParticularFileListing))]
        [System.Xml.Serialization.XmlElementAttribute("getPermissions", typeof(rqGetPermissions))]
        [System.Xml.Serialization.XmlElementAttribute("getPermissionsForDescriptor", typeof(rqGetPermissionsForDescriptor))]
        [System.Xml.Serialization.XmlElementAttribute("getRevisions", typeof(rqGetRevisions))]
        [System.Xml.Serialization.XmlElementAttribute("getSharedFolderListing", typeof(rqSharedFolderListing))]
        [System.Xml.Serialization.XmlElementAttribute("getTransStatus", typeof(rqTransStatus))]
        [System.Xml.Serialization.XmlElementAttribute("moveUiEntries", typeof(rqMoveUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("prepareFileForMobile", typeof(rqPrepareFileForMobile))]
        [System.Xml.Serialization.XmlElementAttribute("purgeAllUiEntries", typeof(rqPurgeAllUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("purgeUiEntries", typeof(rqPurgeUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("renameUiEntry", typeof(rqRenameUiEntry))]
        [System.Xml.Serialization.XmlElementAttribute("restoreAllUiEntries", typeof(rqRestoreAllUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("revert", typeof(rqRevert))]
        [System.Xml.Serialization.XmlElementAttribute("search", typeof(rqSearch))]
        [System.Xml.Serialization.XmlElementAttribute("setPreferences", typeof(rqSetPreferences))]
        [System.Xml.Serialization.XmlElementAttribute("share", typeof(rqShare))]
        [System.Xml.Serialization.XmlElementAttribute("uploadFile", typeof(rqUploadFile))]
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
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://talrotro.com/schemas/sfmsvc", IsNullable=false)]
    public class Response {
        
        private object itemField;
        
        private ItemChoiceType1 itemElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("addFile", typeof(rsAddFile))]
        [System.Xml.Serialization.XmlElementAttribute("attachDirectResp", typeof(rsAttachDirect))]
        [System.Xml.Serialization.XmlElementAttribute("command", typeof(rsCommand))]
        [System.Xml.Serialization.XmlElementAttribute("communityList", typeof(rsCommunityList))]
        [System.Xml.Serialization.XmlElementAttribute("copy", typeof(rsCopyUiEntries))]
        [System.Xml.Serialization.XmlElementAttribute("createFolder", typeof(rsCreateFolder))]
        [System.Xml.Serialization.XmlElementAttribute("downloadFile", typeof(rsDownloadFile))]
        [System.Xml.Serialization.XmlElementAttribute("downloadFunction", typeof(rsDownloadFunction))]
        [System.Xml.Serialization.XmlElementAttribute("enabledForFileStatus", typeof(rsEnabledForFileStatus))]
        [System.Xml.Serialization.XmlElementAttribute("fileForMobile", typeof(rsFileForMobile))]
        [System.Xml.Serialization.XmlElementAttribute("listing", typeof(rsUiEntryList))]
        [System.Xml.Serialization.XmlElementAttribute("listingFlat", typeof(rsUiEntryListFlat))]
        [System.Xml.Serialization.XmlElementAttribute("otherViews", typeof(rsOtherViews))]
        [System.Xml.Serialization.XmlElementAttribute("permissionList", typeof(rsPermissionList))]
        [System.Xml.Serialization.XmlElementAttribute("rename", typeof(rsRename))]
        [System.Xml.Serialization.XmlElementAttribute("revisionConflict", typeof(rsRevisionConflict))]
        [System.Xml.Serialization.XmlElementAttribute("revisionList", typeof(rsRevisionList))]
        [System.Xml.Serialization.XmlElementAttribute("share", typeof(rsShare))]
        [System.Xml.Serialization.XmlElementAttribute("statusResponse", typeof(rsStatus))]
        [System.Xml.Serialization.XmlElementAttribute("success", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("transStatus", typeof(rsTransStatus))]
        [System.Xml.Serialization.XmlElementAttribute("uploadFile", typeof(rsUploadFile))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType1 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
}
