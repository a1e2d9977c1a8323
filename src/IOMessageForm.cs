// SHELL: temporary, to be replaced by the real implementation.
using System.Drawing;
using System.Windows.Forms;
namespace InternetOrder
{
    public class IOMessageForm : Form
    {
        public static DialogResult ShowMessage(string caption, string text, Image picture, IOMessageFormButtons buttons) { throw new System.NotImplementedException(); }
        public static DialogResult ShowMessage(IWin32Window owner, string caption, string text, Image picture, IOMessageFormButtons buttons) { throw new System.NotImplementedException(); }
    }
}
