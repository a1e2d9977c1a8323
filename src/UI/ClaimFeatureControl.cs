/*
 * Every event source funnels into RefreshAll, which is marshalled through Post onto the UI thread
 * and redraws the tab in a fixed order: the drafts grid, then the price grid (rebound or only
 * repainted), then the current draft's lines and fields. The drafts grid is filled by hand, and
 * each row's Tag carries its ClaimListItem. Selecting or double-clicking a row acts on that item,
 * and selection changes push the chosen claim into the controller. Two pieces of state stop a
 * refresh from feeding back into the data: _refreshing silences the grid's selection handler, and
 * _claimItem stays null while the edit fields are being filled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace InternetOrder.UI {
    /// <summary>
    /// Claims tab: the drafts on the left (a double click marks a draft for sending), on the right
    /// the price list, filtered by name, where quantities are ordered, and the current draft's
    /// lines with its comment, delivery date and sum. It works through the shared claim
    /// controller; new, delete, import, send and print are the main window's commands.
    /// </summary>
    public class ClaimFeatureControl : UserControl {
        private IClaimController _controller = ClaimController.Instance;
        /// <summary>
        /// Null when the controller's price source is not this list type; ApplyFilter then does
        /// nothing.
        /// </summary>
        private FilteredBindingList<IPriceRowView> _priceList;
        /// <summary>
        /// Target of the comment box and delivery picker handlers; null while RefreshClaim fills
        /// those fields.
        /// </summary>
        private ClaimListItem _claimItem;
        /// <summary>
        /// Set while RefreshClaims rebuilds the grid, so the SelectionChanged events raised by
        /// clearing, adding rows and setting CurrentCell leave the controller alone, and a nested
        /// RefreshClaims returns at once.
        /// </summary>
        private bool _refreshing;
        private SplitContainer _splitContainer;
        private SplitContainer _rightSplitContainer;
        private DataGridView _claimsGrid;
        private DataGridViewCheckBoxColumn clSelected;
        private DataGridViewTextBoxColumn clDate;
        private DataGridViewTextBoxColumn clSumma;
        private DataGridViewTextBoxColumn clComment;
        private Panel _claimPanel;
        private Label _commentLabel;
        private TextBox _commentTextBox;
        private Label _deliveryLabel;
        private DateTimePicker _deliveryPicker;
        private Label _sumLabel;
        private Panel _filterPanel;
        private Label _filterLabel;
        private TextBox _filterTextBox;
        private DataGridView _priceGrid;
        private DataGridView _claimGrid;

        public ClaimFeatureControl() {
            InitializeComponent();
            // AddColumns names each column by its property, so the Order header can be overridden
            // by that name afterwards.
            AddColumns(_priceGrid, typeof(IPriceRowView));
            _priceGrid.Columns["Order"].HeaderText = "Заказ";
            AddColumns(_claimGrid, typeof(IClaimRowView));
            // The controller's events may come from the import and send workers, and while a grid
            // commits its own cell: the refresh is always posted to the UI thread.
            _controller.ClaimChanged += (s, e) => Post(() => RefreshAll(true));
            // Item and draft-list changes keep the bound price list and only repaint it; claim and
            // price changes rebind it.
            _controller.ClaimItemChanged += (s, e) => Post(() => RefreshAll(false));
            _controller.NewClaimListChange += (s, e) => Post(() => RefreshAll(false));
            PriceDataController.Instance.PriceChanged += (s, e) => Post(() => RefreshAll(true));
            PriceDataController.Instance.PriceUpdated += (s, e) => Post(() => RefreshAll(true));
            // The position is saved on every move and read back in InitializeComponent.
            _splitContainer.SplitterMoved += (s, e) => Config.Instance.ClaimFeatureSplitterDistance = _splitContainer.SplitterDistance;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Passes true so the price grid is bound on first show.
            RefreshAll(true);
        }

        /// <summary>
        /// One column per property of the row interface, headed by its DisplayName; the status
        /// icon first, and only the settable property (the quantity) editable.
        /// </summary>
        private static void AddColumns(DataGridView grid, Type rowType) {
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(rowType)) {
                // ClaimItem gets no column.
                if (property.Name == "ClaimItem") {
                    continue;
                }
                // An Image property gets an image column, a bool gets a check box, and anything
                // else gets a text box.
                DataGridViewColumn column = property.PropertyType == typeof(Image) ? new DataGridViewImageColumn()
                    : property.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = column.DataPropertyName = property.Name;
                column.HeaderText = property.DisplayName;
                column.ReadOnly = property.IsReadOnly;
                // Name is 250 wide and bool columns 50; the others keep the default width.
                column.Width = property.Name == "Name" ? 250 : property.PropertyType == typeof(bool) ? 50 : column.Width;
                // Image columns go to index 0 and the rest are appended in property order, so
                // Status(Image), Name, Order gives Status, Name, Order.
                grid.Columns.Insert(column is DataGridViewImageColumn ? 0 : grid.Columns.Count, column);
            }
        }

        private void Post(Action action) {
            // Before the handle exists there is nothing to refresh; OnLoad shows the data.
            if (IsHandleCreated) {
                // BeginInvoke queues the call and returns at once, even on the UI thread, so the
                // refresh runs after the current handler finishes.
                BeginInvoke(action);
            }
        }

        /// <summary>
        /// Drafts come first because RefreshClaims may switch the controller's Claim to the first
        /// draft, and RefreshClaim then reads that claim's rows and item.
        /// </summary>
        private void RefreshAll(bool reloadPrice) {
            RefreshClaims();
            if (reloadPrice) {
                RefreshPrice();
            } else {
                // Invalidate repaints without rebinding, so the new quantities show and the filter
                // stays.
                _priceGrid.Invalidate();
            }
            RefreshClaim();
        }

        /// <summary>
        /// Rebuilds the drafts list. A current draft no longer in the list (deleted or sent) gives
        /// way to the first one.
        /// </summary>
        private void RefreshClaims() {
            if (_refreshing) {
                return;
            }
            _refreshing = true;
            try {
                var claims = _controller.NewClaims;
                // Matches by reference: if the current claim was sent and the list now holds A and
                // B, Claim becomes A. This runs under the guard, so the grid does not echo it
                // back.
                if (!claims.Any(item => ReferenceEquals(item.ClaimView, _controller.Claim))) {
                    _controller.Claim = claims[0].ClaimView;
                }
                _claimsGrid.Rows.Clear();
                foreach (ClaimListItem item in claims) {
                    // Cells follow the designer columns: flag, date text, sum in N2 (1234.5 shows
                    // with two decimals and the culture's separators), comment.
                    int index = _claimsGrid.Rows.Add(item.ClaimView.Selected, item.ToString(), item.Summa.ToString("N2"), item.Comment);
                    // The Tag lets the selection and double-click handlers get the item without an
                    // index lookup.
                    _claimsGrid.Rows[index].Tag = item;
                    if (ReferenceEquals(item.ClaimView, _controller.Claim)) {
                        _claimsGrid.CurrentCell = _claimsGrid.Rows[index].Cells[1];
                    }
                }
            } finally {
                _refreshing = false;
            }
        }

        private void RefreshPrice() {
            // A new list carries no filter from the box, so ApplyFilter reapplies the current
            // text.
            _priceList = _controller.PriceDataSource as FilteredBindingList<IPriceRowView>;
            _priceGrid.DataSource = _priceList;
            ApplyFilter();
        }

        private void RefreshClaim() {
            _claimGrid.DataSource = _controller.ClaimRows;
            // The fields are filled before the item is kept, so filling them writes nothing back.
            _claimItem = null;
            ClaimListItem item = _controller.ClaimItem;
            _commentTextBox.Text = item.Comment;
            _deliveryPicker.Value = item.DateDelivery;
            _sumLabel.Text = "Сумма: " + item.Summa.ToString("N2");
            _claimItem = item;
        }

        private void ApplyFilter() {
            if (_priceList != null) {
                // Empty text clears the filter with null; typing "asp" sets Name ~ 'asp'.
                _priceList.Filter = _filterTextBox.Text.Length == 0 ? null : "Name ~ '" + _filterTextBox.Text + "'";
            }
        }

        private void _claimsGrid_SelectionChanged(object sender, EventArgs e) {
            // CurrentRow is null when the grid has no rows.
            if (_refreshing || _claimsGrid.CurrentRow == null) {
                return;
            }
            var item = (ClaimListItem)_claimsGrid.CurrentRow.Tag;
            // Claim is only set when it differs, so reselecting the same draft sets nothing.
            if (!ReferenceEquals(item.ClaimView, _controller.Claim)) {
                _controller.Claim = item.ClaimView;
            }
        }

        // двойной щелчок отмечает заявку для отправки
        private void _claimsGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // RowIndex is -1 for the header row.
            if (e.RowIndex < 0) {
                return;
            }
            var item = (ClaimListItem)_claimsGrid.Rows[e.RowIndex].Tag;
            item.ClaimView.Selected = !item.ClaimView.Selected;
            // The grid is unbound and read-only, so the cell is written directly and no rebuild is
            // needed.
            _claimsGrid.Rows[e.RowIndex].Cells[0].Value = item.ClaimView.Selected;
        }

        // строки с изменившейся ценой выделяются
        private void _claimGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            // Changed lives on the ClaimRowView class; rows of any other type keep the default
            // colour.
            var row = _claimGrid.Rows[e.RowIndex].DataBoundItem as ClaimRowView;
            if (row != null && row.Changed) {
                e.CellStyle.ForeColor = Color.Red;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// The splitter distance comes from Config. The comment and delivery handlers write only
        /// once _claimItem is set, and each keystroke in the filter box reapplies the filter.
        /// </summary>
        private void InitializeComponent() {
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._claimsGrid = new System.Windows.Forms.DataGridView();
            this.clSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clSumma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._claimPanel = new System.Windows.Forms.Panel();
            this._commentLabel = new System.Windows.Forms.Label();
            this._commentTextBox = new System.Windows.Forms.TextBox();
            this._deliveryLabel = new System.Windows.Forms.Label();
            this._deliveryPicker = new System.Windows.Forms.DateTimePicker();
            this._sumLabel = new System.Windows.Forms.Label();
            this._rightSplitContainer = new System.Windows.Forms.SplitContainer();
            this._priceGrid = new System.Windows.Forms.DataGridView();
            this._filterPanel = new System.Windows.Forms.Panel();
            this._filterLabel = new System.Windows.Forms.Label();
            this._filterTextBox = new System.Windows.Forms.TextBox();
            this._claimGrid = new System.Windows.Forms.DataGridView();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._claimsGrid)).BeginInit();
            this._claimPanel.SuspendLayout();
            this._rightSplitContainer.Panel1.SuspendLayout();
            this._rightSplitContainer.Panel2.SuspendLayout();
            this._rightSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._priceGrid)).BeginInit();
            this._filterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._claimGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Panel1.Controls.Add(this._claimsGrid);
            this._splitContainer.Panel1.Controls.Add(this._claimPanel);
            this._splitContainer.Panel2.Controls.Add(this._rightSplitContainer);
            this._splitContainer.Size = new System.Drawing.Size(1173, 742);
            this._splitContainer.SplitterDistance = Config.Instance.ClaimFeatureSplitterDistance;
            this._splitContainer.SplitterWidth = 5;
            this._splitContainer.TabIndex = 0;
            // 
            // _claimsGrid
            // 
            this._claimsGrid.AllowUserToAddRows = false;
            this._claimsGrid.AllowUserToDeleteRows = false;
            this._claimsGrid.AllowUserToResizeRows = false;
            this._claimsGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this._claimsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clSelected,
            this.clDate,
            this.clSumma,
            this.clComment});
            this._claimsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._claimsGrid.MultiSelect = false;
            this._claimsGrid.Name = "_claimsGrid";
            this._claimsGrid.ReadOnly = true;
            this._claimsGrid.RowHeadersVisible = false;
            this._claimsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._claimsGrid.TabIndex = 0;
            this._claimsGrid.SelectionChanged += new System.EventHandler(this._claimsGrid_SelectionChanged);
            this._claimsGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this._claimsGrid_CellDoubleClick);
            // 
            // clSelected
            // 
            this.clSelected.HeaderText = "";
            this.clSelected.Name = "clSelected";
            this.clSelected.ToolTipText = "Отметить для отправки двойным щелчком";
            this.clSelected.Width = 25;
            // 
            // clDate
            // 
            this.clDate.HeaderText = "Заявка от";
            this.clDate.Name = "clDate";
            this.clDate.Width = 120;
            // 
            // clSumma
            // 
            this.clSumma.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.clSumma.HeaderText = "Сумма";
            this.clSumma.Name = "clSumma";
            this.clSumma.Width = 80;
            // 
            // clComment
            // 
            this.clComment.HeaderText = "Примечание";
            this.clComment.Name = "clComment";
            // 
            // _claimPanel
            // 
            this._claimPanel.Controls.Add(this._commentLabel);
            this._claimPanel.Controls.Add(this._commentTextBox);
            this._claimPanel.Controls.Add(this._deliveryLabel);
            this._claimPanel.Controls.Add(this._deliveryPicker);
            this._claimPanel.Controls.Add(this._sumLabel);
            this._claimPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._claimPanel.Name = "_claimPanel";
            this._claimPanel.Size = new System.Drawing.Size(200, 170);
            this._claimPanel.TabIndex = 1;
            // 
            // _commentLabel
            // 
            this._commentLabel.AutoSize = true;
            this._commentLabel.Location = new System.Drawing.Point(3, 6);
            this._commentLabel.Name = "_commentLabel";
            this._commentLabel.Text = "Примечание:";
            // 
            // _commentTextBox
            // 
            this._commentTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._commentTextBox.Location = new System.Drawing.Point(3, 24);
            this._commentTextBox.Multiline = true;
            this._commentTextBox.Name = "_commentTextBox";
            this._commentTextBox.Size = new System.Drawing.Size(194, 60);
            this._commentTextBox.TabIndex = 1;
            this._commentTextBox.TextChanged += (s, e) => { if (_claimItem != null) _claimItem.Comment = _commentTextBox.Text; };
            // 
            // _deliveryLabel
            // 
            this._deliveryLabel.AutoSize = true;
            this._deliveryLabel.Location = new System.Drawing.Point(3, 92);
            this._deliveryLabel.Name = "_deliveryLabel";
            this._deliveryLabel.Text = "Дата доставки:";
            // 
            // _deliveryPicker
            // 
            this._deliveryPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._deliveryPicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._deliveryPicker.Location = new System.Drawing.Point(3, 110);
            this._deliveryPicker.Name = "_deliveryPicker";
            this._deliveryPicker.Size = new System.Drawing.Size(194, 22);
            this._deliveryPicker.TabIndex = 2;
            this._deliveryPicker.ValueChanged += (s, e) => { if (_claimItem != null) _claimItem.DateDelivery = _deliveryPicker.Value; };
            // 
            // _sumLabel
            // 
            this._sumLabel.AutoSize = true;
            this._sumLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this._sumLabel.Location = new System.Drawing.Point(3, 142);
            this._sumLabel.Name = "_sumLabel";
            this._sumLabel.Text = "Сумма:";
            // 
            // _rightSplitContainer
            // 
            this._rightSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._rightSplitContainer.Name = "_rightSplitContainer";
            this._rightSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this._rightSplitContainer.Panel1.Controls.Add(this._priceGrid);
            this._rightSplitContainer.Panel1.Controls.Add(this._filterPanel);
            this._rightSplitContainer.Panel2.Controls.Add(this._claimGrid);
            this._rightSplitContainer.Size = new System.Drawing.Size(968, 742);
            this._rightSplitContainer.SplitterDistance = 430;
            this._rightSplitContainer.SplitterWidth = 5;
            this._rightSplitContainer.TabIndex = 0;
            // 
            // _priceGrid
            // 
            this._priceGrid.AllowUserToAddRows = false;
            this._priceGrid.AllowUserToDeleteRows = false;
            this._priceGrid.AllowUserToResizeRows = false;
            this._priceGrid.AutoGenerateColumns = false;
            this._priceGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this._priceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._priceGrid.MultiSelect = false;
            this._priceGrid.Name = "_priceGrid";
            this._priceGrid.TabIndex = 1;
            // 
            // _filterPanel
            // 
            this._filterPanel.Controls.Add(this._filterLabel);
            this._filterPanel.Controls.Add(this._filterTextBox);
            this._filterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._filterPanel.Name = "_filterPanel";
            this._filterPanel.Size = new System.Drawing.Size(968, 30);
            this._filterPanel.TabIndex = 0;
            // 
            // _filterLabel
            // 
            this._filterLabel.AutoSize = true;
            this._filterLabel.Location = new System.Drawing.Point(3, 7);
            this._filterLabel.Name = "_filterLabel";
            this._filterLabel.Text = "Поиск по наименованию:";
            // 
            // _filterTextBox
            // 
            this._filterTextBox.Location = new System.Drawing.Point(180, 4);
            this._filterTextBox.Name = "_filterTextBox";
            this._filterTextBox.Size = new System.Drawing.Size(300, 22);
            this._filterTextBox.TabIndex = 0;
            this._filterTextBox.TextChanged += (s, e) => ApplyFilter();
            // 
            // _claimGrid
            // 
            this._claimGrid.AllowUserToAddRows = false;
            this._claimGrid.AllowUserToDeleteRows = false;
            this._claimGrid.AllowUserToResizeRows = false;
            this._claimGrid.AutoGenerateColumns = false;
            this._claimGrid.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this._claimGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this._claimGrid.MultiSelect = false;
            this._claimGrid.Name = "_claimGrid";
            this._claimGrid.TabIndex = 0;
            this._claimGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this._claimGrid_CellFormatting);
            // 
            // ClaimFeatureControl
            // 
            this.Controls.Add(this._splitContainer);
            this.Name = "ClaimFeatureControl";
            this.Size = new System.Drawing.Size(1173, 742);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._claimsGrid)).EndInit();
            this._claimPanel.ResumeLayout(false);
            this._claimPanel.PerformLayout();
            this._rightSplitContainer.Panel1.ResumeLayout(false);
            this._rightSplitContainer.Panel2.ResumeLayout(false);
            this._rightSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._priceGrid)).EndInit();
            this._filterPanel.ResumeLayout(false);
            this._filterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._claimGrid)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
