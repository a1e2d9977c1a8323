/*
 * Choices of button set for a message form, numbered from zero in the declared order.
 */
using System.Windows.Forms;
using InternetOrder.Properties;

namespace InternetOrder
{
    public enum IOMessageFormButtons
    {
        Ok,
        OKUpdate,
        OKCancel,
        UpdateCancel,
        RetryCancel,
        RetryUpdate,
        CancelRetryUpdate,
        SendCancel
    }
}
