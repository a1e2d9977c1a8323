using System;

namespace InternetOrder
{
    /// <summary>
    /// A claim file could not be imported; the message names the parser's error.
    /// </summary>
    public class ImportClaimException : Exception
    {
        public ImportClaimException(Exception inner) :
            base("Ошибка при импорте заявки: " + inner.Message, inner) { }
    }
}
