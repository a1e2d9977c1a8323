/*
 * Shows one certificate bitmap at its natural size inside an auto-scrolling panel, with a button
 * docked at the bottom whose click only raises OnAllPrint for the host; the control does no
 * printing itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InternetOrder.UI.Tabs
{
    /// <summary>
    /// One certificate picture, scrollable at full size. The print button asks the host to print
    /// all certificates (OnAllPrint).
    /// </summary>
    public class SertificateFeatureControl : UserControl
    {
        public event EventHandler OnAllPrint;

        public SertificateFeatureControl(Bitmap image)
        {
            InitializeComponent();
            // AutoSize sizes the picture box to the bitmap, so the AutoScroll panel scrolls it
            // when the image is larger than the panel.
            _pictureBox.Image = image;
        }

        private void _printButton_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (OnAllPrint != null)
                OnAllPrint(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer code
        private System.ComponentModel.IContainer components;
        private Panel _picturePanel;
        private PictureBox _pictureBox;
        private Button _printButton;

        private void InitializeComponent()
        {
            this._picturePanel = new System.Windows.Forms.Panel();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._printButton = new System.Windows.Forms.Button();
            this._picturePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _picturePanel
            // 
            this._picturePanel.AutoScroll = true;
            this._picturePanel.Controls.Add(this._pictureBox);
            this._picturePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._picturePanel.Name = "_picturePanel";
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            // 
            // _printButton
            // 
            this._printButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._printButton.Name = "_printButton";
            this._printButton.Size = new System.Drawing.Size(400, 30);
            this._printButton.Text = "Печать всех сертификатов";
            this._printButton.Click += new System.EventHandler(this._printButton_Click);
            // 
            // SertificateFeatureControl
            // 
            this.Controls.Add(this._picturePanel);
            this.Controls.Add(this._printButton);
            this.Name = "SertificateFeatureControl";
            this.Size = new System.Drawing.Size(400, 400);
            this._picturePanel.ResumeLayout(false);
            this._picturePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
