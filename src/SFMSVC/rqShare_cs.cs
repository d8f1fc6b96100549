namespace SFMSVC {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class rqShare {
        
        private Entity fromEntityField;
        
        private UiEntryId uiEntryIdField;
        
        private string nameField;
        
        private PermissionAction[] shareToField;
        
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
        public UiEntryId uiEntryId {
            get {
                return this.uiEntryIdField;
            }
            set {
                this.uiEntryIdField = value;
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
        [System.Xml.Serialization.XmlElementAttribute("shareTo")]
        public PermissionAction[] shareTo {
            get {
                return this.shareToField;
            }
            set {
                this.shareToField = value;
            }
        }
    }
}
