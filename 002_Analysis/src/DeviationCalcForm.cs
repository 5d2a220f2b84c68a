/*
 * Builds an Excel sheet that sets plan against actual per calculation unit for the actual
 * calculations dated within the chosen period. btnPrepare_Click reads those calculations into
 * ds.FactCalcList and the analysis items, after raw-material summary rows, into ds.AnalysisItems.
 * It then fills two work tables with each item's plan and actual formula result for every
 * calculation. The sheet gets one row per item and three columns per calculation, and WriteValues
 * scales, rounds and subtracts the figures. The SQL steps run only if
 * _support.CheckAndOpenConnection opens Connection. The dialog closes after the sheet step,
 * whether it succeeded or failed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Configuration;
using System.Resources;

using IXTEREN.WareHouse.Common;
using System.Threading;
using System.Globalization;

using Excel = Microsoft.Office.Interop.Excel;

namespace Analysis
{
	/// <summary>
	/// Анализ отклонений на единицу расчета плановой калькуляции. The same sheet as
	/// DeviationReleaseForm, but every figure is per calculation unit (_Common.ValueCalcEd units
	/// of the product): plan results are per calculation unit already and are taken as read, while
	/// actual results, which are for the actual output GP, are scaled by ValueCalcEd / GP.
	/// </summary>
	public class DeviationCalcForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker DateEnd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker DateBegin;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnPrepare;
		public System.Data.SqlClient.SqlConnection Connection;
		private Analysis.dsAnalysis ds;
		private System.Data.SqlClient.SqlCommand AnalysisItems;
		private System.Data.SqlClient.SqlCommand DataFactCalc;
		private System.Data.SqlClient.SqlCommand FactCalcList;
		private System.Data.SqlClient.SqlCommand DataPlanCalc;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private string ConnectionString = null;

		public DeviationCalcForm(bool officeEnglish)
		{
			// Excel interop calls, ToShortDateString and the number text written to cells follow
			// the thread culture, so it is set before the controls are created.
			if (officeEnglish) Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Kept for EnterpriseCard, which opens its own connection.
			ConnectionString = Connection.ConnectionString;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region [Component Designer generated code]
	
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviationCalcForm));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.DateEnd = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.DateBegin = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnPrepare = new System.Windows.Forms.Button();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.ds = new Analysis.dsAnalysis();
			this.AnalysisItems = new System.Data.SqlClient.SqlCommand();
			this.DataFactCalc = new System.Data.SqlClient.SqlCommand();
			this.FactCalcList = new System.Data.SqlClient.SqlCommand();
			this.DataPlanCalc = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			this.SuspendLayout();
			// 
			// DateEnd
			// 
			this.DateEnd.Location = new System.Drawing.Point(208, 14);
			this.DateEnd.Name = "DateEnd";
			this.DateEnd.Size = new System.Drawing.Size(128, 20);
			this.DateEnd.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(192, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(16, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "-";
			// 
			// DateBegin
			// 
			this.DateBegin.Location = new System.Drawing.Point(60, 14);
			this.DateBegin.Name = "DateBegin";
			this.DateBegin.Size = new System.Drawing.Size(128, 20);
			this.DateBegin.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Период:";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(8, 40);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(408, 21);
			this.progressBar.TabIndex = 8;
			// 
			// btnClose
			// 
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.Location = new System.Drawing.Point(136, 70);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(128, 26);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "Закрыть";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnPrepare
			// 
			this.btnPrepare.Image = ((System.Drawing.Image)(resources.GetObject("btnPrepare.Image")));
			this.btnPrepare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrepare.Location = new System.Drawing.Point(8, 70);
			this.btnPrepare.Name = "btnPrepare";
			this.btnPrepare.Size = new System.Drawing.Size(128, 26);
			this.btnPrepare.TabIndex = 9;
			this.btnPrepare.Text = "Сформировать";
			this.btnPrepare.Click += new System.EventHandler(this.btnPrepare_Click);
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// ds
			// 
			this.ds.DataSetName = "dsAnalysis";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// AnalysisItems
			// 
			this.AnalysisItems.CommandText = @"SELECT ai.IdAnalysisItem, ai.IdEnterprise, ai.IdStat, ai.IdOkrugl, ai.IdFormPlan, 
													 ai.IdFormFact, sp.NameStatPlan
												FROM tbAnalysisItems ai LEFT OUTER JOIN 
													 tbStatPlan sp ON sp.IdStatPlan = ai.IdStat 
												WHERE (ai.IdEnterprise = @IdEnterprise)";
			this.AnalysisItems.Connection = this.Connection;			
			this.AnalysisItems.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// DataFactCalc
			// 
			this.DataFactCalc.CommandText = @"SELECT dfc.IdDataFactCalc, dfc.IdRaschFactCalc, dfc.IdFormula, dfc.Data, dfc.Result
												FROM tbDataFactCalc dfc
												WHERE (dfc.IdRaschFactCalc = @IdRaschFactCalc)";
			this.DataFactCalc.Connection = this.Connection;			
			this.DataFactCalc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschFactCalc", System.Data.SqlDbType.Int, 4, "IdRaschFactCalc"));
			// 
			// FactCalcList
			// 
			this.FactCalcList.CommandText = @"SELECT  rfcl.IdRaschFactCalc, rfcl.IdRaschPlanCalc, rfcl.DateFactCalc, rfcl.OSF, rfcl.DSF, rfcl.GP,
													rpcl.IdFactRec, rpcl.OS, rpcl.DS, nrc.PNT, st.NameT, st.Fasov, ss.NameSort, sei.EdIz
												FROM tbRaschFactCalc rfcl LEFT OUTER JOIN
													tbRaschPlanCalc rpcl ON rfcl.IdRaschPlanCalc = rpcl.IdRaschPlanCalc LEFT OUTER JOIN
													tbFactRecCaption frc ON rpcl.IdFactRec = frc.IdFactRec LEFT OUTER JOIN
													tbNormRecCaption nrc ON frc.IdNormRec = nrc.IdNormRec LEFT OUTER JOIN
													MainDataBase.dbo.SprTovar st ON st.PNT = nrc.PNT LEFT OUTER JOIN
													MainDataBase.dbo.SprEdIz sei ON st.EdIzID = sei.EdIzID left outer join
													MainDataBase.dbo.tbSort ss ON ss.IdSort = st.IdSort
												WHERE (nrc.IdEnterprise = @IdEnterprise) AND (rfcl.DateFactCalc BETWEEN @DateBegin AND @DateEnd)";
			this.FactCalcList.Connection = this.Connection;			
			this.FactCalcList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.FactCalcList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DateFactCalc"));
			this.FactCalcList.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DateFactCalc"));
			// 
			// DataPlanCalc
			// 
			this.DataPlanCalc.CommandText = @"SELECT  dpc.IdDataPlanCalc, dpc.IdRaschPlanCalc, dpc.IdFormula, dpc.Data, dpc.Result
												FROM tbDataPlanCalc dpc
												WHERE (dpc.IdRaschPlanCalc = @IdRaschPlanCalc)";
			this.DataPlanCalc.Connection = this.Connection;			
			this.DataPlanCalc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"));
			// 
			// DeviationCalcForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(424, 103);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnPrepare);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.DateEnd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.DateBegin);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviationCalcForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Анализ отклонений на единицу расчета плановой калькуляции";
			this.Load += new System.EventHandler(this.DeviationCalcForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region [Form Event]

		private void DeviationCalcForm_Load(object sender, System.EventArgs e)
		{
			// The default period is the previous calendar month.
			this.DateBegin.Value = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
			this.DateBegin.Value = this.DateBegin.Value.AddMonths(-1);

			// For a current day in March, DateBegin becomes the 1st of February and DateEnd the
			// 1st of March minus one day, the last day of February whatever its length.
			this.DateEnd.Value = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
			this.DateEnd.Value = this.DateEnd.Value.AddDays(-1);			
		}

		/// <summary>
		/// Passed for omitted optional interop arguments, such as the second cell of get_Range.
		/// </summary>
		private static object missing = System.Reflection.Missing.Value;

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}

		/// <summary>
		/// Builds the plan-versus-actual sheet per calculation unit for the current enterprise and
		/// the chosen period, then closes the dialog.
		/// </summary>
		private void btnPrepare_Click(object sender, System.EventArgs e)
		{
			int cST = 0;
			int i = 0;

			double FactOS = 0, FactDS = 0, TotalDSF = 0,
				   cOS = 0, cDS = 0, cGP = 0;

			int IdEnterprise = _Common.IdEnterprise;
			int ValueCalcEd = _Common.ValueCalcEd;

			// Without a calculation unit the actual figures cannot be brought to it.
			if (ValueCalcEd == 0)
			{
				MessageBox.Show("Не задана калькуляционная единица.", "Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			DataTable dtDataPlanCalc = new DataTable(),
					   dtDataFactCalc = new DataTable();

			this.Cursor = Cursors.WaitCursor;

			// Both typed tables are emptied before each build. The work tables below are created
			// afresh each time.
			ds.AnalysisItems.Clear();
			ds.FactCalcList.Clear();

			AnalysisItems.Parameters["@IdEnterprise"].Value = IdEnterprise;
			FactCalcList.Parameters["@IdEnterprise"].Value = IdEnterprise;
			// Only the date parts are passed; BETWEEN includes both ends.
			FactCalcList.Parameters["@DateBegin"].Value = DateBegin.Value.Date;
			FactCalcList.Parameters["@DateEnd"].Value = DateEnd.Value.Date;

			if (_support.CheckAndOpenConnection(Connection))
			{
				SqlDataReader dr = FactCalcList.ExecuteReader();

				while (dr.Read())
				{
					// TotalDSF adds up the additional raw material (DSF, NULL as 0) of every
					// calculation in the period. Only whether it is zero is used later, to choose
					// between one and three raw-material rows.
					TotalDSF += Convert.ToDouble(Convert.IsDBNull(dr["DSF"]) ? 0 : dr["DSF"]);
					// One row per actual calculation; this order is the column order on the sheet.
					ds.FactCalcList.AddFactCalcListRow(Convert.ToInt32(dr["IdRaschFactCalc"]), 
						Convert.ToInt32(dr["IdRaschPlanCalc"]),
						Convert.ToDateTime(dr["DateFactCalc"]).Date,
						Convert.ToDouble(Convert.IsDBNull(dr["OSF"]) ? 0 : dr["OSF"]),
						Convert.ToDouble(Convert.IsDBNull(dr["DSF"]) ? 0 : dr["DSF"]),
						Convert.ToDouble(Convert.IsDBNull(dr["GP"]) ? 0 : dr["GP"]),
						Convert.ToInt32(dr["IdFactRec"]),
						Convert.ToDouble(Convert.IsDBNull(dr["OS"]) ? 0 : dr["OS"]),
						Convert.ToDouble(Convert.IsDBNull(dr["DS"]) ? 0 : dr["DS"]),
						Convert.ToInt32(dr["PNT"]),
						Convert.ToString(dr["NameT"]),
						Convert.ToString(dr["NameSort"]),
						Convert.ToString(dr["EdIz"]),
						Convert.ToDecimal(Convert.IsDBNull(dr["Fasov"]) ? 0 : dr["Fasov"]));
				}
				// Each reader is closed before the next ExecuteReader, because a connection serves
				// one open reader at a time by default.
				dr.Close();

				// The raw-material totals take the first sheet rows, split into main and additional
				// raw material when some calculation of the period has additional raw material.
				if (TotalDSF == 0)
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Итого сырья");
				else
				{
					// The summary rows carry IdAnalysisItem 0 and take sheet rows 7, 8 and 9 in
					// this order, or only row 7 when there is no additional raw material. The item
					// loop recognises them by that 0 and skips them.
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Всего основного сырья");
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Всего дополнительного сырья");
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Итого сырья");
				}

				dr = AnalysisItems.ExecuteReader();

				while (dr.Read())
				{
					// Items follow the summary rows, so sheet row 7 + i shows AnalysisItems row i.
					// A NULL id or formula becomes 0 and a NULL name an empty string.
					ds.AnalysisItems.AddAnalysisItemsRow(Convert.ToInt32(Convert.IsDBNull(dr["IdAnalysisItem"]) ? 0 : dr["IdAnalysisItem"]),
						Convert.ToInt32(Convert.IsDBNull(dr["IdStat"]) ? 0 : dr["IdStat"]),
						Convert.ToInt32(Convert.IsDBNull(dr["IdOkrugl"]) ? 0 : dr["IdOkrugl"]),
						Convert.ToInt32(Convert.IsDBNull(dr["IdFormPlan"]) ? 0 : dr["IdFormPlan"]),
						Convert.ToInt32(Convert.IsDBNull(dr["IdFormFact"]) ? 0 : dr["IdFormFact"]),
						Convert.ToString(Convert.IsDBNull(dr["NameStatPlan"]) ? "" : dr["NameStatPlan"]));
				}
				dr.Close();

				// Column cST of the work tables is FactCalcList row cST, row i is AnalysisItems row i.
				for (i = 0; i < ds.FactCalcList.Rows.Count; i++)
				{
					// Work-table cells start as DBNull. A cell that no formula result reaches
					// stays DBNull, is read as 0 when writing, and so is left blank.
					dtDataPlanCalc.Columns.Add().DataType = typeof(double);
					dtDataFactCalc.Columns.Add().DataType = typeof(double);
				}

				for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
				{
					dtDataPlanCalc.Rows.Add(dtDataPlanCalc.NewRow());
					dtDataFactCalc.Rows.Add(dtDataFactCalc.NewRow());
				}
				
				progressBar.Value += 20;
				progressBar.Refresh();

				for (cST = 0; cST < ds.FactCalcList.Rows.Count; cST++)
				{
					// The plan results come from the plan calculation the actual calculation
					// points to, and the actual results from the actual calculation itself.
					DataPlanCalc.Parameters["@IdRaschPlanCalc"].Value = ds.FactCalcList.Rows[cST]["IdRaschPlanCalc"];
					DataFactCalc.Parameters["@IdRaschFactCalc"].Value = ds.FactCalcList.Rows[cST]["IdRaschFactCalc"];

					// An item takes the result of its plan formula and of its actual formula.
					dr = DataPlanCalc.ExecuteReader();						
					// Every formula row is compared with every item, so two items sharing a plan
					// formula both get its result. If one formula has several rows, the last one
					// read wins.
					while (dr.Read())
						for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
							if (Convert.ToInt32(dr["IdFormula"]) == Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdFormPlan"]))
								dtDataPlanCalc.Rows[i][cST] = Convert.ToDouble(Convert.IsDBNull(dr["Result"]) ? 0 : dr["Result"]);
					dr.Close();
					
					dr = DataFactCalc.ExecuteReader();						
					while (dr.Read())
						for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
							if (Convert.ToInt32(dr["IdFormula"]) == Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdFormFact"]))
								dtDataFactCalc.Rows[i][cST] = Convert.ToDouble(Convert.IsDBNull(dr["Result"]) ? 0 : dr["Result"]);
					dr.Close();

					// Integer division spreads at most 30 points over the calculations. With 7
					// calculations each adds 30 / 7 = 4, 28 in all; with more than 30 each adds 0.
					// The 45 points of the writing loop are split the same way.
					progressBar.Value += Convert.ToInt32(30 / ds.FactCalcList.Rows.Count);
					progressBar.Refresh();
				}

				Connection.Close();
			}
			
			EnterpriseCard EC = new EnterpriseCard(ConnectionString);
			Excel.Application app = new Excel.ApplicationClass();

			Excel.Workbook workbook = app.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
			Excel.Worksheet worksheet = (Excel.Worksheet) workbook.Worksheets[1];
			
			worksheet.PageSetup.Orientation =  Excel.XlPageOrientation.xlLandscape;

			try
			{
				// Column A is narrow for the row numbers, column B wide for the item names, and
				// row 5 is tall for the wrapped product headings.
				worksheet.get_Range("A1", missing).ColumnWidth = 5;
				worksheet.get_Range("A5", missing).RowHeight = 45;
				worksheet.get_Range("B1", missing).ColumnWidth = 40;

				Excel.Range range = worksheet.get_Range(worksheet.Cells[1,1], worksheet.Cells[1,1]);
				range.RowHeight = 15;
				range.Font.Bold = true;				
				worksheet.Cells[1,1] = EC.EnterpriseName;
				worksheet.Cells[2,1] = "АНАЛИЗ ПЛАНОВОЙ И ФАКТИЧЕСКОЙ КАЛЬКУЛЯЦИЙ НА ЕДИНИЦУ РАСЧЕТА ПЛАНОВОЙ КАЛЬКУЛЯЦИИ";
				worksheet.Cells[3,1] = "ЗА " + DateBegin.Value.Date.ToShortDateString() + " - " + DateEnd.Value.Date.ToShortDateString() + "г.";

				// Columns 1 and 2 are merged over rows 5 and 6, because row 6 of the value columns
				// holds the План, Факт and Откл. labels under the product heading.
				range = worksheet.get_Range(worksheet.Cells[5,1], worksheet.Cells[6,1]);
				range.Merge(false);
				range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
				range.Borders.LineStyle = 1;
				range.WrapText = true;
				worksheet.Cells[5,1] = "№ п/п";
				
				range = worksheet.get_Range(worksheet.Cells[5,2], worksheet.Cells[6,2]);
				range.Merge(false);
				range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
				range.Borders.LineStyle = 1;
				range.WrapText = true;
				worksheet.Cells[5,2] = "Наименование статей расхода / Наименование продукции, развес, единица расчета";

				// Numbering runs from 1 over all rows, summary rows included.
				for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
				{
					worksheet.get_Range(worksheet.Cells[7+i, 1], worksheet.Cells[7+i, 2]).Borders.LineStyle = 1;
					worksheet.Cells[7+i, 1]  = (i+1).ToString();
					worksheet.Cells[7+i, 2]  = ds.AnalysisItems.Rows[i]["NameStatPlan"];
				}

				for (cST = 0; cST < ds.FactCalcList.Rows.Count; cST++)
				{
					cOS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["OS"]);
					cDS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["DS"]);
					FactOS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["OSF"]);
					FactDS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["DSF"]);
					cGP = Convert.ToDouble(ds.FactCalcList.Rows[cST]["GP"]);

					// Each product takes three columns starting at column 3: plan, actual and deviation.
					range = worksheet.get_Range(worksheet.Cells[5, cST*3+3], worksheet.Cells[5, cST*3+5]);
					// Row 5 is merged over the product's three columns. For cST = 1 that is
					// columns 6 to 8, F to H.
					range.Merge(false);
					range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					range.Borders.LineStyle = 1;
					range.WrapText = true;
					
					// The heading states both the unit the figures are brought to and the actual
					// output. With ValueCalcEd 100 and GP 250 it reads "на 100 … (выпуск 250 …)"
					// followed by the product's unit.
					worksheet.Cells[5, cST*3+3] = ds.FactCalcList.Rows[cST]["NameT"].ToString().TrimEnd() + " " +
						ds.FactCalcList.Rows[cST]["Fasov"].ToString().TrimEnd()+ "\n" +
						"на " + ValueCalcEd.ToString() + " " + ds.FactCalcList.Rows[cST]["EdIz"].ToString() +
						" (выпуск " + cGP.ToString() + " " + ds.FactCalcList.Rows[cST]["EdIz"].ToString() + ")";
				
					range = worksheet.get_Range(worksheet.Cells[6, cST*3+3], worksheet.Cells[6, cST*3+5]);
					range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					range.Borders.LineStyle = 1;
					range.WrapText = true;
					worksheet.Cells[6, cST*3+3] = "План";
					worksheet.Cells[6, cST*3+4] = "Факт";
					worksheet.Cells[6, cST*3+5] = "Откл.";

					for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
					{
						range = worksheet.get_Range(worksheet.Cells[7 + i, cST * 3 + 3], worksheet.Cells[7 + i, cST * 3 + 5]);
						range.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
						range.Borders.LineStyle = 1;

						// The summary rows get the header totals below.
						if (Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdAnalysisItem"]) == 0)
							continue;

						// Each item is rounded with its own IdOkrugl mode.
						WriteValues(worksheet, 7 + i, cST * 3 + 3,
							Convert.ToDouble(Convert.IsDBNull(dtDataPlanCalc.Rows[i][cST]) ? 0 : dtDataPlanCalc.Rows[i][cST]),
							Convert.ToDouble(Convert.IsDBNull(dtDataFactCalc.Rows[i][cST]) ? 0 : dtDataFactCalc.Rows[i][cST]),
							cGP, ValueCalcEd, Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdOkrugl"]));
					}

					// Raw-material totals from the calculation headers, rounded to four places.
					if (TotalDSF == 0)
						WriteValues(worksheet, 7, cST*3+3, cOS + cDS, FactOS + FactDS, cGP, ValueCalcEd, 8);
					else
					{
						// Main raw material goes to row 7, additional raw material to row 8 and
						// their sum to row 9, matching the order of the summary rows. OS and DS
						// are plan amounts; OSF and DSF are actual amounts that WriteValues scales
						// like any item.
						WriteValues(worksheet, 7, cST*3+3, cOS, FactOS, cGP, ValueCalcEd, 8);
						WriteValues(worksheet, 8, cST*3+3, cDS, FactDS, cGP, ValueCalcEd, 8);
						WriteValues(worksheet, 9, cST*3+3, cOS + cDS, FactOS + FactDS, cGP, ValueCalcEd, 8);
					}

					progressBar.Value += Convert.ToInt32(45 / ds.FactCalcList.Rows.Count);
					progressBar.Refresh();
				}

				// The bar is set to its maximum whatever the integer steps added up to. Excel is
				// made visible only after the whole sheet is written.
				progressBar.Value = progressBar.Maximum;
				app.Visible=true;
			}
			catch (Exception ex)
			{
				// On a sheet error Excel is quit without being shown, the message is displayed,
				// and the dialog still closes below.
				app.Quit();
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, "Анализ отклонений", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
						
			app = null;

			this.Cursor = Cursors.Default;
			this.Close();
			
		}

		/// <summary>
		/// Writes plan, actual and deviation (plan minus actual) per calculation unit into three
		/// cells from column col. The plan is per calculation unit as read; the actual value, which
		/// is for the output GP, becomes factValue * ValueCalcEd / GP. Without an output the actual
		/// and deviation cells stay empty. Zero values are left blank.
		/// </summary>
		private void WriteValues(Excel.Worksheet worksheet, int row, int col, double planValue, double factValue,
			double GP, int ValueCalcEd, int IdOkrugl)
		{
			// The plan result is per calculation unit already, so it is only rounded.
			double valP = _support.Round(planValue, IdOkrugl);
			worksheet.Cells[row, col] = valP == 0 ? "" : valP.ToString();
			if (GP == 0)
				return;

			// For example, factValue 500 for GP 250 with ValueCalcEd 100 gives 500 * 100 / 250 =
			// 200.
			double valD = _support.Round(factValue * ValueCalcEd / GP, IdOkrugl);
			worksheet.Cells[row, col + 1] = valD == 0 ? "" : valD.ToString();
			// The deviation is the difference of the two rounded values: a plan of 210 against
			// that 200 shows 10.
			worksheet.Cells[row, col + 2] = valP - valD == 0 ? "" : Convert.ToString(valP - valD);
		}
		#endregion		
	}
}
