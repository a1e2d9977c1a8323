// SHELL: temporary, to be replaced by the real implementation.
using System.Windows.Forms;
namespace InternetOrder.UI
{
    public class ClaimFeatureControl : UserControl
    {
    }
}
