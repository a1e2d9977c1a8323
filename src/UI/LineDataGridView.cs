// SHELL: temporary, to be replaced by the real implementation.
using System.ComponentModel;
using System.Windows.Forms;
namespace InternetOrder.UI
{
    public class LineDataGridView : DataGridView
    {
        public LineDataGridView(IContainer container) { }
        public string EditColumnName { get; set; }
        public Control FocusedContol { get; set; }
    }
}
