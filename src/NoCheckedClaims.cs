using System;

namespace InternetOrder
{
    /// <summary>
    /// No claim is selected for sending.
    /// </summary>
    public class NoCheckedClaims : Exception
    {
        public NoCheckedClaims() :
            base("Не выбрано ни одной заявки для отправки") { }
    }
}
