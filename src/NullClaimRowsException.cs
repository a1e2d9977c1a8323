using System;

namespace InternetOrder
{
    /// <summary>
    /// The claim to send has no lines.
    /// </summary>
    public class NullClaimRowsException : Exception
    {
        public NullClaimRowsException() :
            base("В заявке нет ни одной строки") { }
    }
}
