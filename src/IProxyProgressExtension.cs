/*
 * Lets a proxy tag requests with a GUID string, report plain and gzip response lengths, and expose
 * progress and receive callbacks.
 */
namespace InternetOrder
{
    public interface IProxyProgressExtension
    {
        string RequestGuid { get; set; }
        long ResponseContentLength { get; }
        long ResponceContentLengthGZip { get; }
        ProgressDelegate Callback { get; }
        MessageReciveDelegate MessageReciveCallback { get; }
    }
}
