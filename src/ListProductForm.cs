/*
 * Modal picker over a read-only, single-selection grid bound to the given items; the item picked
 * with OK is left in selectInfo.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace InternetOrder
{
    /// <summary>
    /// Modal choice of one product among those of a serial: OK (or a double click) keeps the
    /// current row in selectInfo.
    /// </summary>
    public class ListProductForm : Form
    {
        /// <summary>
        /// Stays null when the dialog is cancelled or closed, since only the OK click sets it.
        /// </summary>
        public ISertificateInfo selectInfo;

        public ListProductForm(IList<ISertificateInfo> items)
        {
            InitializeComponent();
            // AutoGenerateColumns is off, so only the five designer columns show, each bound by
            // DataPropertyName to the item property of that name.
            _grid.DataSource = items;
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            selectInfo = (ISertificateInfo)_grid.CurrentRow.DataBoundItem;
        }

        private void _grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row. PerformClick stores the item and, through OK's
            // DialogResult, closes the form.
            if (e.RowIndex >= 0)
                _okButton.PerformClick();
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
        private DataGridViewImageColumn _statusColumn;
        private DataGridViewTextBoxColumn _articleColumn;
        private DataGridViewTextBoxColumn _nameColumn;
        private DataGridViewTextBoxColumn _serialColumn;
        private DataGridViewTextBoxColumn _producerColumn;
        private Panel _buttonPanel;
        private Button _okButton;
        private Button _cancelButton;

        private void InitializeComponent()
        {
            this._grid = new System.Windows.Forms.DataGridView();
            this._statusColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this._articleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._serialColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._producerColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._buttonPanel = new System.Windows.Forms.Panel();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._grid)).BeginInit();
            this._buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grid
            // 
            this._grid.AllowUserToAddRows = false;
            this._grid.AllowUserToDeleteRows = false;
            this._grid.AutoGenerateColumns = false;
            this._grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._statusColumn,
            this._articleColumn,
            this._nameColumn,
            this._serialColumn,
            this._producerColumn});
            this._grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._grid.MultiSelect = false;
            this._grid.Name = "_grid";
            this._grid.ReadOnly = true;
            this._grid.RowHeadersVisible = false;
            this._grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._grid.TabIndex = 0;
            this._grid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._grid_CellDoubleClick);
            // 
            // _statusColumn
            // 
            this._statusColumn.DataPropertyName = "StatusImage";
            this._statusColumn.HeaderText = "Статус";
            this._statusColumn.Name = "_statusColumn";
            // 
            // _articleColumn
            // 
            this._articleColumn.DataPropertyName = "Article";
            this._articleColumn.HeaderText = "Код";
            this._articleColumn.Name = "_articleColumn";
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
            this._serialColumn.HeaderText = "Серия";
            this._serialColumn.Name = "_serialColumn";
            // 
            // _producerColumn
            // 
            this._producerColumn.DataPropertyName = "Producer";
            this._producerColumn.HeaderText = "Производитель";
            this._producerColumn.Name = "_producerColumn";
            // 
            // _buttonPanel
            // 
            this._buttonPanel.Controls.Add(this._okButton);
            this._buttonPanel.Controls.Add(this._cancelButton);
            this._buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._buttonPanel.Name = "_buttonPanel";
            this._buttonPanel.Size = new System.Drawing.Size(600, 40);
            // 
            // _okButton
            // 
            this._okButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Location = new System.Drawing.Point(432, 8);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 25);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(513, 8);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 25);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Отмена";
            // 
            // ListProductForm
            // 
            this.AcceptButton = this._okButton;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this._grid);
            this.Controls.Add(this._buttonPanel);
            this.Name = "ListProductForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выберите товар";
            ((System.ComponentModel.ISupportInitialize)(this._grid)).EndInit();
            this._buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
