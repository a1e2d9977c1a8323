/*
 * Edits the Config singleton: the constructor copies every setting into its control, and OK copies
 * them back in the same order, saves, and closes with DialogResult.OK. The client ID in force
 * before the edit is kept, and only a changed ID triggers the owner information update, which runs
 * after saving. Cancel is the form's CancelButton with DialogResult.Cancel, so it closes without
 * touching Config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace InternetOrder.UI.SettingsForm
{
    /// <summary>
    /// The settings a user sets (Config). OK saves them; a changed client ID then asks the server
    /// for the client's name.
    /// </summary>
    public class SettingsForm : Form
    {
        public SettingsForm()
        {
            InitializeComponent();
            Config config = Config.Instance;
            _clientIdTextBox.Text = config.ClientID;
            // One server per line; OkButtonClick splits them back into a list.
            _serversTextBox.Lines = config.ServersList.ToArray();
            _enableWorkFolderCheckBox.Checked = config.EnableWorkFolder;
            _workFolderTextBox.Text = config.WorkFolder;
            _autoLoadCheckBox.Checked = config.AutoLoadBill;
            _autoSendCheckBox.Checked = config.AutoSendClaim;
            _pathSendTextBox.Text = config.PathSendFiles;
            _pathReceiveTextBox.Text = config.PathReceiveFiles;
            _billFormatCheckBox.Checked = config.AnotherBillFormat;
            _exportPriceCheckBox.Checked = config.ExportPrice;
            _textPriceTextBox.Text = config.TextPricePath;
            _enableStartFileCheckBox.Checked = config.EnableStartFile;
            _startFileTextBox.Text = config.StartFile;
            _fileFlagCheckBox.Checked = config.FileFlag;
            _cloTextBox.Text = config.PathToCLO;
            _useProxyCheckBox.Checked = config.UseProxy;
            _proxyAddressTextBox.Text = config.ProxyAddress;
            // The port must lie within the box's range of 0 to 65535, or the Value setter throws
            // and the form is not built.
            _proxyPortUpDown.Value = config.ProxyPort;
            _proxyAuthCheckBox.Checked = config.UseAutorizationProxy;
            _proxyUserTextBox.Text = config.ProxyUser;
            _proxyPasswordTextBox.Text = config.ProxyPassword;
        }

        private void OkButtonClick(object sender, EventArgs e)
        {
            Config config = Config.Instance;
            // The old ID is kept so the new one can be compared after the save.
            string clientId = config.ClientID;
            // Trimmed, so typing " 123 " over a stored "123" counts as unchanged.
            config.ClientID = _clientIdTextBox.Text.Trim();
            // Lines are trimmed and blank ones dropped, keeping their order: " a ", "", "b"
            // becomes a, b.
            config.ServersList = _serversTextBox.Lines.Select(s => s.Trim()).Where(s => s != "").ToList();
            config.EnableWorkFolder = _enableWorkFolderCheckBox.Checked;
            // Paths are stored as typed, without trimming.
            config.WorkFolder = _workFolderTextBox.Text;
            config.AutoLoadBill = _autoLoadCheckBox.Checked;
            config.AutoSendClaim = _autoSendCheckBox.Checked;
            config.PathSendFiles = _pathSendTextBox.Text;
            config.PathReceiveFiles = _pathReceiveTextBox.Text;
            config.AnotherBillFormat = _billFormatCheckBox.Checked;
            config.ExportPrice = _exportPriceCheckBox.Checked;
            config.TextPricePath = _textPriceTextBox.Text;
            config.EnableStartFile = _enableStartFileCheckBox.Checked;
            config.StartFile = _startFileTextBox.Text;
            config.FileFlag = _fileFlagCheckBox.Checked;
            config.PathToCLO = _cloTextBox.Text;
            config.UseProxy = _useProxyCheckBox.Checked;
            config.ProxyAddress = _proxyAddressTextBox.Text;
            // The box's range of 0 to 65535 fits an int.
            config.ProxyPort = (int) _proxyPortUpDown.Value;
            config.UseAutorizationProxy = _proxyAuthCheckBox.Checked;
            config.ProxyUser = _proxyUserTextBox.Text;
            config.ProxyPassword = _proxyPasswordTextBox.Text;
            // Saved before the lookup; if SaveConfig throws, no lookup runs and the dialog stays
            // open.
            config.SaveConfig();
            // Plain string comparison, so a change of letter case alone also triggers the lookup.
            if (config.ClientID != clientId)
                CommanTarget.Instance.UpdateOwnerInformation();
            // The OK button has no DialogResult of its own, so the form closes only here, after
            // the save succeeds.
            DialogResult = DialogResult.OK;
        }

        #region Designer code
        private TabControl _tabControl;
        private Button _okButton;
        private Button _cancelButton;
        private TabPage _generalPage;
        private Label _clientIdLabel;
        private TextBox _clientIdTextBox;
        private Label _serversLabel;
        private TextBox _serversTextBox;
        private CheckBox _enableWorkFolderCheckBox;
        private TextBox _workFolderTextBox;
        private CheckBox _autoLoadCheckBox;
        private CheckBox _autoSendCheckBox;
        private TabPage _filesPage;
        private Label _pathSendLabel;
        private TextBox _pathSendTextBox;
        private Label _pathReceiveLabel;
        private TextBox _pathReceiveTextBox;
        private CheckBox _billFormatCheckBox;
        private CheckBox _exportPriceCheckBox;
        private TextBox _textPriceTextBox;
        private CheckBox _enableStartFileCheckBox;
        private TextBox _startFileTextBox;
        private CheckBox _fileFlagCheckBox;
        private TextBox _cloTextBox;
        private TabPage _proxyPage;
        private CheckBox _useProxyCheckBox;
        private Label _proxyAddressLabel;
        private TextBox _proxyAddressTextBox;
        private Label _proxyPortLabel;
        private NumericUpDown _proxyPortUpDown;
        private CheckBox _proxyAuthCheckBox;
        private Label _proxyUserLabel;
        private TextBox _proxyUserTextBox;
        private Label _proxyPasswordLabel;
        private TextBox _proxyPasswordTextBox;

        /// <summary>
        /// AcceptButton makes Enter run OkButtonClick. The password box masks its text with '*'.
        /// The port box keeps the default minimum of 0 and a maximum of 65535.
        /// </summary>
        private void InitializeComponent()
        {
            this._generalPage = new System.Windows.Forms.TabPage();
            this._clientIdLabel = new System.Windows.Forms.Label();
            this._clientIdTextBox = new System.Windows.Forms.TextBox();
            this._serversLabel = new System.Windows.Forms.Label();
            this._serversTextBox = new System.Windows.Forms.TextBox();
            this._enableWorkFolderCheckBox = new System.Windows.Forms.CheckBox();
            this._workFolderTextBox = new System.Windows.Forms.TextBox();
            this._autoLoadCheckBox = new System.Windows.Forms.CheckBox();
            this._autoSendCheckBox = new System.Windows.Forms.CheckBox();
            this._filesPage = new System.Windows.Forms.TabPage();
            this._pathSendLabel = new System.Windows.Forms.Label();
            this._pathSendTextBox = new System.Windows.Forms.TextBox();
            this._pathReceiveLabel = new System.Windows.Forms.Label();
            this._pathReceiveTextBox = new System.Windows.Forms.TextBox();
            this._billFormatCheckBox = new System.Windows.Forms.CheckBox();
            this._exportPriceCheckBox = new System.Windows.Forms.CheckBox();
            this._textPriceTextBox = new System.Windows.Forms.TextBox();
            this._enableStartFileCheckBox = new System.Windows.Forms.CheckBox();
            this._startFileTextBox = new System.Windows.Forms.TextBox();
            this._fileFlagCheckBox = new System.Windows.Forms.CheckBox();
            this._cloTextBox = new System.Windows.Forms.TextBox();
            this._proxyPage = new System.Windows.Forms.TabPage();
            this._useProxyCheckBox = new System.Windows.Forms.CheckBox();
            this._proxyAddressLabel = new System.Windows.Forms.Label();
            this._proxyAddressTextBox = new System.Windows.Forms.TextBox();
            this._proxyPortLabel = new System.Windows.Forms.Label();
            this._proxyPortUpDown = new System.Windows.Forms.NumericUpDown();
            this._proxyAuthCheckBox = new System.Windows.Forms.CheckBox();
            this._proxyUserLabel = new System.Windows.Forms.Label();
            this._proxyUserTextBox = new System.Windows.Forms.TextBox();
            this._proxyPasswordLabel = new System.Windows.Forms.Label();
            this._proxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this._tabControl = new System.Windows.Forms.TabControl();
            this._okButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._tabControl.SuspendLayout();
            this._generalPage.SuspendLayout();
            this._filesPage.SuspendLayout();
            this._proxyPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._proxyPortUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControl.Controls.Add(this._generalPage);
            this._tabControl.Controls.Add(this._filesPage);
            this._tabControl.Controls.Add(this._proxyPage);
            this._tabControl.Location = new System.Drawing.Point(8, 8);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(564, 250);
            this._tabControl.TabIndex = 0;
            // 
            // _generalPage
            // 
            this._generalPage.Controls.Add(this._clientIdLabel);
            this._generalPage.Controls.Add(this._clientIdTextBox);
            this._generalPage.Controls.Add(this._serversLabel);
            this._generalPage.Controls.Add(this._serversTextBox);
            this._generalPage.Controls.Add(this._enableWorkFolderCheckBox);
            this._generalPage.Controls.Add(this._workFolderTextBox);
            this._generalPage.Controls.Add(this._autoLoadCheckBox);
            this._generalPage.Controls.Add(this._autoSendCheckBox);
            this._generalPage.Name = "_generalPage";
            this._generalPage.Text = "Общие";
            this._generalPage.UseVisualStyleBackColor = true;
            // 
            // _filesPage
            // 
            this._filesPage.Controls.Add(this._pathSendLabel);
            this._filesPage.Controls.Add(this._pathSendTextBox);
            this._filesPage.Controls.Add(this._pathReceiveLabel);
            this._filesPage.Controls.Add(this._pathReceiveTextBox);
            this._filesPage.Controls.Add(this._billFormatCheckBox);
            this._filesPage.Controls.Add(this._exportPriceCheckBox);
            this._filesPage.Controls.Add(this._textPriceTextBox);
            this._filesPage.Controls.Add(this._enableStartFileCheckBox);
            this._filesPage.Controls.Add(this._startFileTextBox);
            this._filesPage.Controls.Add(this._fileFlagCheckBox);
            this._filesPage.Controls.Add(this._cloTextBox);
            this._filesPage.Name = "_filesPage";
            this._filesPage.Text = "Файлы";
            this._filesPage.UseVisualStyleBackColor = true;
            // 
            // _proxyPage
            // 
            this._proxyPage.Controls.Add(this._useProxyCheckBox);
            this._proxyPage.Controls.Add(this._proxyAddressLabel);
            this._proxyPage.Controls.Add(this._proxyAddressTextBox);
            this._proxyPage.Controls.Add(this._proxyPortLabel);
            this._proxyPage.Controls.Add(this._proxyPortUpDown);
            this._proxyPage.Controls.Add(this._proxyAuthCheckBox);
            this._proxyPage.Controls.Add(this._proxyUserLabel);
            this._proxyPage.Controls.Add(this._proxyUserTextBox);
            this._proxyPage.Controls.Add(this._proxyPasswordLabel);
            this._proxyPage.Controls.Add(this._proxyPasswordTextBox);
            this._proxyPage.Name = "_proxyPage";
            this._proxyPage.Text = "Прокси";
            this._proxyPage.UseVisualStyleBackColor = true;
            // 
            // _clientIdLabel
            // 
            this._clientIdLabel.Location = new System.Drawing.Point(12, 15);
            this._clientIdLabel.Name = "_clientIdLabel";
            this._clientIdLabel.Size = new System.Drawing.Size(200, 18);
            this._clientIdLabel.TabIndex = 0;
            this._clientIdLabel.Text = "Идентификатор клиента";
            // 
            // _clientIdTextBox
            // 
            this._clientIdTextBox.Location = new System.Drawing.Point(220, 12);
            this._clientIdTextBox.Name = "_clientIdTextBox";
            this._clientIdTextBox.Size = new System.Drawing.Size(120, 20);
            this._clientIdTextBox.TabIndex = 1;
            // 
            // _serversLabel
            // 
            this._serversLabel.Location = new System.Drawing.Point(12, 45);
            this._serversLabel.Name = "_serversLabel";
            this._serversLabel.Size = new System.Drawing.Size(200, 18);
            this._serversLabel.TabIndex = 2;
            this._serversLabel.Text = "Серверы (по одному в строке)";
            // 
            // _serversTextBox
            // 
            this._serversTextBox.Location = new System.Drawing.Point(220, 42);
            this._serversTextBox.Multiline = true;
            this._serversTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._serversTextBox.Name = "_serversTextBox";
            this._serversTextBox.Size = new System.Drawing.Size(300, 60);
            this._serversTextBox.TabIndex = 3;
            // 
            // _enableWorkFolderCheckBox
            // 
            this._enableWorkFolderCheckBox.AutoSize = true;
            this._enableWorkFolderCheckBox.Location = new System.Drawing.Point(12, 115);
            this._enableWorkFolderCheckBox.Name = "_enableWorkFolderCheckBox";
            this._enableWorkFolderCheckBox.TabIndex = 4;
            this._enableWorkFolderCheckBox.Text = "Рабочая папка";
            // 
            // _workFolderTextBox
            // 
            this._workFolderTextBox.Location = new System.Drawing.Point(220, 112);
            this._workFolderTextBox.Name = "_workFolderTextBox";
            this._workFolderTextBox.Size = new System.Drawing.Size(300, 20);
            this._workFolderTextBox.TabIndex = 5;
            // 
            // _autoLoadCheckBox
            // 
            this._autoLoadCheckBox.AutoSize = true;
            this._autoLoadCheckBox.Location = new System.Drawing.Point(12, 142);
            this._autoLoadCheckBox.Name = "_autoLoadCheckBox";
            this._autoLoadCheckBox.TabIndex = 6;
            this._autoLoadCheckBox.Text = "Импортировать заявки при запуске";
            // 
            // _autoSendCheckBox
            // 
            this._autoSendCheckBox.AutoSize = true;
            this._autoSendCheckBox.Location = new System.Drawing.Point(12, 172);
            this._autoSendCheckBox.Name = "_autoSendCheckBox";
            this._autoSendCheckBox.TabIndex = 7;
            this._autoSendCheckBox.Text = "Отправлять импортированные заявки";
            // 
            // _pathSendLabel
            // 
            this._pathSendLabel.Location = new System.Drawing.Point(12, 15);
            this._pathSendLabel.Name = "_pathSendLabel";
            this._pathSendLabel.Size = new System.Drawing.Size(200, 18);
            this._pathSendLabel.TabIndex = 0;
            this._pathSendLabel.Text = "Папка импорта заявок";
            // 
            // _pathSendTextBox
            // 
            this._pathSendTextBox.Location = new System.Drawing.Point(220, 12);
            this._pathSendTextBox.Name = "_pathSendTextBox";
            this._pathSendTextBox.Size = new System.Drawing.Size(300, 20);
            this._pathSendTextBox.TabIndex = 1;
            // 
            // _pathReceiveLabel
            // 
            this._pathReceiveLabel.Location = new System.Drawing.Point(12, 45);
            this._pathReceiveLabel.Name = "_pathReceiveLabel";
            this._pathReceiveLabel.Size = new System.Drawing.Size(200, 18);
            this._pathReceiveLabel.TabIndex = 2;
            this._pathReceiveLabel.Text = "Папка файлов накладных";
            // 
            // _pathReceiveTextBox
            // 
            this._pathReceiveTextBox.Location = new System.Drawing.Point(220, 42);
            this._pathReceiveTextBox.Name = "_pathReceiveTextBox";
            this._pathReceiveTextBox.Size = new System.Drawing.Size(300, 20);
            this._pathReceiveTextBox.TabIndex = 3;
            // 
            // _billFormatCheckBox
            // 
            this._billFormatCheckBox.AutoSize = true;
            this._billFormatCheckBox.Location = new System.Drawing.Point(12, 72);
            this._billFormatCheckBox.Name = "_billFormatCheckBox";
            this._billFormatCheckBox.TabIndex = 4;
            this._billFormatCheckBox.Text = "Накладные в формате e-Farma";
            // 
            // _exportPriceCheckBox
            // 
            this._exportPriceCheckBox.AutoSize = true;
            this._exportPriceCheckBox.Location = new System.Drawing.Point(12, 105);
            this._exportPriceCheckBox.Name = "_exportPriceCheckBox";
            this._exportPriceCheckBox.TabIndex = 5;
            this._exportPriceCheckBox.Text = "Выгружать прайс в файл";
            // 
            // _textPriceTextBox
            // 
            this._textPriceTextBox.Location = new System.Drawing.Point(220, 102);
            this._textPriceTextBox.Name = "_textPriceTextBox";
            this._textPriceTextBox.Size = new System.Drawing.Size(300, 20);
            this._textPriceTextBox.TabIndex = 6;
            // 
            // _enableStartFileCheckBox
            // 
            this._enableStartFileCheckBox.AutoSize = true;
            this._enableStartFileCheckBox.Location = new System.Drawing.Point(12, 135);
            this._enableStartFileCheckBox.Name = "_enableStartFileCheckBox";
            this._enableStartFileCheckBox.TabIndex = 7;
            this._enableStartFileCheckBox.Text = "Затем запускать файл";
            // 
            // _startFileTextBox
            // 
            this._startFileTextBox.Location = new System.Drawing.Point(220, 132);
            this._startFileTextBox.Name = "_startFileTextBox";
            this._startFileTextBox.Size = new System.Drawing.Size(300, 20);
            this._startFileTextBox.TabIndex = 8;
            // 
            // _fileFlagCheckBox
            // 
            this._fileFlagCheckBox.AutoSize = true;
            this._fileFlagCheckBox.Location = new System.Drawing.Point(12, 165);
            this._fileFlagCheckBox.Name = "_fileFlagCheckBox";
            this._fileFlagCheckBox.TabIndex = 9;
            this._fileFlagCheckBox.Text = "Файл-флаг при отправке";
            // 
            // _cloTextBox
            // 
            this._cloTextBox.Location = new System.Drawing.Point(220, 162);
            this._cloTextBox.Name = "_cloTextBox";
            this._cloTextBox.Size = new System.Drawing.Size(300, 20);
            this._cloTextBox.TabIndex = 10;
            // 
            // _useProxyCheckBox
            // 
            this._useProxyCheckBox.AutoSize = true;
            this._useProxyCheckBox.Location = new System.Drawing.Point(12, 12);
            this._useProxyCheckBox.Name = "_useProxyCheckBox";
            this._useProxyCheckBox.TabIndex = 0;
            this._useProxyCheckBox.Text = "Использовать прокси-сервер";
            // 
            // _proxyAddressLabel
            // 
            this._proxyAddressLabel.Location = new System.Drawing.Point(12, 45);
            this._proxyAddressLabel.Name = "_proxyAddressLabel";
            this._proxyAddressLabel.Size = new System.Drawing.Size(200, 18);
            this._proxyAddressLabel.TabIndex = 1;
            this._proxyAddressLabel.Text = "Адрес";
            // 
            // _proxyAddressTextBox
            // 
            this._proxyAddressTextBox.Location = new System.Drawing.Point(220, 42);
            this._proxyAddressTextBox.Name = "_proxyAddressTextBox";
            this._proxyAddressTextBox.Size = new System.Drawing.Size(300, 20);
            this._proxyAddressTextBox.TabIndex = 2;
            // 
            // _proxyPortLabel
            // 
            this._proxyPortLabel.Location = new System.Drawing.Point(12, 75);
            this._proxyPortLabel.Name = "_proxyPortLabel";
            this._proxyPortLabel.Size = new System.Drawing.Size(200, 18);
            this._proxyPortLabel.TabIndex = 3;
            this._proxyPortLabel.Text = "Порт";
            // 
            // _proxyPortUpDown
            // 
            this._proxyPortUpDown.Location = new System.Drawing.Point(220, 72);
            this._proxyPortUpDown.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._proxyPortUpDown.Name = "_proxyPortUpDown";
            this._proxyPortUpDown.Size = new System.Drawing.Size(80, 20);
            this._proxyPortUpDown.TabIndex = 4;
            // 
            // _proxyAuthCheckBox
            // 
            this._proxyAuthCheckBox.AutoSize = true;
            this._proxyAuthCheckBox.Location = new System.Drawing.Point(12, 102);
            this._proxyAuthCheckBox.Name = "_proxyAuthCheckBox";
            this._proxyAuthCheckBox.TabIndex = 5;
            this._proxyAuthCheckBox.Text = "Прокси с авторизацией";
            // 
            // _proxyUserLabel
            // 
            this._proxyUserLabel.Location = new System.Drawing.Point(12, 135);
            this._proxyUserLabel.Name = "_proxyUserLabel";
            this._proxyUserLabel.Size = new System.Drawing.Size(200, 18);
            this._proxyUserLabel.TabIndex = 6;
            this._proxyUserLabel.Text = "Пользователь";
            // 
            // _proxyUserTextBox
            // 
            this._proxyUserTextBox.Location = new System.Drawing.Point(220, 132);
            this._proxyUserTextBox.Name = "_proxyUserTextBox";
            this._proxyUserTextBox.Size = new System.Drawing.Size(200, 20);
            this._proxyUserTextBox.TabIndex = 7;
            // 
            // _proxyPasswordLabel
            // 
            this._proxyPasswordLabel.Location = new System.Drawing.Point(12, 165);
            this._proxyPasswordLabel.Name = "_proxyPasswordLabel";
            this._proxyPasswordLabel.Size = new System.Drawing.Size(200, 18);
            this._proxyPasswordLabel.TabIndex = 8;
            this._proxyPasswordLabel.Text = "Пароль";
            // 
            // _proxyPasswordTextBox
            // 
            this._proxyPasswordTextBox.Location = new System.Drawing.Point(220, 162);
            this._proxyPasswordTextBox.PasswordChar = '*';
            this._proxyPasswordTextBox.Name = "_proxyPasswordTextBox";
            this._proxyPasswordTextBox.Size = new System.Drawing.Size(200, 20);
            this._proxyPasswordTextBox.TabIndex = 9;
            // 
            // _okButton
            // 
            this._okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._okButton.Location = new System.Drawing.Point(416, 266);
            this._okButton.Name = "_okButton";
            this._okButton.Size = new System.Drawing.Size(75, 25);
            this._okButton.TabIndex = 1;
            this._okButton.Text = "OK";
            this._okButton.Click += new System.EventHandler(this.OkButtonClick);
            // 
            // _cancelButton
            // 
            this._cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancelButton.Location = new System.Drawing.Point(497, 266);
            this._cancelButton.Name = "_cancelButton";
            this._cancelButton.Size = new System.Drawing.Size(75, 25);
            this._cancelButton.TabIndex = 2;
            this._cancelButton.Text = "Отмена";
            // 
            // SettingsForm
            // 
            this.AcceptButton = this._okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.ClientSize = new System.Drawing.Size(580, 300);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            this._tabControl.ResumeLayout(false);
            this._generalPage.ResumeLayout(false);
            this._generalPage.PerformLayout();
            this._filesPage.ResumeLayout(false);
            this._filesPage.PerformLayout();
            this._proxyPage.ResumeLayout(false);
            this._proxyPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._proxyPortUpDown)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}

