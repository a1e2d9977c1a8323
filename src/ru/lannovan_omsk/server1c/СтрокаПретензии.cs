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
    public partial class СтрокаПретензии
    {
        private int кодТовараField;
        
        private int количествоField;
        
        private string серияField;
        
        private int причинаField;
        
        private string коментарийField;
        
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
        public string Серия
        {
            get
            {
                return this.серияField;
            }
            set
            {
                this.серияField = value;
            }
        }

        /// <remarks/>
        public int Причина
        {
            get
            {
                return this.причинаField;
            }
            set
            {
                this.причинаField = value;
            }
        }

        /// <remarks/>
        public string Коментарий
        {
            get
            {
                return this.коментарийField;
            }
            set
            {
                this.коментарийField = value;
            }
        }
    }
}
