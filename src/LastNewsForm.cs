/*
 * Read-only dialog that shows a news item's date, its title and the text of its saved content
 * file.
 */
using System.IO;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Shows one news item: its date, title and the content saved at LinkToContent. The content
    /// is shown as plain text (Mono's WebBrowser renders nothing here).
    /// </summary>
    public class LastNewsForm : Form
    {
        public LastNewsForm(NewsInfo news)
        {
            InitializeComponent();
            labelDate.Text = news.Date.ToShortDateString();
            labelTitle.Text = news.Title;
            // When the content file is missing, the box stays empty and the form still opens.
            if (File.Exists(news.LinkToContent))
            {
                textBoxContent.Text = File.ReadAllText(news.LinkToContent);
            }
        }

        #region Designer code
        private Label labelDate;
        private Label labelTitle;
        private TextBox textBoxContent;
        private Button buttonClose;

        /// <summary>
        /// Reverse-order docking puts labelDate, added last, at the very top.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDate = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDate
            // 
            this.labelDate.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDate.Height = 20;
            this.labelDate.Name = "labelDate";
            // 
            // labelTitle
            // 
            this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.labelTitle.Height = 24;
            this.labelTitle.Name = "labelTitle";
            // 
            // textBoxContent
            // 
            this.textBoxContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxContent.TabStop = false;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonClose.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Text = "Закрыть";
            // 
            // LastNewsForm
            // 
            this.AcceptButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(560, 420);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelDate);
            this.Name = "LastNewsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Новости";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
