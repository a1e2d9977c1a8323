/*
 * Exception for server code 1C:500, when the supplier's server cannot reach its database.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:500.
    /// </summary>
    public class MSSQLConnectionExeption : Exception
    {
        public MSSQLConnectionExeption() :
            base("Сервер поставщика не может соединиться с базой данных. Повторите попытку позже") { }
    }
}
