using System;

namespace InternetOrder
{
    /// <summary>
    /// Raised when the user cancels a long operation or declines to go on.
    /// </summary>
    public class AbortOperationExeption : Exception
    {
        public AbortOperationExeption() :
            base("Операция прервана пользователем") { }
    }
}
