/*
 * Shows a message, a progress bar, a received-data counter and an optional cancel button inside a
 * panel. Update methods may be called from background threads, so each one posts its change
 * through AsyncHelper with the operation created in the constructor. The caller polls
 * CancelReqested and calls Complete to close the hosting form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InternetOrder
{
	internal class DefaultProgressVisualizer : UserControl, IProgressVisualizer
	{
		readonly AsyncOperation _asyncOp;
		/// <summary>
		/// Running byte total that changes only inside posted delegates.
		/// </summary>
		private Int32 _countTraffic = 0;

		#region Поля
		private System.ComponentModel.IContainer components;
		private Button _cancelButton;
		private Label _messageLabel;
		private ProgressBar _progressBar;
		private Label bytesCountLabel;
		#endregion

		public DefaultProgressVisualizer(Boolean allowCancel)
		{
			_asyncOp = AsyncHelper.CreateOperation();
			InitializeComponent();
			_cancelButton.Visible = allowCancel;
		}

		public void SetProgressText(String text)
		{
			// Делегат так как может вызываться из фоновых потоков
			AsyncHelper.Post(_asyncOp, delegate { _messageLabel.Text = text; });
		}

		public void ReportProgress(Int32 total, Int32 current)
		{
			AsyncHelper.Post(_asyncOp, delegate
			                           	{
			                           		// A positive total switches to a block bar running
			                           		// from 0 to total. A total of zero or less falls back
			                           		// to the marquee style.
			                           		if (total > 0)
			                           		{
			                           			_progressBar.Style = ProgressBarStyle.Blocks;

			                           			_progressBar.Minimum = 0;
			                           			_progressBar.Maximum = total;

			                           			// Maximum is set before Value so the value fits the
			                           			// range. A current past the total is clamped, so
			                           			// total 50 and current 70 shows 50.
			                           			if(total < current)
			                           			{
			                           				_progressBar.Value = total;
													return;
			                           			}
				                           		_progressBar.Value = current;
			                           		}
			                           		else
			                           		{
			                           			_progressBar.Style = ProgressBarStyle.Marquee;
			                           		}
			                           	});
		}

		public void SetAmountProcessingData(Int32 count)
		{
			AsyncHelper.Post(_asyncOp, delegate
			{
				// Counts accumulate across calls and show in kilobytes rounded to two decimals:
				// 1536 then 1024 bytes give 2560/1024 = 2.5.
				_countTraffic += count;
				bytesCountLabel.Text = StringUtils.FormatStr("Получено: {0} Кб", Math.Round(_countTraffic/1024.0, 2));
			});
		}

		public bool CancelReqested { get; private set; }

		/// <summary>
		/// The work is done: the form that hosts this panel closes.
		/// </summary>
		public void Complete()
		{
			AsyncHelper.Post(_asyncOp, delegate
			                           	{
			                           		// Nothing happens when the panel is not placed on a
			                           		// form.
			                           		Form host = FindForm();
			                           		if (host != null) host.Close();
			                           	});
		}

		private void CancelButtonClick(object sender, EventArgs e)
		{
			// Disabling the button makes cancellation a one-time request.
			CancelReqested = true;
			_cancelButton.Enabled = false;
		}

		protected override void Dispose(Boolean disposing)
		{
			if (disposing && ( components != null )) components.Dispose();
			base.Dispose(disposing);
		}

		#region Конструктор формы
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof (DefaultProgressVisualizer));
			_cancelButton = new System.Windows.Forms.Button();
			_messageLabel = new System.Windows.Forms.Label();
			_progressBar = new System.Windows.Forms.ProgressBar();
			bytesCountLabel = new System.Windows.Forms.Label();
			SuspendLayout();
			// 
			// _cancelButton
			// 
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			_cancelButton.Name = "_cancelButton";
			_cancelButton.UseVisualStyleBackColor = true;
			_cancelButton.Click += CancelButtonClick;
			// 
			// _messageLabel
			// 
			resources.ApplyResources(this._messageLabel, "_messageLabel");
			_messageLabel.Name = "_messageLabel";
			// 
			// _progressBar
			// 
			resources.ApplyResources(this._progressBar, "_progressBar");
			_progressBar.Name = "_progressBar";
			_progressBar.Style = ProgressBarStyle.Marquee;
			// 
			// bytesCountLabel
			// 
			resources.ApplyResources(bytesCountLabel, "bytesCountLabel");
			bytesCountLabel.Name = "bytesCountLabel";
			// 
			// DefaultProgressVisualizer
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			BorderStyle = BorderStyle.FixedSingle;
			Controls.Add(bytesCountLabel);
			Controls.Add(_cancelButton);
			Controls.Add(_messageLabel);
			Controls.Add(_progressBar);
			Name = "DefaultProgressVisualizer";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
