/*
 * Shows an archive tree on the left and, on the right, a property grid for the selected item above
 * a grid of its rows. Selecting a tree node hands a new ArchiveNodeItem to the shared controller,
 * and the controller's OnItemChange event then rebinds the rows and the property grid.
 * Right-clicking a node changes which context-menu items and buttons are offered, depending on
 * whether the node's Tag is a ДанныеНакладной or a Заявка. Controller events for certificates,
 * product codes and claim changes run their UI work on the control's thread, while menu and button
 * actions are passed on to CommanTarget.Instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using InternetOrder.ru.lannovan_omsk.server1c;

namespace InternetOrder.UI {
    public class ArchiveFeatureControl : UserControl {
        static object RetObj;
        /// <summary>
        /// The shared controller is assigned in the field initializer, so it already exists when
        /// the constructor subscribes to its events.
        /// </summary>
        private IArchiveController _controller = ArchiveController.Instance;
        private System.ComponentModel.IContainer components;
        private SplitContainer _splitContainer;
        private TreeView _treeViewArchive;
        private ImageList _imageListTree;
        private LineDataGridView lineDataGridView1;
        private BindingSource _bindingSource;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem _удалитьToolStripMenuItem;
        private BindingSource archiveRowViewBindingSource;
        private System.Windows.Forms.PropertyGrid _propertyGrid1;
        private Panel panel3;
        private Panel panel1;
        private Panel panel2;
        private ContextMenuStrip archiveMenuStrip;
        private ToolStripMenuItem получитьСертификатToolStripMenuItem;
        private DataGridViewImageColumn StatusImage;
        private DataGridViewCheckBoxColumn clSelect;
        private DataGridViewTextBoxColumn articleDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn nameDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn producerDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn quantityDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn priceDataGridViewTextBoxColumn;
        private ToolStripMenuItem показатьРеестрСертификатовToolStripMenuItem;
        private Button getSertificateButton;
        private Button showRegestryButton;
        private ToolStripMenuItem печатьToolStripMenuItem;
        private ToolStripMenuItem создатьПретензиюToolStripMenuItem;

        /// <summary>
        /// InitializeComponent has to run first, because every handler below uses controls that it
        /// creates.
        /// </summary>
        public ArchiveFeatureControl() {
            InitializeComponent();
            // регистрация обработчика события изменения претензий
            _controller.WorkClaims.ListChanged += WorkClaims_ListChanged;
            // регистрация обработчика нового сертификата
            _controller.SertificatesResive += new EventHandler<object, List<Bitmap>>(_controller_SertificatesResive);
            // обработчик события получение серии товара для получения сертификата
            _controller.ReceiveProductCodes += new EventHandler<object, IList<ISertificateInfo>>(_controller_ReceiveProductCodes);
            // смена накладной в архиве
            _controller.OnItemChange += (o, e) => {
                // Rows are rebound from the controller, and the property grid shows the wrapper
                // that PropertiesShowFactory builds from the current item's tag.
                _bindingSource.DataSource = _controller.ArchiveRows;
                    _propertyGrid1.SelectedObject = PropertiesShowFactory.Create(_controller.ArchiveItem.GetTag());
            };
            // проверяем возможность получения сертификатов
            this.lineDataGridView1.SelectionChanged += (s, e) => {

                // Certificate requests stay enabled only while the current archive item carries
                // bill data; any other tag, including null, disables the item. This is checked
                // again on each grid selection change, not on tree selection.
                if (_controller.ArchiveItem.GetTag() != null && _controller.ArchiveItem.GetTag() is ДанныеНакладной) {
                    this.получитьСертификатToolStripMenuItem.Enabled = true;
                } else {
                    this.получитьСертификатToolStripMenuItem.Enabled = false;
                }
            };
            // инициализируем дерево архива
            _treeViewArchive.Nodes.AddRange(new ArchiveNodesCollection().ToArray());
            // выбор тревью
            _treeViewArchive.AfterSelect += (s, e) => {
                // Assigning a fresh wrapper of the selected node to the controller is how a tree
                // selection reaches the rest of the control.
                _controller.ArchiveItem = new ArchiveNodeItem(e.Node);
            };
        }

        /// <summary>
        /// The controller supplies candidate products for a serial; the user picks one, and its
        /// article and serial go back as a single two-column element to request certificates.
        /// </summary>
        void _controller_ReceiveProductCodes(object sender, IList<ISertificateInfo> e) {
            Action action = () => {
                // A null or empty candidate list shows a "not found" message instead of the
                // picker.
                if (e != null && e.Any()) {
                    using (ListProductForm form = new ListProductForm(e)) {
                        if (form.ShowDialog() == DialogResult.OK) {
                            ArchiveController.Instance.GetSertificates(
                                new ЭлементДвумерногоМассива[] {
                                    new ЭлементДвумерногоМассива {
                                        Колонка1 = form.selectInfo.Article.ToString(),
                                        Колонка2 = form.selectInfo.Serial
                                    }
                                });
                        } else {
                            // Cancelling the picker throws inside the UI action; when it runs
                            // through Invoke, Control.Invoke passes the exception back to the
                            // thread that raised the event.
                            throw new AbortOperationExeption();
                        }
                    }
                } else {
                    IOMessageForm.ShowMessage(this, "Информация",
                        "Товара с такой серией не найдено",
                            InternetOrder.Properties.Resources.Attention, IOMessageFormButtons.Ok);
                }
            };
            // The event may be raised off the UI thread; Invoke runs the action on the control's
            // thread and blocks until it finishes.
            if (this.InvokeRequired) {
                this.Invoke(action);
            } else {
                action();
            }
        }
        /// <summary>
        /// увдеоление о получении сертификатов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _controller_SertificatesResive(object sender, List<Bitmap> e) {
            Action action = () => {
                // An empty list shows an informational message instead of opening the certificate
                // form.
                if (e.Count > 0) {
                    SertificateForm.ShowForm(this, e);
                } else {
                    IOMessageForm.ShowMessage(this, "Информация",
                        "Сертификатов по выбраным позициям не найдено",
                            InternetOrder.Properties.Resources.cert2, IOMessageFormButtons.Ok);
                }
            };
            if (this.InvokeRequired) {
                this.Invoke(action);
            } else {
                action();
            }
        }

        /// <summary>
        /// Any change to the claims list refreshes the notice marker on the hosting NoticeTabPage;
        /// under any other parent nothing happens.
        /// </summary>
        void WorkClaims_ListChanged(object sender, ListChangedEventArgs e) {
            Action action = () => {
                if (this.Parent is NoticeTabPage) {
                    ((NoticeTabPage)this.Parent).SetNotice();
                } 
            };
            if (this.InvokeRequired) {
                this.Invoke(action);
            } else {
                action();
            }
        }
        // выбор ноды по правой клавише мыши
        private void _treeViewArchive_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            // The clicked node is selected first, so the context menu and later actions work on
            // that node and not on the earlier selection. NodeMouseClick also fires for left
            // clicks, so those update the menu too.
            if (e.Node != null) {
                _treeViewArchive.SelectedNode = e.Node;
                if (e.Node.Tag is ДанныеНакладной) {
                    this.contextMenuStrip1.Items.Add(показатьРеестрСертификатовToolStripMenuItem);
                    this.contextMenuStrip1.Items.Add(создатьПретензиюToolStripMenuItem);
                    this.getSertificateButton.Visible = true;
                    this.showRegestryButton.Visible = true;
                } else {
                    this.contextMenuStrip1.Items.Remove(показатьРеестрСертификатовToolStripMenuItem);
                    this.contextMenuStrip1.Items.Remove(создатьПретензиюToolStripMenuItem);
                    this.getSertificateButton.Visible = false;
                    this.showRegestryButton.Visible = false;
                }
                // Delete is offered for both claims and bills, while the Печать item added in
                // InitializeComponent is never removed here.
                if (e.Node.Tag is Заявка || e.Node.Tag is ДанныеНакладной) {
                    this.contextMenuStrip1.Items.Add(_удалитьToolStripMenuItem);
                } else {
                    this.contextMenuStrip1.Items.Remove(_удалитьToolStripMenuItem);
                }
            }
        }
        // удаление претензий и архива
        private void _DeleteToolStripMenuItem_Click(object sender, EventArgs e) {
            // The two checks are independent, but a tag matches at most one of the types, so one
            // removal happens at most.
            if (_treeViewArchive.SelectedNode.Tag is Заявка) {
                _controller.WorkClaims.DeleteClaim((Заявка)_treeViewArchive.SelectedNode.Tag);
            } if (_treeViewArchive.SelectedNode.Tag is ДанныеНакладной) {
                _controller.ArchiveBills.Remove((ДанныеНакладной)_treeViewArchive.SelectedNode.Tag);
            }
        }
        // получение сертификатов по выбраным позициям
        private void получитьСертификатToolStripMenuItem_Click(object sender, EventArgs e) {
            // Committing the pending edit first makes sure the most recently clicked check box is
            // counted among the selected rows before the request goes out.
            lineDataGridView1.EndEdit();
            CommanTarget.Instance.GetSertificate();
        }

        private void lineDataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) {
            // The grid uses EditProgrammatically, so this is the only place editing starts.
            // ColumnIndex > 0 rules out the row header (-1) and the status column (0), and only
            // the column named by EditColumnName ("clSelect") enters edit mode.
            if (e.ColumnIndex > 0 && lineDataGridView1.Columns[e.ColumnIndex] == lineDataGridView1.Columns[lineDataGridView1.EditColumnName]) {
                lineDataGridView1.BeginEdit(false);
            }
        }
        /// <summary>
        /// показать реестр сертификатов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void получитьРеестрСертификатовToolStripMenuItem_Click(object sender, EventArgs e) {
            CommanTarget.Instance.ShowRegestrySertificates();
        }
        /// <summary>
        /// показать реестр учета сертификатов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void показатьРеестрСертификатовToolStripMenuItem_Click(object sender, EventArgs e) {
            CommanTarget.Instance.ShowRegestrySertificates();
        }

        /// <summary>
        /// The button, the tree menu item and the grid menu handler above all trigger the same
        /// registry display.
        /// </summary>
        private void showRegestryButton_Click(object sender, EventArgs e) {
            CommanTarget.Instance.ShowRegestrySertificates();
        }

        private void getSertificateButton_Click(object sender, EventArgs e) {
            CommanTarget.Instance.GetSertificate();
        }
        /// <summary>
        /// печать документов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void печатьToolStripMenuItem_Click(object sender, EventArgs e) {
            // The print action is chosen by the tag type, and claims are printed with the
            // "Документы" argument.
            if (_treeViewArchive.SelectedNode.Tag is ДанныеНакладной) {
                CommanTarget.Instance.PrintBill();
            } if (_treeViewArchive.SelectedNode.Tag is Заявка) {
                CommanTarget.Instance.PrintClaim("Документы");
            }
        }
        /// <summary>
        /// создать претезцию
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void создатьПретензиюToolStripMenuItem_Click(object sender, EventArgs e) {
            // A complaint is built from the bill of the current archive item, not from the tree's
            // selected node.
            CommanTarget.Instance.CreateComplaint(_controller.ArchiveItem.GetBill());
        }

        protected override void Dispose(bool disposing) {
            // components owns the context menus, the image list and the binding sources created in
            // InitializeComponent.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ArchiveFeatureControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._treeViewArchive = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.показатьРеестрСертификатовToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.печатьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._удалитьToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._imageListTree = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lineDataGridView1 = new InternetOrder.UI.LineDataGridView(this.components);
            this.StatusImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.clSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.articleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.producerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantityDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.priceDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.archiveMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.получитьСертификатToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.getSertificateButton = new System.Windows.Forms.Button();
            this.showRegestryButton = new System.Windows.Forms.Button();
            this._propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.archiveRowViewBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.создатьПретензиюToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lineDataGridView1)).BeginInit();
            this.archiveMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSource)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.archiveRowViewBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::InternetOrder.Properties.Settings.Default, "ArchiveSplitterDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this._splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this._splitContainer.Location = new System.Drawing.Point(0, 0);
            this._splitContainer.Margin = new System.Windows.Forms.Padding(4);
            this._splitContainer.Name = "_splitContainer";
            // 
            // _splitContainer.Panel1
            // 
            this._splitContainer.Panel1.Controls.Add(this._treeViewArchive);
            // 
            // _splitContainer.Panel2
            // 
            this._splitContainer.Panel2.Controls.Add(this.panel3);
            this._splitContainer.Size = new System.Drawing.Size(1173, 742);
            this._splitContainer.SplitterDistance = global::InternetOrder.Properties.Settings.Default.ArchiveSplitterDistance;
            this._splitContainer.SplitterWidth = 5;
            this._splitContainer.TabIndex = 0;
            // 
            // _treeViewArchive
            // 
            this._treeViewArchive.ContextMenuStrip = this.contextMenuStrip1;
            this._treeViewArchive.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeViewArchive.ImageIndex = 0;
            this._treeViewArchive.ImageList = this._imageListTree;
            this._treeViewArchive.Location = new System.Drawing.Point(0, 0);
            this._treeViewArchive.Margin = new System.Windows.Forms.Padding(4);
            this._treeViewArchive.Name = "_treeViewArchive";
            this._treeViewArchive.SelectedImageIndex = 0;
            this._treeViewArchive.Size = new System.Drawing.Size(250, 742);
            this._treeViewArchive.TabIndex = 0;
            this._treeViewArchive.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this._treeViewArchive_NodeMouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.показатьРеестрСертификатовToolStripMenuItem,
            this.печатьToolStripMenuItem,
            this._удалитьToolStripMenuItem,
            this.создатьПретензиюToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(245, 114);
            // 
            // показатьРеестрСертификатовToolStripMenuItem
            // 
            this.показатьРеестрСертификатовToolStripMenuItem.Name = "показатьРеестрСертификатовToolStripMenuItem";
            this.показатьРеестрСертификатовToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.показатьРеестрСертификатовToolStripMenuItem.Text = "Показать реестр сертификатов";
            this.показатьРеестрСертификатовToolStripMenuItem.Click += new System.EventHandler(this.показатьРеестрСертификатовToolStripMenuItem_Click);
            // 
            // печатьToolStripMenuItem
            // 
            this.печатьToolStripMenuItem.Name = "печатьToolStripMenuItem";
            this.печатьToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.печатьToolStripMenuItem.Text = "Печать";
            this.печатьToolStripMenuItem.Click += new System.EventHandler(this.печатьToolStripMenuItem_Click);
            // 
            // _удалитьToolStripMenuItem
            // 
            this._удалитьToolStripMenuItem.Name = "_удалитьToolStripMenuItem";
            this._удалитьToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this._удалитьToolStripMenuItem.Text = "Удалить";
            this._удалитьToolStripMenuItem.Click += new System.EventHandler(this._DeleteToolStripMenuItem_Click);
            // 
            // _imageListTree
            // 
            this._imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListTree.ImageStream")));
            this._imageListTree.TransparentColor = System.Drawing.Color.Transparent;
            this._imageListTree.Images.SetKeyName(0, "folder.png");
            this._imageListTree.Images.SetKeyName(1, "document.png");
            this._imageListTree.Images.SetKeyName(2, "document_ok.png");
            this._imageListTree.Images.SetKeyName(3, "document_error.png");
            this._imageListTree.Images.SetKeyName(4, "purchased.png");
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(918, 742);
            this.panel3.TabIndex = 4;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lineDataGridView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 179);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(918, 563);
            this.panel1.TabIndex = 2;
            // 
            // lineDataGridView1
            // 
            this.lineDataGridView1.AllowUserToAddRows = false;
            this.lineDataGridView1.AllowUserToDeleteRows = false;
            this.lineDataGridView1.AllowUserToResizeRows = false;
            this.lineDataGridView1.AutoGenerateColumns = false;
            this.lineDataGridView1.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.lineDataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lineDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.StatusImage,
            this.clSelect,
            this.articleDataGridViewTextBoxColumn,
            this.nameDataGridViewTextBoxColumn,
            this.producerDataGridViewTextBoxColumn,
            this.quantityDataGridViewTextBoxColumn,
            this.priceDataGridViewTextBoxColumn});
            this.lineDataGridView1.ContextMenuStrip = this.archiveMenuStrip;
            this.lineDataGridView1.DataSource = this._bindingSource;
            this.lineDataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineDataGridView1.EditColumnName = "clSelect";
            this.lineDataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.lineDataGridView1.FocusedContol = null;
            this.lineDataGridView1.Location = new System.Drawing.Point(0, 0);
            this.lineDataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.lineDataGridView1.MultiSelect = false;
            this.lineDataGridView1.Name = "lineDataGridView1";
            this.lineDataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lineDataGridView1.ShowEditingIcon = false;
            this.lineDataGridView1.Size = new System.Drawing.Size(918, 563);
            this.lineDataGridView1.TabIndex = 0;
            this.lineDataGridView1.VirtualMode = true;
            this.lineDataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lineDataGridView1_CellClick);
            // 
            // StatusImage
            // 
            this.StatusImage.DataPropertyName = "StatusImage";
            this.StatusImage.HeaderText = "Статус";
            this.StatusImage.Name = "StatusImage";
            this.StatusImage.ReadOnly = true;
            this.StatusImage.Width = 70;
            // 
            // clSelect
            // 
            this.clSelect.DataPropertyName = "Select";
            this.clSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.clSelect.HeaderText = "";
            this.clSelect.Name = "clSelect";
            this.clSelect.Width = 30;
            // 
            // articleDataGridViewTextBoxColumn
            // 
            this.articleDataGridViewTextBoxColumn.DataPropertyName = "Article";
            this.articleDataGridViewTextBoxColumn.HeaderText = "Код";
            this.articleDataGridViewTextBoxColumn.Name = "articleDataGridViewTextBoxColumn";
            this.articleDataGridViewTextBoxColumn.ReadOnly = true;
            this.articleDataGridViewTextBoxColumn.Visible = false;
            // 
            // nameDataGridViewTextBoxColumn
            // 
            this.nameDataGridViewTextBoxColumn.DataPropertyName = "Name";
            this.nameDataGridViewTextBoxColumn.HeaderText = "Наименование";
            this.nameDataGridViewTextBoxColumn.Name = "nameDataGridViewTextBoxColumn";
            this.nameDataGridViewTextBoxColumn.ReadOnly = true;
            this.nameDataGridViewTextBoxColumn.Width = 250;
            // 
            // producerDataGridViewTextBoxColumn
            // 
            this.producerDataGridViewTextBoxColumn.DataPropertyName = "Producer";
            this.producerDataGridViewTextBoxColumn.HeaderText = "Производитель";
            this.producerDataGridViewTextBoxColumn.Name = "producerDataGridViewTextBoxColumn";
            this.producerDataGridViewTextBoxColumn.ReadOnly = true;
            this.producerDataGridViewTextBoxColumn.Width = 200;
            // 
            // quantityDataGridViewTextBoxColumn
            // 
            this.quantityDataGridViewTextBoxColumn.DataPropertyName = "Quantity";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.quantityDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.quantityDataGridViewTextBoxColumn.HeaderText = "Количество";
            this.quantityDataGridViewTextBoxColumn.Name = "quantityDataGridViewTextBoxColumn";
            this.quantityDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // priceDataGridViewTextBoxColumn
            // 
            this.priceDataGridViewTextBoxColumn.DataPropertyName = "Price";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.priceDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.priceDataGridViewTextBoxColumn.HeaderText = "Цена";
            this.priceDataGridViewTextBoxColumn.Name = "priceDataGridViewTextBoxColumn";
            this.priceDataGridViewTextBoxColumn.ReadOnly = true;
            this.priceDataGridViewTextBoxColumn.Width = 80;
            // 
            // archiveMenuStrip
            // 
            this.archiveMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.получитьСертификатToolStripMenuItem});
            this.archiveMenuStrip.Name = "archiveMenuStrip";
            this.archiveMenuStrip.Size = new System.Drawing.Size(209, 26);
            // 
            // получитьСертификатToolStripMenuItem
            // 
            this.получитьСертификатToolStripMenuItem.Name = "получитьСертификатToolStripMenuItem";
            this.получитьСертификатToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.получитьСертификатToolStripMenuItem.Text = "Запросить сертификаты";
            this.получитьСертификатToolStripMenuItem.Click += new System.EventHandler(this.получитьСертификатToolStripMenuItem_Click);
            // 
            // _bindingSource
            // 
            this._bindingSource.DataSource = typeof(InternetOrder.ArchiveRowView);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.getSertificateButton);
            this.panel2.Controls.Add(this.showRegestryButton);
            this.panel2.Controls.Add(this._propertyGrid1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(918, 179);
            this.panel2.TabIndex = 3;
            // 
            // getSertificateButton
            // 
            this.getSertificateButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.getSertificateButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.getSertificateButton.Location = new System.Drawing.Point(227, 146);
            this.getSertificateButton.Name = "getSertificateButton";
            this.getSertificateButton.Size = new System.Drawing.Size(226, 30);
            this.getSertificateButton.TabIndex = 2;
            this.getSertificateButton.Text = "Запросить сертификаты качества";
            this.getSertificateButton.UseVisualStyleBackColor = true;
            this.getSertificateButton.Visible = false;
            this.getSertificateButton.Click += new System.EventHandler(this.getSertificateButton_Click);
            // 
            // showRegestryButton
            // 
            this.showRegestryButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.showRegestryButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.showRegestryButton.Location = new System.Drawing.Point(3, 146);
            this.showRegestryButton.Name = "showRegestryButton";
            this.showRegestryButton.Size = new System.Drawing.Size(221, 30);
            this.showRegestryButton.TabIndex = 2;
            this.showRegestryButton.Text = "Показать реестр сертификатов";
            this.showRegestryButton.UseVisualStyleBackColor = true;
            this.showRegestryButton.Visible = false;
            this.showRegestryButton.Click += new System.EventHandler(this.showRegestryButton_Click);
            // 
            // _propertyGrid1
            // 
            this._propertyGrid1.BackColor = System.Drawing.SystemColors.Control;
            this._propertyGrid1.CommandsBackColor = System.Drawing.SystemColors.Control;
            this._propertyGrid1.CommandsDisabledLinkColor = System.Drawing.Color.Black;
            this._propertyGrid1.CommandsVisibleIfAvailable = false;
            this._propertyGrid1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.archiveRowViewBindingSource, "Article", true));
            this._propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propertyGrid1.HelpVisible = false;
            this._propertyGrid1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this._propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this._propertyGrid1.Name = "_propertyGrid1";
            this._propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this._propertyGrid1.Size = new System.Drawing.Size(918, 179);
            this._propertyGrid1.TabIndex = 1;
            this._propertyGrid1.TabStop = false;
            this._propertyGrid1.ToolbarVisible = false;
            this._propertyGrid1.UseCompatibleTextRendering = true;
            // 
            // archiveRowViewBindingSource
            // 
            this.archiveRowViewBindingSource.DataSource = typeof(InternetOrder.IArchiveRowView);
            // 
            // создатьПретензиюToolStripMenuItem
            // 
            this.создатьПретензиюToolStripMenuItem.Name = "создатьПретензиюToolStripMenuItem";
            this.создатьПретензиюToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
            this.создатьПретензиюToolStripMenuItem.Text = "Создать претензию";
            this.создатьПретензиюToolStripMenuItem.Click += new System.EventHandler(this.создатьПретензиюToolStripMenuItem_Click);
            // 
            // ArchiveFeatureControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ArchiveFeatureControl";
            this.Size = new System.Drawing.Size(1173, 742);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            this._splitContainer.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lineDataGridView1)).EndInit();
            this.archiveMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._bindingSource)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.archiveRowViewBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
