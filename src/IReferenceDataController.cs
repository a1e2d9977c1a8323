/*
 * Adds the Справочник reference data to the data controller lifecycle.
 */
namespace InternetOrder
{
    using InternetOrder.ru.lannovan_omsk.server1c;

    public interface IReferenceDataController : IDataController
    {
        Справочник Reference { get; }
    }
}
