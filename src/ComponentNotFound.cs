using System;

namespace InternetOrder
{
    /// <summary>
    /// A program file that is started from the program's folder is missing.
    /// </summary>
    public class ComponentNotFound : Exception
    {
        public ComponentNotFound() :
            base("Не найден компонент программы (Updater.exe). Переустановите программу") { }
    }
}
