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
    public partial class СтрокаТаблицы
    {
        private int кодТовараField;
        
        private int количествоField;
        
        private decimal ценаField;
        
        /// <remarks/>
        public int КодТовара
        {
            get
            {
                return this.кодТовараField;
            }
            set
            {
                this.кодТовараField = value;
            }
        }
        
        /// <remarks/>
        public int Количество
        {
            get
            {
                return this.количествоField;
            }
            set
            {
                this.количествоField = value;
            }
        }
        
        /// <remarks/>
        public decimal Цена
        {
            get
            {
                return this.ценаField;
            }
            set
            {
                this.ценаField = value;
            }
        }
    }
}
