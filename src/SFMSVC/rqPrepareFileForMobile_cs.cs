namespace SFMSVC {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class rqPrepareFileForMobile {
        
        private UiEntryId uiEntryIdField;
        
        private Entity entityField;
        
        private int machineField;
        
        private string destinationFilePathField;
        
        private string destinationFilenameField;
        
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
        public int machine {
            get {
                return this.machineField;
            }
            set {
                this.machineField = value;
            }
        }
        
        /// <remarks/>
        public string destinationFilePath {
            get {
                return this.destinationFilePathField;
            }
            set {
                this.destinationFilePathField = value;
            }
        }
        
        /// <remarks/>
        public string destinationFilename {
            get {
                return this.destinationFilenameField;
            }
            set {
                this.destinationFilenameField = value;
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
}
