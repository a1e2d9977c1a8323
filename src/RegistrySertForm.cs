/*
 * Lists certificate-register rows in a read-only grid whose six columns bind by property name. One
 * constructor sets a fixed data source; the other lets ArchiveController replace the data source
 * each time it reports loaded bills.
 */
using System;
using System.Windows.Forms;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder
{
    /// <summary>
    /// The certificate register: one row per bill line. Given a bill, it shows that bill's lines;
    /// without one, it waits for ArchiveController.BillsResive and then shows the register of the
    /// first loaded bill.
    /// </summary>
    public class RegistrySertForm : Form
    {
        public RegistrySertForm()
        {
            InitializeComponent();
            ArchiveController.Instance.BillsResive += BillsResive;
            // ArchiveController is a singleton that outlives the form. Removing the handler on
            // close stops it from calling into a closed window.
            FormClosed += (s, e) => ArchiveController.Instance.BillsResive -= BillsResive;
        }

        public RegistrySertForm(ДанныеНакладной bill)
        {
            InitializeComponent();
            Text = StringUtils.FormatStr("Реестр сертификатов по накладной № {0}", bill.ДокументНомер);
            // AutoGenerateColumns is off, so only the six designer columns show, matched to the
            // row objects by DataPropertyName. This constructor never subscribes to BillsResive,
            // so the grid keeps these rows.
            _grid.DataSource = bill.GetRows();
        }

        // LoadBills raises BillsResive on its worker thread.
        private void BillsResive(object sender, EventArgs e)
        {
            // Posted to the UI thread, since the event comes from a worker. Each raise replaces
            // the whole data source with the register rows current at that moment.
            BeginInvoke((Action)(() => _grid.DataSource = ArchiveController.Instance.RegesterSertificatesRows));
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Designer code
        private System.ComponentModel.IContainer components;
        private DataGridView _grid;
        private DataGridViewTextBoxColumn _nameColumn;
        private DataGridViewTextBoxColumn _serialColumn;
        private DataGridViewTextBoxColumn _dateIssueColumn;
        private DataGridViewTextBoxColumn _validityColumn;
        private DataGridViewTextBoxColumn _numberColumn;
        private DataGridViewTextBoxColumn _issuedColumn;

        private void InitializeComponent()
        {
            this._grid = new System.Windows.Forms.DataGridView();
            this._nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._serialColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dateIssueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._validityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._numberColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._issuedColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this._grid.AllowUserToAddRows = false;
            this._grid.AllowUserToDeleteRows = false;
            this._grid.AutoGenerateColumns = false;
            this._grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._nameColumn,
            this._serialColumn,
            this._dateIssueColumn,
            this._validityColumn,
            this._numberColumn,
            this._issuedColumn});
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.Name = "_grid";
            this._grid.ReadOnly = true;
            this._grid.RowHeadersVisible = false;
            this._grid.TabIndex = 0;
            // 
            // _nameColumn
            // 
            this._nameColumn.DataPropertyName = "Name";
            this._nameColumn.HeaderText = "Наименование";
            this._nameColumn.Name = "_nameColumn";
            // 
            // _serialColumn
            // 
            this._serialColumn.DataPropertyName = "Serial";
            this._serialColumn.HeaderText = "Серийный номер";
            this._serialColumn.Name = "_serialColumn";
            // 
            // _dateIssueColumn
            // 
            this._dateIssueColumn.DataPropertyName = "DateIssue";
            this._dateIssueColumn.HeaderText = "Дата выдачи";
            this._dateIssueColumn.Name = "_dateIssueColumn";
            // 
            // _validityColumn
            // 
            this._validityColumn.DataPropertyName = "Validity";
            this._validityColumn.HeaderText = "Срок действия";
            this._validityColumn.Name = "_validityColumn";
            // 
            // _numberColumn
            // 
            this._numberColumn.DataPropertyName = "SerifNumber";
            this._numberColumn.HeaderText = "Номер сертификата";
            this._numberColumn.Name = "_numberColumn";
            // 
            // _issuedColumn
            // 
            this._issuedColumn.DataPropertyName = "Issued";
            this._issuedColumn.HeaderText = "Кем выдан";
            this._issuedColumn.Name = "_issuedColumn";
            // 
            // RegistrySertForm
            // 
            this.ClientSize = new System.Drawing.Size(900, 400);
            this.Controls.Add(this._grid);
            this.Name = "RegistrySertForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Реестр сертификатов";
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
