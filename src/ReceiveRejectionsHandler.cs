/*
 * Handler shape for an event carrying ReceiveRejectionsEventArgs.
 */
namespace InternetOrder
{
    public delegate void ReceiveRejectionsHandler(object sender, ReceiveRejectionsEventArgs e);
}
