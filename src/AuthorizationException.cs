/*
 * Exception for server code 1C:401, whose fixed message reports a wrong user name or password.
 */
using System;

namespace InternetOrder
{
    /// <summary>
    /// Server code 1C:401.
    /// </summary>
    public class AuthorizationException : Exception
    {
        public AuthorizationException() :
            base("Ошибка авторизации на сервере: неверное имя пользователя или пароль") { }
    }
}
