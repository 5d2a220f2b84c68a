/*
 * Builds an Excel report that compares planned and actual cost calculations for finished products
 * over a chosen period. The Prepare handler loads the period's calculations and the enterprise's
 * analysis items into the typed dataset ds. For each calculation it fetches the plan and fact
 * formula results and places them in two item-by-calculation matrices. It then opens Excel, writes
 * a header block and one row per item, and gives each calculation three columns (plan, fact,
 * deviation), with plan figures scaled by produced quantity. The enterprise id and calculation
 * unit come from _Common, and the form closes itself when the report is done or the Excel step
 * fails.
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
	/// Summary description for DeviationReleaseForm.
	/// </summary>
	public class DeviationReleaseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker DateEnd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker DateBegin;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnPrepare;
		private System.Windows.Forms.ImageList imagelist;
		/// <summary>
		/// All four commands below run on this connection. InitializeComponent reads its string
		/// from the appSettings key Connection.ConnectionString.
		/// </summary>
		public System.Data.SqlClient.SqlConnection Connection;
		private Analysis.dsAnalysis ds;
		/// <summary>
		/// AnalysisItems gives the enterprise's report lines with their plan and fact formula ids
		/// and rounding argument. FactCalcList gives the calculations dated in the period.
		/// DataPlanCalc and DataFactCalc each return the formula results of a single calculation.
		/// </summary>
		private System.Data.SqlClient.SqlCommand AnalysisItems;
		private System.Data.SqlClient.SqlCommand DataFactCalc;
		private System.Data.SqlClient.SqlCommand FactCalcList;
		private System.Data.SqlClient.SqlCommand DataPlanCalc;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Copy of Connection's string, taken after InitializeComponent and later passed to
		/// EnterpriseCard to fetch the enterprise name for the report title.
		/// </summary>
		private string ConnectionString = null;

		public DeviationReleaseForm(bool officeEnglish)
		{
            // The culture is set on the thread before anything else runs, so later
            // ToShortDateString and double ToString calls in the report follow en-US formatting
            // instead of the machine default.
            if (officeEnglish) Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Connection exists only after InitializeComponent has run, so this read must stay
			// below that call.
			ConnectionString = Connection.ConnectionString;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the finalizer path goes
			// straight to the base class.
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
	
		/// <summary>
		/// Creates the controls and the dataset and defines the four parameterised commands on one
		/// shared connection. The source column names given to the parameters play no part here,
		/// because each command's values are set by hand and executed directly.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DeviationReleaseForm));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.DateEnd = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.DateBegin = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnPrepare = new System.Windows.Forms.Button();
			this.imagelist = new System.Windows.Forms.ImageList(this.components);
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
			// imagelist
			// 
			this.imagelist.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imagelist.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
			this.imagelist.TransparentColor = System.Drawing.Color.Silver;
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
			this.DataFactCalc.CommandText = @"SELECT dfc.IdDataFactCalc, dfc.IdRaschFactCalc, dfc.IdFormula, dfc.Data, dfc.Result, 
													 sp.NameStatPlan
												FROM tbDataFactCalc dfc LEFT OUTER JOIN 
													 tbFormRaschFaktCalc frfc ON frfc.IdFormula = dfc.IdFormula LEFT OUTER JOIN
													 tbStatPlan sp ON sp.IdStatPlan = frfc.IdStatFaсt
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
			this.DataPlanCalc.CommandText = @"SELECT  dpc.IdDataPlanCalc, dpc.IdRaschPlanCalc, dpc.IdFormula, dpc.Data, dpc.Result, 
													sp.NameStatPlan
												FROM tbDataPlanCalc dpc LEFT OUTER JOIN 
													tbFormRaschPlanCalc frpc ON frpc.IdFormula = dpc.IdFormula LEFT OUTER JOIN 
													tbStatPlan sp ON sp.IdStatPlan = frpc.IdStatPlan
												WHERE (dpc.IdRaschPlanCalc = @IdRaschPlanCalc)";
			this.DataPlanCalc.Connection = this.Connection;			
			this.DataPlanCalc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"));
			// 
			// DeviationReleaseForm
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
			this.Name = "DeviationReleaseForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Анализ отклонений на выпуск готовой продукции";
			this.Load += new System.EventHandler(this.DeviationReleaseForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region [Form Event]

		/// <summary>
		/// Defaults the period to the whole previous calendar month. The first of the current month
		/// is stepped back one month for the start and one day for the end, so in any month the
		/// range runs from the 1st to the last day of the month before.
		/// </summary>
		private void DeviationReleaseForm_Load(object sender, System.EventArgs e)
		{
			this.DateBegin.Value = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
			this.DateBegin.Value = this.DateBegin.Value.AddMonths(-1);

			this.DateEnd.Value = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
			this.DateEnd.Value = this.DateEnd.Value.AddDays(-1);			
		}

		/// <summary>
		/// Passed as the omitted optional second argument of get_Range in the Excel interop calls.
		/// </summary>
		private static object missing = System.Reflection.Missing.Value;

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();	
		}

		/// <summary>
		/// Runs the whole report: database reading, matrix filling and Excel output. Progress steps
		/// are 20 after setup, then up to 30 over the plan/fact reads and up to 45 over the Excel
		/// columns, then Maximum.
		/// </summary>
		private void btnPrepare_Click(object sender, System.EventArgs e)
		{
			int cST = 0;
			int i = 0;

			double valD = 0, valP = 0,
				   PlanOS = 0, PlanDS = 0, PlanGP = 0,
				   FactOS = 0, FactDS = 0, TotalDSF = 0,
				   cOS = 0, cDS = 0, cGP = 0;

			int IdEnterprise = _Common.IdEnterprise;
			int ValueCalcEd = _Common.ValueCalcEd;

			// A zero calculation unit would be a divisor in every plan scaling below, so the
			// report is refused up front.
			if (ValueCalcEd == 0)
			{
				MessageBox.Show("Не задана калькуляционная единица.", "Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			DataTable dtDataPlanCalc = new DataTable(),
					   dtDataFactCalc = new DataTable();

			this.Cursor = Cursors.WaitCursor;

			// Both tables are emptied first so that row indexes match the matrix rows and columns
			// built below.
			ds.AnalysisItems.Clear();
			ds.FactCalcList.Clear();

			//Получим статьи расходов
			AnalysisItems.Parameters["@IdEnterprise"].Value = IdEnterprise;
			FactCalcList.Parameters["@IdEnterprise"].Value = IdEnterprise;
			// Both bounds are date parts at midnight, and BETWEEN includes both ends.
			FactCalcList.Parameters["@DateBegin"].Value = DateBegin.Value.Date;
			FactCalcList.Parameters["@DateEnd"].Value = DateEnd.Value.Date;

			// If the connection cannot be opened, this whole block is skipped and Excel still gets
			// a report holding only the title and headers.
			if (_support.CheckAndOpenConnection(Connection))
			{
				SqlDataReader drAnalysisItems = FactCalcList.ExecuteReader();

                while (drAnalysisItems.Read())
                {
					// TotalDSF sums actual additional raw material over every calculation in the
					// period. A single nonzero value anywhere switches every calculation to the
					// three-row totals layout.
					PlanDS +=Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["DS"]) ? 0 : drAnalysisItems["DS"]);
					TotalDSF +=Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["DSF"]) ? 0 : drAnalysisItems["DSF"]);
					// Nullable numeric columns become 0. The id, date and PNT columns are
					// converted directly, so a DBNull there makes Convert throw.
					ds.FactCalcList.AddFactCalcListRow(Convert.ToInt32(drAnalysisItems["IdRaschFactCalc"]), 
																	  Convert.ToInt32(drAnalysisItems["IdRaschPlanCalc"]),
																	                  Convert.ToDateTime(drAnalysisItems["DateFactCalc"]).Date,
																	                                    Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["OSF"]) ? 0 : drAnalysisItems["OSF"]),
																	                                                      Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["DSF"]) ? 0 : drAnalysisItems["DSF"]),
																	                                                                        Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["GP"]) ? 0 : drAnalysisItems["GP"]),
																	                                                                                          Convert.ToInt32(drAnalysisItems["IdFactRec"]),
																	                                                                                                            Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["OS"]) ? 0 : drAnalysisItems["OS"]),
																	                                                                                                                              Convert.ToDouble(Convert.IsDBNull(drAnalysisItems["DS"]) ? 0 : drAnalysisItems["DS"]),
																	                                                                                                                                                Convert.ToInt32(drAnalysisItems["PNT"]),
																	                                                                                                                                                                  Convert.ToString(drAnalysisItems["NameT"]),
                                                                                                                                                                                                      Convert.ToString(drAnalysisItems["NameSort"]),
																	                                                                                                                                                                                                        Convert.ToString(drAnalysisItems["EdIz"]),
																	                                                                                                                                                                                                                          Convert.ToDecimal(Convert.IsDBNull(drAnalysisItems["Fasov"]) ? 0 : drAnalysisItems["Fasov"])
																	                                                                                                                                                                                                                                            );

				}
				drAnalysisItems.Close();
				// Synthetic total rows are added before the database items so they hold worksheet
				// rows 7, or 7 to 9. The totals code later writes to those fixed rows. Their
				// formula ids are 0, and their rounding argument is 4.
				if (TotalDSF == 0)
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Итого сырья");
				else
				{
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Всего основного сырья");
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Всего дополнительного сырья");
					this.ds.AnalysisItems.AddAnalysisItemsRow(0, 0, 4, 0, 0, "Итого сырья");
				}

                drAnalysisItems = AnalysisItems.ExecuteReader();

                while (drAnalysisItems.Read())
                {
                    ds.AnalysisItems.AddAnalysisItemsRow(Convert.ToInt32(Convert.IsDBNull(drAnalysisItems["IdAnalysisItem"]) ? 0 : drAnalysisItems["IdAnalysisItem"]),
																	   Convert.ToInt32(Convert.IsDBNull(drAnalysisItems["IdStat"]) ? 0 : drAnalysisItems["IdStat"]),
																	                       Convert.ToInt32(Convert.IsDBNull(drAnalysisItems["IdOkrugl"]) ? 0 : drAnalysisItems["IdOkrugl"]),
																	                                           Convert.ToInt32(Convert.IsDBNull(drAnalysisItems["IdFormPlan"]) ? 0 : drAnalysisItems["IdFormPlan"]),
																	                                                               Convert.ToInt32(Convert.IsDBNull(drAnalysisItems["IdFormFact"]) ? 0 : drAnalysisItems["IdFormFact"]),
																	                                                                                 Convert.ToString(Convert.IsDBNull(drAnalysisItems["NameStatPlan"]) ? "" : drAnalysisItems["NameStatPlan"])
																	                                                                                                           );
				}

				drAnalysisItems.Close();

				// Matrix shape: one double column per calculation and one row per analysis item.
				// For example, 2 calculations and 5 items give 5 rows by 2 columns. Cells start as
				// DBNull, and the report later reads DBNull as 0.
				for (i = 0; i < ds.FactCalcList.Rows.Count; i++)
				{
					dtDataPlanCalc.Columns.Add();
					dtDataPlanCalc.Columns[i].DataType = Type.GetType("System.Double");
					dtDataFactCalc.Columns.Add();
					dtDataFactCalc.Columns[i].DataType = Type.GetType("System.Double");
				}

                for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
                {
					dtDataPlanCalc.Rows.Add(dtDataPlanCalc.NewRow());
					dtDataFactCalc.Rows.Add(dtDataFactCalc.NewRow());
				}
				
				// Fixed first step of the progress bar, taken once the matrices are sized.
				progressBar.Value += 20;
				progressBar.Refresh();

                SqlDataReader ReadDataPlanCalc;
                // Column index cST in both matrices is the position of the calculation in
                // ds.FactCalcList, and the Excel loop uses the same position.
                for (cST = 0; cST < ds.FactCalcList.Rows.Count; cST++)
                {
                    DataPlanCalc.Parameters["@IdRaschPlanCalc"].Value = ds.FactCalcList.Rows[cST]["IdRaschPlanCalc"];
					DataFactCalc.Parameters["@IdRaschFactCalc"].Value = ds.FactCalcList.Rows[cST]["IdRaschFactCalc"];

					// Every item whose plan formula id equals the result's IdFormula gets that
					// Result. If several result rows share a formula, the last one read wins.
					ReadDataPlanCalc =  DataPlanCalc.ExecuteReader();						
					while (ReadDataPlanCalc.Read())
					{
						for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
						{
							if (Convert.ToInt32(ReadDataPlanCalc["IdFormula"]) == Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdFormPlan"]))
							{
								dtDataPlanCalc.Rows[i][cST] = 
									Convert.ToDouble(Convert.IsDBNull(ReadDataPlanCalc["Result"]) ? 0 : ReadDataPlanCalc["Result"]);
							}
						}
					}
					// The reader is closed before the next ExecuteReader, because the connection
					// is used with one open reader at a time.
					ReadDataPlanCalc.Close();
					
					
					ReadDataPlanCalc = DataFactCalc.ExecuteReader();						
					while (ReadDataPlanCalc.Read())
					{
						for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
						{
							if (Convert.ToInt32(ReadDataPlanCalc["IdFormula"]) == Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdFormFact"]))
							{
								dtDataFactCalc.Rows[i][cST] = 
									Convert.ToDouble(Convert.IsDBNull(ReadDataPlanCalc["Result"]) ? 0 : ReadDataPlanCalc["Result"]);
							}
						}
					}
					ReadDataPlanCalc.Close();

					// Integer division: with 4 calculations each adds 7, and with more than 30
					// calculations each adds 0. The loop guard keeps a zero count from reaching
					// the division.
					progressBar.Value += Convert.ToInt32(30 / ds.FactCalcList.Rows.Count);
					progressBar.Refresh();
				}

				Connection.Close();
			}
			
			// From here on the data sits in memory. The connection is already closed and only
			// ConnectionString is passed on.
			EnterpriseCard EC = new EnterpriseCard(ConnectionString);
			Excel.Application app = new Excel.ApplicationClass();

			// The workbook is created from the single-worksheet template, and all output goes to
			// its first sheet.
			Excel.Workbook workbook = app.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
			Excel.Worksheet worksheet = (Excel.Worksheet) workbook.Worksheets[1];
			
			worksheet.PageSetup.Orientation =  Excel.XlPageOrientation.xlLandscape;

			try
			{
				// Column A holds the item number and B the item name. Row 5 is the tall merged
				// header row.
				worksheet.get_Range("A1", missing).ColumnWidth = 5;
				worksheet.get_Range("A5", missing).RowHeight = 45;
				worksheet.get_Range("B1", missing).ColumnWidth = 40;

				Excel.Range range = worksheet.get_Range(worksheet.Cells[1,1], worksheet.Cells[1,1]);
				range.RowHeight = 15;
				range.Font.Bold = true;				
				worksheet.Cells[1,1] = EC.EnterpriseName;
				worksheet.Cells[2,1] = "АНАЛИЗ ПЛАНОВОЙ И ФАКТИЧЕСКОЙ КАЛЬКУЛЯЦИЙ НА ВЫПУСК ГОТОВОЙ ПРОДУКЦИИ";
				worksheet.Cells[3,1] = "ЗА " + DateBegin.Value.Date.ToShortDateString() + " - " + DateEnd.Value.Date.ToShortDateString() + "г.";

				// Columns A and B span header rows 5 and 6. Item rows start at row 7, so item i
				// sits on row 7+i.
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
				worksheet.Cells[5,2] = "Наименование статей расхода / Наименование продукции, развес, количество";

				for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
				{
					worksheet.get_Range(worksheet.Cells[7+i, 1], worksheet.Cells[7+i, 2]).Borders.LineStyle = 1;
					worksheet.Cells[7+i, 1]  = (i+1).ToString();
					worksheet.Cells[7+i, 2]  = ds.AnalysisItems.Rows[i]["NameStatPlan"];
				}

				// Calculation cST gets columns 3cST+3 to 3cST+5: cST 0 uses C to E, and cST 1 uses
				// F to H. Row 5 spans all three columns with the product caption, and row 6 labels
				// them plan, fact and deviation.
				for (cST = 0; cST < ds.FactCalcList.Rows.Count; cST++)
				{
					range = worksheet.get_Range(worksheet.Cells[5, cST*3+3], worksheet.Cells[5, cST*3+5]);
					range.Merge(false);
					range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					range.Borders.LineStyle = 1;
					range.WrapText = true;
					
					worksheet.Cells[5, cST*3+3] = ds.FactCalcList.Rows[cST]["NameT"].ToString().TrimEnd() + " " +
																	ds.FactCalcList.Rows[cST]["Fasov"].ToString().TrimEnd()+ "\n" +
																		ds.FactCalcList.Rows[cST]["GP"].ToString()+ " " + 
																		ds.FactCalcList.Rows[cST]["EdIz"].ToString()+ " по факту";
				
					range = worksheet.get_Range(worksheet.Cells[6, cST*3+3], worksheet.Cells[6, cST*3+3]);
					range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					range.Borders.LineStyle = 1;
					range.WrapText = true;
					worksheet.Cells[6, cST*3+3] = "План";
						
					range = worksheet.get_Range(worksheet.Cells[6, cST*3+4], worksheet.Cells[6, cST*3+4]);
					range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					range.Borders.LineStyle = 1;
					range.WrapText = true;
					worksheet.Cells[6, cST*3+4] = "Факт";
						
					range = worksheet.get_Range(worksheet.Cells[6, cST*3+5], worksheet.Cells[6, cST*3+5]);
					range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					range.Borders.LineStyle = 1;
					range.WrapText = true;
					worksheet.Cells[6, cST*3+5] = "Откл.";

					// Per-unit plan main and additional raw material (OS, DS), their actual totals
					// (OSF, DSF) and the produced quantity GP for this calculation.
					cOS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["OS"]);
					cDS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["DS"]);
					FactOS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["OSF"]);
					FactDS = Convert.ToDouble(ds.FactCalcList.Rows[cST]["DSF"]);
					cGP = Convert.ToDouble(ds.FactCalcList.Rows[cST]["GP"]);

                    for (i = 0; i < ds.AnalysisItems.Rows.Count; i++)
                    {
                        range = worksheet.get_Range(worksheet.Cells[7 + i, cST * 3 + 3], worksheet.Cells[7 + i, cST * 3 + 5]);
						range.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
						range.Borders.LineStyle = 1;

						 // Fact results are taken as stored and rounded with the item's own
						 // IdOkrugl argument.
						 valD = Convert.ToDouble(Convert.IsDBNull(dtDataFactCalc.Rows[i][cST]) ? 0 : dtDataFactCalc.Rows[i][cST]);
						 valD = _support.Round(valD, Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdOkrugl"]));
						 
						 valP = Convert.ToDouble(Convert.IsDBNull(dtDataPlanCalc.Rows[i][cST]) ? 0 : dtDataPlanCalc.Rows[i][cST]);
						 // Plan results are per calculation unit, so they are scaled to the
						 // produced quantity. For example, 2.5 with GP 400 and unit 1000 gives
						 // 2.5*400/1000 = 1.0.
						 valP = _support.Round(valP * cGP / ValueCalcEd, Convert.ToInt32(ds.AnalysisItems.Rows[i]["IdOkrugl"]));
						 
						 // Zero values and zero deviations are left blank. Deviation is plan minus
						 // fact, so a positive figure means actual use was below plan.
						 worksheet.Cells[7 + i, cST * 3 + 3] = valP == 0 ? "" : valP.ToString();
						 worksheet.Cells[7 + i, cST * 3 + 4] = valD == 0 ? "" : valD.ToString();
						 worksheet.Cells[7 + i, cST * 3 + 5] = valP - valD == 0 ? "" : Convert.ToString(valP - valD);
					}

					// These writes overwrite what the item loop just put in the synthetic total
					// rows. The single-row layout puts main plus additional on row 7. The
					// three-row layout puts main on row 7, additional on row 8 and their sum on
					// row 9, each rounded with argument 4.
					if (TotalDSF == 0)
					{
						valD = _support.Round(FactDS + FactOS, 4);
						valP = _support.Round((cOS+cDS) * cGP / ValueCalcEd, 4);
						worksheet.Cells[7, cST*3+3] = valP == 0 ? "" : valP.ToString();
						worksheet.Cells[7, cST*3+4] = valD == 0 ? "" : valD.ToString();
						PlanOS = valP - valD;
						worksheet.Cells[7, cST*3+5] = PlanOS == 0 ? "" : PlanOS.ToString();
					}
					else
					{
						valD = _support.Round(FactOS, 4);
						valP = _support.Round(cOS * cGP / ValueCalcEd, 4);
						worksheet.Cells[7, cST*3+3] = valP == 0 ? "" : valP.ToString();
						worksheet.Cells[7, cST*3+4] = valD == 0 ? "" : valD.ToString();
						PlanOS = valP - valD;
						worksheet.Cells[7, cST*3+5] = PlanOS == 0 ? "" : PlanOS.ToString();

						valD = _support.Round(FactDS, 4);
						valP = _support.Round(cDS * cGP / ValueCalcEd, 4);
						worksheet.Cells[8, cST*3+3] = valP == 0 ? "" : valP.ToString();
						worksheet.Cells[8, cST*3+4] = valD == 0 ? "" : valD.ToString();
						PlanDS = valP - valD;
						worksheet.Cells[8, cST*3+5] = PlanDS == 0 ? "" : PlanDS.ToString();

						valD = _support.Round(FactOS + FactDS, 4);
						valP = _support.Round((cOS+cDS) * cGP / ValueCalcEd, 4);
						worksheet.Cells[9, cST*3+3] = valP == 0 ? "" : valP.ToString();
						worksheet.Cells[9, cST*3+4] = valD == 0 ? "" : valD.ToString();
						PlanGP = valP - valD;
						worksheet.Cells[9, cST*3+5] = PlanGP == 0 ? "" : PlanGP.ToString();
					}

					// Same integer-division stepping as above, with 45 spread over the
					// calculations.
					progressBar.Value += Convert.ToInt32(45 / ds.FactCalcList.Rows.Count);
					progressBar.Refresh();
				}

				progressBar.Value = progressBar.Maximum;
				// Excel is shown to the user on success and stays open after the form closes.
				app.Visible=true;
			}
			catch (Exception ex)
			{
				// On failure the Excel instance is shut down before the error is reported. Either
				// way, execution continues below and closes the form.
				app.Quit();
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, "Анализ отклонений", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
						
			// Drops this form's reference to the Excel application object.
			app = null;

			this.Cursor = Cursors.Default;
			this.Close();
			
		}
		#endregion		
	}
}
