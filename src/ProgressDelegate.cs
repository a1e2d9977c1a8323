/*
 * Callback shape for progress reports carried in ProgressEventArgs.
 */
namespace InternetOrder
{
    public delegate void ProgressDelegate(object sender, ProgressEventArgs e);
}
