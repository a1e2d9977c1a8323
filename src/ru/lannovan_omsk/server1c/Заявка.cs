using System;
using System.Collections.Generic;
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
    public partial class Заявка
    {
        private System.DateTime датаЗаявкиField;
        
        private System.DateTime датаПрайсаField;
        
        private decimal суммаField;
        
        private System.Collections.Generic.List<СтрокаТаблицы> строкиДокументаField;
        
        private string кодЗаявкиField;
        
        private Идентификатор идентификаторField;
        
        private string комментарийField;
        
        private System.DateTime датаДоставкиField;
        
        private System.DateTime датаОтправкиField;
        
        private System.Nullable<bool> срочностьField;
        
        private bool срочностьFieldSpecified;
        
        /// <remarks/>
        public System.DateTime ДатаЗаявки
        {
            get
            {
                return this.датаЗаявкиField;
            }
            set
            {
                this.датаЗаявкиField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ДатаПрайса
        {
            get
            {
                return this.датаПрайсаField;
            }
            set
            {
                this.датаПрайсаField = value;
            }
        }
        
        /// <remarks/>
        public decimal Сумма
        {
            get
            {
                return this.суммаField;
            }
            set
            {
                this.суммаField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СтрокиДокумента")]
        public System.Collections.Generic.List<СтрокаТаблицы> СтрокиДокумента
        {
            get
            {
                return this.строкиДокументаField;
            }
            set
            {
                this.строкиДокументаField = value;
            }
        }
        
        /// <remarks/>
        public string КодЗаявки
        {
            get
            {
                return this.кодЗаявкиField;
            }
            set
            {
                this.кодЗаявкиField = value;
            }
        }
        
        /// <remarks/>
        public Идентификатор Идентификатор
        {
            get
            {
                return this.идентификаторField;
            }
            set
            {
                this.идентификаторField = value;
            }
        }
        
        /// <remarks/>
        public string Комментарий
        {
            get
            {
                return this.комментарийField;
            }
            set
            {
                this.комментарийField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ДатаДоставки
        {
            get
            {
                return this.датаДоставкиField;
            }
            set
            {
                this.датаДоставкиField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ДатаОтправки
        {
            get
            {
                return this.датаОтправкиField;
            }
            set
            {
                this.датаОтправкиField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> Срочность
        {
            get
            {
                return this.срочностьField;
            }
            set
            {
                this.срочностьField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СрочностьSpecified
        {
            get
            {
                return this.срочностьFieldSpecified;
            }
            set
            {
                this.срочностьFieldSpecified = value;
            }
        }
    }
}
