namespace Dorrador.App.UnicView.AD.UnicViewAD.XSDs.XMLSchema_DatabaseList {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum DatabaseListDatabaseType {
        
        /// <remarks/>
        ErrorReport,
        
        /// <remarks/>
        LogReport,
    }
}
