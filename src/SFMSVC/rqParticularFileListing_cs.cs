namespace SFMSVC {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class rqParticularFileListing {
        
        private Entity entityField;
        
        private UiEntryId uiEntryIdField;
        
        private bool rqEntriesField;
        
        private bool rqEntriesFieldSpecified;
        
        private bool rqFoldersField;
        
        private bool rqFoldersFieldSpecified;
        
        private bool rqPreferencesField;
        
        private bool rqPreferencesFieldSpecified;
        
        private bool rqCapabilitiesField;
        
        private bool rqCapabilitiesFieldSpecified;
        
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
        public UiEntryId uiEntryId {
            get {
                return this.uiEntryIdField;
            }
            set {
                this.uiEntryIdField = value;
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
}
