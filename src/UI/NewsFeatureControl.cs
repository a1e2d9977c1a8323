/*
 * Binds the news grid through a binding source to NewsController's list and rebinds it whenever
 * the controller reports a new list, switching to the UI thread when the event comes from
 * elsewhere. A double-click opens the clicked row's NewsInfo in a modal LastNewsForm.
 */
using System.Windows.Forms;

namespace InternetOrder.UI
{
    /// <summary>
    /// The news page: the list of NewsController.DataSource (date, title). A double-click opens
    /// the item in LastNewsForm. The list follows DataSourceChanged, which the update raises on
    /// its worker thread.
    /// </summary>
    public class NewsFeatureControl : UserControl
    {
        public NewsFeatureControl()
        {
            InitializeComponent();
            bindingSourceNews.DataSource = NewsController.Instance.DataSource;
            NewsController.Instance.DataSourceChanged += (s, e) =>
                {
                    // Marshals only when called off the UI thread; on the UI thread the refresh
                    // runs at once.
                    if (InvokeRequired)
                        BeginInvoke(new MethodInvoker(RefreshNews));
                    else
                        RefreshNews();
                };
        }

        private void RefreshNews()
        {
            // Reassigned because the controller may now hold a different list object.
            bindingSourceNews.DataSource = NewsController.Instance.DataSource;
            // false: the item type is unchanged, so only the items are reread.
            bindingSourceNews.ResetBindings(false);
        }

        private void dataGridViewNews_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // -1 is the header row.
            if (e.RowIndex < 0)
            {
                return;
            }

            // A form shown with ShowDialog is hidden, not disposed, on close, so using disposes
            // it.
            using (var form = new LastNewsForm((NewsInfo)dataGridViewNews.Rows[e.RowIndex].DataBoundItem))
            {
                form.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // components holds bindingSourceNews.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer code
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridViewNews;
        private DataGridViewTextBoxColumn columnDate;
        private DataGridViewTextBoxColumn columnTitle;
        private BindingSource bindingSourceNews;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridViewNews = new System.Windows.Forms.DataGridView();
            this.columnDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceNews = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceNews)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewNews
            // 
            this.dataGridViewNews.AllowUserToAddRows = false;
            this.dataGridViewNews.AllowUserToDeleteRows = false;
            this.dataGridViewNews.AutoGenerateColumns = false;
            this.dataGridViewNews.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnDate,
            this.columnTitle});
            this.dataGridViewNews.DataSource = this.bindingSourceNews;
            this.dataGridViewNews.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewNews.Name = "dataGridViewNews";
            this.dataGridViewNews.ReadOnly = true;
            this.dataGridViewNews.RowHeadersVisible = false;
            this.dataGridViewNews.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewNews.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewNews_CellDoubleClick);
            // 
            // columnDate
            // 
            this.columnDate.DataPropertyName = "Date";
            this.columnDate.DefaultCellStyle.Format = "d";
            this.columnDate.HeaderText = "Дата";
            this.columnDate.Name = "columnDate";
            this.columnDate.Width = 100;
            // 
            // columnTitle
            // 
            this.columnTitle.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnTitle.DataPropertyName = "Title";
            this.columnTitle.HeaderText = "Заголовок";
            this.columnTitle.Name = "columnTitle";
            // 
            // NewsFeatureControl
            // 
            this.Controls.Add(this.dataGridViewNews);
            this.Name = "NewsFeatureControl";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewNews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceNews)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
