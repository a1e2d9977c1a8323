/*
 * A Windows Forms control that shows a complaint list on the left and the rows of the selected
 * complaint in an editable grid on the right, with a comment and close date below. Three
 * BindingSources are kept in step with a shared complaint controller. Controller events rebind
 * them, and moving the list's current item writes the selection back to the controller. Handlers
 * move onto the UI thread before they touch any binding. Toolbar buttons create, delete, reload
 * and send complaints, and a filter box and a checkbox narrow the grid by a filter expression.
 */
namespace InternetOrder.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using InternetOrder.DomainObject;

    public class ComplaintFeatureControl : UserControl
    {
        private IContainer components;
        private TextBox filterTextBox;
        private Label label1;
        private ComplaintDataGridView dataGridView1;
        private SplitContainer splitContainer2;
        private ListBox listBoxComplaints;
        private Panel panel3;
        private Panel panel4;
        private Label label2;
        private Panel panel1;
        private Panel panel2;
        private BindingSource bsComplaintsList;
        private BindingSource bsComplaintRowView;
        private CheckBox checkBoxShowOnlySelected;
        private ImageList imageList1;
        private Panel panel5;
        private TextBox textBox1;
        private Label label3;
        private BindingSource bsComplaintItem;
        private Label label4;
        private TextBox textboxDateEnd;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn clArcticle;
        private DataGridViewTextBoxColumn clName;
        private DataGridViewComboBoxColumn clTypeOfComplaint;
        private DataGridViewTextBoxColumn clCount;
        private DataGridViewTextBoxColumn clComment;
        private Button button1;
        private Button button2;
        private Button buttonLastTenComplaints;
        private Button buttonSendComplaint;
        /// <summary>
        /// Taken from the shared singleton; every handler attached in the constructor reads its
        /// properties to rebind.
        /// </summary>
        private IComplaintController _complaintController = ComplaintController.Instance;

        /// <summary>
        /// The subscriptions are attached after InitializeComponent, so the BindingSources the
        /// handlers touch already exist.
        /// </summary>
        public ComplaintFeatureControl()
        {
            this.InitializeComponent();
            // Refreshes the list and the row grid when an item of the current complaint changes;
            // unlike the other two handlers, it queues the work when it is already on the UI
            // thread.
            this._complaintController.ComplaintItemChange += delegate (object s, EventArgs e) {
                Action method = delegate {
                    this.bsComplaintsList.DataSource = this._complaintController.AllComplaints;
                    this.bsComplaintRowView.DataSource = this._complaintController.GetRowComplaint;
                    this.bsComplaintRowView.ResetBindings(false);
                };
                // Invoke blocks the raising thread until the UI thread has rebound; when no handle
                // exists yet, the rebinding runs inline.
                if (base.InvokeRequired)
                {
                    base.Invoke(method);
                }
                else if (base.IsHandleCreated)
                {
                    // Raised from inside the grid's commit of an edited cell; rebinding there
                    // breaks Mono's grid, so it waits until the commit is over.
                    base.BeginInvoke(method);
                }
                else
                {
                    method();
                }
            };
            this._complaintController.ComplaintListChange += delegate (object s, EventArgs e) {
                Action method = delegate {
                    this.bsComplaintsList.DataSource = this._complaintController.AllComplaints;
                    this.bsComplaintItem.DataSource = this._complaintController.ComplaintItem;
                    // The page is told to update its notice only when this control sits directly
                    // in a NoticeTabPage; in any other parent the step is skipped.
                    if (this.Parent is NoticeTabPage)
                    {
                        ((NoticeTabPage) this.Parent).SetNotice();
                    }
                    // Resetting and moving to the first complaint changes the list selection, and
                    // the CurrentItemChanged handler below passes that selection on to the
                    // controller.
                    this.bsComplaintsList.ResetBindings(false);
                    this.bsComplaintsList.MoveFirst();
                };
                if (base.InvokeRequired)
                {
                    base.Invoke(method);
                }
                else
                {
                    method();
                }
            };
            // Each change of the current list item is cast to ComplaintView and handed to the
            // controller as the selected complaint; an empty list gives a null Current.
            this.bsComplaintsList.CurrentItemChanged += new EventHandler(delegate (object o, EventArgs args) {
                this._complaintController.Complaint = (ComplaintView) this.bsComplaintsList.Current;
            });
            // Rebinds only the grid rows and the detail fields; the complaint list keeps its
            // binding.
            this._complaintController.ComplaintEditChange += delegate (object s, EventArgs e) {
                Action method = delegate {
                    this.bsComplaintRowView.DataSource = this._complaintController.GetRowComplaint;
                    this.bsComplaintRowView.ResetBindings(false);
                    this.bsComplaintItem.DataSource = this._complaintController.ComplaintItem;
                };
                if (base.InvokeRequired)
                {
                    base.Invoke(method);
                }
                else
                {
                    method();
                }
            };
            this.bsComplaintsList.DataSource = this._complaintController.AllComplaints;
            this.bsComplaintRowView.DataSource = this._complaintController.GetRowComplaint;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // BillForm asks for a bill number; a complaint is created from its NumberString only
            // when the dialog closes with OK.
            BillForm form = new BillForm();
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                this._complaintController.NewComplaint(form.NumberString);
            }
            form.Dispose();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this._complaintController.DeleteComplaint();
        }

        private void buttonLastTenComplaints_Click(object sender, EventArgs e)
        {
            // Goes through the static singleton rather than the field, which was initialised from
            // the same Instance.
            ComplaintController.Instance.LastTeenComplaints();
        }

        private void buttonSendComplaint_Click(object sender, EventArgs e)
        {
            CommanTarget.Instance.SendComplaints();
        }

        private void checkBoxShowOnlySelected_CheckedChanged(object sender, EventArgs e)
        {
            // With no data source the checkbox does nothing. Both branches re-sort by name
            // ascending, so the grid order is the same with and without the filter.
            if (this.bsComplaintRowView.DataSource != null)
            {
                if (this.checkBoxShowOnlySelected.Checked)
                {
                    this.bsComplaintRowView.Filter = "TypesOfComplaint ~ ' '";
                    this.dataGridView1.Sort(this.clName, ListSortDirection.Ascending);
                }
                else
                {
                    this.bsComplaintRowView.RemoveFilter();
                    this.dataGridView1.Sort(this.clName, ListSortDirection.Ascending);
                }
            }
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Only data rows (RowIndex -1 is the header) and columns after the first three, count
            // and comment, are checked. If the bound row's ModifyProperty lists that column's
            // DataPropertyName, the whole row turns PeachPuff and the changed cell Salmon. For
            // example, an edited Count on row 2 makes row 2 peach and its count cell salmon.
            if ((((e.ColumnIndex > 2) && (e.RowIndex > -1)) && ((IComplaintRowView) this.dataGridView1.Rows[e.RowIndex].DataBoundItem).ModifyProperty.Contains(this.dataGridView1.Columns[e.ColumnIndex].DataPropertyName)))
            {
                this.dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.PeachPuff;
                e.CellStyle.BackColor = Color.Salmon;
            }
        }

        /// <summary>
        /// The empty handler stops the grid from showing its default error dialog when a cell value
        /// cannot be converted or committed.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // In the count column only digits and control keys such as Backspace get through, so
            // typing "1a2" yields "12"; other columns get a handler that blocks nothing.
            if (this.dataGridView1.CurrentCell.OwningColumn.Name == "clCount")
            {
                e.Control.KeyPress += (s, ev) => { 
                    if (char.IsNumber(ev.KeyChar) || char.IsControl(ev.KeyChar))
                    {
                        ev.Handled = false;
                    }
                    else
                    {
                        ev.Handled = true;
                    }
                    
                    };
            }
            else
            {
                e.Control.KeyPress += delegate (object s, KeyPressEventArgs ev) {
                    ev.Handled = false;
                };
            }
        }

        private void filterTextBox_TextChanged(object sender, EventArgs e)
        {
            // Filtering starts at three characters, so one or two characters leave the previous
            // filter in place. Only an empty box removes it. For example, after "asp", deleting
            // back to "as" still shows the "asp" matches.
            if ((this.filterTextBox.Text.Length > 2) && (this.bsComplaintRowView.DataSource != null))
            {
                this.bsComplaintRowView.Filter = StringUtils.FormatStr("Name ~ '{0}'", new object[] { this.filterTextBox.Text });
                this.dataGridView1.Sort(this.clName, ListSortDirection.Ascending);
            }
            if ((this.filterTextBox.Text.Length == 0) && (this.bsComplaintRowView.DataSource != null))
            {
                this.bsComplaintRowView.RemoveFilter();
                this.dataGridView1.Sort(this.clName, ListSortDirection.Ascending);
            }
        }

        private void listBoxComplaints_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Statuses missing from the switch keep image 0. Done maps to image 4 and Accept to 3.
            // The icon is centred vertically: with ItemHeight 32 and a 16-pixel image, y is 8.
            int imageIndex = 0;
            Rectangle bounds = e.Bounds;
            Size imageSize = this.imageList1.ImageSize;
            int y = (this.listBoxComplaints.ItemHeight - imageSize.Height) / 2;
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Any failure while drawing is swallowed, such as an item that is not a ComplaintView
            // or an index of -1 on an empty list, so the list still paints its background.
            try
            {
                object item = this.listBoxComplaints.Items[e.Index];
                switch (((ComplaintView) item).Status)
                {
                    case ComplaintStatus.NotSended:
                        imageIndex = 0;
                        break;

                    case ComplaintStatus.Sended:
                        imageIndex = 1;
                        break;

                    case ComplaintStatus.InWork:
                        imageIndex = 2;
                        break;

                    case ComplaintStatus.Done:
                        imageIndex = 4;
                        break;

                    case ComplaintStatus.Accept:
                        imageIndex = 3;
                        break;

                    case ComplaintStatus.Expedition:
                        imageIndex = 5;
                        break;

                    case ComplaintStatus.Failure:
                        imageIndex = 6;
                        break;
                }
                this.imageList1.Draw(e.Graphics, bounds.Left, bounds.Top + y, imageIndex);
                // The text is centred the same way by font height and starts two pixels right of
                // the icon.
                y = (this.listBoxComplaints.ItemHeight - e.Font.Height) / 2;
                using (SolidBrush brush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(item.ToString(), e.Font, brush, (float) ((bounds.Left + imageSize.Width) + 2), (float) (bounds.Top + y));
            }
            catch (Exception)
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing the container also frees the three BindingSources, the image list and the
            // tooltip created with it.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets each BindingSource's DataSource to a type so the grid and bindings know the columns
        /// before live data arrives; the constructor replaces these with controller data.
        /// AutoGenerateColumns is off, so only the five declared columns appear, and article and
        /// name are read-only. The comment box writes to the current ComplaintListItem on every
        /// keystroke, while the close date box is read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ComplaintFeatureControl));
            DataGridViewCellStyle countCellStyle = new DataGridViewCellStyle();
            this.filterTextBox = new TextBox();
            this.splitContainer2 = new SplitContainer();
            this.panel3 = new Panel();
            this.listBoxComplaints = new ListBox();
            this.bsComplaintsList = new BindingSource(this.components);
            this.panel4 = new Panel();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.dataGridView1 = new ComplaintDataGridView(this.components);
            this.bsComplaintRowView = new BindingSource(this.components);
            this.panel2 = new Panel();
            this.checkBoxShowOnlySelected = new CheckBox();
            this.label1 = new Label();
            this.button1 = new Button();
            this.button2 = new Button();
            this.buttonLastTenComplaints = new Button();
            this.buttonSendComplaint = new Button();
            this.panel5 = new Panel();
            this.label4 = new Label();
            this.textboxDateEnd = new TextBox();
            this.bsComplaintItem = new BindingSource(this.components);
            this.textBox1 = new TextBox();
            this.label3 = new Label();
            this.imageList1 = new ImageList(this.components);
            this.toolTip1 = new ToolTip(this.components);
            this.clArcticle = new DataGridViewTextBoxColumn();
            this.clName = new DataGridViewTextBoxColumn();
            this.clTypeOfComplaint = new DataGridViewComboBoxColumn();
            this.clCount = new DataGridViewTextBoxColumn();
            this.clComment = new DataGridViewTextBoxColumn();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((ISupportInitialize) this.bsComplaintsList).BeginInit();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            ((ISupportInitialize) this.bsComplaintRowView).BeginInit();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((ISupportInitialize) this.bsComplaintItem).BeginInit();
            base.SuspendLayout();
            // filterTextBox
            this.filterTextBox.Location = new Point(50, 11);
            this.filterTextBox.Name = "filterTextBox";
            this.filterTextBox.Size = new Size(167, 20);
            this.filterTextBox.TabIndex = 0;
            this.filterTextBox.TextChanged += new EventHandler(this.filterTextBox_TextChanged);
            // splitContainer2
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.panel3);
            this.splitContainer2.Panel1.Controls.Add(this.panel4);
            this.splitContainer2.Panel2.Controls.Add(this.panel1);
            this.splitContainer2.Panel2.Controls.Add(this.panel2);
            this.splitContainer2.Panel2.Controls.Add(this.panel5);
            this.splitContainer2.Size = new Size(1013, 565);
            this.splitContainer2.SplitterDistance = 140;
            this.splitContainer2.TabIndex = 1;
            // panel3
            this.panel3.Controls.Add(this.listBoxComplaints);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 41);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(140, 524);
            this.panel3.TabIndex = 1;
            // listBoxComplaints
            this.listBoxComplaints.DataSource = this.bsComplaintsList;
            this.listBoxComplaints.Dock = DockStyle.Fill;
            this.listBoxComplaints.DrawMode = DrawMode.OwnerDrawVariable;
            this.listBoxComplaints.FormattingEnabled = true;
            this.listBoxComplaints.ItemHeight = 32;
            this.listBoxComplaints.Location = new Point(0, 0);
            this.listBoxComplaints.Name = "listBoxComplaints";
            this.listBoxComplaints.Size = new Size(140, 524);
            this.listBoxComplaints.TabIndex = 0;
            this.listBoxComplaints.DrawItem += new DrawItemEventHandler(this.listBoxComplaints_DrawItem);
            // bsComplaintsList
            this.bsComplaintsList.DataSource = typeof(ComplaintList);
            // panel4
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(140, 41);
            this.panel4.TabIndex = 2;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(3, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(106, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "История претензий";
            // panel1
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(869, 497);
            this.panel1.TabIndex = 1;
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = SystemColors.ButtonFace;
            this.dataGridView1.CausesValidation = false;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("Calibri", 11.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 204);
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dataGridView1.ColumnHeadersHeight = 26;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.clArcticle, this.clName, this.clTypeOfComplaint, this.clCount, this.clComment });
            this.dataGridView1.DataSource = this.bsComplaintRowView;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(869, 497);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // bsComplaintRowView
            this.bsComplaintRowView.DataSource = typeof(ComplaintRowView);
            // panel2
            this.panel2.Controls.Add(this.checkBoxShowOnlySelected);
            this.panel2.Controls.Add(this.filterTextBox);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.buttonLastTenComplaints);
            this.panel2.Controls.Add(this.buttonSendComplaint);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(869, 41);
            this.panel2.TabIndex = 0;
            // checkBoxShowOnlySelected
            this.checkBoxShowOnlySelected.AutoSize = true;
            this.checkBoxShowOnlySelected.Location = new Point(223, 6);
            this.checkBoxShowOnlySelected.Name = "checkBoxShowOnlySelected";
            this.checkBoxShowOnlySelected.Size = new Size(129, 30);
            this.checkBoxShowOnlySelected.TabIndex = 6;
            this.checkBoxShowOnlySelected.Text = "Показать только\r\nвыбранные позиции";
            this.checkBoxShowOnlySelected.UseVisualStyleBackColor = true;
            this.checkBoxShowOnlySelected.CheckedChanged += new EventHandler(this.checkBoxShowOnlySelected_CheckedChanged);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new Size(41, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Найти:";
            // button1
            this.button1.Location = new Point(358, 8);
            this.button1.Name = "button1";
            this.button1.Size = new Size(105, 25);
            this.button1.TabIndex = 7;
            this.button1.Text = "Новая претензия";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // button2
            this.button2.Location = new Point(467, 8);
            this.button2.Name = "button2";
            this.button2.Size = new Size(65, 25);
            this.button2.TabIndex = 8;
            this.button2.Text = "Удалить";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // buttonLastTenComplaints
            this.buttonLastTenComplaints.Location = new Point(536, 8);
            this.buttonLastTenComplaints.Name = "buttonLastTenComplaints";
            this.buttonLastTenComplaints.Size = new Size(85, 25);
            this.buttonLastTenComplaints.TabIndex = 9;
            this.buttonLastTenComplaints.Text = "Последние 10";
            this.buttonLastTenComplaints.UseVisualStyleBackColor = true;
            this.buttonLastTenComplaints.Click += new EventHandler(this.buttonLastTenComplaints_Click);
            // buttonSendComplaint
            this.buttonSendComplaint.Location = new Point(625, 8);
            this.buttonSendComplaint.Name = "buttonSendComplaint";
            this.buttonSendComplaint.Size = new Size(75, 25);
            this.buttonSendComplaint.TabIndex = 10;
            this.buttonSendComplaint.Text = "Отправить";
            this.buttonSendComplaint.UseVisualStyleBackColor = true;
            this.buttonSendComplaint.Click += new EventHandler(this.buttonSendComplaint_Click);
            // panel5
            this.panel5.Controls.Add(this.label4);
            this.panel5.Controls.Add(this.textboxDateEnd);
            this.panel5.Controls.Add(this.textBox1);
            this.panel5.Controls.Add(this.label3);
            this.panel5.Dock = DockStyle.Bottom;
            this.panel5.Location = new Point(0, 538);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(869, 27);
            this.panel5.TabIndex = 3;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(344, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(85, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Дата закрытия";
            // textboxDateEnd
            this.textboxDateEnd.BackColor = SystemColors.ScrollBar;
            this.textboxDateEnd.DataBindings.Add(new Binding("Text", this.bsComplaintItem, "EndDate", true));
            this.textboxDateEnd.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte) 204);
            this.textboxDateEnd.Location = new Point(432, 3);
            this.textboxDateEnd.Multiline = true;
            this.textboxDateEnd.Name = "textboxDateEnd";
            this.textboxDateEnd.ReadOnly = true;
            this.textboxDateEnd.Size = new Size(100, 20);
            this.textboxDateEnd.TabIndex = 2;
            this.textboxDateEnd.TextAlign = HorizontalAlignment.Center;
            // bsComplaintItem
            this.bsComplaintItem.DataSource = typeof(ComplaintListItem);
            // textBox1
            this.textBox1.DataBindings.Add(new Binding("Text", this.bsComplaintItem, "Comment", true, DataSourceUpdateMode.OnPropertyChanged));
            this.textBox1.Location = new Point(72, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(266, 20);
            this.textBox1.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(2, 6);
            this.label3.Name = "label3";
            this.label3.Size = new Size(69, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Коментарий";
            // imageList1
            this.imageList1.ImageStream = (ImageListStreamer) resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "edit.png");
            this.imageList1.Images.SetKeyName(1, "document_out.png");
            this.imageList1.Images.SetKeyName(2, "sync24.png");
            this.imageList1.Images.SetKeyName(3, "document_add.png");
            this.imageList1.Images.SetKeyName(4, "preferences.png");
            this.imageList1.Images.SetKeyName(5, "lorry.png");
            this.imageList1.Images.SetKeyName(6, "pawn_glass_red.png");
            // toolTip1
            this.toolTip1.AutomaticDelay = 1;
            this.toolTip1.AutoPopDelay = 0;
            this.toolTip1.InitialDelay = 1;
            this.toolTip1.ReshowDelay = 1;
            this.toolTip1.UseAnimation = false;
            this.toolTip1.UseFading = false;
            // clArcticle
            this.clArcticle.DataPropertyName = "Arcticle";
            this.clArcticle.FillWeight = 35f;
            this.clArcticle.HeaderText = "Код";
            this.clArcticle.Name = "clArcticle";
            this.clArcticle.ReadOnly = true;
            // clName
            this.clName.DataPropertyName = "Name";
            this.clName.FillWeight = 101.5228f;
            this.clName.HeaderText = "Наименование";
            this.clName.Name = "clName";
            this.clName.ReadOnly = true;
            // clTypeOfComplaint
            this.clTypeOfComplaint.DataPropertyName = "TypesOfComplaint";
            this.clTypeOfComplaint.FillWeight = 60f;
            this.clTypeOfComplaint.FlatStyle = FlatStyle.Flat;
            this.clTypeOfComplaint.HeaderText = "Причина";
            this.clTypeOfComplaint.Items.AddRange(new object[] {
                "Нет", "БойПриТранспортировке", "Брак", "ЗабраковкаСерий", "Излишки", "Инструкции",
                "ИныеПретензииКОтделуКлиентскогоТранспорта", "Недовложения", "НедовозДокументов",
                "НесоответствиеГосреестру", "НесоответствиеСроковДоставкиСР", "НТВ", "ОшибкаЗаказа",
                "Пересорт", "ПосерийныйПересорт", "ПретензияКТранспортномуОтделу", "СрокГодности" });
            this.clTypeOfComplaint.Name = "clTypeOfComplaint";
            this.clTypeOfComplaint.Resizable = DataGridViewTriState.True;
            this.clTypeOfComplaint.SortMode = DataGridViewColumnSortMode.Automatic;
            // clCount
            this.clCount.DataPropertyName = "Count";
            countCellStyle.Format = "N0";
            countCellStyle.NullValue = null;
            this.clCount.DefaultCellStyle = countCellStyle;
            this.clCount.FillWeight = 30f;
            this.clCount.HeaderText = "Количество";
            this.clCount.Name = "clCount";
            // clComment
            this.clComment.DataPropertyName = "Comment";
            this.clComment.HeaderText = "Комментарий";
            this.clComment.Name = "clComment";
            // ComplaintFeatureControl
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.splitContainer2);
            base.Name = "ComplaintFeatureControl";
            base.Size = new Size(1013, 565);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((ISupportInitialize) this.bsComplaintsList).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize) this.dataGridView1).EndInit();
            ((ISupportInitialize) this.bsComplaintRowView).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((ISupportInitialize) this.bsComplaintItem).EndInit();
            base.ResumeLayout(false);
        }
    }
}
