/*
 * A form for choosing a date range, calculating weighted average prices for one warehouse, saving
 * calculated totals, and previewing a price report. The constructor reads the connection string,
 * warehouse and enterprise codes from the settings singleton and looks up the two names. Load
 * creates the datasets and the report data adapter, so it must run before either button is used.
 * Saving runs the price calculation, shows its table in the hidden grid, and then calls a stored
 * procedure with the same dates and warehouse. Printing runs a separate calculation, fills the
 * report dataset, builds report parameters and opens a modal preview.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using IXTEREN.WareHouse.Settings;
using IXTEREN.WareHouse.Common;
using WareHouse.Reports;
using WareHouse.CalcAvrPrice;


namespace Storeroom
{
	/// <summary>
	/// Window for the weighted average price calculation of the configured warehouse.
	/// </summary>
	public class fWeightPrise : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Label lPeriod;
		private System.Windows.Forms.DateTimePicker dtpEndDate;
		private System.Data.SqlClient.SqlConnection sqlCon;
		private System.Data.DataSet myDataSet;
		private System.Windows.Forms.DateTimePicker dtpStartDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DataGrid testDG;
		private System.Windows.Forms.Button bPrint;
		private System.Data.DataTable tbGoods;
		private string conStr;
		private System.Data.SqlClient.SqlConnection sqlConnection1;
		private System.Data.SqlClient.SqlDataAdapter daListArrivedAvrPrise;
		/// <summary>
		/// Enterprise display name, filled through an out parameter in the constructor and passed
		/// to the report as the "Enterprise" parameter.
		/// </summary>
		private string enterprise; 
		private StoreroomDataSet dsPrint;
		private string warehouse;
		private int warehouseId;
		private int enterpriseId;
		/// <summary>
		/// Handed to the calcWeightAvrPrise constructor on every save.
		/// </summary>
		private bool closeMonth=true;
		private Button bSaveAvrPrice;
        private dsReportData dsR;
		/// <summary>
		/// The names are looked up before InitializeComponent, so they are ready before any handler
		/// can build report parameters.
		/// </summary>
		public fWeightPrise()
		{
			getSettings glSettings=getSettings.GetInstance();	
			conStr=glSettings.ConStr;
			warehouseId=glSettings.Warehouse;
			enterpriseId=glSettings.Enterprise;
			dataBaseConnect.getEnterprise(
				enterpriseId,
				out enterprise,  
				conStr);
			dataBaseConnect.getWarehouse
				(warehouseId,
				out warehouse,
				conStr);
			InitializeComponent();
			// Runs after InitializeComponent, so the date pickers already exist when it is called.
			setCloseMonth();			
		}
		public SqlConnection SqlCon
		{
			set{sqlCon=value;}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fWeightPrise));
			this.lPeriod = new System.Windows.Forms.Label();
			this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
			this.bSaveAvrPrice = new System.Windows.Forms.Button();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.testDG = new System.Windows.Forms.DataGrid();
			this.bPrint = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.testDG)).BeginInit();
			this.SuspendLayout();
			// 
			// lPeriod
			// 
			this.lPeriod.Location = new System.Drawing.Point(40, 24);
			this.lPeriod.Name = "lPeriod";
			this.lPeriod.Size = new System.Drawing.Size(96, 16);
			this.lPeriod.TabIndex = 6;
			this.lPeriod.Text = "Укажите период:";
			// 
			// dtpEndDate
			// 
			this.dtpEndDate.Location = new System.Drawing.Point(304, 16);
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.Size = new System.Drawing.Size(152, 20);
			this.dtpEndDate.TabIndex = 7;
			this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtpEndDate_ValueChanged);
			// 
			// bSaveAvrPrice
			// 
			this.bSaveAvrPrice.Location = new System.Drawing.Point(192, 56);
			this.bSaveAvrPrice.Name = "bSaveAvrPrice";
			this.bSaveAvrPrice.Size = new System.Drawing.Size(112, 23);
			this.bSaveAvrPrice.TabIndex = 8;
			this.bSaveAvrPrice.Text = "Сохранить расчёт";
			this.bSaveAvrPrice.Click += new System.EventHandler(this.bSaveAvrPrice_Click);
			// 
			// dtpStartDate
			// 
			this.dtpStartDate.Location = new System.Drawing.Point(136, 16);
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.Size = new System.Drawing.Size(136, 20);
			this.dtpStartDate.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(280, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(16, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "---";
			// 
			// testDG
			// 
			this.testDG.DataMember = "";
			this.testDG.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.testDG.Location = new System.Drawing.Point(16, 96);
			this.testDG.Name = "testDG";
			this.testDG.Size = new System.Drawing.Size(632, 152);
			this.testDG.TabIndex = 5;
			this.testDG.Visible = false;
			// 
			// bPrint
			// 
			this.bPrint.Image = ((System.Drawing.Image)(resources.GetObject("bPrint.Image")));
			this.bPrint.Location = new System.Drawing.Point(464, 16);
			this.bPrint.Name = "bPrint";
			this.bPrint.Size = new System.Drawing.Size(32, 23);
			this.bPrint.TabIndex = 11;
			this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
			// 
			// fWeightPrise
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(704, 269);
			this.Controls.Add(this.bPrint);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpStartDate);
			this.Controls.Add(this.bSaveAvrPrice);
			this.Controls.Add(this.dtpEndDate);
			this.Controls.Add(this.lPeriod);
			this.Controls.Add(this.testDG);
			this.Name = "fWeightPrise";
			this.Text = "Средневзвешенная цена";
			this.Load += new System.EventHandler(this.fWeightPrise_Load);
			((System.ComponentModel.ISupportInitialize)(this.testDG)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void fWeightPrise_Load(object sender, System.EventArgs e)
		{

				// Setting the value raises dtpEndDate_ValueChanged, which calls setCloseMonth
				// again.
				this.dtpEndDate.Value=DateTime.Now;
				dsPrint= new StoreroomDataSet();//использован для печати
				myDataSet = new DataSet();
				// Each connection here is built from the configured connection string with
				// "Technolog" appended, so conStr must be a prefix that this suffix completes.
				sqlConnection1 = new System.Data.SqlClient.SqlConnection(conStr+"Technolog");
				daListArrivedAvrPrise=dataBaseConnect.createDA_listArrivedAvrPrise(new SqlConnection (conStr+"Technolog"));

		}

		/// <summary>
		/// Calculation results are bound by table name, so the table returned by startCalc must be
		/// named "tbGoods" for the Contains check and the grid lookup to find it.
		/// </summary>
		private void bSaveAvrPrice_Click(object sender, System.EventArgs e)
		{
			calcWeightAvrPrise calcPrise=new calcWeightAvrPrise("dbo.[countWeightedAveragePrice]",closeMonth);
			calcPrise.EndDate=this.dtpEndDate.Value.Date;
			calcPrise.StartDate=dtpStartDate.Value.Date;
			tbGoods=calcPrise.startCalc();
			// A DataSet rejects a second table with the same name, so the previous run's table is
			// removed before the new one is added.
			if(myDataSet.Tables.Contains("tbGoods"))
			{
				myDataSet.Tables.Remove("tbGoods");
			}
			myDataSet.Tables.Add(tbGoods);
			// Runs only after the calculation succeeds, using the same start date, end date and
			// warehouse.
			countWriteTotal();
			testDG.Visible=true;
			testDG.DataSource=myDataSet.Tables["tbGoods"];
		
			
            //сборка данных для отчета о приходных наклкдных	
			this.dsR = new dsReportData();
			
			// A new dsReportData is created on each click, so this calculator receives an empty
			// report dataset every time.
			calcMovingRawMaterialByName calcMovRow=new calcMovingRawMaterialByName(dtpStartDate.Value.Date,dtpEndDate.Value.Date,true, warehouseId, dsR );
		}
		/// <summary>
		/// Runs dbo.[WriteCalculatedTotals] for the chosen period and warehouse. Only the
		/// time-stripped dates are sent, so a pick of 15:30 reaches the procedure as midnight of
		/// that day.
		/// </summary>
		private void countWriteTotal()
		{
			System.Data.SqlClient.SqlCommand myCommand=new System.Data.SqlClient.SqlCommand();
			myCommand.CommandText="dbo.[WriteCalculatedTotals]";
			myCommand.CommandType= CommandType.StoredProcedure;
			myCommand.Connection=new System.Data.SqlClient.SqlConnection(this.conStr+"Technolog");
			
			myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime , 8));
			myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
			myCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

			myCommand.Parameters["@START_DATE"].Value=this.dtpStartDate.Value.Date;
			myCommand.Parameters["@END_DATE"].Value=this.dtpEndDate.Value.Date;
			myCommand.Parameters["@CODE_WAREHOUSE"].Value=this.warehouseId;
			myCommand.Connection.Open();
			SqlDataReader tbSchemaCurrentProd = null;
			// CommandBehavior.CloseConnection makes closing the reader close the connection too,
			// so the Close call that follows finds it already closed.
			tbSchemaCurrentProd = myCommand.ExecuteReader (CommandBehavior.CloseConnection);
			tbSchemaCurrentProd.Close();
			myCommand.Connection.Close();

		}


		/// <summary>
		/// The local tbGoods hides the field, so this report's data never replaces the table bound
		/// to the grid.
		/// </summary>
		private void bPrint_Click(object sender, System.EventArgs e)
		{
			CrystalDecisions.CrystalReports.Engine.ReportDocument crystalReport=null;
			CrystalDecisions.Shared.ParameterFields parameterFields=null ;
			CalcAvrPriseOfRemains calcAvrPriseOfRemains= new CalcAvrPriseOfRemains("","","","");
			calcAvrPriseOfRemains.StartDate=dtpStartDate.Value.Date;
			calcAvrPriseOfRemains.EndDate=dtpEndDate.Value.Date;
			DataTable tbGoods = calcAvrPriseOfRemains.startCalc();
			// Same name rule as on save: the earlier report table must go before a new "tbGoods"
			// can be added to dsPrint.
			if(dsPrint.Tables.Contains("tbGoods"))
			{
				dsPrint.Tables.Remove("tbGoods");
			}
			dsPrint.Tables.Add(tbGoods);
			BeforePrintListAvrPriseReport();
			crystalReport=new listArrivedAvrPriseRep();
			parameterFields=setReportParameters();
			crystalReport.SetDataSource(dsPrint.Tables["tbGoods"]);
			ReportForm crystal=new ReportForm(crystalReport , parameterFields);
			crystal.Text="Предварительный просмотр";
			crystal.ShowDialog();
		}


		private void BeforePrintListAvrPriseReport()
		{
			// Empty code lists are passed for groups, subgroups, assortment and goods.
			daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_GROUPS"].Value="" ;
			daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_SUBGR"].Value="" ;
			daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_ASSORTMENT"].Value="" ;
			daListArrivedAvrPrise.SelectCommand.Parameters["@CODES_GOODS"].Value="" ;
			daListArrivedAvrPrise.SelectCommand.Parameters["@START_DATE"].Value=this.dtpStartDate.Value.Date;
			daListArrivedAvrPrise.SelectCommand.Parameters["@END_DATE"].Value=this.dtpEndDate.Value.Date;
			daListArrivedAvrPrise.SelectCommand.Parameters["@CODE_WAREHOUSE"].Value=this.warehouseId;
			// Rows go into the "listGoodsArrivedAvrPrise" table of dsPrint, and the table is
			// created on the first Fill.
			daListArrivedAvrPrise.Fill(this.dsPrint,"listGoodsArrivedAvrPrise");
		}
		/// <summary>
		/// Parameter names must match those defined in the report. The dates are passed with their
		/// time of day, unlike the .Date values sent to the queries, so a pick of 15:30 reaches the
		/// report as 15:30.
		/// </summary>
		private CrystalDecisions.Shared.ParameterFields setReportParameters()
		{
			CrystalDecisions.Shared.ParameterFields parameterFields=null ;
			parameterFields=new CrystalDecisions.Shared.ParameterFields();

			CrystalDecisions.Shared.ParameterField startDate=new CrystalDecisions.Shared.ParameterField();
			CrystalDecisions.Shared.ParameterDiscreteValue paramStartDate =new CrystalDecisions.Shared.ParameterDiscreteValue();
			paramStartDate.Value=this.dtpStartDate.Value;
			startDate.CurrentValues.Add(paramStartDate);
			startDate.ParameterFieldName="startDate";
			parameterFields.Add(startDate);


			CrystalDecisions.Shared.ParameterField endDate=new CrystalDecisions.Shared.ParameterField();
			CrystalDecisions.Shared.ParameterDiscreteValue paramEndDate =new CrystalDecisions.Shared.ParameterDiscreteValue();
			paramEndDate.Value=this.dtpEndDate.Value;
			endDate.CurrentValues.Add(paramEndDate);
			endDate.ParameterFieldName="endDate";
			parameterFields.Add(endDate);
				
			CrystalDecisions.Shared.ParameterField paramField1=new CrystalDecisions.Shared.ParameterField();		
			CrystalDecisions.Shared.ParameterDiscreteValue myDiscreteValue1=new CrystalDecisions.Shared.ParameterDiscreteValue(); 
			myDiscreteValue1.Value=enterprise;
			paramField1.CurrentValues.Add(myDiscreteValue1);
			paramField1.ParameterFieldName="Enterprise";
			parameterFields.Add(paramField1);
			
			CrystalDecisions.Shared.ParameterField paramWarehouse=new CrystalDecisions.Shared.ParameterField();		
			CrystalDecisions.Shared.ParameterDiscreteValue myWarehouse=new CrystalDecisions.Shared.ParameterDiscreteValue(); 
			myWarehouse.Value=warehouse;
			paramWarehouse.CurrentValues.Add(myWarehouse);
			paramWarehouse.ParameterFieldName="warehouse";
			parameterFields.Add(paramWarehouse);			
			return parameterFields;
		}

		/// <summary>
		/// Each change of the end date calls the same routine the constructor runs.
		/// </summary>
		private void dtpEndDate_ValueChanged(object sender, System.EventArgs e)
		{
			setCloseMonth();
		}
		private void setCloseMonth()
		{
			
		}
	}
}
