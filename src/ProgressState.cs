/*
 * Three progress stages, numbered from zero in the declared order.
 */
namespace InternetOrder
{
    public enum ProgressState
    {
        Sending,
        ServerProcessing,
        Retrieving
    }
}
