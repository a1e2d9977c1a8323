/*
 * Modal dialog that collects one line of bill numbers. The text is copied into NumberString only
 * when OK is pressed, so it can still be read after the dialog has closed.
 */
using System;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Modal input of bill numbers: several may be given, separated by a space, a comma or a
    /// semicolon. NumberString keeps the text after the form is closed and disposed.
    /// </summary>
    public class BillForm : Form
    {
        public BillForm()
        {
            InitializeComponent();
        }

        public string NumberString { get; private set; }

        /// <summary>
        /// Enter also lands here, because AcceptButton clicks OK. Cancel, Escape or closing the
        /// window leave NumberString null, and the text is not split here.
        /// </summary>
        private void _okButton_Click(object sender, EventArgs e)
        {
            NumberString = _numberTextBox.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer code
        private System.ComponentModel.IContainer components;
        protected Label _captionLabel;
        private TextBox _numberTextBox;
        private Button _okButton;
        private Button _cancelButton;

        private void InitializeComponent()
        {
            this._captionLabel = new System.Windows.Forms.Label();
            this._numberTextBox = new System.Windows.Forms.TextBox();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _captionLabel
            // 
            this._captionLabel.AutoSize = true;
            this._captionLabel.Location = new System.Drawing.Point(12, 12);
            this._captionLabel.Name = "_captionLabel";
            this._captionLabel.Text = "Номера накладных (через пробел, запятую или точку с запятой):";
            // 
            // _numberTextBox
            // 
            this._numberTextBox.Location = new System.Drawing.Point(15, 36);
            this._numberTextBox.Name = "_numberTextBox";
            this._numberTextBox.Size = new System.Drawing.Size(400, 20);
            this._numberTextBox.TabIndex = 0;
            // 
            // _okButton
            // 
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(259, 68);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 25);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(340, 68);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 25);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Отмена";
            // 
            // BillForm
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(430, 105);
            this.Controls.Add(this._captionLabel);
            this.Controls.Add(this._numberTextBox);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BillForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Загрузка накладных";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
