namespace InternetOrder.ru.lannovan_omsk.server1c {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Претензия {
        
        private string номерСчетаField;
        
        private Идентификатор идентификаторField;
        
        private string коментарийField;
        
        private System.Collections.Generic.List<СтрокаПретензии> строкиПретензииField;
        
        private string кодПретензииField;
        
        private System.DateTime датаЗакрытияField;
        
        private int статусField;

        private bool пометкаУдаленияField;

        private System.DateTime датаСозданияField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string НомерСчета {
            get {
                return this.номерСчетаField;
            }
            set {
                this.номерСчетаField = value;
            }
        }
        
        public Идентификатор Идентификатор {
            get {
                return this.идентификаторField;
            }
            set {
                this.идентификаторField = value;
            }
        }
        
        public string Коментарий {
            get {
                return this.коментарийField;
            }
            set {
                this.коментарийField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиПретензии")]
        public System.Collections.Generic.List<СтрокаПретензии> СтрокиПретензии {
            get {
                return this.строкиПретензииField;
            }
            set {
                this.строкиПретензииField = value;
            }
        }
        
        public string КодПретензии {
            get {
                return this.кодПретензииField;
            }
            set {
                this.кодПретензииField = value;
            }
        }
        
        public System.DateTime ДатаЗакрытия {
            get {
                return this.датаЗакрытияField;
            }
            set {
                this.датаЗакрытияField = value;
            }
        }
        
        public int Статус {
            get {
                return this.статусField;
            }
            set {
                this.статусField = value;
            }
        }

        public System.DateTime ДатаСоздания {
            get {
                return this.датаСозданияField;
            }
            set {
                this.датаСозданияField = value;
            }
        }

        public bool ПометкаУдаления {
            get {
                return this.пометкаУдаленияField;
            }
            set {
                this.пометкаУдаленияField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Идентификатор {
        
        private string кодКлиентаField;
        
        private string gUIDField;
        
        public string КодКлиента {
            get {
                return this.кодКлиентаField;
            }
            set {
                this.кодКлиентаField = value;
            }
        }
        
        public string GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class СтрокаТаблицыДанныхНакладной {
        
        private int артикулField;
        
        private string номенклатураНаименованиеField;
        
        private string производительНаименованиеField;
        
        private bool жизненноважныйField;
        
        private int количествоField;
        
        private int ставкаНДСField;
        
        private string единицаИзмеренияField;
        
        private decimal ценаСНДСField;
        
        private decimal ценаБезНДСField;
        
        private decimal суммаСНДСField;
        
        private decimal суммаБезНДСField;
        
        private decimal суммаНДСВсегоField;
        
        private decimal суммаНДС10Field;
        
        private decimal суммаНДС18Field;
        
        private string серийныйНомерField;
        
        private System.DateTime годенДоField;
        
        private decimal ценаГР_USD_БезНДСField;
        
        private decimal ценаГР_RUB_БезНДСField;
        
        private decimal ценаЗИ_БезНДСField;
        
        private decimal ценаЗИ_СНДСField;
        
        private System.DateTime датаРегистрацииВРеестреField;
        
        private string странаИзготовительField;
        
        private string номерСертификатаField;
        
        private System.DateTime срокДействияСертификатаField;
        
        private string данныеРеестраField;
        
        private string органСертификацииField;
        
        private string номерГТДField;
        
        private decimal наценкаField;
        
        private string штрихкодField;
        
        private decimal ценаЗакупочнаяСНДСField;

        public int Артикул {
            get {
                return this.артикулField;
            }
            set {
                this.артикулField = value;
            }
        }
        
        public string НоменклатураНаименование {
            get {
                return this.номенклатураНаименованиеField;
            }
            set {
                this.номенклатураНаименованиеField = value;
            }
        }
        
        public string ПроизводительНаименование {
            get {
                return this.производительНаименованиеField;
            }
            set {
                this.производительНаименованиеField = value;
            }
        }
        
        public bool Жизненноважный {
            get {
                return this.жизненноважныйField;
            }
            set {
                this.жизненноважныйField = value;
            }
        }
        
        public int Количество {
            get {
                return this.количествоField;
            }
            set {
                this.количествоField = value;
            }
        }
        
        public int СтавкаНДС {
            get {
                return this.ставкаНДСField;
            }
            set {
                this.ставкаНДСField = value;
            }
        }
        
        public string ЕдиницаИзмерения {
            get {
                return this.единицаИзмеренияField;
            }
            set {
                this.единицаИзмеренияField = value;
            }
        }
        
        public decimal ЦенаСНДС {
            get {
                return this.ценаСНДСField;
            }
            set {
                this.ценаСНДСField = value;
            }
        }
        
        public decimal ЦенаБезНДС {
            get {
                return this.ценаБезНДСField;
            }
            set {
                this.ценаБезНДСField = value;
            }
        }
        
        public decimal СуммаСНДС {
            get {
                return this.суммаСНДСField;
            }
            set {
                this.суммаСНДСField = value;
            }
        }
        
        public decimal СуммаБезНДС {
            get {
                return this.суммаБезНДСField;
            }
            set {
                this.суммаБезНДСField = value;
            }
        }
        
        public decimal СуммаНДСВсего {
            get {
                return this.суммаНДСВсегоField;
            }
            set {
                this.суммаНДСВсегоField = value;
            }
        }
        
        public decimal СуммаНДС10 {
            get {
                return this.суммаНДС10Field;
            }
            set {
                this.суммаНДС10Field = value;
            }
        }
        
        public decimal СуммаНДС18 {
            get {
                return this.суммаНДС18Field;
            }
            set {
                this.суммаНДС18Field = value;
            }
        }
        
        public string СерийныйНомер {
            get {
                return this.серийныйНомерField;
            }
            set {
                this.серийныйНомерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ГоденДо {
            get {
                return this.годенДоField;
            }
            set {
                this.годенДоField = value;
            }
        }
        
        public decimal ЦенаГР_USD_БезНДС {
            get {
                return this.ценаГР_USD_БезНДСField;
            }
            set {
                this.ценаГР_USD_БезНДСField = value;
            }
        }
        
        public decimal ЦенаГР_RUB_БезНДС {
            get {
                return this.ценаГР_RUB_БезНДСField;
            }
            set {
                this.ценаГР_RUB_БезНДСField = value;
            }
        }
        
        public decimal ЦенаЗИ_БезНДС {
            get {
                return this.ценаЗИ_БезНДСField;
            }
            set {
                this.ценаЗИ_БезНДСField = value;
            }
        }
        
        public decimal ЦенаЗИ_СНДС {
            get {
                return this.ценаЗИ_СНДСField;
            }
            set {
                this.ценаЗИ_СНДСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ДатаРегистрацииВРеестре {
            get {
                return this.датаРегистрацииВРеестреField;
            }
            set {
                this.датаРегистрацииВРеестреField = value;
            }
        }
        
        public string СтранаИзготовитель {
            get {
                return this.странаИзготовительField;
            }
            set {
                this.странаИзготовительField = value;
            }
        }
        
        public string НомерСертификата {
            get {
                return this.номерСертификатаField;
            }
            set {
                this.номерСертификатаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime СрокДействияСертификата {
            get {
                return this.срокДействияСертификатаField;
            }
            set {
                this.срокДействияСертификатаField = value;
            }
        }
        
        public string ДанныеРеестра {
            get {
                return this.данныеРеестраField;
            }
            set {
                this.данныеРеестраField = value;
            }
        }
        
        public string ОрганСертификации {
            get {
                return this.органСертификацииField;
            }
            set {
                this.органСертификацииField = value;
            }
        }
        
        public string НомерГТД {
            get {
                return this.номерГТДField;
            }
            set {
                this.номерГТДField = value;
            }
        }
        
        public decimal Наценка {
            get {
                return this.наценкаField;
            }
            set {
                this.наценкаField = value;
            }
        }
        
        public string Штрихкод {
            get {
                return this.штрихкодField;
            }
            set {
                this.штрихкодField = value;
            }
        }
        
        public decimal ЦенаЗакупочнаяСНДС {
            get {
                return this.ценаЗакупочнаяСНДСField;
            }
            set {
                this.ценаЗакупочнаяСНДСField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class ДанныеНакладной {
        
        private System.DateTime документДатаField;
        
        private string документНомерField;
        
        private decimal суммаДокументаField;
        
        private decimal суммаНДСВсегоField;
        
        private decimal суммаНДС10Field;
        
        private decimal суммаНДС18Field;
        
        private Статусы статусыField;
        
        private СтрокаТаблицыДанныхНакладной[] строкиДокументаField;

        public System.DateTime ДокументДата {
            get {
                return this.документДатаField;
            }
            set {
                this.документДатаField = value;
            }
        }
        
        public string ДокументНомер {
            get {
                return this.документНомерField;
            }
            set {
                this.документНомерField = value;
            }
        }
        
        public decimal СуммаДокумента {
            get {
                return this.суммаДокументаField;
            }
            set {
                this.суммаДокументаField = value;
            }
        }
        
        public decimal СуммаНДСВсего {
            get {
                return this.суммаНДСВсегоField;
            }
            set {
                this.суммаНДСВсегоField = value;
            }
        }
        
        public decimal СуммаНДС10 {
            get {
                return this.суммаНДС10Field;
            }
            set {
                this.суммаНДС10Field = value;
            }
        }
        
        public decimal СуммаНДС18 {
            get {
                return this.суммаНДС18Field;
            }
            set {
                this.суммаНДС18Field = value;
            }
        }
        
        public Статусы Статусы {
            get {
                return this.статусыField;
            }
            set {
                this.статусыField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиДокумента")]
        public СтрокаТаблицыДанныхНакладной[] СтрокиДокумента {
            get {
                return this.строкиДокументаField;
            }
            set {
                this.строкиДокументаField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Статусы {
        
        private bool отмененоField;
        
        private bool завершеноField;
        
        private Статус[] списокСтатусовField;
        
        public bool Отменено {
            get {
                return this.отмененоField;
            }
            set {
                this.отмененоField = value;
            }
        }
        
        public bool Завершено {
            get {
                return this.завершеноField;
            }
            set {
                this.завершеноField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СписокСтатусов")]
        public Статус[] СписокСтатусов {
            get {
                return this.списокСтатусовField;
            }
            set {
                this.списокСтатусовField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Статус {
        
        private System.DateTime датаField;
        
        private string наименованиеField;
        
        public System.DateTime Дата {
            get {
                return this.датаField;
            }
            set {
                this.датаField = value;
            }
        }
        
        public string Наименование {
            get {
                return this.наименованиеField;
            }
            set {
                this.наименованиеField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class СтрокаНакладной {
        
        private int кодТовараField;
        
        private int количествоField;
        
        private decimal ценаField;
        
        private string серияField;
        
        private System.DateTime годенДоField;
        
        private decimal ценаГРField;
        
        private decimal ценаЗИField;
        
        private decimal ценаЗакупочнаяField;
        
        private int ставкаНДСField;
        
        private decimal ценаУчетнаяField;
        
        private string штрихкодField;
        
        public int КодТовара {
            get {
                return this.кодТовараField;
            }
            set {
                this.кодТовараField = value;
            }
        }
        
        public int Количество {
            get {
                return this.количествоField;
            }
            set {
                this.количествоField = value;
            }
        }
        
        public decimal Цена {
            get {
                return this.ценаField;
            }
            set {
                this.ценаField = value;
            }
        }
        
        public string Серия {
            get {
                return this.серияField;
            }
            set {
                this.серияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ГоденДо {
            get {
                return this.годенДоField;
            }
            set {
                this.годенДоField = value;
            }
        }
        
        public decimal ЦенаГР {
            get {
                return this.ценаГРField;
            }
            set {
                this.ценаГРField = value;
            }
        }
        
        public decimal ЦенаЗИ {
            get {
                return this.ценаЗИField;
            }
            set {
                this.ценаЗИField = value;
            }
        }
        
        public decimal ЦенаЗакупочная {
            get {
                return this.ценаЗакупочнаяField;
            }
            set {
                this.ценаЗакупочнаяField = value;
            }
        }
        
        public int СтавкаНДС {
            get {
                return this.ставкаНДСField;
            }
            set {
                this.ставкаНДСField = value;
            }
        }
        
        public decimal ЦенаУчетная {
            get {
                return this.ценаУчетнаяField;
            }
            set {
                this.ценаУчетнаяField = value;
            }
        }
        
        public string Штрихкод {
            get {
                return this.штрихкодField;
            }
            set {
                this.штрихкодField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Накладная {
        
        private System.DateTime датаField;
        
        private СтрокаНакладной[] строкиДокументаField;
        
        private string номерДокументаField;
        
        private Статусы статусыField;
        
        public System.DateTime Дата {
            get {
                return this.датаField;
            }
            set {
                this.датаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиДокумента")]
        public СтрокаНакладной[] СтрокиДокумента {
            get {
                return this.строкиДокументаField;
            }
            set {
                this.строкиДокументаField = value;
            }
        }
        
        public string НомерДокумента {
            get {
                return this.номерДокументаField;
            }
            set {
                this.номерДокументаField = value;
            }
        }
        
        public Статусы Статусы {
            get {
                return this.статусыField;
            }
            set {
                this.статусыField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class ФайлОбновления {
        
        private byte[] файлField;
        
        private string относительныйПутьField;
        
        private string hASHField;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Файл {
            get {
                return this.файлField;
            }
            set {
                this.файлField = value;
            }
        }
        
        public string ОтносительныйПуть {
            get {
                return this.относительныйПутьField;
            }
            set {
                this.относительныйПутьField = value;
            }
        }
        
        public string HASH {
            get {
                return this.hASHField;
            }
            set {
                this.hASHField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class СтрокаПрайса {
        
        private int кодТовараField;
        
        private int количествоField;
        
        private decimal ценаField;
        
        private decimal ценаГРField;
        
        private System.DateTime срокГодностиField;
        
        private int количествоВПутиField;
        
        private System.DateTime ожидаемаяДатаПоступленияField;
        
        public int КодТовара {
            get {
                return this.кодТовараField;
            }
            set {
                this.кодТовараField = value;
            }
        }
        
        public int Количество {
            get {
                return this.количествоField;
            }
            set {
                this.количествоField = value;
            }
        }
        
        public decimal Цена {
            get {
                return this.ценаField;
            }
            set {
                this.ценаField = value;
            }
        }
        
        public decimal ЦенаГР {
            get {
                return this.ценаГРField;
            }
            set {
                this.ценаГРField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime СрокГодности {
            get {
                return this.срокГодностиField;
            }
            set {
                this.срокГодностиField = value;
            }
        }
        
        public int КоличествоВПути {
            get {
                return this.количествоВПутиField;
            }
            set {
                this.количествоВПутиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ОжидаемаяДатаПоступления {
            get {
                return this.ожидаемаяДатаПоступленияField;
            }
            set {
                this.ожидаемаяДатаПоступленияField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Прайс {
        
        private System.DateTime датаПрайсаField;
        
        private System.Collections.Generic.List<СтрокаПрайса> строкиПрайсаField;
        
        public System.DateTime ДатаПрайса {
            get {
                return this.датаПрайсаField;
            }
            set {
                this.датаПрайсаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиПрайса")]
        public System.Collections.Generic.List<СтрокаПрайса> СтрокиПрайса {
            get {
                return this.строкиПрайсаField;
            }
            set {
                this.строкиПрайсаField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Отгрузка {
        
        private System.DateTime датаField;
        
        private СтрокаТаблицы[] строкиДокументаField;
        
        private string номерДокументаField;
        
        private Статусы статусыField;
        
        public System.DateTime Дата {
            get {
                return this.датаField;
            }
            set {
                this.датаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиДокумента")]
        public СтрокаТаблицы[] СтрокиДокумента {
            get {
                return this.строкиДокументаField;
            }
            set {
                this.строкиДокументаField = value;
            }
        }
        
        public string НомерДокумента {
            get {
                return this.номерДокументаField;
            }
            set {
                this.номерДокументаField = value;
            }
        }
        
        public Статусы Статусы {
            get {
                return this.статусыField;
            }
            set {
                this.статусыField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class ОписаниеТовара {
        
        private int кодТовараField;
        
        private string описаниеField;
        
        private byte[] картинкаField;
        
        public int КодТовара {
            get {
                return this.кодТовараField;
            }
            set {
                this.кодТовараField = value;
            }
        }
        
        public string Описание {
            get {
                return this.описаниеField;
            }
            set {
                this.описаниеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Картинка {
            get {
                return this.картинкаField;
            }
            set {
                this.картинкаField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class СтрокаСправочника {
        
        private int кодField;
        
        private string наименованиеField;

        private string производительField;

        private string категорияНоменклатурыField;

        private string видНоменклатурыField;

        private bool жвField;

        private bool нТВField;

        private bool оСГField;

        private bool сдField;

        private bool новинкаField;

        private int фасовкаField;

        public int Код {
            get {
                return this.кодField;
            }
            set {
                this.кодField = value;
            }
        }
        
        public string Наименование {
            get {
                return this.наименованиеField;
            }
            set {
                this.наименованиеField = value;
            }
        }
        
        public string Производитель {
            get {
                return this.производительField;
            }
            set {
                this.производительField = value;
            }
        }
        
        public string КатегорияНоменклатуры {
            get {
                return this.категорияНоменклатурыField;
            }
            set {
                this.категорияНоменклатурыField = value;
            }
        }
        
        public string ВидНоменклатуры {
            get {
                return this.видНоменклатурыField;
            }
            set {
                this.видНоменклатурыField = value;
            }
        }
        
        public bool ЖВ {
            get {
                return this.жвField;
            }
            set {
                this.жвField = value;
            }
        }
        
        public bool НТВ {
            get {
                return this.нТВField;
            }
            set {
                this.нТВField = value;
            }
        }
        
        public bool ОСГ {
            get {
                return this.оСГField;
            }
            set {
                this.оСГField = value;
            }
        }
        
        public bool СД {
            get {
                return this.сдField;
            }
            set {
                this.сдField = value;
            }
        }
        
        public bool Новинка {
            get {
                return this.новинкаField;
            }
            set {
                this.новинкаField = value;
            }
        }
        
        public int Фасовка {
            get {
                return this.фасовкаField;
            }
            set {
                this.фасовкаField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Справочник {
        
        private System.DateTime датаОбновленияField;
        
        private System.Collections.Generic.List<СтрокаСправочника> строкиСправочникаField;
        
        public System.DateTime ДатаОбновления {
            get {
                return this.датаОбновленияField;
            }
            set {
                this.датаОбновленияField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиСправочника")]
        public System.Collections.Generic.List<СтрокаСправочника> СтрокиСправочника {
            get {
                return this.строкиСправочникаField;
            }
            set {
                this.строкиСправочникаField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Новость {
        
        private System.DateTime датаField;
        
        private string темаField;
        
        private byte[] содержаниеField;
        
        private string номерField;
        
        private int состояниеСобытияField;
        
        public System.DateTime Дата {
            get {
                return this.датаField;
            }
            set {
                this.датаField = value;
            }
        }
        
        public string Тема {
            get {
                return this.темаField;
            }
            set {
                this.темаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Содержание {
            get {
                return this.содержаниеField;
            }
            set {
                this.содержаниеField = value;
            }
        }
        
        public string Номер {
            get {
                return this.номерField;
            }
            set {
                this.номерField = value;
            }
        }
        
        public int СостояниеСобытия {
            get {
                return this.состояниеСобытияField;
            }
            set {
                this.состояниеСобытияField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Дефектура {
        
        private System.DateTime датаField;
        
        private System.Collections.Generic.List<СтрокаТаблицы> строкиДокументаField;
        
        public System.DateTime Дата {
            get {
                return this.датаField;
            }
            set {
                this.датаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СтрокиДокумента")]
        public System.Collections.Generic.List<СтрокаТаблицы> СтрокиДокумента {
            get {
                return this.строкиДокументаField;
            }
            set {
                this.строкиДокументаField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="dranonex.lannovan-omsk.ru")]
    public class Файл {
        
        private byte[] файл1Field;
        
        private string путьУстановкиField;
        
        private string имяФайлаField;
        
        [System.Xml.Serialization.XmlElementAttribute("Файл", DataType="base64Binary")]
        public byte[] Файл1 {
            get {
                return this.файл1Field;
            }
            set {
                this.файл1Field = value;
            }
        }
        
        public string ПутьУстановки {
            get {
                return this.путьУстановкиField;
            }
            set {
                this.путьУстановкиField = value;
            }
        }
        
        public string ИмяФайла {
            get {
                return this.имяФайлаField;
            }
            set {
                this.имяФайлаField = value;
            }
        }
    }
}
