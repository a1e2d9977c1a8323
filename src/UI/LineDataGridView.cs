using System.ComponentModel;
using System.Windows.Forms;

namespace InternetOrder.UI
{
    /// <summary>
    /// The lines grid of the archive. EditColumnName names the one column the owner lets the user
    /// edit (the select check box); FocusedContol is the control to hand the focus to, if any.
    /// </summary>
    public class LineDataGridView : DataGridView
    {
        public LineDataGridView(IContainer container)
        {
            container.Add(this);
        }

        public string EditColumnName { get; set; }

        public Control FocusedContol { get; set; }
    }
}
