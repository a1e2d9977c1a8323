using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace InternetOrder.UI
{
    /// <summary>
    /// The line grid of ComplaintFeatureControl. It joins the control's component container, so
    /// it is disposed with the other components.
    /// </summary>
    public class ComplaintDataGridView : DataGridView
    {
        /// <summary>
        /// The manager's position field: its Position setter reads the current item first, which
        /// fails once the position is past the end.
        /// </summary>
        private static readonly FieldInfo ListPosition = typeof(CurrencyManager).GetField("listposition", BindingFlags.NonPublic | BindingFlags.Instance);

        private CurrencyManager _manager;

        public ComplaintDataGridView(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// The page swaps and filters the list behind its binding source. Mono's grid matches its
        /// columns to the list's properties only when it binds, and on a reset it moves to the
        /// manager's old position, past the end of a shorter list. So, ahead of the grid's own
        /// handler (the grid takes the manager when its handle is created), the position is brought
        /// into the new list, and the grid binds again when the list's properties change.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            var manager = DataSource == null || BindingContext == null ? null : BindingContext[DataSource, DataMember] as CurrencyManager;
            if (manager != null && manager != _manager)
            {
                _manager = manager;
                manager.ListChanged += (s, args) =>
                {
                    if (manager.Position >= manager.Count)
                        ListPosition.SetValue(manager, manager.Count - 1);
                    if (args.ListChangedType == ListChangedType.PropertyDescriptorChanged)
                        base.OnBindingContextChanged(EventArgs.Empty);
                };
            }
            base.OnHandleCreated(e);
        }
    }
}
