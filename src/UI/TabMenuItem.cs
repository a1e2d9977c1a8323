/*
 * A ToolStripButton subclass with no behaviour of its own beyond the designer hookup.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace InternetOrder.UI
{
    public class TabMenuItem : ToolStripButton
    {
        public TabMenuItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding to the container before initialization ties this button's disposal to the
        /// container's; a null container throws here.
        /// </summary>
        public TabMenuItem(IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }

        #region Designer code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
        }
        #endregion
    }
}
