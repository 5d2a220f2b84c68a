// Stand-in for Crystal Reports' viewer control (CrystalDecisions.Windows.Forms.CrystalReportViewer).
// No report layout is drawn: the viewer shows what the report was given, so a person can check
// it: the report's name, the parameter names and values (ParameterFieldInfo), and every data
// table of the report's data source in a grid, one tab per table.
// Written from what the project's ReportForm sets and calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDecisions.Windows.Forms
{
    /// <summary>
    /// Shows what a report was given instead of drawing it. Setting ReportSource rebuilds one
    /// read-only grid tab for each table of a ReportDocument's DataSet or DataTable. Setting
    /// ParameterFieldInfo refills the parameter grid and hides it when it is empty. Both then apply
    /// the zoom to the fonts. A ReportSource that is not a ReportDocument leaves the tabs and the
    /// caption empty. The toolbar and group-tree flags are only stored, because this stub has no
    /// toolbar or group tree; Crystal's viewer shows or hides those buttons.
    /// </summary>
    public class CrystalReportViewer : Control
    {
        private readonly Label lblReport;
        private readonly DataGridView gridParameters;
        private readonly TabControl tabTables;
        private object reportSource;
        private ParameterFields parameterFieldInfo;
        private int zoom = 100;

        public CrystalReportViewer()
        {
            tabTables = new TabControl();
            tabTables.Name = "tabTables";
            tabTables.Dock = DockStyle.Fill;

            gridParameters = new DataGridView();
            gridParameters.Name = "gridParameters";
            gridParameters.Dock = DockStyle.Top;
            gridParameters.Height = 80;
            gridParameters.ReadOnly = true;
            gridParameters.AllowUserToAddRows = false;
            gridParameters.AllowUserToDeleteRows = false;
            gridParameters.RowHeadersVisible = false;
            gridParameters.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gridParameters.Columns.Add("ParameterFieldName", "Параметр");
            gridParameters.Columns.Add("Value", "Значение");
            gridParameters.Visible = false;

            lblReport = new Label();
            lblReport.Name = "lblReport";
            lblReport.Dock = DockStyle.Top;
            lblReport.Height = 22;
            lblReport.TextAlign = ContentAlignment.MiddleLeft;
            lblReport.Font = new Font(Font, FontStyle.Bold);

            Controls.Add(tabTables);
            Controls.Add(gridParameters);
            Controls.Add(lblReport);
        }

        public int ActiveViewIndex { get; set; }

        public bool DisplayGroupTree { get; set; }

        public bool EnableDrillDown { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool ShowGotoPageButton { get; set; }

        public bool ShowGroupTreeButton { get; set; }

        public bool ShowRefreshButton { get; set; }

        public bool ShowTextSearchButton { get; set; }

        /// <summary>The report to show (a ReportDocument).</summary>
        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; ShowReport(); }
        }

        /// <summary>The parameter values the report is shown with.</summary>
        public ParameterFields ParameterFieldInfo
        {
            get { return parameterFieldInfo; }
            set { parameterFieldInfo = value; ShowParameters(); }
        }

        /// <summary>Scales the grids' text, in percent.</summary>
        public void Zoom(int percent)
        {
            // Every value is taken as a percent here. In Crystal, 1 and 2 mean page width and
            // whole page, but this stub turns them into text at 1% and 2% of the font size.
            zoom = percent;
            ApplyZoom();
        }

        private void ShowReport()
        {
            tabTables.TabPages.Clear();
            ReportDocument report = reportSource as ReportDocument;
            if (report == null)
            {
                lblReport.Text = "";
                return;
            }
            ReportClass reportClass = report as ReportClass;
            string name = reportClass != null && reportClass.ResourceName != null ? reportClass.ResourceName : report.GetType().Name;
            lblReport.Text = "Отчёт: " + name;

            List<DataTable> tables = new List<DataTable>();
            DataSet dataSet = report.DataSource as DataSet;
            if (dataSet != null)
                foreach (DataTable table in dataSet.Tables) tables.Add(table);
            DataTable single = report.DataSource as DataTable;
            if (single != null) tables.Add(single);
            if (tables.Count == 0) lblReport.Text += " (нет данных)";

            foreach (DataTable table in tables)
            {
                DataGridView grid = new DataGridView();
                grid.Name = "grid_" + table.TableName;
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.AllowUserToDeleteRows = false;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                grid.DataSource = table;
                TabPage page = new TabPage(table.TableName + " (" + table.Rows.Count + ")");
                page.Name = table.TableName;
                page.Controls.Add(grid);
                tabTables.TabPages.Add(page);
            }
            ApplyZoom();
        }

        private void ShowParameters()
        {
            gridParameters.Rows.Clear();
            if (parameterFieldInfo != null)
            {
                foreach (ParameterField field in parameterFieldInfo.List)
                {
                    List<string> values = new List<string>();
                    foreach (ParameterDiscreteValue value in field.CurrentValues.List)
                        values.Add(Convert.ToString(value.Value));
                    gridParameters.Rows.Add(field.ParameterFieldName, string.Join("; ", values.ToArray()));
                }
            }
            gridParameters.Visible = gridParameters.Rows.Count > 0;
            ApplyZoom();
        }

        private void ApplyZoom()
        {
            Font font = new Font(Font.FontFamily, Font.Size * zoom / 100f);
            gridParameters.Font = font;
            foreach (TabPage page in tabTables.TabPages)
                foreach (Control control in page.Controls)
                    control.Font = font;
            int height = gridParameters.ColumnHeadersHeight + 4;
            foreach (DataGridViewRow row in gridParameters.Rows) height += row.Height;
            gridParameters.Height = height;
        }
    }
}
