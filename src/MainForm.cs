/*
 * Ties the main window to the program's singletons: each toolbar button calls one CommanTarget
 * command, and events from CommanTarget, ArchiveController, PriceDataController and Logger update
 * the title, the status line and the page notices, or raise messages. ReceiveRejections,
 * ElapsedOldPrice and OnLog hand their work to the UI thread through the handle made at the end of
 * the constructor. The tab headers are owner-drawn from each NoticeTabPage's HaveChange flag, and
 * selecting a page clears that flag. Dispose removes each subscription that the constructor adds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InternetOrder.Properties;
using InternetOrder.UI;

namespace InternetOrder
{
    /// <summary>
    /// The main window: a page for claims, documents, complaints and news, the commands of the
    /// program and a status line with the last logged message.
    /// </summary>
    public class MainForm : Form
    {
        private readonly CommanTarget _commands = CommanTarget.Instance;

        public MainForm()
        {
            InitializeComponent();
            _updateButton.Click += (s, e) => _commands.Update();
            _sendButton.Click += (s, e) => _commands.SendClaim();
            _importButton.Click += (s, e) => _commands.ImportClaim();
            _newClaimButton.Click += (s, e) => _commands.CreateNewClaim();
            _deleteClaimButton.Click += (s, e) => _commands.DeleteClaim();
            // Printing receives the caption of the page shown now. With the claims page open the
            // command gets "Заявки", so renaming a page changes what the command is told.
            _printButton.Click += (s, e) => _commands.PrintClaim(_tabControl.SelectedTab.Text);
            _loadBillButton.Click += (s, e) => _commands.LoadBill();
            _registryButton.Click += (s, e) => _commands.LoadRegestrySertificates();
            _serialButton.Click += (s, e) => _commands.LoadSertificateBySerial();
            _updateArchiveButton.Click += (s, e) => _commands.UpdateArchive();
            _settingsButton.Click += SettingsClick;
            _supportButton.Click += (s, e) => _commands.AllowAccessForSupport();
            _updaterButton.Click += (s, e) => _commands.LaunchUpdater();

            _commands.OnUpdateComplete += UpdateComplete;
            _commands.OnClaimPriceChange += ClaimPriceChange;
            _commands.OnUpdateOwnerInformation += UpdateOwnerInformation;
            ArchiveController.Instance.ReceiveRejections += ReceiveRejections;
            PriceDataController.Instance.ElapsedOldPrice += ElapsedOldPrice;
            Logger.Instance.OnLog += OnLog;
            // Called once by hand so the title already shows the product, the client name and the
            // identifier from Config before any owner-information event arrives.
            UpdateOwnerInformation(this, EventArgs.Empty);
            // Jobs and timers report from other threads, also before the message loop runs:
            // the window is there to Invoke on.
            CreateHandle();
        }

        private void SettingsClick(object sender, EventArgs e)
        {
            using (var form = new UI.SettingsForm.SettingsForm())
                form.ShowDialog(this);
        }

        private void UpdateComplete(object sender, DoneUpdateEventArgs e)
        {
            // Only a new complaint marks a page; an update without one leaves every notice as it
            // is.
            if (e.HaveNewComplaint)
                _complaintPage.SetNotice();
        }

        /// <summary>
        /// The claims were priced anew; on a send the user may stop it (true).
        /// </summary>
        private bool ClaimPriceChange(string sender)
        {
            // Only the "Send" caller may stop: any result other than OK from the Send/Cancel
            // message returns true, which cancels the send. Any other caller gets an informational
            // message and false.
            if (sender == "Send")
                return IOMessageForm.ShowMessage(this, "Цены изменились", "Цены в заявках изменены по новому прайсу. Отправить заявки с новыми ценами?",
                                                 Resources.info, IOMessageFormButtons.SendCancel) != DialogResult.OK;
            IOMessageForm.ShowMessage(this, "Цены изменились", "Цены в неотправленных заявках изменены по новому прайсу.", Resources.info, IOMessageFormButtons.Ok);
            return false;
        }

        private void UpdateOwnerInformation(object sender, EventArgs e)
        {
            Text = StringUtils.FormatStr("{0} - {1} (идентификатор {2})", Config.Instance.ProductName, Config.Instance.ClientName, Config.Instance.ClientID);
        }

        private void ReceiveRejections(object sender, ReceiveRejectionsEventArgs e)
        {
            // The notice is posted to the UI thread rather than set here, because
            // ArchiveController may raise this from another thread.
            BeginInvoke((MethodInvoker) _archivePage.SetNotice);
        }

        private void ElapsedOldPrice(ElapsedOldPriceArgs e)
        {
            // The warning is posted rather than shown at once. The price date is printed as
            // day.month.year, and e.Day is the count of days shown in brackets.
            BeginInvoke((MethodInvoker) (() => IOMessageForm.ShowMessage(this, "Внимание",
                StringUtils.FormatStr("Прайс-лист от {0:dd.MM.yyyy} устарел (дней: {1}). Нажмите кнопку \"Обновить\".", e.PriceDate, e.Day),
                Resources.Attention, IOMessageFormButtons.Ok)));
        }

        private void OnLog(object sender, LogEventArgs e)
        {
            // One line: the first of the message.
            string text = e.Item.Message.Split('\r', '\n')[0];
            // On the UI thread the label is set directly; from any other thread the assignment is
            // posted. For example, a message "Saved\r\nDetails" shows "Saved".
            if (InvokeRequired)
                BeginInvoke((MethodInvoker) (() => _statusLabel.Text = text));
            else
                _statusLabel.Text = text;
        }

        /// <summary>
        /// A page with news the user has not seen yet is drawn in bold red; opening it clears that.
        /// </summary>
        private void TabControlDrawItem(object sender, DrawItemEventArgs e)
        {
            // The cast holds because all four pages are NoticeTabPage. A plain TabPage added to
            // this control would throw while its header is drawn.
            var page = (NoticeTabPage) _tabControl.TabPages[e.Index];
            // A new font is made for each draw and disposed right after it.
            using (var font = new Font(_tabControl.Font, page.HaveChange ? FontStyle.Bold : FontStyle.Regular))
                TextRenderer.DrawText(e.Graphics, page.Text, font, e.Bounds, page.HaveChange ? Color.Red : SystemColors.ControlText);
        }

        private void TabControlSelectedIndexChanged(object sender, EventArgs e)
        {
            ((NoticeTabPage) _tabControl.SelectedTab).HaveChange = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The singletons outlive this window. Without these removals they would keep
                // calling handlers of a disposed form.
                _commands.OnUpdateComplete -= UpdateComplete;
                _commands.OnClaimPriceChange -= ClaimPriceChange;
                _commands.OnUpdateOwnerInformation -= UpdateOwnerInformation;
                ArchiveController.Instance.ReceiveRejections -= ReceiveRejections;
                PriceDataController.Instance.ElapsedOldPrice -= ElapsedOldPrice;
                Logger.Instance.OnLog -= OnLog;
            }
            base.Dispose(disposing);
        }

        #region Designer code
        private ToolStrip _toolStrip;
        private TabMenuItem _updateButton;
        private TabMenuItem _sendButton;
        private TabMenuItem _importButton;
        private TabMenuItem _newClaimButton;
        private TabMenuItem _deleteClaimButton;
        private TabMenuItem _printButton;
        private TabMenuItem _loadBillButton;
        private TabMenuItem _registryButton;
        private TabMenuItem _serialButton;
        private TabMenuItem _updateArchiveButton;
        private TabMenuItem _settingsButton;
        private TabMenuItem _supportButton;
        private TabMenuItem _updaterButton;
        private TabControl _tabControl;
        private NoticeTabPage _claimPage;
        private NoticeTabPage _archivePage;
        private NoticeTabPage _complaintPage;
        private NoticeTabPage _newsPage;
        private ClaimFeatureControl _claimFeature;
        private ArchiveFeatureControl _archiveFeature;
        private ComplaintFeatureControl _complaintFeature;
        private NewsFeatureControl _newsFeature;
        private StatusStrip _statusStrip;
        private ToolStripStatusLabel _statusLabel;

        /// <summary>
        /// The tab control is OwnerDrawFixed, so tab captions appear only through
        /// TabControlDrawItem. The status label springs to fill the strip's width.
        /// </summary>
        private void InitializeComponent()
        {
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._updateButton = new InternetOrder.UI.TabMenuItem();
            this._sendButton = new InternetOrder.UI.TabMenuItem();
            this._importButton = new InternetOrder.UI.TabMenuItem();
            this._newClaimButton = new InternetOrder.UI.TabMenuItem();
            this._deleteClaimButton = new InternetOrder.UI.TabMenuItem();
            this._printButton = new InternetOrder.UI.TabMenuItem();
            this._loadBillButton = new InternetOrder.UI.TabMenuItem();
            this._registryButton = new InternetOrder.UI.TabMenuItem();
            this._serialButton = new InternetOrder.UI.TabMenuItem();
            this._updateArchiveButton = new InternetOrder.UI.TabMenuItem();
            this._settingsButton = new InternetOrder.UI.TabMenuItem();
            this._supportButton = new InternetOrder.UI.TabMenuItem();
            this._updaterButton = new InternetOrder.UI.TabMenuItem();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._claimPage = new InternetOrder.NoticeTabPage();
            this._claimFeature = new InternetOrder.UI.ClaimFeatureControl();
            this._archivePage = new InternetOrder.NoticeTabPage();
            this._archiveFeature = new InternetOrder.UI.ArchiveFeatureControl();
            this._complaintPage = new InternetOrder.NoticeTabPage();
            this._complaintFeature = new InternetOrder.UI.ComplaintFeatureControl();
            this._newsPage = new InternetOrder.NoticeTabPage();
            this._newsFeature = new InternetOrder.UI.NewsFeatureControl();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._toolStrip.SuspendLayout();
            this._tabControl.SuspendLayout();
            this._claimPage.SuspendLayout();
            this._archivePage.SuspendLayout();
            this._complaintPage.SuspendLayout();
            this._newsPage.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _toolStrip
            // 
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._updateButton,
            this._sendButton,
            this._importButton,
            this._newClaimButton,
            this._deleteClaimButton,
            this._printButton,
            this._loadBillButton,
            this._registryButton,
            this._serialButton,
            this._updateArchiveButton,
            this._settingsButton,
            this._supportButton,
            this._updaterButton});
            this._toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(1000, 25);
            this._toolStrip.TabIndex = 0;
            // 
            // _updateButton
            // 
            this._updateButton.Name = "_updateButton";
            this._updateButton.Text = "Обновить";
            // 
            // _sendButton
            // 
            this._sendButton.Name = "_sendButton";
            this._sendButton.Text = "Отправить заявки";
            // 
            // _importButton
            // 
            this._importButton.Name = "_importButton";
            this._importButton.Text = "Импорт заявок";
            // 
            // _newClaimButton
            // 
            this._newClaimButton.Name = "_newClaimButton";
            this._newClaimButton.Text = "Новая заявка";
            // 
            // _deleteClaimButton
            // 
            this._deleteClaimButton.Name = "_deleteClaimButton";
            this._deleteClaimButton.Text = "Удалить заявку";
            // 
            // _printButton
            // 
            this._printButton.Name = "_printButton";
            this._printButton.Text = "Печать";
            // 
            // _loadBillButton
            // 
            this._loadBillButton.Name = "_loadBillButton";
            this._loadBillButton.Text = "Загрузить накладные";
            // 
            // _registryButton
            // 
            this._registryButton.Name = "_registryButton";
            this._registryButton.Text = "Реестр сертификатов";
            // 
            // _serialButton
            // 
            this._serialButton.Name = "_serialButton";
            this._serialButton.Text = "Сертификат по серии";
            // 
            // _updateArchiveButton
            // 
            this._updateArchiveButton.Name = "_updateArchiveButton";
            this._updateArchiveButton.Text = "Обновить архив";
            // 
            // _settingsButton
            // 
            this._settingsButton.Name = "_settingsButton";
            this._settingsButton.Text = "Настройки";
            // 
            // _supportButton
            // 
            this._supportButton.Name = "_supportButton";
            this._supportButton.Text = "Удалённая поддержка";
            // 
            // _updaterButton
            // 
            this._updaterButton.Name = "_updaterButton";
            this._updaterButton.Text = "Обновить программу";
            // 
            // _tabControl
            // 
            this._tabControl.Controls.Add(this._claimPage);
            this._tabControl.Controls.Add(this._archivePage);
            this._tabControl.Controls.Add(this._complaintPage);
            this._tabControl.Controls.Add(this._newsPage);
            this._tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this._tabControl.Location = new System.Drawing.Point(0, 25);
            this._tabControl.Name = "_tabControl";
            this._tabControl.Padding = new System.Drawing.Point(12, 4);
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(1000, 653);
            this._tabControl.TabIndex = 1;
            this._tabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControlDrawItem);
            this._tabControl.SelectedIndexChanged += new System.EventHandler(this.TabControlSelectedIndexChanged);
            // 
            // _claimPage
            // 
            this._claimPage.Controls.Add(this._claimFeature);
            this._claimPage.Name = "_claimPage";
            this._claimPage.Text = "Заявки";
            this._claimPage.UseVisualStyleBackColor = true;
            // 
            // _claimFeature
            // 
            this._claimFeature.Dock = System.Windows.Forms.DockStyle.Fill;
            this._claimFeature.Name = "_claimFeature";
            // 
            // _archivePage
            // 
            this._archivePage.Controls.Add(this._archiveFeature);
            this._archivePage.Name = "_archivePage";
            this._archivePage.Text = "Документы";
            this._archivePage.UseVisualStyleBackColor = true;
            // 
            // _archiveFeature
            // 
            this._archiveFeature.Dock = System.Windows.Forms.DockStyle.Fill;
            this._archiveFeature.Name = "_archiveFeature";
            // 
            // _complaintPage
            // 
            this._complaintPage.Controls.Add(this._complaintFeature);
            this._complaintPage.Name = "_complaintPage";
            this._complaintPage.Text = "Претензии";
            this._complaintPage.UseVisualStyleBackColor = true;
            // 
            // _complaintFeature
            // 
            this._complaintFeature.Dock = System.Windows.Forms.DockStyle.Fill;
            this._complaintFeature.Name = "_complaintFeature";
            // 
            // _newsPage
            // 
            this._newsPage.Controls.Add(this._newsFeature);
            this._newsPage.Name = "_newsPage";
            this._newsPage.Text = "Новости";
            this._newsPage.UseVisualStyleBackColor = true;
            // 
            // _newsFeature
            // 
            this._newsFeature.Dock = System.Windows.Forms.DockStyle.Fill;
            this._newsFeature.Name = "_newsFeature";
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._statusLabel});
            this._statusStrip.Location = new System.Drawing.Point(0, 678);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(1000, 22);
            this._statusStrip.TabIndex = 2;
            // 
            // _statusLabel
            // 
            this._statusLabel.Name = "_statusLabel";
            this._statusLabel.Spring = true;
            this._statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._toolStrip);
            this.Controls.Add(this._statusStrip);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._tabControl.ResumeLayout(false);
            this._claimPage.ResumeLayout(false);
            this._archivePage.ResumeLayout(false);
            this._complaintPage.ResumeLayout(false);
            this._newsPage.ResumeLayout(false);
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
