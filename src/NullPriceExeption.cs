using System;

namespace InternetOrder
{
    /// <summary>
    /// терпит неудачу при попытке формирование прарйса
    /// </summary>
    public class NullPriceExeption : Exception
    {
        /// <summary>
        /// ShowDialog shows this message to the user as it stands.
        /// </summary>
        public NullPriceExeption()
            : base("Для вас не удалось сформировать прайс, свяжитесь с техподдержкой")
        {
        }
    }
}
