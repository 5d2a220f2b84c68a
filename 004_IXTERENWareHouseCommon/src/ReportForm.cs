/*
 * A maximized form filled by a Crystal Reports viewer with the group tree, drill-down, refresh,
 * search, go-to-page and close controls turned off. The constructors give the viewer a
 * ReportDocument and, optionally, parameter fields. When the form loads, the view is zoomed to 110
 * percent.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace IXTEREN.WareHouse.Common
{
	public class ReportForm : Form
	{
		public CrystalDecisions.Windows.Forms.CrystalReportViewer crv;

		private System.ComponentModel.Container components = null;

		public ReportForm()
		{
			InitializeComponent();
		}

		public ReportForm(ReportDocument rpt)
			: this()
		{
			this.crv.ReportSource = rpt;
		}

		public ReportForm(ReportDocument rpt, ParameterFields paramFields)
			: this(rpt)
		{
			this.crv.ReportSource = rpt;
			this.crv.ParameterFieldInfo = paramFields;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.crv = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			// 
			// crv
			// 
			this.crv.ActiveViewIndex = -1;
			this.crv.DisplayGroupTree = false;
			this.crv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.crv.EnableDrillDown = false;
			this.crv.Location = new System.Drawing.Point(0, 0);
			this.crv.Name = "crv";
			this.crv.ReportSource = null;
			this.crv.ShowCloseButton = false;
			this.crv.ShowGotoPageButton = false;
			this.crv.ShowGroupTreeButton = false;
			this.crv.ShowRefreshButton = false;
			this.crv.ShowTextSearchButton = false;
			this.crv.Size = new System.Drawing.Size(456, 273);
			this.crv.TabIndex = 0;
			// 
			// ReportForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 273);
			this.Controls.Add(this.crv);
			this.Name = "ReportForm";
			this.ShowInTaskbar = false;
			this.Text = "ReportForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.ReportForm_Load);
			this.ResumeLayout(false);
		}

		private void ReportForm_Load(object sender, System.EventArgs e)
		{
			this.crv.Zoom(110);
		}
	}
}
