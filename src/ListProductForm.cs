// SHELL: temporary, to be replaced by the real implementation.
using System.Collections.Generic;
using System.Windows.Forms;
namespace InternetOrder
{
    public class ListProductForm : Form
    {
        public ISertificateInfo selectInfo;
        public ListProductForm(IList<ISertificateInfo> items) { }
    }
}
