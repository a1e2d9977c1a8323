using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace InternetOrder.ru.lannovan_omsk.server1c
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public partial class ЭлементДвумерногоМассива
    {
        private string колонка1Field;
        
        private string колонка2Field;
        
        /// <remarks/>
        public string Колонка1
        {
            get
            {
                return this.колонка1Field;
            }
            set
            {
                this.колонка1Field = value;
            }
        }
        
        /// <remarks/>
        public string Колонка2
        {
            get
            {
                return this.колонка2Field;
            }
            set
            {
                this.колонка2Field = value;
            }
        }
    }
}
