/*
 * Edits normative recipes as a master-detail pair: the master grid shows caption rows for the
 * current enterprise whose dates fall in the chosen range, and the detail grid shows the
 * raw-material rows of the selected caption. Both grids are bound to tables of the shared dataset
 * ds. Changes are written back through the data adapters when a record is updated or deleted, on
 * Enter, when a dropdown closes and when the form closes. New or changed rows come from modal
 * picker forms whose callbacks act according to Mode. When built with a Callback, the form acts as
 * a selector that hands the current caption row and its detail table to the caller and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using System.Resources;
using System.Reflection;
using System.Configuration;
using Janus.Windows.GridEX;
using Production;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Produce;
using DevExpress.XtraNavBar;

using Excel = Microsoft.Office.Interop.Excel;

namespace NormRecipe
{
	/// <summary>
	/// Most state lives in ds and the shared Connection. Mode must be set before a picker opens,
	/// because the picker callbacks branch on it.
	/// </summary>
	public class NormRecipeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the chosen caption row and the detail table as it is currently loaded for that
		/// caption.
		/// </summary>
		public delegate void Callback(DataRowView drv, DataTable Strings);
		/// <summary>
		/// Null means normal editing; non-null switches Enter, double-click and the select item
		/// into returning a row.
		/// </summary>
		private Callback callback = null;

		/// <summary>
		/// Insert makes the picker callbacks add a row; Edit makes them overwrite the current row.
		/// </summary>
		private enum SelectPurpose
		{
			Insert	= 0,
			Edit	= 1
		}

		/// <summary>
		/// Shared by ProductionCallback and RawCallback. It starts as Insert and keeps the value
		/// set by the last method that assigned it.
		/// </summary>
		private SelectPurpose Mode = SelectPurpose.Insert;

		/// <summary>
		/// Passed to Excel interop calls in place of omitted optional COM arguments.
		/// </summary>
		private static object missing = System.Reflection.Missing.Value;
		
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlDataAdapter daCaption;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlDataAdapter daString;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		/// <summary>
		/// Typed dataset with the caption table, the string table and the SprPriznSyria lookup used
		/// by the RawSignes dropdown.
		/// </summary>
		private dsNormRecipe ds;

		private NavBarControl navBar;
		private NavBarGroup IntervalGroup;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Panel panelMaster;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelDetail;

		private Janus.Windows.GridEX.GridEX gridMaster;
		private Janus.Windows.GridEX.GridEX gridDetail;

		/// <summary>
		/// Copied in the constructor for EnterpriseCard when printing.
		/// </summary>
		private string ConnectionString = null;

		private NavBarGroupControlContainer navBarGroupControlContainer1;
		private NavBarGroup RecipeGroup;
		private NavBarItem RecipeNewItem;
		private NavBarItem RecipeCopyItem;
		private NavBarItem RecipeDeleteItem;
		private NavBarItem RecipeSelectItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker DateBegin;
		private System.Windows.Forms.DateTimePicker DateEnd;
		private System.Windows.Forms.ImageList imageList;
		
		private System.ComponentModel.IContainer components;

		private XMLini AppSettings;
		private DevExpress.XtraNavBar.NavBarItem PrintItem;
		private NavBarGroup RawGroup;
		private NavBarItem RawAddItem;
		private NavBarItem RawCopyItem;
		private NavBarItem RawDeleteItem;
		private System.Data.SqlClient.SqlDataAdapter daRawSign;
		private System.Windows.Forms.Button btnSelectPeriod;
		private System.Data.SqlClient.SqlCommand cmdGetNumDoc;
		private bool officeEnglish;
		private NavBarItem btPlanRawMaterial;

		/// <summary>
		/// officeEnglish switches the thread culture and is passed on to each picker; manualMode
		/// hides the planned-raw-material item.
		/// </summary>
		public NormRecipeForm(bool officeEnglish, bool manualMode)
		{
			this.officeEnglish = officeEnglish;
			// This is set before the controls are built. The KeyPress handlers read the decimal
			// separator from the current culture.
			if (officeEnglish) System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

			InitializeComponent();

			if (manualMode)
			{
				this.btPlanRawMaterial.Visible = false;
			}

			// Leaves the connection closed so each Fill, Update or scalar call can open it on
			// demand.
			if (Connection.State == ConnectionState.Open) Connection.Close();
			ConnectionString = Connection.ConnectionString;

			AppSettings = new XMLini("Calculation.xml");
			// This check sees a null callback even when the selection constructor is used, because
			// that constructor assigns callback only after this one returns. The saved dates are
			// therefore read and then replaced there.
			if (callback == null)
			{
				DateTime dDate;

				// If the read fails, today's date is used; the same holds for DateEnd.
				if (AppSettings.ReadDate("NormRecipe", "DateBegin", out dDate, DateTime.Now.Date)) DateBegin.Value = dDate;
				else DateBegin.Value = DateTime.Now.Date;
				if (AppSettings.ReadDate("NormRecipe", "DateEnd", out dDate, DateTime.Now.Date)) DateEnd.Value = dDate;
				else DateEnd.Value = DateTime.Now.Date;
			}

			// Column visibility is keyed by section "ID_" plus the enterprise id, so enterprise 5
			// reads section "ID_5". A true flag hides the column, and an unreadable entry keeps
			// the designed layout.
			XMLini iniCommon = new XMLini("ProductionReflection.xml");
			XMLini iniCommon2 = new XMLini("RawMaterialsReflection.xml");
			String idEnterprise = "ID_" + _Common.IdEnterprise.ToString();
			bool b;
			if (iniCommon.ReadBoolean(idEnterprise, "Fasov",out b))
				gridMaster.RootTable.Columns["Fasov"].Visible = !b;
			if (iniCommon2.ReadBoolean(idEnterprise, "VlajnJirn",out b))
				gridDetail.RootTable.Columns["HumidFat"].Visible = !b;
		}

		/// <summary>
		/// Selection mode: it runs the normal constructor first, then takes the callback and
		/// caller's dates, shows the select item and adds a suffix to the title.
		/// </summary>
		public NormRecipeForm( Callback _callback
			, DateTime dateBegin, DateTime dateEnd, bool officeEnglish, bool manualMode ) :this( officeEnglish, manualMode )
		{
			callback = _callback;
			DateBegin.Value = dateBegin.Date;
			DateEnd.Value = dateEnd.Date;
			RecipeSelectItem.Visible = true;
			Text += " (Выбор)";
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

		/// <summary>
		/// Builds the adapters, their parameter-to-column mappings and the controls. The caption
		/// and string SQL text comes from the form's resources. The update and delete commands bind
		/// Original_ parameters to DataRowVersion.Original. Both date pickers share
		/// DateBegin_CloseUp. KeyPreview lets the form's KeyUp see keys pressed in the grids.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NormRecipeForm));
			Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daCaption = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daString = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			this.daRawSign = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.ds = new NormRecipe.dsNormRecipe();
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.RecipeGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.RecipeNewItem = new DevExpress.XtraNavBar.NavBarItem();
			this.RecipeCopyItem = new DevExpress.XtraNavBar.NavBarItem();
			this.RecipeDeleteItem = new DevExpress.XtraNavBar.NavBarItem();
			this.RecipeSelectItem = new DevExpress.XtraNavBar.NavBarItem();
			this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
			this.RawGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.RawAddItem = new DevExpress.XtraNavBar.NavBarItem();
			this.btPlanRawMaterial = new DevExpress.XtraNavBar.NavBarItem();
			this.RawCopyItem = new DevExpress.XtraNavBar.NavBarItem();
			this.RawDeleteItem = new DevExpress.XtraNavBar.NavBarItem();
			this.IntervalGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panel = new System.Windows.Forms.Panel();
			this.panelDetail = new System.Windows.Forms.Panel();
			this.gridDetail = new Janus.Windows.GridEX.GridEX();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelMaster = new System.Windows.Forms.Panel();
			this.gridMaster = new Janus.Windows.GridEX.GridEX();
			this.cmdGetNumDoc = new System.Data.SqlClient.SqlCommand();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.btnSelectPeriod = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.DateEnd = new System.Windows.Forms.DateTimePicker();
			this.DateBegin = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.panel.SuspendLayout();
			this.panelDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
			this.panelMaster.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridMaster)).BeginInit();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			this.Connection.FireInfoMessageEventOnUserErrors = false;
			// 
			// daCaption
			// 
			this.daCaption.DeleteCommand = this.sqlDeleteCommand1;
			this.daCaption.InsertCommand = this.sqlInsertCommand1;
			this.daCaption.SelectCommand = this.sqlSelectCommand1;
			this.daCaption.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								new System.Data.Common.DataTableMapping("Table", "tbNormRecCaption", new System.Data.Common.DataColumnMapping[] {
																																																					new System.Data.Common.DataColumnMapping("IdNormRec", "IdNormRec"),
																																																					new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
																																																					new System.Data.Common.DataColumnMapping("NumDoc", "NumDoc"),
																																																					new System.Data.Common.DataColumnMapping("PNT", "PNT"),
																																																					new System.Data.Common.DataColumnMapping("DateDoc", "DateDoc"),
																																																					new System.Data.Common.DataColumnMapping("NormVyhoda", "NormVyhoda"),
																																																					new System.Data.Common.DataColumnMapping("IdEdRasch", "IdEdRasch"),
																																																					new System.Data.Common.DataColumnMapping("Fasov", "Fasov")})});
			this.daCaption.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = resources.GetString("sqlDeleteCommand1.CommandText");
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_DateDoc", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateDoc", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Fasov", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Fasov", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdEdRasch", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEdRasch", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_NormVyhoda", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NormVyhoda", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_NumDoc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumDoc", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"),
																									new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"),
																									new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"),
																									new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"),
																									new System.Data.SqlClient.SqlParameter("@NormVyhoda", System.Data.SqlDbType.Float, 8, "NormVyhoda"),
																									new System.Data.SqlClient.SqlParameter("@IdEdRasch", System.Data.SqlDbType.Int, 4, "IdEdRasch"),
																									new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Float, 8, "Fasov")});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = resources.GetString("sqlSelectCommand1.CommandText");
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"),
																									new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DateDoc"),
																									new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DateDoc")});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"),
																									new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"),
																									new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"),
																									new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"),
																									new System.Data.SqlClient.SqlParameter("@NormVyhoda", System.Data.SqlDbType.Float, 8, "NormVyhoda"),
																									new System.Data.SqlClient.SqlParameter("@IdEdRasch", System.Data.SqlDbType.Int, 4, "IdEdRasch"),
																									new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Float, 8, "Fasov"),
																									new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_DateDoc", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateDoc", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Fasov", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Fasov", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdEdRasch", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEdRasch", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_NormVyhoda", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NormVyhoda", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_NumDoc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumDoc", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec")});
			// 
			// daString
			// 
			this.daString.DeleteCommand = this.sqlDeleteCommand2;
			this.daString.InsertCommand = this.sqlInsertCommand2;
			this.daString.SelectCommand = this.sqlSelectCommand2;
			this.daString.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							   new System.Data.Common.DataTableMapping("Table", "tbNormRecString", new System.Data.Common.DataColumnMapping[] {
																																																   new System.Data.Common.DataColumnMapping("IdNormStr", "IdNormStr"),
																																																   new System.Data.Common.DataColumnMapping("IdNormRec", "IdNormRec"),
																																																   new System.Data.Common.DataColumnMapping("PNT", "PNT"),
																																																   new System.Data.Common.DataColumnMapping("NormRash", "NormRash"),
																																																   new System.Data.Common.DataColumnMapping("IdPriznSyria", "IdPriznSyria")})});
			this.daString.UpdateCommand = this.sqlUpdateCommand2;
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = resources.GetString("sqlDeleteCommand2.CommandText");
			this.sqlDeleteCommand2.Connection = this.Connection;
			this.sqlDeleteCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@Original_IdNormStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormStr", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdPriznSyria", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_NormRash", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NormRash", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlInsertCommand2
			// 
			this.sqlInsertCommand2.CommandText = resources.GetString("sqlInsertCommand2.CommandText");
			this.sqlInsertCommand2.Connection = this.Connection;
			this.sqlInsertCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"),
																									new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"),
																									new System.Data.SqlClient.SqlParameter("@NormRash", System.Data.SqlDbType.Float, 8, "NormRash"),
																									new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, "IdPriznSyria")});
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = resources.GetString("sqlSelectCommand2.CommandText");
			this.sqlSelectCommand2.Connection = this.Connection;
			this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec")});
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = resources.GetString("sqlUpdateCommand2.CommandText");
			this.sqlUpdateCommand2.Connection = this.Connection;
			this.sqlUpdateCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"),
																									new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"),
																									new System.Data.SqlClient.SqlParameter("@NormRash", System.Data.SqlDbType.Float, 8, "NormRash"),
																									new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, "IdPriznSyria"),
																									new System.Data.SqlClient.SqlParameter("@Original_IdNormStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormStr", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdPriznSyria", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_NormRash", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NormRash", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@IdNormStr", System.Data.SqlDbType.Int, 4, "IdNormStr")});
			// 
			// daRawSign
			// 
			this.daRawSign.SelectCommand = this.sqlSelectCommand3;
			this.daRawSign.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								new System.Data.Common.DataTableMapping("Table", "SprPriznSyria", new System.Data.Common.DataColumnMapping[] {
																																																				 new System.Data.Common.DataColumnMapping("IDPriznSyria", "IDPriznSyria"),
																																																				 new System.Data.Common.DataColumnMapping("NamePriznSyria", "NamePriznSyria"),
																																																				 new System.Data.Common.DataColumnMapping("OrdNumber", "OrdNumber")})});
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = @"SELECT IDPriznSyria, NamePriznSyria, OrdNumber FROM MainDatabase.dbo.SprPriznSyria ORDER BY OrdNumber";
			this.sqlSelectCommand3.Connection = this.Connection;
			// 
			// ds
			// 
			this.ds.DataSetName = "dsNormRecipe";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = this.IntervalGroup;
			this.navBar.AllowDrop = true;
			this.navBar.Controls.Add(this.navBarGroupControlContainer1);
			this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																					this.IntervalGroup,
																					this.RecipeGroup,
																					this.RawGroup});
			this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																				  this.RecipeNewItem,
																				  this.RecipeCopyItem,
																				  this.RecipeDeleteItem,
																				  this.RecipeSelectItem,
																				  this.RawAddItem,
																				  this.RawCopyItem,
																				  this.RawDeleteItem,
																				  this.PrintItem,
																				  this.btPlanRawMaterial});
			this.navBar.Location = new System.Drawing.Point(0, 0);
			this.navBar.Name = "navBar";
			this.navBar.Size = new System.Drawing.Size(124, 413);
			this.navBar.SmallImages = this.imageList;
			this.navBar.TabIndex = 0;
			this.navBar.Text = "navBarControl1";
			this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
			// 
			// RecipeGroup
			// 
			this.RecipeGroup.Caption = "Рецептуры";
			this.RecipeGroup.Expanded = true;
			this.RecipeGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.RecipeGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																							   new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeNewItem),
																							   new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeCopyItem),
																							   new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeDeleteItem),
																							   new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeSelectItem),
																							   new DevExpress.XtraNavBar.NavBarItemLink(this.PrintItem)});
			this.RecipeGroup.Name = "RecipeGroup";
			// 
			// RecipeNewItem
			// 
			this.RecipeNewItem.Caption = "Добавить";
			this.RecipeNewItem.Hint = "Добавление рецептуры (Ins)";
			this.RecipeNewItem.Name = "RecipeNewItem";
			this.RecipeNewItem.SmallImageIndex = 0;
			this.RecipeNewItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeNewItem_LinkClicked);
			// 
			// RecipeCopyItem
			// 
			this.RecipeCopyItem.Caption = "Копировать";
			this.RecipeCopyItem.Hint = "Копирование выбранной рецептуры (F9)";
			this.RecipeCopyItem.Name = "RecipeCopyItem";
			this.RecipeCopyItem.SmallImageIndex = 1;
			this.RecipeCopyItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeCopyItem_LinkClicked);
			// 
			// RecipeDeleteItem
			// 
			this.RecipeDeleteItem.Caption = "Удалить";
			this.RecipeDeleteItem.Hint = "Удаление выбранной рецептуры (Ctrl + Del)";
			this.RecipeDeleteItem.Name = "RecipeDeleteItem";
			this.RecipeDeleteItem.SmallImageIndex = 2;
			this.RecipeDeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeDeleteItem_LinkClicked);
			// 
			// RecipeSelectItem
			// 
			this.RecipeSelectItem.Caption = "Выбрать";
			this.RecipeSelectItem.Name = "RecipeSelectItem";
			this.RecipeSelectItem.SmallImageIndex = 3;
			this.RecipeSelectItem.Visible = false;
			this.RecipeSelectItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeSelectItem_LinkClicked);
			// 
			// PrintItem
			// 
			this.PrintItem.Caption = "Печать";
			this.PrintItem.Name = "PrintItem";
			this.PrintItem.SmallImageIndex = 5;
			this.PrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PrintItem_LinkClicked);
			// 
			// RawGroup
			// 
			this.RawGroup.Caption = "Сырье";
			this.RawGroup.Expanded = true;
			this.RawGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.RawGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																							new DevExpress.XtraNavBar.NavBarItemLink(this.RawAddItem),
																							new DevExpress.XtraNavBar.NavBarItemLink(this.btPlanRawMaterial),
																							new DevExpress.XtraNavBar.NavBarItemLink(this.RawCopyItem),
																							new DevExpress.XtraNavBar.NavBarItemLink(this.RawDeleteItem)});
			this.RawGroup.Name = "RawGroup";
			// 
			// RawAddItem
			// 
			this.RawAddItem.Caption = "Добавить";
			this.RawAddItem.Hint = "Добавление сырья (Ins)";
			this.RawAddItem.Name = "RawAddItem";
			this.RawAddItem.SmallImageIndex = 0;
			this.RawAddItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RawAddItem_LinkClicked);
			// 
			// btPlanRawMaterial
			// 
			this.btPlanRawMaterial.Caption = "Планируемое сырьё";
			this.btPlanRawMaterial.Name = "btPlanRawMaterial";
			this.btPlanRawMaterial.SmallImageIndex = 6;
			this.btPlanRawMaterial.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btPlanRawMaterial_LinkClicked);
			// 
			// RawCopyItem
			// 
			this.RawCopyItem.Caption = "Копировать";
			this.RawCopyItem.Hint = "Копирование выбранной позиции сырья (F9)";
			this.RawCopyItem.Name = "RawCopyItem";
			this.RawCopyItem.SmallImageIndex = 1;
			this.RawCopyItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RawCopyItem_LinkClicked);
			// 
			// RawDeleteItem
			// 
			this.RawDeleteItem.Caption = "Удалить";
			this.RawDeleteItem.Hint = "Удаление выбранной позиции сырья (Ctrl + Del)";
			this.RawDeleteItem.Name = "RawDeleteItem";
			this.RawDeleteItem.SmallImageIndex = 2;
			this.RawDeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RawDeleteItem_LinkClicked);
			// 
			// IntervalGroup
			// 
			this.IntervalGroup.Caption = "Интервал";
			this.IntervalGroup.ControlContainer = this.navBarGroupControlContainer1;
			this.IntervalGroup.Expanded = true;
			this.IntervalGroup.GroupClientHeight = 118;
			this.IntervalGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.IntervalGroup.Name = "IntervalGroup";
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(124, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 413);
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			// 
			// panel
			// 
			this.panel.Controls.Add(this.panelDetail);
			this.panel.Controls.Add(this.splitter1);
			this.panel.Controls.Add(this.panelMaster);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(127, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(633, 413);
			this.panel.TabIndex = 2;
			// 
			// panelDetail
			// 
			this.panelDetail.Controls.Add(this.gridDetail);
			this.panelDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelDetail.Location = new System.Drawing.Point(0, 211);
			this.panelDetail.Name = "panelDetail";
			this.panelDetail.Size = new System.Drawing.Size(633, 202);
			this.panelDetail.TabIndex = 2;
			// 
			// gridDetail
			// 
			this.gridDetail.DataSource = this.ds.tbNormRecString;
			gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
			this.gridDetail.DesignTimeLayout = gridEXLayout1;
			this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridDetail.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Hidden;
			this.gridDetail.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.ControlLeave;
			this.gridDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridDetail.GridLineColor = System.Drawing.SystemColors.Control;
			this.gridDetail.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.gridDetail.GroupByBoxVisible = false;
			this.gridDetail.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.gridDetail.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.gridDetail.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridDetail.Location = new System.Drawing.Point(0, 0);
			this.gridDetail.Name = "gridDetail";
			this.gridDetail.RecordNavigator = true;
			this.gridDetail.RecordNavigatorText = "Запись:|из";
			this.gridDetail.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridDetail.Size = new System.Drawing.Size(633, 202);
			this.gridDetail.TabIndex = 0;
			this.gridDetail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridDetail_KeyPress);
			this.gridDetail.DropDownHide += new Janus.Windows.GridEX.DropDownHideEventHandler(this.gridDetail_DropDownHide);
			this.gridDetail.RecordsDeleted += new System.EventHandler(this.gridDetail_RecordsDeleted);
			this.gridDetail.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridDetail_LoadingRow);
			this.gridDetail.RecordUpdated += new System.EventHandler(this.gridDetail_RecordUpdated);
			this.gridDetail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridDetail_KeyUp);
			this.gridDetail.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridDetail_ColumnButtonClick);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 208);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(633, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// panelMaster
			// 
			this.panelMaster.Controls.Add(this.gridMaster);
			this.panelMaster.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMaster.Location = new System.Drawing.Point(0, 0);
			this.panelMaster.Name = "panelMaster";
			this.panelMaster.Size = new System.Drawing.Size(633, 208);
			this.panelMaster.TabIndex = 0;
			// 
			// gridMaster
			// 
			this.gridMaster.DataSource = this.ds.tbNormRecCaption;
			gridEXLayout2.LayoutString = resources.GetString("gridEXLayout2.LayoutString");
			this.gridMaster.DesignTimeLayout = gridEXLayout2;
			this.gridMaster.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridMaster.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Hidden;
			this.gridMaster.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.ControlLeave;
			this.gridMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridMaster.GridLineColor = System.Drawing.SystemColors.Control;
			this.gridMaster.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.gridMaster.GroupByBoxVisible = false;
			this.gridMaster.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.gridMaster.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.gridMaster.Location = new System.Drawing.Point(0, 0);
			this.gridMaster.Name = "gridMaster";
			this.gridMaster.RecordNavigator = true;
			this.gridMaster.RecordNavigatorText = "Запись:|из";
			this.gridMaster.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridMaster.Size = new System.Drawing.Size(633, 208);
			this.gridMaster.TabIndex = 0;
			this.gridMaster.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridMaster_KeyPress);
			this.gridMaster.RecordsDeleted += new System.EventHandler(this.gridMaster_RecordsDeleted);
			this.gridMaster.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridMaster_LoadingRow);
			this.gridMaster.SelectionChanged += new System.EventHandler(this.gridMaster_SelectionChanged);
			this.gridMaster.DoubleClick += new System.EventHandler(this.gridMaster_DoubleClick);
			this.gridMaster.RecordUpdated += new System.EventHandler(this.gridMaster_RecordUpdated);
			this.gridMaster.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridMaster_KeyUp);
			this.gridMaster.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridMaster_ColumnButtonClick);
			// 
			// cmdGetNumDoc
			// 
			this.cmdGetNumDoc.CommandText = "SELECT dbo.GetNormRecNumDoc(@IdEnterprise) AS Expr1";
			this.cmdGetNumDoc.Connection = this.Connection;
			this.cmdGetNumDoc.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																								new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int)});
			// 
			// navBarGroupControlContainer1
			// 
			this.navBarGroupControlContainer1.Controls.Add(this.btnSelectPeriod);
			this.navBarGroupControlContainer1.Controls.Add(this.DateEnd);
			this.navBarGroupControlContainer1.Controls.Add(this.DateBegin);
			this.navBarGroupControlContainer1.Controls.Add(this.label2);
			this.navBarGroupControlContainer1.Controls.Add(this.label1);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(102, 117);
			this.navBarGroupControlContainer1.TabIndex = 0;
			// 
			// btnSelectPeriod
			// 
			this.btnSelectPeriod.BackColor = System.Drawing.SystemColors.Window;
			this.btnSelectPeriod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPeriod.BackgroundImage")));
			this.btnSelectPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelectPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSelectPeriod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSelectPeriod.ImageIndex = 4;
			this.btnSelectPeriod.ImageList = this.imageList;
			this.btnSelectPeriod.Location = new System.Drawing.Point(8, 88);
			this.btnSelectPeriod.Name = "btnSelectPeriod";
			this.btnSelectPeriod.Size = new System.Drawing.Size(88, 23);
			this.btnSelectPeriod.TabIndex = 4;
			this.btnSelectPeriod.Text = "Выбрать";
			this.btnSelectPeriod.UseVisualStyleBackColor = false;
			this.btnSelectPeriod.Click += new System.EventHandler(this.btnSelectPeriod_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Silver;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "AddItem1.bmp");
			// 
			// DateEnd
			// 
			this.DateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateEnd.Location = new System.Drawing.Point(8, 64);
			this.DateEnd.Name = "DateEnd";
			this.DateEnd.Size = new System.Drawing.Size(88, 20);
			this.DateEnd.TabIndex = 3;
			this.DateEnd.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
			// 
			// DateBegin
			// 
			this.DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateBegin.Location = new System.Drawing.Point(8, 24);
			this.DateBegin.Name = "DateBegin";
			this.DateBegin.Size = new System.Drawing.Size(88, 20);
			this.DateBegin.TabIndex = 2;
			this.DateBegin.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Окончание";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Начало";
			// 
			// NormRecipeForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(760, 413);
			this.Controls.Add(this.panel);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.navBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "NormRecipeForm";
			this.ShowInTaskbar = false;
			this.Text = "Справочник нормативных рецептур";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.NormRecipeForm_Closing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.NormRecipeForm_KeyUp);
			this.Load += new System.EventHandler(this.NormRecipeForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.panel.ResumeLayout(false);
			this.panelDetail.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
			this.panelMaster.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridMaster)).EndInit();
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The lookup is filled before the RawSignes dropdown is bound, so the dropdown has data.
		/// The enterprise parameters must be set before FillMaster and before any document number
		/// is fetched.
		/// </summary>
		private void NormRecipeForm_Load(object sender, System.EventArgs e)
		{
			this.daRawSign.Fill(ds.SprPriznSyria);
			this.daCaption.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			this.cmdGetNumDoc.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;

			((GridEX)this.gridDetail.DropDowns["RawSignes"]).SetDataBinding(ds,"SprpriznSyria");
			FillMaster();
		}

		/// <summary>
		/// Detail rows are cleared before caption rows because they belong to the old caption.
		/// Dates are cut to midnight. When no caption matches, FillDetail is skipped and the detail
		/// grid stays empty.
		/// </summary>
		private void FillMaster()
		{
			this.ds.tbNormRecString.Clear();
			this.ds.tbNormRecCaption.Clear();

			this.daCaption.SelectCommand.Parameters["@DateBegin"].Value = DateBegin.Value.Date;
			this.daCaption.SelectCommand.Parameters["@DateEnd"].Value = DateEnd.Value.Date;

			if (this.daCaption.Fill(ds.tbNormRecCaption) > 0) FillDetail();
		}

		/// <summary>
		/// Loads the strings of the caption under the master cursor, then sorts by OrdNumber and
		/// then Descr. The sort keys are cleared first so repeated calls do not pile them up.
		/// </summary>
		private void FillDetail()
		{
			this.Cursor = Cursors.WaitCursor;
			this.ds.tbNormRecString.Clear();
			if (this.gridMaster.RowCount > 0)
			{
				// The shared connection is closed so that Fill finds it closed and opens and
				// closes it around this load.
				daString.SelectCommand.Connection.Close();
				this.daString.SelectCommand.Parameters["@IdNormRec"].Value = this.gridMaster.GetValue("IdNormRec");
				this.daString.Fill(ds.tbNormRecString);


				this.gridDetail.RootTable.SortKeys.Clear();
				this.gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["OrdNumber"]));
				this.gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["Descr"]));
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Descr is display-only and is rebuilt on every row load from NameT and NameSort with
		/// trailing whitespace removed. For example, "Bread   " and "Rye " give "Bread Rye".
		/// </summary>
		private void gridMaster_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd( new char[]{}) + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd( new char[]{});
		}

		/// <summary>
		/// Shared by both date pickers and both period dialogs. Any range change reloads the master
		/// and the detail.
		/// </summary>
		private void DateBegin_CloseUp(object sender, System.EventArgs e)
		{
			FillMaster();
		}

		/// <summary>
		/// Writes the pending caption inserts, edits and deletes. GetChanges returns null when
		/// nothing changed, and then no database call is made. If Update throws, the message is
		/// shown and the failed rows keep their pending state, so a later call retries them.
		/// </summary>
		private void ApplyMasterChanges()
		{
			gridMaster.AllowEdit = InheritableBoolean.False;
			gridMaster.AllowEdit = InheritableBoolean.True;
			DataTable tbChanges = ds.tbNormRecCaption.GetChanges();
			if ((tbChanges != null) && (tbChanges.Rows.Count > 0))
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					daCaption.Update(ds.tbNormRecCaption);
				}
				catch (Exception e)
				{
					MessageBox.Show 
						( "Ошибка записи данных tbNormRecCaption :\n\r" + e.Message + "\n\r\n" 
						, "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Same as ApplyMasterChanges for the string table. The detail sort is reapplied only after
		/// a successful save.
		/// </summary>
		private void ApplyDetailChanges()
		{
			gridDetail.AllowEdit = InheritableBoolean.False;
			gridDetail.AllowEdit = InheritableBoolean.True;
			DataTable tbChanges = ds.tbNormRecString.GetChanges();
			if ((tbChanges != null) && (tbChanges.Rows.Count > 0))
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					daString.Update(ds.tbNormRecString);
					this.gridDetail.RootTable.SortKeys.Clear();
					this.gridDetail.RootTable.SortKeys.Add
						(new GridEXSortKey(gridDetail.RootTable.Columns["OrdNumber"]));
					this.gridDetail.RootTable.SortKeys.Add
						(new GridEXSortKey(gridDetail.RootTable.Columns["Descr"]));

				}
				catch (Exception e)
				{
					MessageBox.Show
						( "Ошибка записи данных tbNormRecString:\n\r" + e.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", 
						MessageBoxButtons.OK, MessageBoxIcon.Warning );
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Insert adds, and only Ctrl+Delete deletes here. Enter saves and, in selection mode,
		/// returns the row. F4 opens the product picker only on the Descr column, with rows
		/// present, while editing. F9 copies the recipe.
		/// </summary>
		private void gridMaster_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Insert:
				{
					AddMasterString();
					break;
				}
				case Keys.Delete:
				{
					if (e.Control)
					{
						e.Handled = true;
						DeleteMasterString();
					}
					break;
				}
				case Keys.Return:
				{
					ApplyMasterChanges();
					if (callback != null) HandleSelection();
					break;
				}
				case Keys.F4:
				{
					if (gridMaster.RootTable.Columns[gridMaster.Col].Key == "Descr" &&
						gridMaster.RowCount > 0 && gridMaster.EditMode == EditMode.EditOn)
					{
						e.Handled = true;
						gridMaster_ColumnButtonClick(null, null);
					}
					break;
				}
				case Keys.F9:
				{
					CopyMasterString();
					break;
				}
			}
		}

		/// <summary>
		/// Builds Descr as in the master grid. HumidFat takes Jirn when KodGr is 8 and Vlajn when
		/// it is 21. Any other KodGr leaves HumidFat as it was loaded.
		/// </summary>
		private void gridDetail_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd( new char[]{}) + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd( new char[]{});
			switch (Convert.ToInt32(e.Row.Cells["KodGr"].Value))
			{
				case 8:
				{
					e.Row.Cells["HumidFat"].Value = e.Row.Cells["Jirn"].Value;
					break;
				}
				case 21:
				{
					e.Row.Cells["HumidFat"].Value = e.Row.Cells["Vlajn"].Value;
					break;
				}
			}
		}

		/// <summary>
		/// Every cursor move in the master grid reloads the detail from the database.
		/// </summary>
		private void gridMaster_SelectionChanged(object sender, System.EventArgs e)
		{
			FillDetail();
		}

		/// <summary>
		/// Detail changes are saved before master changes. The date range is stored only in normal
		/// mode, so a selector never changes the saved range.
		/// </summary>
		private void NormRecipeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ApplyDetailChanges();
			ApplyMasterChanges();
			if (callback == null)
			{
				AppSettings.WriteDate("NormRecipe", "DateBegin", DateBegin.Value.Date);
				AppSettings.WriteDate("NormRecipe", "DateEnd", DateEnd.Value.Date);
				AppSettings.Commit();
			}
		}

		/// <summary>
		/// Insert gets the next NumDoc from dbo.GetNormRecNumDoc and adds a caption dated today
		/// with NormVyhoda 0. A DBNull Fasov becomes 0 and DBNull text becomes "". The caption is
		/// saved at once and selected. Edit overwrites the product fields of the current caption
		/// and rebuilds Descr without saving here.
		/// </summary>
		private void ProductionCallback(DataRowView drv)
		{
			if (Mode == SelectPurpose.Insert)
			{
				int NumDoc = 0;
				if( Connection.State == ConnectionState.Closed )
					Connection.Open();
				// The cast needs the function to return a non-null int.
				NumDoc = (int)cmdGetNumDoc.ExecuteScalar();
				if( Connection.State == ConnectionState.Open )
					Connection.Close();
				ds.tbNormRecCaption.AddtbNormRecCaptionRow
					( _Common.IdEnterprise, NumDoc , Convert.ToInt32(drv["PNT"]),
					DateTime.Now.Date, 0, _Common.IdEdRasch,
					Convert.ToDouble(Convert.IsDBNull(drv["Fasov"])?0:drv["Fasov"]),
					Convert.ToString(Convert.IsDBNull(drv["NameT"])?"":drv["NameT"]),
					Convert.ToString(Convert.IsDBNull(drv["EdIz"])?"":drv["EdIz"]),
					Convert.ToString(Convert.IsDBNull(drv["NameSort"])?"":drv["NameSort"]));
				ApplyMasterChanges();
				MoveToNewMaster();
			}
			else if (Mode == SelectPurpose.Edit)
			{
				gridMaster.SetValue("PNT", Convert.ToInt32(drv["PNT"]));
				gridMaster.SetValue("NameT", Convert.ToString(drv["NameT"]));
				gridMaster.SetValue("EdIz", Convert.ToString(drv["EdIz"]));
				gridMaster.SetValue("NameSort",	Convert.ToString(drv["NameSort"]));
				gridMaster.SetValue("Fasov", Convert.ToDouble(Convert.IsDBNull(drv["Fasov"])?0:drv["Fasov"]));
				gridMaster.SetValue("Descr", (gridMaster.GetValue("NameT")).ToString().TrimEnd( new char[]{}) + " " +
					(gridMaster.GetValue("NameSort")).ToString().TrimEnd( new char[]{}));
			}
		}

		/// <summary>
		/// Insert attaches a new string to the current caption's IdNormRec with NormRash 0 and
		/// OrdNumber 0. A DBNull PriznSyria becomes 1, and DBNull Jirn or Vlajn becomes 0. The row
		/// is saved and selected. Edit overwrites the current detail row, and HumidFat follows the
		/// same KodGr rule as loading, with 0 for other groups.
		/// </summary>
		private void RawCallback(DataRowView drv, int emptyValue)
		{
			if (Mode == SelectPurpose.Insert)
			{
				ds.tbNormRecString.AddtbNormRecStringRow
					( Convert.ToInt32(gridMaster.GetRow().Cells["IdNormRec"].Value)
					, Convert.ToInt32(drv["PNT"]), 0, Convert.ToInt16(Convert.IsDBNull(drv["PriznSyria"])?1:drv["PriznSyria"]),
					Convert.ToString(drv["NameT"]), Convert.ToString(drv["EdIz"]), 
					Convert.ToString(drv["NameSort"]), 0, drv["Jirn"]==System.DBNull.Value?0:Convert.ToDecimal(drv["Jirn"]),
					drv["Vlajn"]==System.DBNull.Value?0:Convert.ToDecimal(drv["Vlajn"]),
					Convert.ToByte(drv["KodGr"])
					);
				ApplyDetailChanges(); MoveToNewDetail();
			}
			else if (Mode == SelectPurpose.Edit)
			{
				gridDetail.SetValue("PNT", drv["PNT"]);
				gridDetail.SetValue("Descr", drv["NameT"].ToString().TrimEnd( new char[]{}) + " " + 
					drv["NameSort"].ToString().TrimEnd( new char[]{}));
				gridDetail.SetValue("NameT", drv["NameT"]);
				gridDetail.SetValue("NameSort", drv["NameSort"]);
				gridDetail.SetValue("EdIz", drv["EdIz"]);
				gridDetail.SetValue("Jirn", drv["Jirn"]);
				gridDetail.SetValue("Vlajn", drv["Vlajn"]);
				switch (Convert.ToInt32(drv["KodGr"]))
				{
					case 8:
					{
						gridDetail.SetValue("HumidFat", drv["Jirn"]);
						break;
					}
					case 21:
					{
						gridDetail.SetValue("HumidFat", drv["Vlajn"]);
						break;
					}
					default:
					{
						gridDetail.SetValue("HumidFat", 0);
						break;
					}
				}
			}
		}

		/// <summary>
		/// ProductionCallback does the insert while the dialog is open. On OK the range is widened
		/// to include today, since the new caption is dated today; for example, a range ending
		/// yesterday gets DateEnd moved to today. Setting Value does not raise CloseUp, so no
		/// reload happens here.
		/// </summary>
		private void AddMasterString()
		{
			Mode = SelectPurpose.Insert;
			this.Cursor = Cursors.WaitCursor;
			ProductionForm ProductionForm = new ProductionForm(new ProductionForm.Callback(ProductionCallback), officeEnglish);
			ProductionForm.ShowDialog(this.Owner);
			this.Cursor = Cursors.Default;
			if (ProductionForm.DialogResult == DialogResult.OK)
			{
				if (DateBegin.Value.Date > DateTime.Now.Date) DateBegin.Value = DateTime.Now.Date;
				if (DateEnd.Value.Date < DateTime.Now.Date) DateEnd.Value = DateTime.Now.Date;
				MoveToNewMaster();
			}
			gridMaster.Focus();
			ProductionForm.Dispose();
		}

		/// <summary>
		/// A copy of the detail table is taken first because the table is cleared after the new
		/// caption is saved. The new caption gets a fresh NumDoc, today's date and NormVyhoda 0,
		/// and takes its product fields from the current row.
		/// </summary>
		private void CopyMasterString()
		{
			int NumDoc = 0;
			if (gridMaster.RowCount == 0) return;

			DataTable tbCopyRecord = ds.tbNormRecString.Copy();

			if( Connection.State == ConnectionState.Closed )
				Connection.Open();
			NumDoc = (int)cmdGetNumDoc.ExecuteScalar();
			if( Connection.State == ConnectionState.Open )
				Connection.Close();

			ds.tbNormRecCaption.AddtbNormRecCaptionRow(_Common.IdEnterprise, NumDoc,
				System.Convert.ToInt32(gridMaster.GetValue("PNT")), DateTime.Now.Date, 0, _Common.IdEdRasch,
				System.Convert.ToDouble(gridMaster.GetValue("Fasov")), System.Convert.ToString(gridMaster.GetValue("NameT")),
				System.Convert.ToString(gridMaster.GetValue("EdIz")), System.Convert.ToString(gridMaster.GetValue("NameSort")));
			ApplyMasterChanges();
			if (DateBegin.Value.Date > DateTime.Now.Date) DateBegin.Value = DateTime.Now.Date;
			if (DateEnd.Value.Date < DateTime.Now.Date) DateEnd.Value = DateTime.Now.Date;
			// The copied strings are attached to the id this returns, which is the largest
			// IdNormRec in the grid.
			int IdNormRec = MoveToNewMaster();

			this.ds.tbNormRecString.Clear();

			// Each copied string keeps its PNT, NormRash, sign, names and OrdNumber. DBNull Jirn
			// and Vlajn become 0.
			for( int i = 0; i < tbCopyRecord.Rows.Count; i++ )
			{
				ds.tbNormRecString.AddtbNormRecStringRow(IdNormRec, Convert.ToInt32(tbCopyRecord.Rows[i]["PNT"]),
					Convert.ToDouble(tbCopyRecord.Rows[i]["NormRash"]), Convert.ToInt16(tbCopyRecord.Rows[i]["IdPriznSyria"]), 
					Convert.ToString(tbCopyRecord.Rows[i]["NameT"]), Convert.ToString(tbCopyRecord.Rows[i]["EdIz"]), 
					Convert.ToString(tbCopyRecord.Rows[i]["NameSort"]), Convert.ToByte(tbCopyRecord.Rows[i]["OrdNumber"]),
					Convert.ToDecimal(tbCopyRecord.Rows[i]["Jirn"]==System.DBNull.Value?0:tbCopyRecord.Rows[i]["Jirn"]),
					Convert.ToDecimal(tbCopyRecord.Rows[i]["Vlajn"]==System.DBNull.Value?0:tbCopyRecord.Rows[i]["Vlajn"]),
					Convert.ToByte(tbCopyRecord.Rows[i]["KodGr"])
					);
			}

			ApplyDetailChanges();

			gridDetail.MoveFirst();
			gridMaster.Focus();
		}

		/// <summary>
		/// Asks for confirmation first. Grid deletion is allowed only for the span of this call.
		/// After deleting, the whole list is reloaded.
		/// </summary>
		private void DeleteMasterString()
		{
			if (gridMaster.RowCount == 0) return;
			if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

			gridMaster.AllowDelete = InheritableBoolean.True;
			try
			{
				gridMaster.Delete();

				FillMaster();
			}
			catch (System.Data.SqlClient.SqlException)
			{
				MessageBox.Show("Не может быть удалено");
			}
			gridMaster.AllowDelete = InheritableBoolean.False;

			gridMaster.Refresh();
			gridMaster.Focus();

		}

		/// <summary>
		/// Linear scan for the highest IdNormRec and its position. For ids 3, 9, 7 it moves to
		/// index 1 and returns 9. With no rows, or only ids of 0 or less, it moves to index 0 and
		/// returns 0.
		/// </summary>
		private int MoveToNewMaster()
		{
			int MaxIdNormRec = 0;
			int tmpIdNormRec = 0;
			int MaxIdNormRec_index = 0;

			for (int i = 0; i < gridMaster.RecordCount; i++)
			{
				tmpIdNormRec = Convert.ToInt32(gridMaster.GetRow(i).Cells["IdNormRec"].Value);
				if (MaxIdNormRec < tmpIdNormRec)
				{
					MaxIdNormRec = tmpIdNormRec;
					MaxIdNormRec_index = i;
				}
			}

			gridMaster.MoveTo(MaxIdNormRec_index);
			return MaxIdNormRec;
		}


		/// <summary>
		/// Needs a current caption. The picker's first flag is true only when MetodOcenki equals 4.
		/// After the picker closes, if details exist and NormVyhoda is 0, a warning is shown and
		/// the method returns before focusing the detail grid.
		/// </summary>
		private void AddDetailString()
		{
			if (gridMaster.RowCount == 0) return;
			Mode = SelectPurpose.Insert;
			this.Cursor = Cursors.WaitCursor;
			ResourceManager Strings = new ResourceManager(typeof (frmRawMaterialCalc));
			AppSettingsReader config = new AppSettingsReader();
			frmRawMaterialCalc RawMaterialForm = new frmRawMaterialCalc (new _Syrie.Callback(RawCallback), 
				_Common.MetodOcenki == 4?true:false, officeEnglish,
				_Common.IdEnterprise, _Common.IdStock, _Common.MetodOcenki, true);
			RawMaterialForm.ShowDialog(this);
			if (RawMaterialForm.DialogResult == DialogResult.OK)
				MoveToNewDetail();
			if (gridDetail.RecordCount > 0)
			{
				if (Convert.ToDouble(gridMaster.GetValue("NormVyhoda")) == 0)
				{
					this.Cursor = Cursors.Default;
					MessageBox.Show
						("Введите норму выхода.", "Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}

			this.Cursor = Cursors.Default;
			gridDetail.Focus();
			RawMaterialForm.Dispose();
		}

		/// <summary>
		/// Duplicates the current string under the same caption, saves it and moves to the highest
		/// IdNormStr, which is taken to be the copy.
		/// </summary>
		private void CopyDetailString()
		{
			if (gridDetail.RowCount == 0) return;

			ds.tbNormRecString.AddtbNormRecStringRow
				(Convert.ToInt32(gridDetail.GetValue("IdNormRec")), Convert.ToInt32(gridDetail.GetValue("PNT")), Convert.ToDouble(gridDetail.GetValue("NormRash")),
				Convert.ToInt16(gridDetail.GetValue("IdPriznSyria")), Convert.ToString(gridDetail.GetValue("NameT")),
				Convert.ToString(gridDetail.GetValue("EdIz")), Convert.ToString(gridDetail.GetValue("NameSort")),
				Convert.ToByte(gridDetail.GetValue("OrdNumber")),
				Convert.ToDecimal(gridDetail.GetValue("Jirn")==System.DBNull.Value?0:gridDetail.GetValue("Jirn")),
				Convert.ToDecimal(gridDetail.GetValue("Vlajn")==System.DBNull.Value?0:gridDetail.GetValue("Vlajn")),
				Convert.ToByte(gridDetail.GetValue("KodGr")));

			ApplyDetailChanges();
			MoveToNewDetail();
			gridDetail.Focus();
		}

		/// <summary>
		/// Nothing is saved in this method; writing the deletion is left to the grid's deletion
		/// handler.
		/// </summary>
		private void DeleteDetailString()
		{
			if (gridDetail.RowCount == 0) return;
			if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			gridDetail.AllowDelete = InheritableBoolean.True;
			gridDetail.Delete();
			gridDetail.AllowDelete = InheritableBoolean.False;
			gridDetail.Focus();
		}

		/// <summary>
		/// Same scan as MoveToNewMaster over IdNormStr in the detail grid.
		/// </summary>
		private int MoveToNewDetail()
		{
			int MaxIdNormStr = 0;
			int tmpIdNormStr = 0;
			int MaxIdNormStr_index = 0;

			for (int i = 0; i < gridDetail.RecordCount; i++)
			{
				tmpIdNormStr = Convert.ToInt32(gridDetail.GetRow(i).Cells["IdNormStr"].Value);
				if (MaxIdNormStr < tmpIdNormStr)
				{
					MaxIdNormStr = tmpIdNormStr;
					MaxIdNormStr_index = i;
				}
			}

			gridDetail.MoveTo(MaxIdNormStr_index);
			return MaxIdNormStr;
		}
		//
		// gridDetail events
		//
		private void gridDetail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Unlike the master grid, plain Delete removes a row here. F4 opens the raw-material
			// picker in Edit mode whenever any detail row exists.
			switch (e.KeyCode)
			{
				case Keys.Insert:
				{
					AddDetailString();
					break;
				}
				case Keys.Delete:
				{
					DeleteDetailString();
					break;
				}
				case Keys.Return:
				{
					ApplyDetailChanges();
					break;
				}
				case Keys.F4:
				{
					if (gridDetail.RecordCount > 0)
						gridDetail_ColumnButtonClick(null, null);
					break;
				}
				case Keys.F9:
				{
					CopyDetailString();
					break;
				}
			}
		}

		/// <summary>
		/// The navigation items call the same methods as the keyboard shortcuts.
		/// </summary>
		private void RecipeNewItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddMasterString();
		}

		private void RecipeCopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			CopyMasterString();
		}

		private void RecipeDeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DeleteMasterString();
		}

		private void RawAddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddDetailString();
		}

		private void RawCopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			CopyDetailString();
		}

		private void RawDeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DeleteDetailString();
		}


		/// <summary>
		/// Also called with nulls from F4. The picker opens at the current row's PNT and, through
		/// Edit mode, rewrites that row. A current master row must exist.
		/// </summary>
		private void gridMaster_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			Mode = SelectPurpose.Edit;
			this.Cursor = Cursors.WaitCursor;
			ProductionForm ProductionForm = new ProductionForm(new ProductionForm.Callback(ProductionCallback), officeEnglish);
			ProductionForm.StartPNT = Convert.ToInt32(gridMaster.GetRow().Cells["PNT"].Value);
			ProductionForm.ShowDialog(this);
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Opens the raw-material picker in Edit mode. The callback overwrites the current detail
		/// row.
		/// </summary>
		private void gridDetail_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			Mode = SelectPurpose.Edit;
			this.Cursor = Cursors.WaitCursor;
			ResourceManager Strings = new ResourceManager(typeof (frmRawMaterialCalc));
			AppSettingsReader config = new AppSettingsReader();
			frmRawMaterialCalc RawMaterialForm = new frmRawMaterialCalc (new _Syrie.Callback(RawCallback),
				_Common.MetodOcenki == 4?true:false, officeEnglish, _Common.IdEnterprise, _Common.IdStock, 
				_Common.MetodOcenki, true);
			RawMaterialForm.ShowDialog(this);
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Closing a dropdown saves the string table at once, so a value picked there is written
		/// without pressing Enter.
		/// </summary>
		private void gridDetail_DropDownHide(object sender, Janus.Windows.GridEX.DropDownHideEventArgs e)
		{
			ApplyDetailChanges();
		}

		/// <summary>
		/// Hands over the current caption and the whole loaded detail table, then closes with OK.
		/// Closing runs NormRecipeForm_Closing, which saves pending changes. callback must be set;
		/// the select item is shown only in selection mode.
		/// </summary>
		private void HandleSelection()
		{
			if (gridMaster.GetRow() == null) return;
			callback(gridMaster.GetRow().DataRow as DataRowView, ds.tbNormRecString);
			DialogResult = DialogResult.OK; Close();
		}
		
		private void gridMaster_DoubleClick(object sender, System.EventArgs e)
		{
			if ( callback != null) HandleSelection();
		}

		private void RecipeSelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			HandleSelection();
		}

		/// <summary>
		/// Escape closes only a non-MDI window whose grids are both out of edit mode. F5 opens the
		/// same period dialog as the button.
		/// </summary>
		private void NormRecipeForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Escape:
				{
					if ( MdiParent == null && gridMaster.EditMode == EditMode.EditOff && gridDetail.EditMode == EditMode.EditOff)
						Close();
					break;
				}
				case Keys.F5:
				{
					e.Handled = true;
					DateTime tmpBeginDate = DateBegin.Value;
					DateTime tmpEndDate = DateEnd.Value;
					// On confirm, the dates are cut to midnight and the lists are reloaded through
					// the date handler.
					if (IXTEREN.WareHouse.Common.DialogBox.SelectPeriod(ref tmpBeginDate, ref tmpEndDate))
					{
						DateBegin.Value = tmpBeginDate.Date;
						DateEnd.Value = tmpEndDate.Date;
						DateBegin_CloseUp(null, null);
					}
					break;
				}
			}
		}

		private void btnSelectPeriod_Click(object sender, System.EventArgs e)
		{
			DateTime tmpBeginDate = DateBegin.Value;
			DateTime tmpEndDate = DateEnd.Value;
			if (IXTEREN.WareHouse.Common.DialogBox.SelectPeriod(ref tmpBeginDate, ref tmpEndDate))
			{
				DateBegin.Value = tmpBeginDate.Date;
				DateEnd.Value = tmpEndDate.Date;
				DateBegin_CloseUp(null, null);
			}

		}

		/// <summary>
		/// Each completed edit or deletion in either grid is written to the database at once.
		/// </summary>
		private void gridMaster_RecordUpdated(object sender, System.EventArgs e)
		{
			ApplyMasterChanges();			
		}

		private void gridMaster_RecordsDeleted(object sender, System.EventArgs e)
		{
			ApplyMasterChanges();			
		}

		private void gridDetail_RecordUpdated(object sender, System.EventArgs e)
		{
			ApplyDetailChanges();			
		}

		private void gridDetail_RecordsDeleted(object sender, System.EventArgs e)
		{
			ApplyDetailChanges();			
		}

		/// <summary>
		/// In DateDoc, typing the culture's decimal separator (for example ',') is re-sent as '.'.
		/// In other columns '.' is re-sent as the separator. The re-sent key does not match its own
		/// branch, so it passes through. With a '.' separator nothing is changed.
		/// </summary>
		private void gridMaster_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (gridMaster.CurrentColumn.Key == "DateDoc")
			{
				if (e.KeyChar.ToString() == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator
					&& System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
				{
					e.Handled = true;
					if (gridMaster.CurrentColumn.Key == "DateDoc") SendKeys.Send(".");
				}
			}
			else if (e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
			{
				e.Handled = true;
				SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			}
		}

		/// <summary>
		/// Only maps '.' to the culture's decimal separator, as in the master grid's non-date
		/// columns.
		/// </summary>
		private void gridDetail_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
			{
				e.Handled = true;
				SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			}
		}

		/// <summary>
		/// Builds a new Excel workbook through COM. Rows 1 to 8 hold the enterprise name and the
		/// current caption. Row 10 has "№" in column A and then the captions of the visible detail
		/// columns. Detail rows start at row 11. On any exception Excel is quit; on success it is
		/// made visible.
		/// </summary>
		private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			EnterpriseCard EnterpriseCard = new EnterpriseCard(ConnectionString);
			this.Cursor = Cursors.WaitCursor;

			//
			//Excel application
			//
			Excel.Range objRange;
			Excel.Application objExcel; //Объект Excel
			Excel.Workbook objBook; //Книга в Excel
			Excel.Sheets objSheets; //Страницы
			Excel.Worksheet objSheet; //Страниц

			objExcel = new Excel.ApplicationClass();
			objBook = objExcel.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
			objSheets = objBook.Worksheets;
			objSheet = (Excel.Worksheet)objSheets.get_Item(1);
			try
			{
				objSheet.Cells[1, 1] = EnterpriseCard.EnterpriseName;
				objSheet.Cells[3, 1] = "НОРМАТИВНАЯ РЕЦЕПТУРА № " + Convert.ToString(gridMaster.GetValue("NumDoc")) + " от " +
					Convert.ToDateTime(gridMaster.GetValue("DateDoc")).Date.ToShortDateString() + "г.";
				objSheet.Cells[5, 1] = "Наименование продукции: " + Convert.ToString(gridMaster.GetValue("NameT"));
				objSheet.Cells[6, 1] = "Ед.изм.: " + Convert.ToString(gridMaster.GetValue("EdIz"));
				XMLini iniFasov = new XMLini("ProductionReflection.xml");
				bool fasovHidden;
				// A missing Fasov flag reads as false, so the weight line is printed unless the
				// flag hides it.
				iniFasov.ReadBoolean("ID_" + _Common.IdEnterprise.ToString(), "Fasov", out fasovHidden, false);
				if (!fasovHidden)
					objSheet.Cells[7, 1] = "Развес: " + Convert.ToString(gridMaster.GetValue("Fasov"));
				objSheet.Cells[8, 1] = "Норма выхода: " + Convert.ToString(gridMaster.GetValue("NormVyhoda"));


				objRange = objSheet.get_Range("A1", missing);
				objRange.ColumnWidth = 5;
				objRange = objSheet.get_Range("B1", missing);
				objRange.ColumnWidth = 40;



				objSheet.Cells[10, 1] = "№ п/п";

				objRange = objSheet.get_Range(objSheet.Cells[10, 1], objSheet.Cells[10, 1]);
				objRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
				objRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
				objRange.Borders.LineStyle = Excel.XlBorderWeight.xlHairline;
				objRange.WrapText = true;

				//
				// Header
				//
				int aint = 1;
				// aint starts at 1 because column A holds the row number. With visible columns
				// Descr and EdIz, they go to B10 and C10.
				for (int i=0; i < gridDetail.RootTable.Columns.Count; i++)
				{
					if (!gridDetail.RootTable.Columns[i].Visible) continue;
					aint += 1;
					objRange = objSheet.get_Range(objSheet.Cells[10, aint], objSheet.Cells[10, aint]);
					objRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
					objRange.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
					objRange.Borders.LineStyle = Excel.XlBorderWeight.xlHairline;
					objRange.WrapText = true;
					// Only the IdPriznSyria column gets the wider width of 22.
					if (gridDetail.RootTable.Columns[i].Key == "IdPriznSyria") objRange.ColumnWidth = 22;
					objSheet.Cells[10, aint] = gridDetail.RootTable.Columns[i].Caption;
				}

				//
				// body
				//
				aint = 1;
				for (int i=0; i < gridDetail.RootTable.Columns.Count; i++)
				{
					if (!gridDetail.RootTable.Columns[i].Visible) continue;
					aint += 1;

					// Column A's number and border are rewritten for every visible column, with
					// the same result each time. Detail row j goes to sheet row 11 + j, so the
					// second row lands on row 12.
					for (int j=0; j < gridDetail.RowCount; j++)
					{
						objRange = objSheet.get_Range(objSheet.Cells[11 + j, 1], objSheet.Cells[11 + j, 1]);
						objRange.Borders.LineStyle = Excel.XlBorderWeight.xlHairline;
						objRange.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
						objSheet.Cells[11 + j, 1] = Convert.ToString(j + 1);

						objRange = objSheet.get_Range(objSheet.Cells[11 + j, aint], objSheet.Cells[11 + j, aint]);
						objRange.Borders.LineStyle = Excel.XlBorderWeight.xlHairline;
						objRange.VerticalAlignment = Excel.XlVAlign.xlVAlignTop;
						objRange.WrapText = true;
						if (gridDetail.RootTable.Columns[i].Key == "EdIz")
						{
							objRange.ColumnWidth = 5;
							objRange.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
						}						
	
						// Writes the cell's Text trimmed of trailing whitespace, not its raw
						// value.
						objSheet.Cells[11 + j, aint] = gridDetail.GetRow(j).Cells[gridDetail.RootTable.Columns[i].Key].Text.TrimEnd(new char[] {});
					}
				}
				objExcel.Visible = true;
				objExcel = null;
			}
			catch
			{
				objExcel.Quit();
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The picker's first flag is always true here. Mode is not set, so RawCallback follows the
		/// Mode left by the last add or edit action, or Insert if none has run.
		/// </summary>
		private void btPlanRawMaterial_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			frmRawMaterialCalc RawMaterialForm = new frmRawMaterialCalc (new _Syrie.Callback(RawCallback),
				true, officeEnglish,
				_Common.IdEnterprise, _Common.IdStock, _Common.MetodOcenki, true);
			RawMaterialForm.ShowDialog(this);
		}

	}
}
