using System;
using System.IO;
using System.Net;
using System.Web.Services.Protocols;
using System.Xml;

namespace InternetOrder.ru.lannovan_omsk.server1c {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="DranonexSoapBinding", Namespace="dranonex.lannovan-omsk.ru")]
    public partial class DranonexWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public DranonexWS() {
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:Инициалицазия", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string Инициалицазия(Идентификатор Идентификатор) {
            object[] results = this.Invoke("Инициалицазия", new object[] {
                        Идентификатор});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьПрайс", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Прайс ПолучитьПрайс(Идентификатор Идентификатор) {
            object[] results = this.Invoke("ПолучитьПрайс", new object[] {
                        Идентификатор});
            return ((Прайс)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьОбновленияСправочника", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Справочник ПолучитьОбновленияСправочника(Идентификатор Идентификатор, System.DateTime ДатаОбновления) {
            object[] results = this.Invoke("ПолучитьОбновленияСправочника", new object[] {
                        Идентификатор,
                        ДатаОбновления});
            return ((Справочник)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьНовости", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Новость[] ПолучитьНовости(Идентификатор Идентификатор, System.DateTime ДатаПоследнегоЗапроса) {
            object[] results = this.Invoke("ПолучитьНовости", new object[] {
                        Идентификатор,
                        ДатаПоследнегоЗапроса});
            return ((Новость[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьДанныеНакладных", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ДанныеНакладной[] ПолучитьДанныеНакладных(Идентификатор Идентификатор, string[] НомераНакладных) {
            object[] results = this.Invoke("ПолучитьДанныеНакладных", new object[] {
                        Идентификатор,
                        НомераНакладных});
            return ((ДанныеНакладной[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьДанныеНакладныхСДаты", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ДанныеНакладной[] ПолучитьДанныеНакладныхСДаты(Идентификатор Идентификатор, System.DateTime Дата) {
            object[] results = this.Invoke("ПолучитьДанныеНакладныхСДаты", new object[] {
                        Идентификатор,
                        Дата});
            return ((ДанныеНакладной[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьДанныеНакладныхПоКодуЗаявки", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public ДанныеНакладной[] ПолучитьДанныеНакладныхПоКодуЗаявки(Идентификатор Идентификатор, string КодЗаявки) {
            object[] results = this.Invoke("ПолучитьДанныеНакладныхПоКодуЗаявки", new object[] {
                        Идентификатор,
                        КодЗаявки});
            return ((ДанныеНакладной[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьДефектуру", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Дефектура ПолучитьДефектуру(Идентификатор Идентификатор, string КодЗаявки) {
            object[] results = this.Invoke("ПолучитьДефектуру", new object[] {
                        Идентификатор,
                        КодЗаявки});
            return ((Дефектура)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьТоварыПоСерии", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public string[] ПолучитьТоварыПоСерии(Идентификатор Идентификатор, string Серия) {
            object[] results = this.Invoke("ПолучитьТоварыПоСерии", new object[] {
                        Идентификатор,
                        Серия});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьПаспортаКачества", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Файл[] ПолучитьПаспортаКачества(ЭлементДвумерногоМассива[] Товары) {
            object[] results = this.Invoke("ПолучитьПаспортаКачества", new object[] {
                        Товары});
            return ((Файл[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ОтправитьЗаявку", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ОтправитьЗаявку(Заявка Заявка) {
            this.Invoke("ОтправитьЗаявку", new object[] {
                        Заявка});
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ОтправитьПретензию", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string ОтправитьПретензию(Претензия Претензия) {
            object[] results = this.Invoke("ОтправитьПретензию", new object[] {
                        Претензия});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьПретензию", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public Претензия ПолучитьПретензию(Идентификатор Идентификатор, string КодПретензии) {
            object[] results = this.Invoke("ПолучитьПретензию", new object[] {
                        Идентификатор,
                        КодПретензии});
            return ((Претензия)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ПолучитьМассивПретензий", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayAttribute("return")]
        public Претензия[] ПолучитьМассивПретензий(Идентификатор Идентификатор) {
            object[] results = this.Invoke("ПолучитьМассивПретензий", new object[] {
                        Идентификатор});
            return ((Претензия[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("dranonex.lannovan-omsk.ru#Dranonex:ОтправитьФайлы", RequestNamespace="dranonex.lannovan-omsk.ru", ResponseNamespace="dranonex.lannovan-omsk.ru", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ОтправитьФайлы(Идентификатор Идентификатор, Файл[] Файлы) {
            this.Invoke("ОтправитьФайлы", new object[] {
                        Идентификатор,
                        Файлы});
        }

    }
    
    /// <summary>
    /// Progress of a response: ProgressDelegate is raised while the response body is read.
    /// </summary>
    public partial class DranonexWS {
        
        private long _responseLength = -1;
        
        public event ProgressDelegate ProgressDelegate;
        
        protected override WebResponse GetWebResponse(WebRequest request) {
            WebResponse response = base.GetWebResponse(request);
            _responseLength = response.ContentLength;
            return response;
        }
        
        protected override XmlReader GetReaderForMessage(SoapClientMessage message, int bufferSize) {
            var reader = new XmlTextReader(new CountingStream(message.Stream, this));
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.Normalization = true;
            reader.XmlResolver = null;
            return reader;
        }
        
        private void OnProgress(int processed) {
            ProgressDelegate handler = ProgressDelegate;
            if (handler != null)
                handler(this, new ProgressEventArgs(_responseLength, processed));
        }
        
        /// <summary>
        /// Counts the bytes read from the response and reports them to the proxy.
        /// </summary>
        private class CountingStream : Stream {
            
            private readonly Stream _inner;
            private readonly DranonexWS _owner;
            private int _processed;
            
            public CountingStream(Stream inner, DranonexWS owner) {
                _inner = inner;
                _owner = owner;
            }
            
            public override int Read(byte[] buffer, int offset, int count) {
                int read = _inner.Read(buffer, offset, count);
                _processed += read;
                if (read > 0)
                    _owner.OnProgress(_processed);
                return read;
            }
            
            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { return _processed; } set { throw new NotSupportedException(); } }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
            
            protected override void Dispose(bool disposing) {
                if (disposing)
                    _inner.Dispose();
                base.Dispose(disposing);
            }
        }
    }
}
