// SHELL: temporary, to be replaced by the real implementation.
using System.Windows.Forms;
namespace InternetOrder
{
    public class ProgressForm : Form
    {
        public IProgressVisualizer CreateVisualizer(bool allowCancel) { throw new System.NotImplementedException(); }
    }
}
