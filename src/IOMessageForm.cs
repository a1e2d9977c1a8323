/*
 * Builds and shows a fixed-size modal message box whose buttons come from a named set. The private
 * constructor fills the title, text and picture and turns the set into text and answer pairs for
 * AddButtons, which orders them and picks the Enter and Escape buttons. ShowMessage creates, shows
 * and disposes the form, moving to the main window's thread first when needed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// The program's modal message: a title, a text, a picture and one of the button sets of
    /// IOMessageFormButtons. "Обновить" answers Yes.
    /// </summary>
    public class IOMessageForm : Form
    {
        private IOMessageForm(string caption, string text, Image picture, IOMessageFormButtons buttons)
        {
            InitializeComponent();
            Text = caption;
            _textLabel.Text = text;
            _pictureBox.Image = picture;
            // A set not listed in the cases, such as a plain OK, gets one OK button.
            switch (buttons)
            {
                case IOMessageFormButtons.OKUpdate:
                    AddButtons("OK", DialogResult.OK, "Обновить", DialogResult.Yes);
                    break;
                case IOMessageFormButtons.OKCancel:
                    AddButtons("OK", DialogResult.OK, "Отмена", DialogResult.Cancel);
                    break;
                case IOMessageFormButtons.UpdateCancel:
                    AddButtons("Обновить", DialogResult.Yes, "Отмена", DialogResult.Cancel);
                    break;
                case IOMessageFormButtons.RetryCancel:
                    AddButtons("Повторить", DialogResult.Retry, "Отмена", DialogResult.Cancel);
                    break;
                case IOMessageFormButtons.RetryUpdate:
                    AddButtons("Повторить", DialogResult.Retry, "Обновить", DialogResult.Yes);
                    break;
                case IOMessageFormButtons.CancelRetryUpdate:
                    AddButtons("Отмена", DialogResult.Cancel, "Повторить", DialogResult.Retry, "Обновить", DialogResult.Yes);
                    break;
                case IOMessageFormButtons.SendCancel:
                    AddButtons("Отправить", DialogResult.OK, "Отмена", DialogResult.Cancel);
                    break;
                default:
                    AddButtons("OK", DialogResult.OK);
                    break;
            }
        }

        /// <summary>
        /// Pairs of text and answer, left to right; the first is the default button.
        /// </summary>
        private void AddButtons(params object[] textAndResult)
        {
            // Pairs are added last to first into a right-to-left panel, so the first pair ends up
            // leftmost. AcceptButton is overwritten on each pass and keeps the first pair. For
            // CancelRetryUpdate, "Обновить" is added first and sits rightmost, and "Отмена" is
            // added last, so Отмена becomes both the Accept and the Cancel button.
            for (int i = textAndResult.Length - 2; i >= 0; i -= 2)
            {
                var button = new Button {Text = (string) textAndResult[i], DialogResult = (DialogResult) textAndResult[i + 1]};
                _buttonPanel.Controls.Add(button);
                // Sets without a Cancel answer get no CancelButton, so Escape does not close them;
                // the title-bar close box still returns Cancel.
                if (button.DialogResult == DialogResult.Cancel)
                    CancelButton = button;
                AcceptButton = button;
            }
        }

        public static DialogResult ShowMessage(string caption, string text, Image picture, IOMessageFormButtons buttons)
        {
            return ShowMessage(null, caption, text, picture, buttons);
        }

        public static DialogResult ShowMessage(IWin32Window owner, string caption, string text, Image picture, IOMessageFormButtons buttons)
        {
            // Called from job and timer threads too: the message then shows on the main window's
            // thread, and the caller waits for the answer.
            Form mainForm = Application.OpenForms["MainForm"];
            // Invoke blocks until the re-entered call, now on the UI thread, returns. With no open
            // form named MainForm, the dialog runs on the caller's thread.
            if (mainForm != null && mainForm.InvokeRequired)
                return (DialogResult) mainForm.Invoke(new Func<DialogResult>(() => ShowMessage(owner, caption, text, picture, buttons)));
            // A form shown with ShowDialog is not disposed on close, so using releases it after
            // the answer is read.
            using (var form = new IOMessageForm(caption, text, picture, buttons))
                return form.ShowDialog(owner);
        }

        #region Designer code
        private PictureBox _pictureBox;
        private Label _textLabel;
        private FlowLayoutPanel _buttonPanel;

        private void InitializeComponent()
        {
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._textLabel = new System.Windows.Forms.Label();
            this._buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(12, 12);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(48, 48);
            this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // _textLabel
            // 
            this._textLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._textLabel.Location = new System.Drawing.Point(72, 12);
            this._textLabel.Name = "_textLabel";
            this._textLabel.Size = new System.Drawing.Size(336, 86);
            this._textLabel.TabIndex = 1;
            // 
            // _buttonPanel
            // 
            this._buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._buttonPanel.Location = new System.Drawing.Point(0, 104);
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.Padding = new System.Windows.Forms.Padding(6);
            this._buttonPanel.Size = new System.Drawing.Size(420, 42);
            this._buttonPanel.TabIndex = 2;
            // 
            // IOMessageForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 146);
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._textLabel);
            this.Controls.Add(this._buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IOMessageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
