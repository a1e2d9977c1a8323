/*
 * Exception with a fixed message saying the supplier's web service is stopped and asking the user
 * to retry later.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:400.
    /// </summary>
    public class WebServiceStopExeption : Exception
    {
        public WebServiceStopExeption() :
            base("Веб-сервис поставщика остановлен. Повторите попытку позже") { }
    }
}
