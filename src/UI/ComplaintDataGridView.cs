using System.ComponentModel;
using System.Windows.Forms;

namespace InternetOrder.UI
{
    /// <summary>
    /// The line grid of ComplaintFeatureControl. It joins the control's component container, so
    /// it is disposed with the other components.
    /// </summary>
    public class ComplaintDataGridView : DataGridView
    {
        public ComplaintDataGridView(IContainer container)
        {
            container.Add(this);
        }
    }
}
