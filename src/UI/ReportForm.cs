/*
 * Displays an RDLC report from embedded resources in a ReportViewer, either for a claim (rows plus
 * a single header) or for a bill. Each data constructor stores its data and subscribes the
 * matching Load handler. That handler picks the report, adds data sources whose names must match
 * the dataset names inside the RDLC, sets any parameters and refreshes the viewer. The
 * parameterless constructor subscribes no handler, so no report is loaded.
 */
using InternetOrder.ru.lannovan_omsk.server1c;
using InternetOrder.Utils;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace InternetOrder.UI
{
    public class ReportForm : Form
    {
        
        private ILogger _loger = Logger.Instance;
        /// <summary>
        /// Holds the single claim header in a list, because ReportDataSource is given a collection.
        /// </summary>
        private IList<ReportHeader> _header = new List<ReportHeader>();
        private IList<ReportDataClaim> _claimRows;
        private ДанныеНакладной _billData;
        string tmpFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ReportForm()
        {
            InitializeComponent();
        }
        public ReportForm(IList<ReportDataClaim> claimRows,ReportHeader header)
        {
            InitializeComponent();
            Text = "Печать заявки №" + header.НомерЗаявки;
            _claimRows = claimRows;
            _header.Add(header);

            Load += new EventHandler(ReportFormLoadClaim);
        }
        public ReportForm(ДанныеНакладной billData)
        {
            InitializeComponent();
            _billData = billData;
            Text = StringUtils.FormatStr("Печатная форма накладной № {0}", billData.ДокументНомер);
            Load += new EventHandler(ReportFormLoadBill);
        }
        /// <summary>
        /// Any failure while setting up the bill report is caught and only its message is shown;
        /// the form stays open.
        /// </summary>
        private void ReportFormLoadBill(object sender, EventArgs e)
        {
            try
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "InternetOrder.BillReport.rdlc";
                // "billData" must match the dataset name in BillReport.rdlc, or rendering fails.
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("billData", _billData.СтрокиДокумента));
        
                // Both values are passed as strings; the date uses the current culture's short
                // date format.
                ReportParameter[] parameters = new ReportParameter[] { 
                        new ReportParameter("DateDocument", this._billData.ДокументДата.ToShortDateString()), 
                        new ReportParameter("NumberDocument", this._billData.ДокументНомер.ToString()) 
                    };        

                // Parameters are set after the data sources and before RefreshReport, so the
                // render uses them.
                this.reportViewer1.LocalReport.SetParameters(parameters);
                this.reportViewer1.RefreshReport();
                this.reportViewer1.RefreshReport(); 
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Unlike the bill handler, this one has no try/catch, so report errors propagate out of
        /// the Load event.
        /// </summary>
        private void ReportFormLoadClaim(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "InternetOrder.Report1.rdlc";
            this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("InternetOrder_Utils_ReportData", _claimRows));
            // Both source names must match the datasets declared in Report1.rdlc.
            this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("InternetOrder_Utils_ReportHeader",_header));
            this.reportViewer1.RefreshReport();
            this.reportViewer1.RefreshReport(); 
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer code
        private System.ComponentModel.IContainer components;
        private BindingSource ReportDataBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private BindingSource ReportHeaderBindingSource;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm));
            this.ReportDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ReportHeaderBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportHeaderBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ReportHeaderBindingSource
            // 
            this.ReportHeaderBindingSource.DataSource = typeof(InternetOrder.Utils.ReportHeader);
            // 
            // reportViewer1
            // 
            resources.ApplyResources(this.reportViewer1, "reportViewer1");
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ShowBackButton = false;
            this.reportViewer1.ShowDocumentMapButton = false;
            this.reportViewer1.ShowExportButton = false;
            this.reportViewer1.ShowFindControls = false;
            this.reportViewer1.ShowRefreshButton = false;
            this.reportViewer1.ShowStopButton = false;
            // 
            // ReportForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.reportViewer1);
            this.Name = "ReportForm";
            ((System.ComponentModel.ISupportInitialize)(this.ReportDataBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ReportHeaderBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
