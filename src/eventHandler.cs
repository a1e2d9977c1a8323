/*
 * Generic one- and two-parameter event delegates, used by IArchiveController's two-type events.
 */
namespace InternetOrder
{
    public delegate void EventHandler<S>(S sender);
    public delegate void EventHandler<S, P>(S sender, P eventParams);
}
