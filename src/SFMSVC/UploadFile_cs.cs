namespace SFMSVC {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class rsDownloadFile {
        
        private string fileAliasField;
        
        private int appInstanceIdField;
        
        private bool unsafeField;
        
        private int machineField;
        
        private string pcFileNameField;
        
        private string appContextField;
        
        private int transferIdField;
        
        private bool transferIdFieldSpecified;
        
        /// <remarks/>
        public rsDownloadFile() {
            this.unsafeField = true;
            this.machineField = 0;
        }
        
        /// <remarks/>
        public string fileAlias {
            get {
                return this.fileAliasField;
            }
            set {
                this.fileAliasField = value;
            }
        }
        
        /// <remarks/>
        public int appInstanceId {
            get {
                return this.appInstanceIdField;
            }
            set {
                this.appInstanceIdField = value;
            }
        }
        
        /// <remarks/>
        public bool @unsafe {
            get {
                return this.unsafeField;
            }
            set {
                this.unsafeField = value;
            }
        }
        
        /// <remarks/>
        public int machine {
            get {
                return this.machineField;
            }
            set {
                this.machineField = value;
            }
        }
        
        /// <remarks/>
        public string pcFileName {
            get {
                return this.pcFileNameField;
            }
            set {
                this.pcFileNameField = value;
            }
        }
        
        /// <remarks/>
        public string appContext {
            get {
                return this.appContextField;
            }
            set {
                this.appContextField = value;
            }
        }
        
        /// <remarks/>
        public int transferId {
            get {
                return this.transferIdField;
            }
            set {
                this.transferIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transferIdSpecified {
            get {
                return this.transferIdFieldSpecified;
            }
            set {
                this.transferIdFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class rqSearch {
        
        private Entity entityField;
        
        private string searchStringField;
        
        private UiEntryId[] startIdsField;
        
        private bool sharedOnlyField;
        
        private bool sharedOnlyFieldSpecified;
        
        private SearchParameters searchParametersField;
        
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
        public string searchString {
            get {
                return this.searchStringField;
            }
            set {
                this.searchStringField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("startIds")]
        public UiEntryId[] startIds {
            get {
                return this.startIdsField;
            }
            set {
                this.startIdsField = value;
            }
        }
        
        /// <remarks/>
        public bool sharedOnly {
            get {
                return this.sharedOnlyField;
            }
            set {
                this.sharedOnlyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharedOnlySpecified {
            get {
                return this.sharedOnlyFieldSpecified;
            }
            set {
                this.sharedOnlyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SearchParameters searchParameters {
            get {
                return this.searchParametersField;
            }
            set {
                this.searchParametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class SearchParameters {
        
        private string filenameField;
        
        private string contentsField;
        
        private Entity[] otherEntitiesField;
        
        private string createdStartField;
        
        private string createdEndField;
        
        private string lastModifiedStartField;
        
        private string lastModifiedEndField;
        
        /// <remarks/>
        public string filename {
            get {
                return this.filenameField;
            }
            set {
                this.filenameField = value;
            }
        }
        
        /// <remarks/>
        public string contents {
            get {
                return this.contentsField;
            }
            set {
                this.contentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("otherEntities")]
        public Entity[] otherEntities {
            get {
                return this.otherEntitiesField;
            }
            set {
                this.otherEntitiesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string createdStart {
            get {
                return this.createdStartField;
            }
            set {
                this.createdStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string createdEnd {
            get {
                return this.createdEndField;
            }
            set {
                this.createdEndField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string lastModifiedStart {
            get {
                return this.lastModifiedStartField;
            }
            set {
                this.lastModifiedStartField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="positiveInteger")]
        public string lastModifiedEnd {
            get {
                return this.lastModifiedEndField;
            }
            set {
                this.lastModifiedEndField = value;
            }
        }
    }
}
