// SHELL: temporary, to be replaced by the real implementation.
using System.Windows.Forms;
namespace InternetOrder
{
    public class MainForm : Form
    {
        public MainForm() { Name = "MainForm"; }
    }
}
