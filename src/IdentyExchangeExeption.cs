/*
 * Exception with a fixed message, set by its only constructor: identification failed during the
 * exchange with the server.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:003.
    /// </summary>
    public class IdentyExchangeExeption : Exception
    {
        public IdentyExchangeExeption() :
            base("Ошибка идентификации при обмене с сервером") { }
    }
}
