/*
 * Maps an error returned by the server to a local exception type, using the "1C:" code inside its
 * message.
 */
using System;
using System.Text.RegularExpressions;


namespace InternetOrder
{
    public class ServerExceptionFactory
    {
        static public Exception Create(Exception ex)
        {
            // Takes the first "1C:" followed by digits; for example, "... 1C:401 ..." yields "401"
            // and an AuthorizationException. Codes are compared as exact strings, so "1C:01"
            // matches no case and becomes a ServerException. A message with no such code returns
            // ex unchanged, and ex must be non-null because its Message is read.
            Regex regex = new Regex(@"1C:[0-9]+");
            Match match = regex.Match(ex.Message);
            Exception result = ex;
            switch (match.Success ? match.Value.Replace("1C:", "") : "")
            {
                case "401": result = new AuthorizationException(); break; //логин или пароль
                case "400": result = new WebServiceStopExeption(); break; //остановлен
                case "600": result = new ProcessingClaimExeption(); break; //ошибки при обработке заявки
                case "601": result = new Blocking1CExeption(); break; //сервер загружен
                case "666": result = new ClientIDExeption(); break; //не верный идент
                case "500": result = new MSSQLConnectionExeption(); break;
                case "300": result = new ArgumentException("Серия"); break; //серия не указана
                case "301": result = new ClientIDExeption(); break;
                case "001": result = new NoCatalogIOExeption(); break;
                case "002": result = new StructureExeption(); break;
                case "003": result = new IdentyExchangeExeption(); break;
                case "501": result = new NullPriceExeption(); break;
                case "": result = ex; break;
                default: result = new ServerException(); break;
            }
            return result;
        }


    }
}
