using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:002.
    /// </summary>
    public class StructureExeption : Exception
    {
        public StructureExeption() :
            base("Ошибка структуры данных обмена с сервером") { }
    }
}
