// SHELL: temporary, to be replaced by the real implementation.
using System;
namespace InternetOrder.ru.lannovan_omsk.server1c
{
    public class DranonexWS : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public event ProgressDelegate ProgressDelegate;
        public string Инициалицазия(Идентификатор Идентификатор) { throw new NotImplementedException(); }
        public Прайс ПолучитьПрайс(Идентификатор Идентификатор) { throw new NotImplementedException(); }
        public Справочник ПолучитьОбновленияСправочника(Идентификатор Идентификатор, DateTime ДатаОбновления) { throw new NotImplementedException(); }
        public Новость[] ПолучитьНовости(Идентификатор Идентификатор, DateTime ДатаПоследнегоЗапроса) { throw new NotImplementedException(); }
        public ДанныеНакладной[] ПолучитьДанныеНакладных(Идентификатор Идентификатор, string[] НомераНакладных) { throw new NotImplementedException(); }
        public ДанныеНакладной[] ПолучитьДанныеНакладныхСДаты(Идентификатор Идентификатор, DateTime Дата) { throw new NotImplementedException(); }
        public ДанныеНакладной[] ПолучитьДанныеНакладныхПоКодуЗаявки(Идентификатор Идентификатор, string КодЗаявки) { throw new NotImplementedException(); }
        public Дефектура ПолучитьДефектуру(Идентификатор Идентификатор, string КодЗаявки) { throw new NotImplementedException(); }
        public string[] ПолучитьТоварыПоСерии(Идентификатор Идентификатор, string Серия) { throw new NotImplementedException(); }
        public Файл[] ПолучитьПаспортаКачества(ЭлементДвумерногоМассива[] Товары) { throw new NotImplementedException(); }
        public void ОтправитьЗаявку(Заявка Заявка) { throw new NotImplementedException(); }
        public string ОтправитьПретензию(Претензия Претензия) { throw new NotImplementedException(); }
        public Претензия ПолучитьПретензию(Идентификатор Идентификатор, string КодПретензии) { throw new NotImplementedException(); }
        public Претензия[] ПолучитьМассивПретензий(Идентификатор Идентификатор) { throw new NotImplementedException(); }
        public void ОтправитьФайлы(Идентификатор Идентификатор, Файл[] Файлы) { throw new NotImplementedException(); }
    }
}
