/*
 * An exception with a fixed message that asks the user to send the claim again later.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:600.
    /// </summary>
    public class ProcessingClaimExeption : Exception
    {
        public ProcessingClaimExeption() :
            base("При обработке заявки на сервере возникла ошибка. Повторите отправку позже") { }
    }
}
