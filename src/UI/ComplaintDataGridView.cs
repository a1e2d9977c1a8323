// SHELL: temporary, to be replaced by the real implementation.
using System.ComponentModel;
using System.Windows.Forms;
namespace InternetOrder.UI
{
    public class ComplaintDataGridView : DataGridView
    {
        public ComplaintDataGridView(IContainer container) { }
    }
}
