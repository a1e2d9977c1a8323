// Stand-in for Microsoft.Reporting.WinForms (ReportViewer), which no package registry here serves.
// It has only the members InternetOrder calls, and it renders nothing of the report's layout: it
// shows, as plain grids, each data source's rows for the fields that the embedded report's dataset
// names, and the report's parameters as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// RefreshReport does its work at once on the calling thread and throws if the embedded
    /// resource is not found. The real viewer processes the report in the background and shows its
    /// errors in the control.
    /// </summary>
    public class ReportViewer : Control
    {
        private readonly LocalReport _localReport = new LocalReport();
        private readonly Panel _panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };

        public ReportViewer()
        {
            Controls.Add(_panel);
        }

        public LocalReport LocalReport
        {
            get { return _localReport; }
        }

        public bool ShowBackButton { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        /// <summary>
        /// Reads the report definition and shows the data again. Controls docked to the top stack
        /// upwards, so they are added last first.
        /// </summary>
        public void RefreshReport()
        {
            XDocument report = _localReport.LoadDefinition();
            XNamespace ns = report.Root.Name.Namespace;
            var parts = new List<Control>();
            if (_localReport.Parameters.Count > 0)
                parts.Add(Caption(string.Join(Environment.NewLine,
                    _localReport.Parameters.Select(p => p.Name + ": " + p.Value).ToArray())));
            foreach (XElement dataSet in report.Descendants(ns + "DataSet"))
            {
                string name = (string)dataSet.Attribute("Name");
                ReportDataSource source = _localReport.DataSources.FirstOrDefault(d => d.Name == name);
                if (source == null)
                    continue;
                var fields = dataSet.Descendants(ns + "Field").Select(f => new
                    {
                        Name = (string)f.Attribute("Name"),
                        DataField = (string)f.Element(ns + "DataField")
                    }).ToList();
                var grid = new DataGridView
                    {
                        Dock = DockStyle.Top,
                        ReadOnly = true,
                        AllowUserToAddRows = false,
                        RowHeadersVisible = false,
                        AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
                    };
                foreach (var field in fields)
                    grid.Columns.Add(field.Name, field.Name);
                // Value must be an IEnumerable of objects that have a public property for each
                // DataField; the real viewer also takes a DataTable, which this cast does not
                // accept.
                foreach (object item in (IEnumerable)source.Value ?? new object[0])
                    grid.Rows.Add(fields.Select(f => item.GetType().GetProperty(f.DataField).GetValue(item, null)).ToArray());
                grid.Height = grid.ColumnHeadersHeight + (grid.Rows.Count + 1) * grid.RowTemplate.Height + SystemInformation.HorizontalScrollBarHeight;
                parts.Add(Caption(name));
                parts.Add(grid);
            }
            _panel.Controls.Clear();
            for (int i = parts.Count - 1; i >= 0; i--)
                _panel.Controls.Add(parts[i]);
        }

        private static Label Caption(string text)
        {
            return new Label { Text = text, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(4) };
        }
    }

    public class LocalReport
    {
        private readonly List<ReportDataSource> _dataSources = new List<ReportDataSource>();
        internal readonly List<ReportParameter> Parameters = new List<ReportParameter>();

        public string ReportEmbeddedResource { get; set; }

        public IList<ReportDataSource> DataSources
        {
            get { return _dataSources; }
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                Parameters.RemoveAll(p => p.Name == parameter.Name);
                Parameters.Add(parameter);
            }
        }

        /// <summary>
        /// The real viewer reads the resource from the calling assembly; the stand-in looks in
        /// every loaded assembly.
        /// </summary>
        internal XDocument LoadDefinition()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly.IsDynamic || !assembly.GetManifestResourceNames().Contains(ReportEmbeddedResource))
                    continue;
                using (var stream = assembly.GetManifestResourceStream(ReportEmbeddedResource))
                    return XDocument.Load(stream);
            }
            throw new InvalidOperationException("Не найден отчёт " + ReportEmbeddedResource);
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
