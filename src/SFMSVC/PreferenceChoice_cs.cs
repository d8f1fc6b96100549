namespace SFMSVC {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://talrotro.com/schemas/sfmsvc")]
    public partial class PreferenceChoice {
        
        private object itemField;
        
        private ItemChoiceType itemElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("columnSizes", typeof(ColumnSizes))]
        [System.Xml.Serialization.XmlElementAttribute("columnSorting", typeof(ColumnSorting))]
        [System.Xml.Serialization.XmlElementAttribute("columnZoom", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("columns", typeof(ColumnsPreference))]
        [System.Xml.Serialization.XmlElementAttribute("enableNotification", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("enableRevisionUpdateNotification", typeof(bool))]
        [System.Xml.Serialization.XmlElementAttribute("inboxPreference", typeof(InboxPreference))]
        [System.Xml.Serialization.XmlElementAttribute("lastAccess", typeof(int))]
        [System.Xml.Serialization.XmlElementAttribute("recentFolders", typeof(RecentFolders))]
        [System.Xml.Serialization.XmlElementAttribute("showLpPopup", typeof(ShowLpPopup))]
        [System.Xml.Serialization.XmlElementAttribute("showSidePanel", typeof(bool))]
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
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
}
