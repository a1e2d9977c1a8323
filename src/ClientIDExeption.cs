using System;

namespace InternetOrder
{
    /// <summary>
    /// Server codes 1C:666 and 1C:301.
    /// </summary>
    public class ClientIDExeption : Exception
    {
        public ClientIDExeption() :
            base("Неверный идентификатор клиента. Проверьте его в настройках (Настройки -> Общие)") { }
    }
}
