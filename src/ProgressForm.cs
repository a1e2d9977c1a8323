using System.Linq;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Window of a long job. It is made on the UI thread; the job's own thread asks it for a
    /// visualizer, which closes the window when the job is complete.
    /// </summary>
    public class ProgressForm : Form
    {
        private const int WM_CLOSE = 0x0010;
        /// <summary>
        /// The main window, kept from commands while the job runs.
        /// </summary>
        private Form _owner;

        public ProgressForm()
        {
            InitializeComponent();
            // CreateVisualizer is called from the job's thread and needs a window to Invoke on.
            CreateHandle();
        }

        public IProgressVisualizer CreateVisualizer(bool allowCancel)
        {
            DefaultProgressVisualizer visualizer = null;
            Invoke((MethodInvoker)delegate
                                      {
                                          // Made on the UI thread: it posts its updates to that thread.
                                          visualizer = new DefaultProgressVisualizer(allowCancel) {Dock = DockStyle.Fill};
                                          Controls.Add(visualizer);
                                          Form owner = Application.OpenForms["MainForm"];
                                          if (owner == null || !owner.Visible)
                                          {
                                              Show();
                                              return;
                                          }
                                          // Modeless, so that nothing waits on it; the main window
                                          // takes no command until the job is over.
                                          if (owner.Enabled)
                                          {
                                              _owner = owner;
                                              owner.Enabled = false;
                                          }
                                          Show(owner);
                                      });
            return visualizer;
        }

        protected override void WndProc(ref Message m)
        {
            // The end of a job often shows a modal message at once, and Mono drops the close of a
            // window while a modal one is up: this window goes away all the same.
            if (m.Msg == WM_CLOSE)
            {
                Dispose();
                return;
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _owner != null)
            {
                // A message shown at the job's end keeps the main window from commands until it
                // is closed.
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                Form owner = _owner;
                if (modal != null)
                    modal.FormClosed += (s, e) => owner.Enabled = true;
                else
                    owner.Enabled = true;
            }
            base.Dispose(disposing);
        }

        #region Designer code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ProgressForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 90);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выполнение операции";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
