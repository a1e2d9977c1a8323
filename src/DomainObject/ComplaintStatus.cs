/*
 * Seven complaint states, numbered from zero in the declared order.
 */
namespace InternetOrder.DomainObject
{
    public enum ComplaintStatus
    {
        Accept,
        InWork,
        Expedition,
        Done,
        Failure,
        NotSended,
        Sended
    }
}
