/*
 * Exception with a fixed message, set by its only constructor: the supplier's server has no
 * exchange catalog.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:001.
    /// </summary>
    public class NoCatalogIOExeption : Exception
    {
        public NoCatalogIOExeption() :
            base("На сервере поставщика не найден каталог обмена") { }
    }
}
