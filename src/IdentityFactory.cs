using System;
using System.Text;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    /// <summary>
    /// Identifies the client and its claims to the server, and names temporary files.
    /// </summary>
    public static class IdentityFactory
    {
        private const string NameChars = "abcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly Random _random = new Random();

        /// <summary>
        /// The client code from the settings and a new GUID for this request.
        /// </summary>
        public static Идентификатор GetIdentity()
        {
            return new Идентификатор { КодКлиента = Config.Instance.ClientID, GUID = Guid.NewGuid().ToString() };
        }

        public static string GetClaimCode()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// length random lower-case letters and digits.
        /// </summary>
        public static string GetUniqName(int length)
        {
            var name = new StringBuilder(length);
            lock (_random)
            {
                for (int i = 0; i < length; i++)
                    name.Append(NameChars[_random.Next(NameChars.Length)]);
            }
            return name.ToString();
        }
    }
}
