// SHELL: temporary, to be replaced by the real stand-in.
using System.Collections.Generic;
using System.Windows.Forms;
namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        public LocalReport LocalReport { get; } = new LocalReport();
        public bool ShowBackButton { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }
        public void RefreshReport() { }
    }
    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }
        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
        public void SetParameters(IEnumerable<ReportParameter> parameters) { }
    }
    public class ReportDataSource
    {
        public ReportDataSource(string name, object value) { }
    }
    public class ReportParameter
    {
        public ReportParameter(string name, string value) { }
    }
}
