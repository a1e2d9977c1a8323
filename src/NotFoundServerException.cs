/*
 * Internal exception carrying a fixed Russian message saying no working server was found.
 */
using System;

namespace InternetOrder
{
    class NotFoundServerException : Exception
    {
        public NotFoundServerException():
            base("Не найдено ни одного рабочего сервера"){}
    }
}
