using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Window of a long job. It is made on the UI thread; the job's own thread asks it for a
    /// visualizer, which closes the window when the job is complete.
    /// </summary>
    public class ProgressForm : Form
    {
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
                                              owner.Enabled = false;
                                              FormClosing += (s, e) => owner.Enabled = true;
                                          }
                                          Show(owner);
                                      });
            return visualizer;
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
