namespace SFMSVC {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class rqSharedFolderListing {
        
        private Entity entityField;
        
        private UiEntryId folderIdField;
        
        private bool rqEntriesField;
        
        private bool rqEntriesFieldSpecified;
        
        private bool rqPreferencesField;
        
        private bool rqPreferencesFieldSpecified;
        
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
        public UiEntryId folderId {
            get {
                return this.folderIdField;
            }
            set {
                this.folderIdField = value;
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
    }
}
