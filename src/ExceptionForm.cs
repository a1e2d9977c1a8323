/*
 * Modal error dialog showing the exception's message, with its full ToString text in a read-only
 * box that is shown only when showDetails is set.
 */
using System;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Modal report of an unexpected error: its message and, when asked, its details.
    /// </summary>
    public class ExceptionForm : Form
    {
        public ExceptionForm(Exception exception, bool showDetails)
        {
            InitializeComponent();
            _messageLabel.Text = exception.Message;
            _detailsTextBox.Text = exception.ToString();
            _detailsTextBox.Visible = showDetails;
        }

        #region Designer code
        private Label _messageLabel;
        private TextBox _detailsTextBox;
        private Panel _bottomPanel;
        private Button _okButton;

        /// <summary>
        /// Added first, the Fill-docked details box docks last and takes the space between the
        /// label and the button panel.
        /// </summary>
        private void InitializeComponent()
        {
            this._messageLabel = new System.Windows.Forms.Label();
            this._detailsTextBox = new System.Windows.Forms.TextBox();
            this._bottomPanel = new System.Windows.Forms.Panel();
            this._okButton = new System.Windows.Forms.Button();
            this._bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _messageLabel
            // 
            this._messageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._messageLabel.Location = new System.Drawing.Point(0, 0);
            this._messageLabel.Name = "_messageLabel";
            this._messageLabel.Padding = new System.Windows.Forms.Padding(8);
            this._messageLabel.Size = new System.Drawing.Size(560, 56);
            this._messageLabel.TabIndex = 0;
            // 
            // _detailsTextBox
            // 
            this._detailsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._detailsTextBox.Location = new System.Drawing.Point(0, 56);
            this._detailsTextBox.Multiline = true;
            this._detailsTextBox.Name = "_detailsTextBox";
            this._detailsTextBox.ReadOnly = true;
            this._detailsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._detailsTextBox.Size = new System.Drawing.Size(560, 224);
            this._detailsTextBox.TabIndex = 1;
            this._detailsTextBox.WordWrap = false;
            // 
            // _bottomPanel
            // 
            this._bottomPanel.Controls.Add(this._okButton);
            this._bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._bottomPanel.Location = new System.Drawing.Point(0, 280);
            this._bottomPanel.Name = "_bottomPanel";
            this._bottomPanel.Size = new System.Drawing.Size(560, 40);
            this._bottomPanel.TabIndex = 2;
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(473, 8);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 25);
            this._okButton.TabIndex = 0;
            this._okButton.Text = "OK";
            // 
            // ExceptionForm
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._okButton;
            this.ClientSize = new System.Drawing.Size(560, 320);
            this.Controls.Add(this._detailsTextBox);
            this.Controls.Add(this._messageLabel);
            this.Controls.Add(this._bottomPanel);
            this.MinimizeBox = false;
            this.Name = "ExceptionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ошибка";
            this._bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
