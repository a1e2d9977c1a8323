using System;

namespace InternetOrder
{
    /// <summary>
    /// A server error code that no other exception stands for.
    /// </summary>
    public class ServerException : Exception
    {
        public ServerException() :
            base("Сервер поставщика вернул неизвестную ошибку") { }
    }
}
