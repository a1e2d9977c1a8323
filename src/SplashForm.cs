/*
 * A borderless splash window that shows startup status text, a stepping progress bar and the
 * process's working-set size in megabytes, and acts as its own progress service, visualizer and
 * boot-time informer. Status and memory text are handed to AsyncHelper.Post with the operation
 * created in the constructor. SetProgressText marshals to the UI thread with BeginInvoke, which
 * does not wait, while ReportProgress uses Invoke, which blocks until the UI thread has applied
 * the values. Dispose completes the async operation and releases the process handle, so posting
 * after disposal relies on an operation that has already been completed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using InternetOrder.Utils;
using Application = System.Windows.Forms.Application;

namespace InternetOrder
{
    public class SplashForm : Form, IProgressService, IProgressVisualizer, IBootTimeInformer
    {
        private Panel _panel;
        private Label _statusLabel;
        private Label _copyrightLabel;
        private Label _versionLabel;
        private ProgressBar _progressBar;
        /// <summary>
        /// Created once in the constructor and completed only in Dispose; every Post from SetText
        /// and SetAmountProcessingData goes through it.
        /// </summary>
        private readonly AsyncOperation _asyncOp;
        private readonly object lockObject = new object();
        /// <summary>
        /// Handle to the current process, read for its working set; SetProgressText refreshes it
        /// before each readout so the figure is not stale.
        /// </summary>
        private readonly System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
 

        public SplashForm()
        {
            _asyncOp = AsyncHelper.CreateOperation();
            InitializeComponent();            
            // Replaces the logo image that InitializeComponent assigned, so this assignment is the
            // one that is shown.
            pictureBox1.Image = Properties.Resources.logoDORNELOR;
            Text = "Компания Образец - Поставка. Город";
            _copyrightLabel.Text = Text;
            _versionLabel.Text = StringUtils.FormatStr("Версия {0}", Application.ProductVersion);
        }

        public void SetText(string text)
        {
            AsyncHelper.Post(_asyncOp, ()=>_statusLabel.Text = text);
        }

        /// <summary>
        /// Returns the form itself whatever allowCancel is; CancelReqested is always false, so
        /// cancelling is never reported.
        /// </summary>
        public IProgressVisualizer CreateVisualizer(bool allowCancel)
        {
            return this;
        }

        /// <summary>
        /// Each call advances the bar by one Step. From another thread the action is posted to the UI
        /// thread without waiting for it, so the lock is never held while the UI thread is awaited.
        /// </summary>
        public void SetProgressText(string text)
        {
            lock (lockObject)
            {
                Action action = () =>
                                    {
                                        SetText(text);
                                        proc.Refresh();
                                        // The argument does not change the text: the label shows
                                        // proc.WorkingSet64 from the Refresh just above, e.g.
                                        // 157,286,400 bytes / 1024 / 1024 = 150, shown as
                                        // "Загружено 150 Мб".
                                        SetAmountProcessingData(0);
                                        // With WinForms defaults (Step 10, Maximum 100), ten calls
                                        // fill the bar unless ReportProgress has changed Maximum.
                                        _progressBar.PerformStep();
                                    };
                if (InvokeRequired) BeginInvoke(action);
                else action();
            }
        }

        
            public void ReportProgress(int total, int count)
        {

            // Maximum is set before Value because Value must stay within Minimum..Maximum; with
            // Maximum 100, setting Value to 150 before raising Maximum to 200 would throw.
            Action action = () =>
                            {
                                _progressBar.Maximum = total;
                                _progressBar.Value = count;
                            };
            if (InvokeRequired) Invoke(action);
            else action();
        }

        public void SetAmountProcessingData(int count)
        {
            AsyncHelper.Post(_asyncOp, () =>
                                           {processingData.Text = StringUtils.FormatStr("Загружено {0} Мб",
                                                                                        Math.Round(
                                                                                            proc.WorkingSet64/1024.0/
                                                                                            1024.0, 2));});
        }

        public void Complete()
        {
        }

        public bool CancelReqested
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The async operation and the process handle are released only on an explicit dispose, not
        /// from the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _asyncOp.OperationCompleted();
                proc.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws a 1-pixel black frame; Width - 1 and Height - 1 keep the right and bottom
            // edges inside the client area, because DrawRectangle covers one extra pixel.
            e.Graphics.DrawRectangle(Pens.Black, 0, 0, (Width - 1), (Height - 1));
            base.OnPaint(e);
        }




        #region Designer code
        private Label processingData;
        private PictureBox pictureBox1;

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof (SplashForm));
            _panel = new Panel();
            _progressBar = new ProgressBar();
            processingData = new Label();
            _copyrightLabel = new Label();
            _statusLabel = new Label();
            _versionLabel = new Label();
            pictureBox1 = new PictureBox();
            _panel.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // _panel
            // 
            _panel.Controls.Add(_progressBar);
            _panel.Controls.Add(processingData);
            _panel.Controls.Add(_copyrightLabel);
            _panel.Controls.Add(_statusLabel);
            _panel.Controls.Add(_versionLabel);
            _panel.Controls.Add(pictureBox1);
            _panel.Dock = DockStyle.Fill;
            _panel.Location = new Point(0, 0);
            _panel.Name = "_panel";
            _panel.Size = new Size(514, 232);
            _panel.TabIndex = 3;
            _panel.Paint += _panel_Paint;
            // 
            // _progressBar
            // 
            _progressBar.Location = new System.Drawing.Point(244, 163);
            _progressBar.Name = "_progressBar";
            _progressBar.Size = new System.Drawing.Size(244, 17);
            _progressBar.Style = ProgressBarStyle.Continuous;
            _progressBar.TabIndex = 8;
            // 
            // processingData
            // 
            processingData.Font = new System.Drawing.Font("Arial", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            processingData.Location = new System.Drawing.Point(242, 183);
            processingData.Name = "processingData";
            processingData.Size = new System.Drawing.Size(246, 18);
            processingData.TabIndex = 6;
            processingData.Text = "Processing data";
            processingData.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _copyrightLabel
            // 
            _copyrightLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            _copyrightLabel.BackColor = Color.Transparent;
            _copyrightLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            _copyrightLabel.ForeColor = Color.Black;
            _copyrightLabel.Location = new System.Drawing.Point(464, 5);
            _copyrightLabel.Name = "_copyrightLabel";
            _copyrightLabel.Size = new System.Drawing.Size(38, 18);
            _copyrightLabel.TabIndex = 4;
            _copyrightLabel.Text = "Company name";
            _copyrightLabel.TextAlign = ContentAlignment.BottomRight;
            _copyrightLabel.Visible = false;
            // 
            // _statusLabel
            // 
            _statusLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            _statusLabel.BackColor = Color.Transparent;
            _statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            _statusLabel.ForeColor = Color.Black;
            _statusLabel.Location = new System.Drawing.Point(3, 5);
            _statusLabel.Name = "_statusLabel";
            _statusLabel.Size = new System.Drawing.Size(508, 18);
            _statusLabel.TabIndex = 5;
            _statusLabel.Text = "Загрузка....";
            _statusLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _versionLabel
            // 
            _versionLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            _versionLabel.BackColor = Color.Transparent;
            _versionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            _versionLabel.ForeColor = Color.Black;
            _versionLabel.Location = new System.Drawing.Point(315, 142);
            _versionLabel.Name = "_versionLabel";
            _versionLabel.Size = new System.Drawing.Size(173, 18);
            _versionLabel.TabIndex = 3;
            _versionLabel.Text = "0.0.0.1";
            _versionLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = Properties.Resources.logoJALDATRA;
            pictureBox1.Location = new Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(514, 232);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 7;
            pictureBox1.TabStop = false;
            // 
            // SplashForm
            // 
            BackColor = Color.White;
            BackgroundImageLayout = ImageLayout.Center;
            ClientSize = new Size(514, 232);
            Controls.Add(_panel);
            Font = new Font("Arial", 9F);
            ForeColor = Color.Black;
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "SplashForm";
            StartPosition = FormStartPosition.CenterScreen;
            _panel.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The docked panel covers the whole client area, so the frame is also drawn here; the
        /// form's own size is used because the panel fills it.
        /// </summary>
        private void _panel_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Black, 0, 0, (Width - 1), (Height - 1));
        }
    }
}
