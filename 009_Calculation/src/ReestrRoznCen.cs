/*
 * Maintains retail price registries for the current enterprise: the left grid lists registry
 * headers dated within the chosen period, and the right grid lists the products of the selected
 * header, each optionally tied to a costing. On load the form adds one read-only column to the
 * product grid for every statistic flagged for the registry. It fills those cells from a preloaded
 * table of costing results whenever a row is loaded or a costing is picked. Headers and lines are
 * saved through their adapters right after adds, deletes, edits or the Enter key, and moving to
 * another header reloads the lines. Products can be appended in bulk, each taking the first
 * costing found in the costing period, and the lines can be exported to a new Excel sheet; on
 * closing, headers without lines are deleted and the four period dates are written back to the
 * settings file.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.ComponentModel.Design;
using Microsoft.Win32;

using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Handbook;
using IXTEREN.WareHouse.Produce;
using Excel = Microsoft.Office.Interop.Excel;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using System.Collections.Generic;

namespace Calculation
{
	/// <summary>
	/// Summary description for ReestrRoznCen.
	/// </summary>
	public class ReestrRoznCen : System.Windows.Forms.Form
	{
		/// <summary>
		/// Copied from Connection in the constructor and handed to EnterpriseCard when exporting.
		/// </summary>
		private string ConnectionString = null;
		#region Controls

		private System.Windows.Forms.ImageList imagelist;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton tbDelete;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBarButton tbClear;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlDataAdapter daReestrData;
		private Janus.Windows.GridEX.GridEX grid;
		private System.Windows.Forms.Splitter splitter1;

		#endregion

		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlDataAdapter daReestrCaption;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker DateBegin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker DateEnd;
		private System.Windows.Forms.Panel panelDetail;
		private Janus.Windows.GridEX.GridEX gridDetail;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		/// <summary>
		/// Typed dataset holding the headers, their lines and tbDataRasch, the costing results used
		/// to fill the statistic columns.
		/// </summary>
		private dsReestrRozn ds;
		private System.Windows.Forms.ToolBarButton Sep1;
		private System.Windows.Forms.ToolBarButton Sep2;
		private System.Data.SqlClient.SqlConnection ConnectionMDB;
		/// <summary>
		/// Settings file from which the constructor reads the two periods and to which closing
		/// writes them back.
		/// </summary>
		private IXTEREN.WareHouse.Common.XMLini AppSettings;
		private System.Data.SqlClient.SqlCommand getColsCmd;
		private System.Data.SqlClient.SqlCommand getRDCmd;
		private System.Data.SqlClient.SqlDataAdapter daReestrString;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker DateBeginCalc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker DateEndCalc;
		/// <summary>
		/// Looks up costings of one product dated within the costing period; AddProduceSetCallback
		/// uses only the first row it returns.
		/// </summary>
		private System.Data.SqlClient.SqlCommand cmdGetFirstCalc;
		/// <summary>
		/// Deletes every header that has no line, with no enterprise filter in the statement; run
		/// when the form closes.
		/// </summary>
		private System.Data.SqlClient.SqlCommand DelEmptyRegCmd;

		/// <summary>
		/// Both flags are passed on to the product and costing selection forms; officeEnglish also
		/// switches the thread culture.
		/// </summary>
		private bool officeEnglish, manualMode;
		/// <summary>
		/// Stands for an omitted optional argument in the Excel interop calls of Export.
		/// </summary>
		private static object missing = System.Reflection.Missing.Value;

		public ReestrRoznCen(bool officeEnglish, bool manualMode)
		{
			this.officeEnglish = officeEnglish;
			this.manualMode = manualMode;
			// The culture is set on the whole UI thread, so later date and number formatting, such
			// as the title date and decimal separator in Export, follows en-US.
			if (officeEnglish)
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			#region Connections

			ConnectionString = Connection.ConnectionString;
			#endregion //Connections
			#region Параметры из файла

			// Each date is read from the ReestrRoznCen section; when ReadDate reports failure the
			// picker falls back to today, so without stored dates both periods run from today to
			// today.
			AppSettings	= new IXTEREN.WareHouse.Common.XMLini("Calculation.xml");
			DateTime dt;
			if(AppSettings.ReadDate("ReestrRoznCen", "DateBegin", out dt, System.DateTime.Now.Date))
				DateBegin.Value = dt;
			else
				DateBegin.Value = System.DateTime.Now.Date;
			if(AppSettings.ReadDate("ReestrRoznCen", "DateEnd", out dt, System.DateTime.Now.Date))
				DateEnd.Value = dt;
			else
				DateEnd.Value = System.DateTime.Now.Date;
			if(AppSettings.ReadDate("ReestrRoznCen", "DateBeginCalc", out dt, System.DateTime.Now.Date))
				DateBeginCalc.Value = dt;
			else
				DateBeginCalc.Value = System.DateTime.Now.Date;
			if(AppSettings.ReadDate("ReestrRoznCen", "DateEndCalc", out dt, System.DateTime.Now.Date))
				DateEndCalc.Value = dt;
			else
				DateEndCalc.Value = System.DateTime.Now.Date;


			#endregion //Параметры из файла

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReestrRoznCen));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout gridDetail_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.imagelist = new System.Windows.Forms.ImageList(this.components);
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.Sep1 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.tbDelete = new System.Windows.Forms.ToolBarButton();
			this.tbClear = new System.Windows.Forms.ToolBarButton();
			this.Sep2 = new System.Windows.Forms.ToolBarButton();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daReestrData = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.ds = new dsReestrRozn();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daReestrCaption = new System.Data.SqlClient.SqlDataAdapter();
			this.label1 = new System.Windows.Forms.Label();
			this.DateBegin = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.DateEnd = new System.Windows.Forms.DateTimePicker();
			this.panelDetail = new System.Windows.Forms.Panel();
			this.gridDetail = new Janus.Windows.GridEX.GridEX();
			this.ConnectionMDB = new System.Data.SqlClient.SqlConnection();
			this.getColsCmd = new System.Data.SqlClient.SqlCommand();
			this.getRDCmd = new System.Data.SqlClient.SqlCommand();
			this.DelEmptyRegCmd = new System.Data.SqlClient.SqlCommand();
			this.daReestrString = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			this.label3 = new System.Windows.Forms.Label();
			this.DateBeginCalc = new System.Windows.Forms.DateTimePicker();
			this.label4 = new System.Windows.Forms.Label();
			this.DateEndCalc = new System.Windows.Forms.DateTimePicker();
			this.cmdGetFirstCalc = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			this.panelDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
			this.SuspendLayout();
			// 
			// imagelist
			// 
			this.imagelist.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imagelist.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
			this.imagelist.TransparentColor = System.Drawing.Color.Silver;
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.AutoSize = false;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbPrint,
																					   this.Sep1,
																					   this.tbAdd,
																					   this.tbDelete,
																					   this.tbClear,
																					   this.Sep2});
			this.toolBar.ButtonSize = new System.Drawing.Size(23, 23);
			this.toolBar.Divider = false;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imagelist;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(768, 24);
			this.toolBar.TabIndex = 1;

			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbPrint
			// 
			this.tbPrint.ImageIndex = 2;
			this.tbPrint.Tag = @"print";
			// 
			// Sep1
			// 
			this.Sep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAdd
			// 
			this.tbAdd.ImageIndex = 5;
			this.tbAdd.Tag = @"add";
			this.tbAdd.ToolTipText = @"Добавить";
			// 
			// tbDelete
			// 
			this.tbDelete.ImageIndex = 6;
			this.tbDelete.Tag = @"delete";
			this.tbDelete.ToolTipText = @"Удалить";
			// 
			// tbClear
			// 
			this.tbClear.ImageIndex = 3;
			this.tbClear.Tag = @"clear";
			this.tbClear.ToolTipText = @"Удалить все";
			// 
			// Sep2
			// 
			this.Sep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daReestrData
			// 
			this.daReestrData.SelectCommand = this.sqlSelectCommand1;
			this.daReestrData.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								   new System.Data.Common.DataTableMapping("Table", "tbDataRasch", new System.Data.Common.DataColumnMapping[] {
																																																					 new System.Data.Common.DataColumnMapping("IdRaschPlanCalc", "IdRaschPlanCalc"),
																																																					 new System.Data.Common.DataColumnMapping("PNT", "PNT"),
																																																					 new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan"),
																																																					 new System.Data.Common.DataColumnMapping("Result", "Result")})});
			this.sqlSelectCommand1.CommandText = "SELECT dpc.IdRaschPlanCalc, stpl.IdStatPlan, stpl.NameStatPlan, dpc.Result FROM " +
				"tbDataPlanCalc dpc LEFT OUTER JOIN tbFormRaschPlanCalc frpc ON dpc.IdFormula = " +
				"frpc.IdFormula LEFT OUTER JOIN tbStatPlan stpl ON stpl.IdStatPlan = frpc.IdStatP" +
				"lan LEFT OUTER JOIN tbRaschPlanCalc rpct ON rpct.IdRaschPlanCalc = dpc.IdRaschPla" +
				"nCalc WHERE (frpc.Reestr = 1) AND (frpc.IdEnterprise = @IdEnterprise) ORDER BY dp" +
				"c.IdRaschPlanCalc, stpl.IdStatPlan";
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// grid
			// 
			this.grid.DataSource = this.ds.tbReestrCenRozCaption;
			grid_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Caption>Реестры цен</Caption><Columns Collection=\"" +
				"true\"><Column0 ID=\"IdReestrCenRoz\"><Caption>IdReestrCenRoz</Caption><TypeNameEm" +
				"ptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>Id" +
				"ReestrCenRoz</DataMember><EditType>NoEdit</EditType><Key>IdReestrCenRoz</Key><Po" +
				"sition>0</Position><Visible>False</Visible></Column0><Column1 ID=\"IdEnterprise\">" +
				"<Caption>IdEnterprise</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStri" +
				"ngValue><EmptyStringValue /><DataMember>IdEnterprise</DataMember><Key>IdEnterpri" +
				"se</Key><Position>1</Position><Visible>False</Visible></Column1><Column2 ID=\"Dat" +
				"eReestr\"><Caption>Дата реестра</Caption><DataMember>DateReestr</DataMember><Defa" +
				"ultGroupFormatString>d</DefaultGroupFormatString><EditType>CalendarCombo</EditTy" +
				"pe><FormatString>d</FormatString><Key>DateReestr</Key><Position>2</Position><Wid" +
				"th>93</Width></Column2><Column3 ID=\"NumReestr\"><Caption>№ реестра</Caption><Data" +
				"Member>NumReestr</DataMember><Key>NumReestr</Key><Position>3</Position><Width>85<" +
				"/Width></Column3></Columns><GroupCondition ID=\"\" /><Key>tbReestrCenRozCaption</" +
				"Key><RowHeaders>True</RowHeaders><RowHeaderWidth>16</RowHeaderWidth><RowHeight>1" +
				"8</RowHeight><SortKeys Collection=\"true\"><SortKey0 ID=\"SortKey0\"><ColIndex>2</" +
				"ColIndex><SortOrder>Descending</SortOrder></SortKey0></SortKeys><TableHeader>Tru" +
				"e</TableHeader></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.Dock = System.Windows.Forms.DockStyle.Left;
			this.grid.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextControl;
			this.grid.GridLineColor = System.Drawing.SystemColors.Control;
			this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.grid.GroupByBoxVisible = false;
			this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grid.Location = new System.Drawing.Point(0, 24);
			this.grid.Name = "grid";
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.RecordNavigator = true;
			this.grid.RecordNavigatorText = "Запись:|из";
			this.grid.Size = new System.Drawing.Size(224, 469);
			this.grid.TabIndex = 5;
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.AddingRecord += new System.ComponentModel.CancelEventHandler(this.grid_AddingRecord);
			this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsReestrRozn";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(224, 24);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 469);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = @"SELECT IdReestrCenRoz, IdEnterprise, NumReestr, DateReestr FROM tbReestrCenRozCaption WHERE (DateReestr BETWEEN @DateBegin AND @DateEnd) AND (IdEnterprise = @IdEnterprise)";
			this.sqlSelectCommand2.Connection = this.Connection;
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DateReestr"));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DateReestr"));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbReestrCenRozCaption(IdEnterprise, NumReestr, DateReestr) VALUES " +
				"(@IdEnterprise, @NumReestr, @DateReestr); SELECT IdReestrCenRoz, IdEnterprise, Nu" +
				"mReestr, DateReestr FROM tbReestrCenRozCaption WHERE (IdReestrCenRoz = @@IDENTIT" +
				"Y)";
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumReestr", System.Data.SqlDbType.Int, 4, "NumReestr"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateReestr", System.Data.SqlDbType.DateTime, 8, "DateReestr"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = @"UPDATE tbReestrCenRozCaption SET IdEnterprise = @IdEnterprise, NumReestr = @NumReestr, DateReestr = @DateReestr WHERE (IdReestrCenRoz = @Original_IdReestrCenRoz) AND (DateReestr = @Original_DateReestr OR @Original_DateReestr IS NULL AND DateReestr IS NULL) AND (IdEnterprise = @Original_IdEnterprise) AND (NumReestr = @Original_NumReestr OR @Original_NumReestr IS NULL AND NumReestr IS NULL); SELECT IdReestrCenRoz, IdEnterprise, NumReestr, DateReestr FROM tbReestrCenRozCaption WHERE (IdReestrCenRoz = @IdReestrCenRoz)";
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumReestr", System.Data.SqlDbType.Int, 4, "NumReestr"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateReestr", System.Data.SqlDbType.DateTime, 8, "DateReestr"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdReestrCenRoz", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdReestrCenRoz", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_DateReestr", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateReestr", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_NumReestr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumReestr", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdReestrCenRoz", System.Data.SqlDbType.Int, 4, "IdReestrCenRoz"));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM tbReestrCenRozCaption WHERE (IdReestrCenRoz = @Original_IdReestrCenRoz" +
				") AND (DateReestr = @Original_DateReestr OR @Original_DateReestr IS NULL AND Da" +
				"teReestr IS NULL) AND (IdEnterprise = @Original_IdEnterprise) AND (NumReestr = @O" +
				"riginal_NumReestr OR @Original_NumReestr IS NULL AND NumReestr IS NULL)";
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdReestrCenRoz", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdReestrCenRoz", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_DateReestr", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateReestr", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_NumReestr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumReestr", System.Data.DataRowVersion.Original, null));
			// 
			// daReestrCaption
			// 
			this.daReestrCaption.DeleteCommand = this.sqlDeleteCommand1;
			this.daReestrCaption.InsertCommand = this.sqlInsertCommand1;
			this.daReestrCaption.SelectCommand = this.sqlSelectCommand2;
			this.daReestrCaption.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									  new System.Data.Common.DataTableMapping("Table", "tbReestrCenRozCaption", new System.Data.Common.DataColumnMapping[] {
																																																							   new System.Data.Common.DataColumnMapping("IdReestrCenRoz", "IdReestrCenRoz"),
																																																							   new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
																																																							   new System.Data.Common.DataColumnMapping("NumReestr", "NumReestr"),
																																																							   new System.Data.Common.DataColumnMapping("DateReestr", "DateReestr")})});
			this.daReestrCaption.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(113, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(99, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Период реестров:";
			// 
			// DateBegin
			// 
			this.DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateBegin.Location = new System.Drawing.Point(216, 1);
			this.DateBegin.Name = "DateBegin";
			this.DateBegin.Size = new System.Drawing.Size(85, 20);
			this.DateBegin.TabIndex = 8;
			this.DateBegin.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
			this.DateBegin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DateBegin_KeyUp);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label2.Location = new System.Drawing.Point(305, 4);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(7, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "-";
			// 
			// DateEnd
			// 
			this.DateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateEnd.Location = new System.Drawing.Point(320, 1);
			this.DateEnd.Name = "DateEnd";
			this.DateEnd.Size = new System.Drawing.Size(85, 20);
			this.DateEnd.TabIndex = 10;
			this.DateEnd.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
			this.DateEnd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DateEnd_KeyUp);
			// 
			// panelDetail
			// 
			this.panelDetail.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.gridDetail});
			this.panelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDetail.Location = new System.Drawing.Point(228, 24);
			this.panelDetail.Name = "panelDetail";
			this.panelDetail.Size = new System.Drawing.Size(540, 469);
			this.panelDetail.TabIndex = 11;
			// 
			// gridDetail
			// 
			this.gridDetail.AllowColumnDrag = false;
			this.gridDetail.DataSource = this.ds.tbReestrCenRozString;
			gridDetail_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Caption>tbReestrCenRozString</Caption><Columns Col" +
				"lection=\"true\"><Column0 ID=\"Descr\"><Bound>False</Bound><ButtonStyle>Ellipsis</But" +
				"tonStyle><Caption>Наименование продукции</Caption><EditType>NoEdit</EditType><Ke" +
				"y>Descr</Key><Position>0</Position><Width>234</Width></Column0><Column1 ID=\"Faso" +
				"v\"><Caption>Развес (фас.)</Caption><DataMember>Fasov</DataMember><FormatString>0" +
				".000</FormatString><Key>Fasov</Key><Position>1</Position><Selectable>False</Sele" +
				"ctable><TextAlignment>Far</TextAlignment><Width>57</Width></Column1><Column2 ID=" +
				"\"DatePlanCalc\"><ButtonStyle>Ellipsis</ButtonStyle><Caption>Дата кальк.</Caption" +
				"><DataMember>DatePlanCalc</DataMember><DefaultGroupFormatString>d</DefaultGroupFo" +
				"rmatString><EditType>NoEdit</EditType><FormatString>d</FormatString><Key>DatePl" +
				"anCalc</Key><Position>2</Position><Width>85</Width></Column2><Column3 ID=\"IdRees" +
				"trCenRozStr\"><Caption>IdReestrCenRozStr</Caption><TypeNameEmptyStringValue>NULL<" +
				"/TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdReestrCenRozStr</Data" +
				"Member><EditType>NoEdit</EditType><Key>IdReestrCenRozStr</Key><Position>3</Posit" +
				"ion><Visible>False</Visible></Column3><Column4 ID=\"IdReestrCenRoz\"><Caption>IdRe" +
				"estrCenRoz</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><Emp" +
				"tyStringValue /><DataMember>IdReestrCenRoz</DataMember><Key>IdReestrCenRoz</Key>" +
				"<Position>4</Position><Visible>False</Visible></Column4><Column5 ID=\"PNT\"><Capti" +
				"on>PNT</Caption><TypeNameEmptyStringValue>System.String</TypeNameEmptyStringValue" +
				"><EmptyStringValue /><DataMember>PNT</DataMember><Key>PNT</Key><Position>5</Posit" +
				"ion><Visible>False</Visible></Column5><Column6 ID=\"NameT\"><Caption>NameT</Captio" +
				"n><DataMember>NameT</DataMember><Key>NameT</Key><Position>6</Position><Visible>Fa" +
				"lse</Visible></Column6><Column7 ID=\"NameSort\"><Caption>NameSort</Caption><DataMe" +
				"mber>NameSort</DataMember><Key>NameSort</Key><Position>7</Position><Visible>Fals" +
				"e</Visible></Column7><Column8 ID=\"IdRaschPlanCalc\"><Caption>IdRaschPlanCalc</Capt" +
				"ion><DataMember>IdRaschPlanCalc</DataMember><Key>IdRaschPlanCalc</Key><Position>" +
				"8</Position><Visible>False</Visible></Column8></Columns><GroupCondition ID=\"\" /><" +
				"Key>tbReestrCenRozString</Key><RowHeaderWidth>16</RowHeaderWidth><RowHeight>18</R" +
				"owHeight></RootTable></GridEXLayoutData>";
			this.gridDetail.DesignTimeLayout = gridDetail_DesignTimeLayout;
			this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDetail.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.gridDetail.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextControl;
			this.gridDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridDetail.FrozenColumns = 3;
			this.gridDetail.GridLineColor = System.Drawing.SystemColors.Control;
			this.gridDetail.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.gridDetail.GroupByBoxVisible = false;
			this.gridDetail.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.gridDetail.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridDetail.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.CurrentColumn;
			this.gridDetail.Location = new System.Drawing.Point(0, 0);
			this.gridDetail.Name = "gridDetail";
			this.gridDetail.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.gridDetail.RecordNavigator = true;
			this.gridDetail.RecordNavigatorText = "Запись:|из";
			this.gridDetail.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridDetail.Size = new System.Drawing.Size(540, 469);
			this.gridDetail.TabIndex = 5;
			this.gridDetail.SelectionChanged += new System.EventHandler(this.gridDetail_SelectionChanged);
			this.gridDetail.RecordsDeleted += new System.EventHandler(this.gridDetail_RecordsDeleted);
			this.gridDetail.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridDetail_ColumnButtonClick);
			this.gridDetail.RecordAdded += new System.EventHandler(this.gridDetail_RecordAdded);
			this.gridDetail.AddingRecord += new System.ComponentModel.CancelEventHandler(this.gridDetail_AddingRecord);
			this.gridDetail.RecordUpdated += new System.EventHandler(this.gridDetail_RecordUpdated);
			this.gridDetail.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridDetail_LoadingRow);
			this.gridDetail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridDetail_KeyUp);
			// 
			// ConnectionMDB
			// 
			this.ConnectionMDB.ConnectionString = ((string)(configurationAppSettings.GetValue("ConnectionMDB.ConnectionString", typeof(string))));
			// 
			// getColsCmd
			// 
			this.getColsCmd.CommandText = "SELECT tbFormRaschPlanCalc.IdEnterprise, tbFormRaschPlanCalc.IdStatPlan, tbForm" +
				"RaschPlanCalc.IdFormula, tbFormRaschPlanCalc.Reestr, tbStatPlan.NameStatPlan FRO" +
				"M tbFormRaschPlanCalc INNER JOIN tbStatPlan ON tbFormRaschPlanCalc.IdStatPlan = " +
				"tbStatPlan.IdStatPlan WHERE (tbFormRaschPlanCalc.Reestr = 1) AND (tbFormRaschPla" +
				"nCalc.IdEnterprise = @IdEnterprise)";
			this.getColsCmd.Connection = this.Connection;
			this.getColsCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// getRDCmd
			// 
			this.getRDCmd.CommandText = "[getRegistry]";
			this.getRDCmd.CommandType = System.Data.CommandType.StoredProcedure;
			this.getRDCmd.Connection = this.Connection;
			this.getRDCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.getRDCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdReestrCenRoz", System.Data.SqlDbType.Int, 4));
			this.getRDCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8));
			this.getRDCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8));
			// 
			// DelEmptyRegCmd
			// 
			this.DelEmptyRegCmd.CommandText = @"DELETE FROM tbReestrCenRozCaption WHERE (IdReestrCenRoz NOT IN (SELECT DISTINCT IdReestrCenRoz FROM tbReestrCenRozString))";
			this.DelEmptyRegCmd.Connection = this.Connection;
			// 
			// daReestrString
			// 
			this.daReestrString.DeleteCommand = this.sqlDeleteCommand2;
			this.daReestrString.InsertCommand = this.sqlInsertCommand2;
			this.daReestrString.SelectCommand = this.sqlSelectCommand3;
			this.daReestrString.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									 new System.Data.Common.DataTableMapping("Table", "tbReestrCenRozString", new System.Data.Common.DataColumnMapping[] {
																																																							  new System.Data.Common.DataColumnMapping("IdReestrCenRozStr", "IdReestrCenRozStr"),
																																																							  new System.Data.Common.DataColumnMapping("IdReestrCenRoz", "IdReestrCenRoz"),
																																																							  new System.Data.Common.DataColumnMapping("PNT", "PNT"),
																																																							  new System.Data.Common.DataColumnMapping("IdRaschPlanCalc", "IdRaschPlanCalc")})});
			this.daReestrString.UpdateCommand = this.sqlUpdateCommand2;
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = "DELETE FROM tbReestrCenRozString WHERE (IdReestrCenRozStr = @Original_IdReestrCe" +
				"nRozStr) AND (IdRaschPlanCalc = @Original_IdRaschPlanCalc OR @Original_IdRaschPl" +
				"anCalc IS NULL AND IdRaschPlanCalc IS NULL) AND (IdReestrCenRoz = @Original_IdRe" +
				"estrCenRoz) AND (PNT = @Original_PNT)";
			this.sqlDeleteCommand2.Connection = this.Connection;
			this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdReestrCenRozStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdReestrCenRozStr", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdRaschPlanCalc", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdReestrCenRoz", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdReestrCenRoz", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.VarChar, 10, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand2
			// 
			this.sqlInsertCommand2.CommandText = "INSERT INTO tbReestrCenRozString (IdReestrCenRoz, PNT, IdRaschPlanCalc) VALUES (" +
				"@IdReestrCenRoz, @PNT, @IdRaschPlanCalc); SELECT rrcs.IdReestrCenRozStr, rrcs.Id" +
				"ReestrCenRoz, st.Fasov, rrcs.PNT, st.NameT, ss.NameSort, rrcs.IdRaschPlanCalc, rp" +
				"c.DatePlanCalc FROM tbReestrCenRozString rrcs LEFT OUTER JOIN MainDataBase.dbo.Sp" +
				"rTovar st ON rrcs.PNT = st.PNT LEFT OUTER JOIN tbRaschPlanCalc rpc ON rpc.IdRasch" +
				"PlanCalc = rrcs.IdRaschPlanCalc LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON st." +
				"IdSort = ss.IdSort WHERE (rrcs.IdReestrCenRozStr = @@IDENTITY)";
			this.sqlInsertCommand2.Connection = this.Connection;
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdReestrCenRoz", System.Data.SqlDbType.Int, 4, "IdReestrCenRoz"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.VarChar, 10, "PNT"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"));
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = "SELECT rrcs.IdReestrCenRozStr, rrcs.IdReestrCenRoz, st.Fasov, rrcs.PNT, st.Name" +
				"T, ss.NameSort, rrcs.IdRaschPlanCalc, rpc.DatePlanCalc FROM tbReestrCenRozString" +
				" rrcs LEFT OUTER JOIN MainDataBase.dbo.SprTovar st ON rrcs.PNT = st.PNT LEFT OUTE" +
				"R JOIN tbRaschPlanCalc rpc ON rpc.IdRaschPlanCalc = rrcs.IdRaschPlanCalc LEFT OUT" +
				"ER JOIN MainDataBase.dbo.tbSort ss ON st.IdSort = ss.IdSort WHERE (rrcs.IdReestrC" +
				"enRoz = @IdReestrCenRoz)";
			this.sqlSelectCommand3.Connection = this.Connection;
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdReestrCenRoz", System.Data.SqlDbType.Int, 4, "IdReestrCenRoz"));
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = "UPDATE tbReestrCenRozString SET IdReestrCenRoz = @IdReestrCenRoz, PNT = @PNT, I" +
				"dRaschPlanCalc = @IdRaschPlanCalc WHERE (IdReestrCenRozStr = @Original_IdReestrCe" +
				"nRozStr); SELECT rrcs.IdReestrCenRozStr, rrcs.IdReestrCenRoz, st.Fasov, rrcs.PNT" +
				", st.NameT, ss.NameSort, rrcs.IdRaschPlanCalc, rpc.DatePlanCalc FROM tbReestrCen" +
				"RozString rrcs LEFT OUTER JOIN MainDataBase.dbo.SprTovar st ON rrcs.PNT = st.PNT " +
				"LEFT OUTER JOIN tbRaschPlanCalc rpc ON rpc.IdRaschPlanCalc = rrcs.IdRaschPlanCalc" +
				" LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON st.IdSort = ss.IdSort WHERE (rrcs." +
				"IdReestrCenRozStr = @IdReestrCenRozStr)";
			this.sqlUpdateCommand2.Connection = this.Connection;
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdReestrCenRoz", System.Data.SqlDbType.Int, 4, "IdReestrCenRoz"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.VarChar, 10, "PNT"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdReestrCenRozStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdReestrCenRozStr", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdReestrCenRozStr", System.Data.SqlDbType.Int, 4, "IdReestrCenRozStr"));
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(429, 5);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 16);
			this.label3.TabIndex = 12;
			this.label3.Text = "Период калькуляций:";
			// 
			// DateBeginCalc
			// 
			this.DateBeginCalc.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateBeginCalc.Location = new System.Drawing.Point(547, 1);
			this.DateBeginCalc.Name = "DateBeginCalc";
			this.DateBeginCalc.Size = new System.Drawing.Size(85, 20);
			this.DateBeginCalc.TabIndex = 13;
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label4.Location = new System.Drawing.Point(637, 5);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(7, 13);
			this.label4.TabIndex = 14;
			this.label4.Text = "-";
			// 
			// DateEndCalc
			// 
			this.DateEndCalc.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateEndCalc.Location = new System.Drawing.Point(651, 1);
			this.DateEndCalc.Name = "DateEndCalc";
			this.DateEndCalc.Size = new System.Drawing.Size(85, 20);
			this.DateEndCalc.TabIndex = 15;
			// 
			// cmdGetFirstCalc
			// 
			this.cmdGetFirstCalc.Connection = this.Connection;
			this.cmdGetFirstCalc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
			this.cmdGetFirstCalc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBeginCalc", System.Data.SqlDbType.DateTime, 8, "DatePlanCalc"));
			this.cmdGetFirstCalc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEndCalc", System.Data.SqlDbType.DateTime, 8, "DatePlanCalc"));
			this.cmdGetFirstCalc.CommandText = "SELECT rpc.IdRaschPlanCalc, rpc.DatePlanCalc, nrcn.PNT FROM " +
				"tbRaschPlanCalc rpc LEFT OUTER JOIN tbFactRecCaption frcn ON rpc.IdFactRec = frc" +
				"n.IdFactRec LEFT OUTER JOIN tbNormRecCaption nrcn ON frcn.IdNormRec = nrcn.IdNorm" +
				"Rec WHERE (nrcn.PNT = @PNT) AND (rpc.DatePlanCalc BETWEEN @DateBeginCalc AND @Dat" +
				"eEndCalc)";
			// 
			// ReestrRoznCen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(768, 493);
			this.Controls.Add(this.DateEndCalc);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.DateBeginCalc);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panelDetail);
			this.Controls.Add(this.DateEnd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.DateBegin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.toolBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReestrRoznCen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Реестр розничных цен";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ReestrRoznCen_Closing);
			this.Load += new System.EventHandler(this.ReestrRoznCen_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			this.panelDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Builds the statistic columns, loads all costing results and then the headers; the
		/// enterprise id set on the commands here stays there for later fills and for new header
		/// rows.
		/// </summary>
		private void ReestrRoznCen_Load(object sender, System.EventArgs e)
		{
			this.daReestrCaption.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			this.daReestrData.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			this.daReestrData.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			// If the connection can't be opened no statistic columns are added, the column count
			// stays at nine and figure cells are never filled, though tbDataRasch is still loaded
			// below.
			if(_support.CheckAndOpenConnection(this.Connection))
			{
				SqlDataReader dr;
				this.getColsCmd.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
				dr = this.getColsCmd.ExecuteReader();
				while (dr.Read())
				{
					// One unbound, read-only column per statistic with Reestr = 1; its Key is the
					// IdStatPlan value, which LoadingRow and RaschPlanCalcCallback use to find the
					// cell, e.g. statistics 3 and 8 give columns keyed "3" and "8" after the nine
					// designer columns.
					this.gridDetail.RootTable.Columns.Add(new Janus.Windows.GridEX.GridEXColumn());
					this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].Bound = false;
					this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].EditType = Janus.Windows.GridEX.EditType.NoEdit;
					this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].Key = Convert.ToString(dr["IdStatPlan"]);
					this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].Caption = this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].HeaderToolTip = Convert.ToString(dr["NameStatPlan"]);   
					this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;   
					this.gridDetail.RootTable.Columns[this.gridDetail.RootTable.Columns.Count-1].Width = 100;
				}
				dr.Close();
			}
			this.ds.tbDataRasch.Clear();
			this.daReestrData.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			// tbDataRasch holds results for every costing of the enterprise, one row per costing
			// and statistic; it is loaded once and afterwards only filtered in memory.
			this.daReestrData.Fill(this.ds.tbDataRasch);
			FillCaptions();
		}

		/// <summary>
		/// Reloads headers dated from DateBegin to DateEnd inclusive, as BETWEEN keeps both ends,
		/// moves to the first one and reloads its lines.
		/// </summary>
		private void FillCaptions()
		{
			Cursor = Cursors.WaitCursor;
			ds.tbReestrCenRozCaption.Clear();
			daReestrCaption.SelectCommand.Parameters["@DateBegin"].Value = DateBegin.Value;
			daReestrCaption.SelectCommand.Parameters["@DateEnd"].Value = DateEnd.Value;
			daReestrCaption.Fill(ds.tbReestrCenRozCaption);
			grid.MoveFirst();
			Cursor = Cursors.Default;
			FillStrings();
		}

		/// <summary>
		/// Reloads the lines of the header under the grid cursor; with no headers the line table is
		/// simply left empty.
		/// </summary>
		private void FillStrings()
		{
			Cursor = Cursors.WaitCursor;
			ds.tbReestrCenRozString.Clear();
			if(grid.RowCount>0)
			{
				// With the connection closed, Fill opens it itself and closes it again when done.
				daReestrString.SelectCommand.Connection.Close();
				daReestrString.SelectCommand.Parameters["@IdReestrCenRoz"].Value = grid.GetValue("IdReestrCenRoz");
				daReestrString.Fill(ds.tbReestrCenRozString);
				gridDetail.MoveFirst();
			}
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Adds a header numbered 0 and dated today and saves it at once so the database assigns
		/// its identity, then moves the cursor to it.
		/// </summary>
		private void AddCaption()
		{
			ds.tbReestrCenRozCaption.AddtbReestrCenRozCaptionRow(_Common.IdEnterprise, 0, System.DateTime.Now.Date);
			ApplyUpdates();
			MoveToNewCaption();
		}//AddCaption

		/// <summary>
		/// Relies on the newly inserted header having the largest IdReestrCenRoz loaded, e.g. ids
		/// 4, 9, 6 at rows 0, 1, 2 move the cursor to row 1. With no rows or no id above zero the
		/// cursor stays put.
		/// </summary>
		private void MoveToNewCaption()
		{
			int id=0, maxid=0, rm=-1;
			for(int i=0; i<grid.RecordCount; i++)
			{
				id = Convert.ToInt32(grid.GetRow(i).Cells["IdReestrCenRoz"].Value);
				if(id>maxid)
				{
					maxid=id;
					rm = i;
				}
			}
			if(rm>=0)
				grid.MoveTo(rm);
		}//MoveToNewCaption

		/// <summary>
		/// AllowDelete is switched on only around the delete and off again afterwards, and the
		/// deletion is sent to the database right away.
		/// </summary>
		private void DeleteCaption()
		{
			if(grid.RowCount>1)//process only if it's not a new row
			{
				if(MessageBox.Show(this, "Удалить запись?", "Калькуляция", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2)==DialogResult.Yes)
				{
					grid.AllowDelete = InheritableBoolean.True;
					grid.Delete();
					ApplyUpdates();
					grid.AllowDelete = InheritableBoolean.False;
				}
			}
		}

		/// <summary>
		/// Shared CloseUp handler of both registry period pickers; the key handlers also call it
		/// with null arguments, which it does not use.
		/// </summary>
		private void DateBegin_CloseUp(object sender, System.EventArgs e)
		{
			FillCaptions();
			grid.Focus();
		}

		/// <summary>
		/// Enter saves header edits only on a real record row, not on the new-row line; Insert and
		/// Delete are marked handled so the grid does not act on them as well.
		/// </summary>
		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Return:
					if(grid.GetRow(grid.Row).RowType==RowType.Record) ApplyUpdates();
					break;
				case Keys.Insert:
					e.Handled = true;
					AddCaption();
					break;
				case Keys.Delete:
					e.Handled = true;
					DeleteCaption();
					break;
			}
		}

		/// <summary>
		/// Turning AllowEdit off and on again ends an edit in progress before GetChanges is read,
		/// and nothing is sent when there are no changes. On a database error the message is shown
		/// and rows not yet stored keep their pending state, so the next save sends them again.
		/// </summary>
		private void ApplyUpdates()
		{
			grid.AllowEdit=InheritableBoolean.False;
			grid.AllowEdit=InheritableBoolean.True;
			DataTable dt = ds.tbReestrCenRozCaption.GetChanges();
			if(dt!=null && dt.Rows.Count>0)
			{
				try
				{
					daReestrCaption.Update(ds.tbReestrCenRozCaption);
				}
				catch(System.Exception ex)
				{
					MessageBox.Show("Ошибка обновления tbReestrCenRozCaption:\n\r"+ex.Message+"\n\r\nСтроки, вызвавшие исключение, будут выделены красным.", 
						"Ошибка БД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Same save sequence as ApplyUpdates, for the lines of the current header.
		/// </summary>
		private void ApplyDUpdates()
		{
			gridDetail.AllowEdit=InheritableBoolean.False;
			gridDetail.AllowEdit=InheritableBoolean.True;
			DataTable dt = ds.tbReestrCenRozString.GetChanges();
			if(dt!=null && dt.Rows.Count>0)
			{
				try
				{
					daReestrString.Update(ds.tbReestrCenRozString);
				}
				catch(System.Exception ex)
				{
					MessageBox.Show("Ошибка обновления tbReestrCenRozString:\n\r"+ex.Message+"\n\r\nСтроки, вызвавшие исключение, будут выделены красным.", 
						"Ошибка БД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Moving to another header reloads its lines.
		/// </summary>
		private void grid_SelectionChanged(object sender, System.EventArgs e)
		{
			FillStrings();
		}

		private void gridDetail_SelectionChanged(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// New header rows take the enterprise id that ReestrRoznCen_Load put on the select
		/// command.
		/// </summary>
		private void grid_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
			grid.SetValue("IdEnterprise", this.daReestrCaption.SelectCommand.Parameters["@IdEnterprise"].Value);
		}

		/// <summary>
		/// Single-product choice from the Descr button: a product already among the header's lines
		/// is set again only if the user allows the repeat, and Descr is composed of name and sort
		/// as in LoadingRow.
		/// </summary>
		private void SelectProductionCallback(System.Data.DataRowView drv)
		{
			if(FindPNT(System.Convert.ToInt32(drv["PNT"])))
			{
				if(MessageBox.Show(this, "Продукция "+System.Convert.ToString(drv["NameT"]).TrimEnd()+
					"\n\rв выбранном реестре уже присутствует.\n\rРазрешить повторение продукции в реестре?", 
					"Калькуляция", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2)==DialogResult.No) 
					return;
			}
			gridDetail.SetValue("PNT", drv["PNT"]);
			gridDetail.SetValue("NameT", drv["NameT"]);
			gridDetail.SetValue("Descr", 
				System.Convert.ToString(drv["NameT"]).TrimEnd()+" "+
				System.Convert.ToString(drv["NameSort"]).TrimEnd());
			gridDetail.SetValue("Fasov", drv["Fasov"]);
		}
		/// <summary>
		/// Opens the product picker in single-choice mode; the chosen product reaches
		/// SelectProductionCallback.
		/// </summary>
		private void SelectProduction()
		{
			Production.ProductionForm frm = new Production.ProductionForm(new Production.ProductionForm.Callback(SelectProductionCallback), this.officeEnglish);
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Opens the costing picker for the current line's product name, passing the dates of the
		/// registry period pickers; the choice arrives in RaschPlanCalcCallback.
		/// </summary>
		private void SelectPlanCalc()
		{
			FactRecipe.CalcPlanItemsForm frm = new FactRecipe.CalcPlanItemsForm(new FactRecipe.CalcPlanItemsForm.Callback(this.RaschPlanCalcCallback), DateBegin.Value.Date, DateEnd.Value.Date, gridDetail.GetValue("NameT").ToString(), this.officeEnglish, this.manualMode);
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Descr and DatePlanCalc can't be edited in place; their ellipsis buttons open the pickers
		/// instead.
		/// </summary>
		private void gridDetail_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			switch(e.Column.Key)
			{
				case "Descr":
					SelectProduction();
					break;
				case "DatePlanCalc":
					SelectPlanCalc();
					break;
			}
		}

		/// <summary>
		/// Enter reloads the headers and moves focus on to the end date.
		/// </summary>
		private void DateBegin_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				DateBegin_CloseUp(null, null);
				DateEnd.Focus();
			}
		}

		/// <summary>
		/// Enter reloads the headers and moves focus to the header grid.
		/// </summary>
		private void DateEnd_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				DateBegin_CloseUp(null, null);
				grid.Focus();
			}
		}

		/// <summary>
		/// Buttons are told apart by their Tag. Add and delete act on whichever grid has focus, and
		/// lines can be added only while the header grid stands on a real record; the clear button
		/// does nothing.
		/// </summary>
		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string tag = (string)e.Button.Tag;
			switch(tag)
			{
				case "add":
					if(grid.Focused) AddCaption();
					if(gridDetail.Focused && grid.GetRow().RowType==RowType.Record) AddProduceSet();
					break;
				case "print":
					Export();
					break;
				case "delete":
					if(grid.Focused) DeleteCaption();
					if(gridDetail.Focused) DeleteRegString();
					break;
				case "clear":
					break;
			}
		}

		/// <summary>
		/// Opens the product picker in multi-choice mode; AddProduceSetCallback adds and saves the
		/// rows, then the line grid's edit state is toggled and the cursor goes to the last line.
		/// </summary>
		private void AddProduceSet()
		{
			Production.ProductionForm frm = new Production.ProductionForm(new Production.ProductionForm.CallbackMulti(AddProduceSetCallback), officeEnglish);
			this.Cursor = Cursors.WaitCursor;
			frm.ShowDialog(Owner);
			this.Cursor = Cursors.Default;
			gridDetail.AllowEdit=InheritableBoolean.False;
			gridDetail.AllowEdit=InheritableBoolean.True;
			gridDetail.MoveLast();
		}

		/// <summary>
		/// Linear scan of the loaded lines, which belong to the current header only; PNT is
		/// converted to a number, so "0042" matches 42. An empty table returns false.
		/// </summary>
		private bool FindPNT(int PNT)
		{
			for(int i=0; i<this.ds.tbReestrCenRozString.Rows.Count; i++)
			{
				if(System.Convert.ToInt32(ds.tbReestrCenRozString[i].PNT)==PNT)
					return true;
			}
			return false;
		}

		/// <summary>
		/// For each chosen product: ask before repeating it, build a line for the current header,
		/// attach that product's first costing in the costing period and add the line to the table.
		/// All new lines are saved together by one ApplyDUpdates at the end, whose insert command
		/// reads back the joined fields.
		/// </summary>
		private void AddProduceSetCallback(System.Data.DataRowView[] drvs)
		{
			DataRow drNew;
			int PNT=0;
			for(int i=0; i<drvs.GetLength(0); i++)
			{
				PNT = System.Convert.ToInt32(drvs[i]["PNT"]);
				if(FindPNT(PNT))
				{
					if(MessageBox.Show(this, "Продукция "+System.Convert.ToString(drvs[i]["NameT"]).TrimEnd()+
						"\n\rв выбранном реестре уже присутствует.\n\rРазрешить повторение продукции в реестре?", 
						"Калькуляция", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2)==DialogResult.No) 
						continue;

				}//if(FindPNT())
				drNew = ds.tbReestrCenRozString.NewRow();
				drNew["IdReestrCenRoz"] = grid.GetValue("IdReestrCenRoz");
				drNew["PNT"] = drvs[i]["PNT"];
				drNew["NameT"] = drvs[i]["NameT"];
				drNew["NameSort"] = drvs[i]["NameSort"];
				drNew["Fasov"] = drvs[i]["Fasov"];
				// The costing period is taken as whole days; the query has no ORDER BY, so which
				// matching costing is read first is left to the server. With no match the line
				// gets no costing and no costing date.
				this.cmdGetFirstCalc.Parameters["@PNT"].Value = System.Convert.ToInt32(drvs[i]["PNT"]);
				this.cmdGetFirstCalc.Parameters["@DateBeginCalc"].Value = this.DateBeginCalc.Value.Date;
				this.cmdGetFirstCalc.Parameters["@DateEndCalc"].Value = this.DateEndCalc.Value.Date;
				if(_support.CheckAndOpenConnection(this.Connection))
				{
					SqlDataReader dr = this.cmdGetFirstCalc.ExecuteReader();
					if(dr.Read())
					{
						drNew["IdRaschPlanCalc"] = System.Convert.ToInt32(dr["IdRaschPlanCalc"]);
						drNew["DatePlanCalc"] = System.Convert.ToDateTime(dr["DatePlanCalc"]);
					}
					dr.Close();
					// The connection is closed after each product, so the next pass opens it
					// again.
					this.Connection.Close();
				}//if(CheckAndOpenConnection())
				this.ds.tbReestrCenRozString.Rows.Add(drNew);
			}//for
			ApplyDUpdates();
		}

		/// <summary>
		/// Lines typed into the grid are bound to the header currently selected.
		/// </summary>
		private void gridDetail_AddingRecord(object sender, System.ComponentModel.CancelEventArgs e)
		{
			gridDetail.SetValue("IdReestrCenRoz", grid.GetValue("IdReestrCenRoz"));
		}

		/// <summary>
		/// Same confirm, delete and save sequence as DeleteCaption, for lines.
		/// </summary>
		private void DeleteRegString()
		{
			if(gridDetail.RowCount>0)//process only if it's not a new row
			{
				if(MessageBox.Show(this, "Удалить запись?", "Калькуляция", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2)==DialogResult.Yes)
				{
					gridDetail.AllowDelete = InheritableBoolean.True;
					gridDetail.Delete();
					ApplyDUpdates();
					gridDetail.AllowDelete = InheritableBoolean.False;
				}
			}
		}
		/// <summary>
		/// Enter saves line edits; Delete removes a line only with Ctrl held, and a plain Delete is
		/// marked handled and does nothing.
		/// </summary>
		private void gridDetail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Return:
					ApplyDUpdates();
					break;
				case Keys.Delete:
					e.Handled = true;
					if(e.Control) DeleteRegString();
					break;
			}
		}

		/// <summary>
		/// Builds a new workbook: row 1 holds the enterprise name, row 2 the header title merged
		/// over A2:F2, row 3 the column captions and each line follows from row 4. Exported columns
		/// are the visible ones except DatePlanCalc and Fasov, numbered consecutively by ncol so
		/// skipped columns leave no gaps; the weight is appended to the Descr text instead.
		/// </summary>
		private void Export()
		{
			int ncol;
			IXTEREN.WareHouse.Common.EnterpriseCard ec = new IXTEREN.WareHouse.Common.EnterpriseCard(this.ConnectionString);
			bool no_print_set;
			Excel.Range r = null;
			this.Cursor = Cursors.WaitCursor;
			Excel.Application fXlsApp=new Excel.ApplicationClass();
			Excel.Workbook fXlsWb=fXlsApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
			Excel._Worksheet fXlsSh=(Excel._Worksheet)fXlsWb.Worksheets[1];

			fXlsSh.Cells[1, 1] = ec.EnterpriseName;

			// Landscape orientation is set only when at least one printer is installed.
			no_print_set = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0;
			if (no_print_set) fXlsSh.PageSetup.Orientation = Excel.XlPageOrientation.xlLandscape;

			fXlsSh.get_Range("A2", missing).RowHeight = 25;
			fXlsSh.get_Range("A2", "A2").VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
			fXlsSh.get_Range("A2", missing).Font.Size = 10;
			fXlsSh.get_Range("A2", missing).Font.Bold = true;

			fXlsSh.get_Range("A1", "Z1").VerticalAlignment = Excel.XlVAlign.xlVAlignTop;

			// The title uses the header under the grid cursor, its date formatted with the current
			// thread culture.
			fXlsSh.Cells[2, 3] = "Реестр розничных цен № "+grid.GetValue("NumReestr").ToString().TrimEnd()+" от "+Convert.ToDateTime(grid.GetValue("DateReestr")).Date.ToShortDateString();
			fXlsSh.get_Range("A2", "F2").MergeCells = true;
			fXlsSh.get_Range("A2", "F2").HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;

			fXlsSh.get_Range("A3", "Z3").HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
			fXlsSh.get_Range("A3", "Z3").VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
			fXlsSh.get_Range("A3", "Z3").WrapText = true;
			fXlsSh.get_Range("A3", "Z3").Font.Size = 8;

			Excel.Range RangeC;

			ncol = 1;
			for (int j = 0; j < this.gridDetail.RootTable.Columns.Count; j++)
				if (this.gridDetail.RootTable.Columns[j].Visible && this.gridDetail.RootTable.Columns[j].Key != "DatePlanCalc" && this.gridDetail.RootTable.Columns[j].Key != "Fasov")
				{
					RangeC = (Excel.Range)fXlsSh.Cells[3, ncol];
					RangeC.Borders.LineStyle = Excel.XlBorderWeight.xlThin;

					// Descr gets a wide column A and a longer caption; every other exported column
					// is 15 wide.
					if (this.gridDetail.RootTable.Columns[j].Key == "Descr")
					{
						fXlsSh.get_Range("A1", missing).ColumnWidth = 47;
						fXlsSh.get_Range("A3", missing).HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					}
					else
						RangeC.ColumnWidth = 15;

					if (this.gridDetail.RootTable.Columns[j].Key == "Descr")
						fXlsSh.Cells[3, ncol] = this.gridDetail.RootTable.Columns[j].Caption + ", сорт, развес/фасовка";
					else
						fXlsSh.Cells[3, ncol] = this.gridDetail.RootTable.Columns[j].Caption;

					ncol++;
				}

			for (int i = 0; i < this.gridDetail.RecordCount; i++)
			{
				ncol = 1;
				for (int j = 0; j < this.gridDetail.RootTable.Columns.Count; j++)
					if (this.gridDetail.RootTable.Columns[j].Visible && this.gridDetail.RootTable.Columns[j].Key != "DatePlanCalc" && this.gridDetail.RootTable.Columns[j].Key != "Fasov")
					{
						RangeC = (Excel.Range)fXlsSh.Cells[i + 4, ncol];
						RangeC.Font.Size = 8;
						RangeC.Borders.LineStyle = Excel.XlBorderWeight.xlThin;
						RangeC.NumberFormat = "### ### ##0" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "000";
						// The first grid column stays left-aligned, the others are right-aligned.
						if (j > 0)
							RangeC.HorizontalAlignment = Excel.XlHAlign.xlHAlignRight;
						
						// Cells get the text format, so values land as the strings from ToString;
						// a null Descr gives an empty cell without the weight.
						RangeC.NumberFormat = "@";
						if (this.gridDetail.RootTable.Columns[j].Key == "Descr")
							fXlsSh.Cells[i + 4, ncol] = this.gridDetail.GetRow(i).Cells[j].Value == null ? "" : this.gridDetail.GetRow(i).Cells[j].Value.ToString() + ", "+this.gridDetail.GetRow(i).Cells["Fasov"].Value.ToString();
						else
							fXlsSh.Cells[i + 4, ncol] = this.gridDetail.GetRow(i).Cells[j].Value == null ? "" : this.gridDetail.GetRow(i).Cells[j].Value.ToString();

						ncol++;
					}
			}

			this.Cursor = Cursors.Default;
			// Excel is shown to the user and left running, and the form drops its reference to it.
			fXlsApp.Visible = true;
			fXlsApp = null;
		}

		/// <summary>
		/// Empty headers are purged from the database, then the four dates are saved as whole days
		/// and committed.
		/// </summary>
		private void ReestrRoznCen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(_support.CheckAndOpenConnection(this.Connection))
			{
				this.DelEmptyRegCmd.ExecuteNonQuery();
				this.Connection.Close();
			}

			AppSettings.WriteDate("ReestrRoznCen", "DateBegin", this.DateBegin.Value.Date);
			AppSettings.WriteDate("ReestrRoznCen", "DateEnd", this.DateEnd.Value.Date);
			AppSettings.WriteDate("ReestrRoznCen", "DateBeginCalc", this.DateBeginCalc.Value.Date);
			AppSettings.WriteDate("ReestrRoznCen", "DateEndCalc", this.DateEndCalc.Value.Date);
			AppSettings.Commit();

		}

		/// <summary>
		/// Stores the chosen costing on the current line and, when statistic columns exist beyond
		/// the nine designer columns, copies that costing's results into the cells keyed by
		/// IdStatPlan, turning a null result into an empty string. E.g. results (3, 1.5) and (8,
		/// null) for costing 12 set cell "3" to "1.5" and cell "8" to "".
		/// </summary>
		private void RaschPlanCalcCallback(System.Data.DataRowView drv)
		{
			this.gridDetail.SetValue("IdRaschPlanCalc", System.Convert.ToInt32(drv["IdRaschPlanCalc"]));
			this.gridDetail.SetValue("DatePlanCalc", System.Convert.ToDateTime(drv["DatePlanCalc"]));
			if(this.gridDetail.RootTable.Columns.Count>9)
			{
				//add data (separate them from plan calc fields.
				DataRow[] drv1 = this.ds.tbDataRasch.Select("IdRaschPlanCalc = "+this.gridDetail.GetValue("IdRaschPlanCalc").ToString());
				string key;
				for(int i=0; i<drv1.Length; i++)
				{
					key = System.Convert.ToString(drv1[i]["IdStatPlan"]);
					this.gridDetail.GetRow().Cells[key].Value = System.Convert.ToString(drv1[i]["Result"]==System.DBNull.Value?"":drv1[i]["Result"]);
				}
			}
		}

		/// <summary>
		/// Runs for every row the grid loads; Descr is unbound, so its text is rebuilt each time
		/// from NameT and NameSort with trailing blanks cut.
		/// </summary>
		private void gridDetail_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd()+" "+e.Row.Cells["NameSort"].Value.ToString().TrimEnd();
			// Same rule as in RaschPlanCalcCallback: figure cells are filled only when columns
			// beyond the nine designer columns exist, and only for a line that has a costing.
			if(this.gridDetail.RootTable.Columns.Count>9 && !Convert.IsDBNull(e.Row.Cells["IdRaschPlanCalc"].Value))
			{
				//add data (separate them from plan calc fields.
				DataRow[]drv = this.ds.tbDataRasch.Select("IdRaschPlanCalc = "+e.Row.Cells["IdRaschPlanCalc"].Value.ToString());
				string key;
				for(int i=0; i<drv.Length; i++)
				{
					key = System.Convert.ToString(drv[i]["IdStatPlan"]);
					e.Row.Cells[key].Value = System.Convert.ToString(drv[i]["Result"]==System.DBNull.Value?"":drv[i]["Result"]);
				}
			}
		}

		private void gridDetail_RecordAdded(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Deleting lines in the grid saves the lines table at once.
		/// </summary>
		private void gridDetail_RecordsDeleted(object sender, System.EventArgs e)
		{
			ApplyDUpdates();
		}

		/// <summary>
		/// Finishing an edit of a line saves the lines table at once.
		/// </summary>
		private void gridDetail_RecordUpdated(object sender, System.EventArgs e)
		{
			ApplyDUpdates();
		}//

}
}
