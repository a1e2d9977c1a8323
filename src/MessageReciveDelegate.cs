/*
 * Callback reporting a byte total, given as an int, from a sender.
 */
namespace InternetOrder
{
    public delegate void MessageReciveDelegate(object sender, int totalBytes);
}
