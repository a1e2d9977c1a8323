/*
 * Exception with a fixed message, set by its only constructor: the supplier's server is busy,
 * retry later.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:601.
    /// </summary>
    public class Blocking1CExeption : Exception
    {
        public Blocking1CExeption() :
            base("Сервер поставщика загружен. Повторите попытку позже") { }
    }
}
