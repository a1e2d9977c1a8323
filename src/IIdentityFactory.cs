/*
 * Contract that supplies an Идентификатор value through GetID.
 */
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    public interface IIdentityFactory
    {
        Идентификатор GetID();
    }
}
