using System.Xml.Serialization;

namespace Dorrador.App.UnicView.AD.UnicViewAD.XSDs.XMLSchema_SoftwareVersion
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class multilangText
    {
        private string langField;

        private string valueField;

        public multilangText()
        {
            this.langField = "en";
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValueAttribute("en")]
        public string lang
        {
            get
            {
                return this.langField;
            }
            set
            {
                this.langField = value;
            }
        }

        [XmlText]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
