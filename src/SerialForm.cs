// SHELL: temporary, to be replaced by the real implementation.
using System.Windows.Forms;
namespace InternetOrder
{
    public class SerialForm : Form
    {
        public string NumberString { get { return ""; } }
    }
}
