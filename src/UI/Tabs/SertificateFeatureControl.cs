// SHELL: temporary, to be replaced by the real implementation.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace InternetOrder.UI.Tabs
{
    public class SertificateFeatureControl : UserControl
    {
        public event EventHandler OnAllPrint;
        public SertificateFeatureControl(Bitmap image) { }
    }
}
