// SHELL: temporary, to be replaced by the real implementation.
using System.Windows.Forms;
namespace InternetOrder
{
    public class LastNewsForm : Form
    {
        public LastNewsForm(NewsInfo news) { }
    }
}
