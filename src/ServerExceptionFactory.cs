using System;
using System.Text.RegularExpressions;


namespace InternetOrder
{
    public class ServerExceptionFactory
    {
        static public Exception Create(Exception ex)
        {
            // Looks for "1C:" followed by digits in the message; only the first match counts.
            Regex regex = new Regex(@"1C:[0-9]+");
            Match match = regex.Match(ex.Message);
            Exception _ex = ex;
            // Codes are matched as text, so "001" and "1" differ. For example, "...1C:401..."
            // gives AuthorizationException. With no code, the original exception is returned
            // unchanged, and an unlisted code gives a new ServerException.
            switch (match.Success ? match.Value.Replace("1C:", "") : "")
            {
                case "401": _ex = new AuthorizationException(); break; //логин или пароль
                case "400": _ex = new WebServiceStopExeption(); break; //остановлен
                case "600": _ex = new ProcessingClaimExeption(); break; //ошибки при обработке заявки
                case "601": _ex = new Blocking1CExeption(); break; //сервер загружен
                case "666": _ex = new ClientIDExeption(); break; //не верный идент
                case "500": _ex = new MSSQLConnectionExeption(); break;
                // ProcessingExeptionFactory.ShowDialog matches this exact message text, so change
                // both together.
                case "300": _ex = new ArgumentException("Серия"); break; //серия не указана
                case "301": _ex = new ClientIDExeption(); break;
                case "001": _ex = new NoCatalogIOExeption(); break;
                case "002": _ex = new StructureExeption(); break;
                case "003": _ex = new IdentyExchangeExeption(); break;
                case "501": _ex = new NullPriceExeption(); break;
                case "": _ex = ex; break;
                default: _ex = new ServerException(); break;
            }
            return _ex;
        }


    }
}
