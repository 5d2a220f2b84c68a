/*
 * Loads the plan-calculation rows for one calculation id, evaluates their formulas in row order
 * and prints a costing report. FillDataSet runs the copy procedure, fills tbDataPlanCalc and marks
 * which rows accept typed input. The Load handler then clears Data on computed rows and saves.
 * Calculation runs each row's formula through the script control, with earlier rows' Results
 * available as $Cnn variables, and writes the changes back through the adapter. The caller must
 * set OS, DS, WG, NDS, the caption labels and Sertif before calculating or printing, and must
 * supply dsRashPlanCalc for printing.
 */
namespace FactRecipe
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using System.Data;
	using System.Globalization;
	using System.Resources;

	public class DataPlanCalcForm : System.Windows.Forms.Form
	{
		private Janus.Windows.GridEX.GridEX grid;
		private System.Data.SqlClient.SqlDataAdapter daDataPlanCalc;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlCommand spCopyFormuls;
		/// <summary>
		/// Calculation id passed to the copy procedure and to the select; stays 0 when the
		/// parameterless constructor is used.
		/// </summary>
		private int IdRaschPlanCalc = 0;
		/// <summary>
		/// Certificate text; Print shows at most its first 45 characters.
		/// </summary>
		private string sSertif = "";
		public string Sertif 
		{
			get 
			{
				return sSertif;
			}
			set 
			{
				sSertif = value;
			}
		}
		public string NamePredpr = "";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imagelist;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Source of the raw-material rows that btnPrint_Click copies into the report; it is set
		/// only by the two-argument constructor, so printing needs that constructor.
		/// </summary>
		private dsCalcPlanItems dsRashPlanCalc;
		/// <summary>
		/// These four values are injected into every formula as $OS, $DS, $WG and $NDS; OS and DS
		/// also become the first report totals.
		/// </summary>
		private double dOS = 0, dDS = 0, dFasov = 0, dNDS = 0;
		/// <summary>
		/// Printed in the approval block of the report caption.
		/// </summary>
		private DateTime dDatePlanCalc;
		/// <summary>
		/// Copied from Connection after designer setup and handed to EnterpriseCard when printing.
		/// </summary>
		private string ConnectionString = null;
		public double OS
		{
			get
			{
				return dOS;
			}
			set
			{
				dOS = value;
			}
		}
		public double DS
		{
			get
			{
				return dDS;
			}
			set
			{
				dDS = value;
			}
		}
		public double WG
		{
			get
			{
				return dFasov;
			}
			set
			{
				dFasov = value;
			}
		}
		public double NDS
		{
			get
			{
				return dNDS;
			}
			set
			{
				dNDS = value;
			}
		}
		public DateTime DatePlanCalc
		{
			get
			{
				return dDatePlanCalc;
			}
			set
			{
				dDatePlanCalc = value;
			}
		}
		/// <summary>
		/// Compiles the generated func text in CalcFormula and runs it; its script settings come
		/// from the OcxState resource.
		/// </summary>
		private AxMSScriptControl.AxScriptControl sc;
		/// <summary>
		/// Holds tbDataPlanCalc as the grid's source, plus tbFactRecString and tbReportData, which
		/// are rebuilt for each print.
		/// </summary>
		private dsDataPlanCalc ds;
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnFindPrior;
		private System.Windows.Forms.TextBox tbFind;
		private DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
		private DevExpress.XtraNavBar.NavBarItem CalculateItem;
		private DevExpress.XtraNavBar.NavBarItem CloseItem;
		private DevExpress.XtraNavBar.NavBarGroup FindGroup;
		private DevExpress.XtraNavBar.NavBarItem PrintItem;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Panel panelGrid;
		/// <summary>
		/// These public labels are filled by the caller; Print reads their Text for the product,
		/// grade, yield norm and weight lines.
		/// </summary>
		public System.Windows.Forms.Label lblNameTov;
		public System.Windows.Forms.Label lblSort;
		public System.Windows.Forms.Label lblNormVyhoda;
		public System.Windows.Forms.Label lblFasov;
		private System.Windows.Forms.Label label5;
		public System.Windows.Forms.Label lblSertif;
		/// <summary>
		/// When true the printed price column takes Price, otherwise Cena.
		/// </summary>
		public bool PrecompMode = false;
		// *** frmDataPlanCalc constructors begin ***
		public DataPlanCalcForm()
		{
			// Connection only exists after InitializeComponent, which sets its string from the app
			// settings key, so the copy must come after it.
			InitializeComponent();
			ConnectionString = Connection.ConnectionString;
		}
		/// <summary>
		/// Chains to this() so that designer setup and the connection string are ready before the
		/// id and the source dataset are stored.
		/// </summary>
		public DataPlanCalcForm(int IdRaschPlanCalc, dsCalcPlanItems _dsRaschPlanCalc) : this()
		{
			this.IdRaschPlanCalc = IdRaschPlanCalc;
			dsRashPlanCalc = _dsRaschPlanCalc;
		}
		// *** frmDataPlanCalc constructors end ***

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The select joins the formula and article tables, so Formula, NameStatPlan, UchInDoc and
		/// IdOkrugl arrive with each row, but the update writes back only Data and Result. The
		/// layout makes Data the only selectable column, at position 3, with AllowEnter hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DataPlanCalcForm));
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.ds = new dsDataPlanCalc();
			this.daDataPlanCalc = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.spCopyFormuls = new System.Data.SqlClient.SqlCommand();
			this.imagelist = new System.Windows.Forms.ImageList(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.sc = new AxMSScriptControl.AxScriptControl();
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.CloseItem = new DevExpress.XtraNavBar.NavBarItem();
			this.CalculateItem = new DevExpress.XtraNavBar.NavBarItem();
			this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnFindPrior = new System.Windows.Forms.Button();
			this.tbFind = new System.Windows.Forms.TextBox();
			this.FindGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.panelCaption = new System.Windows.Forms.Panel();
			this.lblSertif = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblFasov = new System.Windows.Forms.Label();
			this.lblNormVyhoda = new System.Windows.Forms.Label();
			this.lblSort = new System.Windows.Forms.Label();
			this.lblNameTov = new System.Windows.Forms.Label();
			this.panelGrid = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.panelCaption.SuspendLayout();
			this.panelGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.DataSource = this.ds.tbDataPlanCalc;
			grid_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"Column1\"><" +
				"AllowDrag>False</AllowDrag><AllowSort>False</AllowSort><Caption>№ п/п</Caption><" +
				"DataMember>Numbers</DataMember><Key>Column1</Key><Position>0</Position><Selectab" +
				"le>False</Selectable><Width>46</Width></Column0><Column1 ID=\"Column2\"><AllowDrag" +
				">False</AllowDrag><AllowSort>False</AllowSort><Caption>Наименование статьи</Capt" +
				"ion><CellToolTip>TruncatedText</CellToolTip><DataMember>NameStatPlan</DataMember>" +
				"<Key>Column2</Key><Position>1</Position><Selectable>False</Selectable><Width>180" +
				"</Width></Column1><Column2 ID=\"Formula\"><AllowDrag>False</AllowDrag><AllowSort>" +
				"False</AllowSort><Caption>Формула</Caption><CellToolTip>TruncatedText</CellToolT" +
				"ip><DataMember>Formula</DataMember><Key>Formula</Key><Position>2</Position><Selec" +
				"table>False</Selectable><Width>207</Width></Column2><Column3 ID=\"Data\"><AllowDra" +
				"g>False</AllowDrag><AllowSort>False</AllowSort><Caption>Значение</Caption><DataMe" +
				"mber>Data</DataMember><Key>Data</Key><Position>3</Position><TextAlignment>Far</Te" +
				"xtAlignment><Width>86</Width></Column3><Column4 ID=\"Result\"><AllowDrag>False</All" +
				"owDrag><AllowSort>False</AllowSort><Caption>Результат</Caption><DataMember>Result</D" +
				"ataMember><FormatString>0.####</FormatString><Key>Result</Key><Position>4</Posit" +
				"ion><Selectable>False</Selectable><TextAlignment>Far</TextAlignment><Width>103</W" +
				"idth></Column4><Column5 ID=\"AllowEnter\"><Caption>AllowEnter</Caption><DataMember" +
				">AllowEnter</DataMember><EditType>NoEdit</EditType><Key>AllowEnter</Key><Position" +
				">5</Position><Visible>False</Visible></Column5></Columns><GroupCondition ID=\"\" />" +
				"<RowHeaderWidth>16</RowHeaderWidth><RowHeight>18</RowHeight></RootTable></GridEXLa" +
				"youtData>";
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.GridLineColor = System.Drawing.SystemColors.Control;
			this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
			this.grid.GroupByBoxVisible = false;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.RecordNavigator = true;
			this.grid.RecordNavigatorText = "Запись:|из";
			this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grid.Size = new System.Drawing.Size(670, 406);
			this.grid.TabIndex = 0;
			this.grid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grid_KeyPress);
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsDataPlanCalc";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// daDataPlanCalc
			// 
			this.daDataPlanCalc.DeleteCommand = this.sqlDeleteCommand1;
			this.daDataPlanCalc.InsertCommand = this.sqlInsertCommand1;
			this.daDataPlanCalc.SelectCommand = this.sqlSelectCommand1;
			this.daDataPlanCalc.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									 new System.Data.Common.DataTableMapping("Table", "tbDataPlanCalc", new System.Data.Common.DataColumnMapping[] {
																																																		   new System.Data.Common.DataColumnMapping("Data", "Data"),
																																																		   new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
																																																		   new System.Data.Common.DataColumnMapping("IdRaschPlanCalc", "IdRaschPlanCalc"),
																																																		   new System.Data.Common.DataColumnMapping("IdDataPlanCalc", "IdDataPlanCalc")})});
			this.daDataPlanCalc.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM dbo.tbDataPlanCalc WHERE (IdDataPlanCalc = @Original_IdDataPlanCalc)" +
				"";
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdDataPlanCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdDataPlanCalc", System.Data.DataRowVersion.Original, null));
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO dbo.tbDataPlanCalc(Data, IdFormula, IdRaschPlanCalc) VALUES (@Data, @" +
				"IdFormula, @IdRaschPlanCalc)";
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.Float, 8, "Data"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFormula", System.Data.SqlDbType.Int, 4, "IdFormula"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = @"SELECT dpc.Data, dpc.IdFormula, dpc.IdRaschPlanCalc, dpc.IdDataPlanCalc, fr.Formula, sp.NameStatPlan, fr.UchInDoc, dpc.Result, fr.IdOkrugl FROM tbDataPlanCalc dpc LEFT OUTER JOIN tbFormRaschPlanCalc fr ON dpc.IdFormula = fr.IdFormula LEFT OUTER JOIN tbStatPlan sp ON fr.IdStatPlan = sp.IdStatPlan WHERE (dpc.IdRaschPlanCalc = @IdRaschPlanCalc)";
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE tbDataPlanCalc SET Data = @Data, Result = @Result WHERE (IdDataPlanCalc = " +
				"@Original_IdDataPlanCalc)";
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.Float, 8, "Data"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Result", System.Data.SqlDbType.Float, 8, "Result"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdDataPlanCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdDataPlanCalc", System.Data.DataRowVersion.Original, null));
			// 
			// spCopyFormuls
			// 
			this.spCopyFormuls.CommandText = "dbo.[clcCopyFormuls]";
			this.spCopyFormuls.CommandType = System.Data.CommandType.StoredProcedure;
			this.spCopyFormuls.Connection = this.Connection;
			this.spCopyFormuls.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.spCopyFormuls.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4));
			this.spCopyFormuls.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int));
			// 
			// imagelist
			// 
			this.imagelist.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imagelist.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
			this.imagelist.TransparentColor = System.Drawing.Color.Silver;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Наименование";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 34);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Сорт";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(144, 34);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 3;
			this.label3.Text = "Норма выхода";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(312, 34);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 4;
			this.label4.Text = "Развес";
			// 
			// sc
			// 
			this.sc.Enabled = true;
			this.sc.Location = new System.Drawing.Point(144, 416);
			this.sc.Name = "sc";
			this.sc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("sc.OcxState")));
			this.sc.Size = new System.Drawing.Size(38, 38);
			this.sc.TabIndex = 19;
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = this.ActionsGroup;
			this.navBar.AllowDrop = true;
			this.navBar.Controls.Add(this.navBarGroupControlContainer1);
			this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																					this.ActionsGroup,
																					this.FindGroup});
			this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																				  this.CalculateItem,
																				  this.CloseItem,
																				  this.PrintItem});
			this.navBar.Location = new System.Drawing.Point(0, 0);
			this.navBar.Name = "navBar";
			this.navBar.Size = new System.Drawing.Size(124, 486);
			this.navBar.SmallImages = this.imagelist;
			this.navBar.TabIndex = 1;
			this.navBar.Text = "navBarControl1";
			this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
			// 
			// ActionsGroup
			// 
			this.ActionsGroup.Caption = "Действие";
			this.ActionsGroup.Expanded = true;
			this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
			this.ActionsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																								new DevExpress.XtraNavBar.NavBarItemLink(this.CloseItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.CalculateItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.PrintItem)});
			this.ActionsGroup.Name = "ActionsGroup";
			// 
			// CloseItem
			// 
			this.CloseItem.Caption = "Выход";
			this.CloseItem.Name = "CloseItem";
			this.CloseItem.SmallImageIndex = 7;
			this.CloseItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CloseItem_LinkClicked);
			// 
			// CalculateItem
			// 
			this.CalculateItem.Caption = "Рассчитать";
			this.CalculateItem.Name = "CalculateItem";
			this.CalculateItem.SmallImageIndex = 3;
			this.CalculateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CalculateItem_LinkClicked);
			// 
			// PrintItem
			// 
			this.PrintItem.Caption = "Печать";
			this.PrintItem.Name = "PrintItem";
			this.PrintItem.SmallImageIndex = 4;
			this.PrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PrintItem_LinkClicked);
			// 
			// navBarGroupControlContainer1
			// 
			this.navBarGroupControlContainer1.Controls.Add(this.btnFindNext);
			this.navBarGroupControlContainer1.Controls.Add(this.btnFindPrior);
			this.navBarGroupControlContainer1.Controls.Add(this.tbFind);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(102, 47);
			this.navBarGroupControlContainer1.TabIndex = 0;
			// 
			// btnFindNext
			// 
			this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFindNext.ImageIndex = 6;
			this.btnFindNext.ImageList = this.imagelist;
			this.btnFindNext.Location = new System.Drawing.Point(52, 24);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(48, 20);
			this.btnFindNext.TabIndex = 4;
			this.btnFindNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			// 
			// btnFindPrior
			// 
			this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFindPrior.ImageIndex = 5;
			this.btnFindPrior.ImageList = this.imagelist;
			this.btnFindPrior.Location = new System.Drawing.Point(2, 24);
			this.btnFindPrior.Name = "btnFindPrior";
			this.btnFindPrior.Size = new System.Drawing.Size(48, 20);
			this.btnFindPrior.TabIndex = 3;
			this.btnFindPrior.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFindPrior.Click += new System.EventHandler(this.btnFindPrior_Click);
			// 
			// tbFind
			// 
			this.tbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFind.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbFind.Location = new System.Drawing.Point(0, 0);
			this.tbFind.Name = "tbFind";
			this.tbFind.Size = new System.Drawing.Size(102, 20);
			this.tbFind.TabIndex = 2;
			this.tbFind.Text = "";
			this.tbFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyUp);
			// 
			// FindGroup
			// 
			this.FindGroup.Caption = "Поиск";
			this.FindGroup.ControlContainer = this.navBarGroupControlContainer1;
			this.FindGroup.Expanded = true;
			this.FindGroup.GroupClientHeight = 48;
			this.FindGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.FindGroup.Name = "FindGroup";
			// 
			// panelCaption
			// 
			this.panelCaption.Controls.Add(this.lblSertif);
			this.panelCaption.Controls.Add(this.label5);
			this.panelCaption.Controls.Add(this.lblFasov);
			this.panelCaption.Controls.Add(this.lblNormVyhoda);
			this.panelCaption.Controls.Add(this.lblSort);
			this.panelCaption.Controls.Add(this.lblNameTov);
			this.panelCaption.Controls.Add(this.label1);
			this.panelCaption.Controls.Add(this.label2);
			this.panelCaption.Controls.Add(this.label3);
			this.panelCaption.Controls.Add(this.label4);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(124, 0);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(670, 80);
			this.panelCaption.TabIndex = 2;
			// 
			// lblSertif
			// 
			this.lblSertif.BackColor = System.Drawing.SystemColors.Window;
			this.lblSertif.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSertif.Location = new System.Drawing.Point(96, 56);
			this.lblSertif.Name = "lblSertif";
			this.lblSertif.Size = new System.Drawing.Size(544, 19);
			this.lblSertif.TabIndex = 14;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 16);
			this.label5.TabIndex = 13;
			this.label5.Text = "Сертификат";
			// 
			// lblFasov
			// 
			this.lblFasov.BackColor = System.Drawing.SystemColors.Window;
			this.lblFasov.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblFasov.Location = new System.Drawing.Point(368, 32);
			this.lblFasov.Name = "lblFasov";
			this.lblFasov.Size = new System.Drawing.Size(64, 19);
			this.lblFasov.TabIndex = 12;
			// 
			// lblNormVyhoda
			// 
			this.lblNormVyhoda.BackColor = System.Drawing.SystemColors.Window;
			this.lblNormVyhoda.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNormVyhoda.Location = new System.Drawing.Point(232, 32);
			this.lblNormVyhoda.Name = "lblNormVyhoda";
			this.lblNormVyhoda.Size = new System.Drawing.Size(72, 19);
			this.lblNormVyhoda.TabIndex = 11;
			// 
			// lblSort
			// 
			this.lblSort.BackColor = System.Drawing.SystemColors.Window;
			this.lblSort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSort.Location = new System.Drawing.Point(96, 32);
			this.lblSort.Name = "lblSort";
			this.lblSort.Size = new System.Drawing.Size(40, 19);
			this.lblSort.TabIndex = 10;
			// 
			// lblNameTov
			// 
			this.lblNameTov.BackColor = System.Drawing.SystemColors.Window;
			this.lblNameTov.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblNameTov.Location = new System.Drawing.Point(96, 8);
			this.lblNameTov.Name = "lblNameTov";
			this.lblNameTov.Size = new System.Drawing.Size(544, 19);
			this.lblNameTov.TabIndex = 9;
			// 
			// panelGrid
			// 
			this.panelGrid.Controls.Add(this.grid);
			this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGrid.Location = new System.Drawing.Point(124, 80);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Size = new System.Drawing.Size(670, 406);
			this.panelGrid.TabIndex = 0;
			// 
			// DataPlanCalcForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(794, 486);
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.panelCaption);
			this.Controls.Add(this.navBar);
			this.Controls.Add(this.sc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DataPlanCalcForm";
			this.ShowInTaskbar = false;
			this.Text = "Данные плановой калькуляции";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.DataPlanCalc_Load);
			this.Closed += new System.EventHandler(this.DataPlanCalc_Closed);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.panelCaption.ResumeLayout(false);
			this.panelGrid.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The order matters: load rows, clear stale inputs and save them, then move the cursor to
		/// an enterable row.
		/// </summary>
		private void DataPlanCalc_Load(object sender, System.EventArgs e)
		{
			FillDataSet();
			// Column position 3 is Data in the layout, the only column the user edits.
			grid.Col = 3;
			
			// The current row is captured before the clearing loop so that the search for an
			// enterable row starts from it.
			int i = grid.Row;
			// Очищаем значения графы "Данные" 
			for (int Index = 0; Index < ds.tbDataPlanCalc.Rows.Count; Index++)
				if (!(!Convert.IsDBNull(ds.tbDataPlanCalc.Rows[Index]["AllowEnter"]) && Convert.ToBoolean(ds.tbDataPlanCalc.Rows[Index]["AllowEnter"])))
				{
					// Only rows whose AllowEnter is not true reach here; rows whose Data is
					// already null are skipped, so only rows that actually held a value are
					// touched.
					if (!Convert.IsDBNull(ds.tbDataPlanCalc.Rows[Index]["Data"]))
						ds.tbDataPlanCalc.Rows[Index]["Data"] = System.DBNull.Value;
				}
			// Persists the cleared values at once, before the user edits anything.
			Save();
			// Выбираем первую доступную строку 
			if (i >= 0 && !(!Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value)))
			{
				// Walks downward until a row with AllowEnter true is found; if none exists below,
				// the cursor stays where it was.
				while (i < grid.RowCount-1)
				{
					i++;
					if (!Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value))
					{
						grid.MoveTo(i);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Public, so a caller can reload the rows. Order of steps: the procedure first copies
		/// formula rows into the data table for this id, then the select reads them. A SqlException
		/// is shown as a message, while other exceptions propagate; the connection is closed in
		/// every case.
		/// </summary>
		public void FillDataSet()
		{
			try
			{
				// Opened explicitly because ExecuteNonQuery needs an open connection; Fill then
				// reuses it.
				IXTEREN.WareHouse.Common._support.CheckAndOpenConnection(Connection);
				// Копируем формулы из таблицы формул в таблицу данных
				spCopyFormuls.Parameters["@IdRaschPlanCalc"].Value = IdRaschPlanCalc;
				spCopyFormuls.Parameters["@IdEnterprise"].Value = IXTEREN.WareHouse.Common._Common.IdEnterprise;
				spCopyFormuls.ExecuteNonQuery();
				// Emptied before Fill so that a repeated call reloads the rows rather than adding
				// to them.
				ds.tbDataPlanCalc.Clear();
				daDataPlanCalc.SelectCommand.Parameters["@IdRaschPlanCalc"].Value = IdRaschPlanCalc;
				daDataPlanCalc.Fill(ds);
				// Numbers and AllowEnter are not in the select, so they must be computed after
				// every Fill.
				FillNumbers();
				// Called directly so that the Data column's edit type matches the current row
				// after a reload, without waiting for a selection event.
				grid_SelectionChanged(null,null);
			}
			catch (SqlException E)
			{
				IXTEREN.WareHouse.Common._MessageBox.MessageError(E.Message);
			}
			finally
			{
				IXTEREN.WareHouse.Common._support.CloseConnection(Connection);
			}
		}

		// Заполнение порядковых номеров строк
		private void FillNumbers()
		{
			// Numbers run 1..n in table order, and CalcFormula builds the $Cnn names from them.
			// AllowEnter is set true for a blank formula or one containing %; otherwise it is left
			// as loaded, which readers treat as false. Example: "" and "%$C03" are enterable,
			// "$C01+$C02" is not.
			string Fr = "";
			for (int i = 0; i < ds.tbDataPlanCalc.Count; i ++)
			{
				ds.tbDataPlanCalc[i].Numbers = i + 1;
				Fr = ds.tbDataPlanCalc[i].Formula;
				if (Fr.Trim() == "") ds.tbDataPlanCalc[i].AllowEnter = true;
				else if (Fr.IndexOf("%") != -1) ds.tbDataPlanCalc[i].AllowEnter = true;
			}
		}

		/// <summary>
		/// EditType belongs to the whole column, so it is reset every time the current row changes.
		/// A DBNull AllowEnter counts as not editable.
		/// </summary>
		private void grid_SelectionChanged(object sender, System.EventArgs e)
		{
			if (grid.GetRow() != null && grid.GetRow().DataRow != null)
			{
				DataRowView dataView = (DataRowView) grid.GetRow().DataRow;
				bool bAllowEnter = Convert.ToBoolean(Convert.IsDBNull(dataView["AllowEnter"]) ? false : dataView["AllowEnter"]);
				if (bAllowEnter)
					grid.RootTable.Columns["Data"].EditType = Janus.Windows.GridEX.EditType.TextBox;
				else grid.RootTable.Columns["Data"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
			}
		}

		/// <summary>
		/// Picks the Data cell icon by the same rule FillNumbers uses for AllowEnter: image 1 for a
		/// blank formula, image 2 for a percent formula, image 0 for a computed row.
		/// </summary>
		private void grid_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			Janus.Windows.GridEX.GridEXCell cellFormul = e.Row.Cells["Formula"];
			Janus.Windows.GridEX.GridEXCell cellData = e.Row.Cells["Data"];
			if (cellFormul.Value.ToString().Trim() == "")
				cellData.Image = imagelist.Images[1];
			else if (cellFormul.Value.ToString().IndexOf("%") != -1)
				cellData.Image = imagelist.Images[2];
			else cellData.Image = imagelist.Images[0];
		}

		// Сохранение данных
		private void Save()
		{
			System.Data.DataTable dtDif;
			dtDif = ds.tbDataPlanCalc.GetChanges();
			if(dtDif != null)
			{ 
				daDataPlanCalc.Update(dtDif);
				ds.tbDataPlanCalc.AcceptChanges();
			}
		}

		/// <summary>
		/// Saves on close, so typed Data is kept even when no calculation was run.
		/// </summary>
		private void DataPlanCalc_Closed(object sender, System.EventArgs e)
		{
			Save();
		}

		// округление (Val - округляемое значение, RoundMode - режим округления)
		private double Round(int RoundMode, double Val)
		{
			double Res = Val;
			switch(RoundMode)
			{
				case 0:
					Res = Val;
					break;
				case 1:
					Res = Convert.ToDouble(Convert.ToInt32(Val/1000) * 1000);
					break;

				case 2:
					// Example: 1351 / 100 = 13.51, which rounds to 14 and gives 1400.
					Res = Convert.ToDouble(Convert.ToInt32(Val/100) * 100);
					break;

				case 3:
					Res = Convert.ToDouble(Convert.ToInt32(Val/10) * 10);
					break;

				case 4:
					Res = Math.Round(Val, 0);
					break;

				case 5:
					Res = Math.Round(Val, 1);
					break;

				case 6:
					Res = Math.Round(Val, 2);
					break;

				case 7:
					Res = Math.Round(Val, 3);
					break;

				case 8:
					Res = Math.Round(Val, 4);
					break;

				case 9:
					// Math.Round also rounds halves to even by default. Example: 1235 / 10 =
					// 123.5, which rounds to 124 and gives 1240, while 1225 gives 1220.
					Res = Math.Round(Val/10, 0) * 10;
					break;
			}
			return Res;
		}

		// Вычисляем результат
		private void tbCalc_Click(object sender, System.EventArgs e)
		{
			dsDataPlanCalc.tbDataPlanCalcDataTable dtDataPlanCalc = ds.tbDataPlanCalc;
			bool Err = false;

			// All Results are reset first, so after a failure the failing row and every row below
			// it are left with no Result.
			for(int i = 0; i < dtDataPlanCalc.Count; i ++)
				ds.tbDataPlanCalc[i]["Result"] = DBNull.Value;

			for(int i = 0; i < dtDataPlanCalc.Count; i ++)
				try
				{
					// IdOkrugl from the formula table picks the rounding mode for this row.
					dtDataPlanCalc[i].Result = Round(dtDataPlanCalc[i].IdOkrugl, CalcFormula(i, dtDataPlanCalc[i].Formula)); 
					// Drops the error highlighting from an earlier failed run once a row
					// evaluates.
					grid.RootTable.FormatConditions.Clear();
				}
				catch
				{
					ShowErrorRows();
					Err = true;
					break;
				}
			if (!Err) 
			{ 
				// Holds only rows changed since the last AcceptChanges, here the Results just
				// written.
				System.Data.DataTable dtDif = ds.tbDataPlanCalc.GetChanges();
				if (dtDif != null) 
				{
					daDataPlanCalc.Update(dtDif);
					dtDif.Dispose();
				}
				PrintItem.Enabled = true;
			} else
				PrintItem.Enabled = false;
		}

		// Выделение программно жирным шрифтом и красным цветом
		private void ShowErrorRows()
		{
			// Adds a format condition that compares Result with null and shows matching rows bold
			// and red; after a failed run these are the rows from the failure downward.
			Janus.Windows.GridEX.GridEXFormatCondition gfc;
			gfc = new Janus.Windows.GridEX.GridEXFormatCondition(grid.RootTable.Columns["Result"],Janus.Windows.GridEX.ConditionOperator.Equal, null);	
			gfc.FormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			gfc.FormatStyle.ForeColor = System.Drawing.Color.Red;
			grid.RootTable.FormatConditions.Add(gfc);
		}

		// Вычисляем результат по формуле
		private double CalcFormula(int Index, string Formula)
		{
			double Res = 0;
			System.Collections.ArrayList al = new ArrayList();
			al.Add("$OS");
			al.Add("$DS");
			al.Add("$WG");
			al.Add("$NDS");
			for(int i = 0; i < Index; i ++)
			{
				string strNext = Convert.ToString(ds.tbDataPlanCalc[i]["Numbers"]);
				// Numbers are padded to two digits: 1 gives $C01 and 12 gives $C12, while 100 and
				// above are not padded.
				strNext = "$C" + ((strNext.Length == 1) ? "0" + strNext : strNext);
				if (!al.Contains(strNext)) al.Add(strNext);
			}
			// задаем переменные
			string str = "var ";
			for(int i = 0; i < al.Count; i ++)
				str += string.Format(" {0},", al[i].ToString());
		
			// задаем значения ОС, ДС и Развеса
			string strCals = "";
			// String.Format writes the current culture's decimal separator, for example "10,5"
			// under ru-RU; the Replace further down turns it into "10.5".
			strCals += string.Format("$OS = {0};\r\n\t", OS);
			strCals += string.Format("$DS = {0};\r\n\t", DS);
			strCals += string.Format("$WG = {0};\r\n\t", WG);
			strCals += string.Format("$NDS = {0};\r\n\t", NDS);
		
			// задаем значения $Cxx
			for(int i = 4; i < al.Count; i ++)
				strCals += string.Format("{0} = {1};\r\n\t", al[i].ToString(), ds.tbDataPlanCalc[i - 4]["Result"].ToString().Replace(",", "."));
			
			// Swaps the trailing comma for a semicolon: "var  $OS, $DS," becomes "var  $OS, $DS;".
			str = str.Remove(str.Length - 1, 1) + ";";
			// если формула не задана, подставляем данные
			if (Formula.Trim() == "")
			{
				// A row with no formula returns its own typed Data.
				Formula = ds.tbDataPlanCalc[Index]["Data"].ToString();
			}
			if (Formula.IndexOf("%") != -1)
			{
				// если задан процент, пересчитываем с учетом начального значения
				string StrPercent = String.Format("{0} / 100 * ", ds.tbDataPlanCalc[Index]["Data"].ToString());
				// Example: Data 15 and formula "%$C03" become "15 / 100 * $C03".
				Formula = Formula.Replace("%", StrPercent);
			}
			// Decimal commas become dots, which is the separator the generated script text uses.
			Formula = Formula.Replace(",", ".");
			strCals = strCals.Replace(",", ".");
			// A blank formula with empty Data returns 0.0 rather than an empty return statement.
			if (Formula.Trim() == "") Formula = "0.0";
			// ToUpper lets formulas reference variables in any case, for example "$c01" becomes
			// "$C01".
			string strFunc = "function func() \r\n{\r\n\t" + str + "\r\n\t" + strCals + "\r\n\treturn " + Formula.ToUpper() + ";\r\n}";
			sc.AddCode(strFunc); 
			object[] objParams = new object[0];
			Res = Convert.ToDouble(sc.Run("func", ref objParams).ToString());
			return Res;
		}

		/// <summary>
		/// Public entry so a caller can print without the nav bar.
		/// </summary>
		public void PrintReport()
		{
			btnPrint_Click(null, null);
		}

		/// <summary>
		/// Rebuilds both report tables from scratch. Each source row's name is joined with its
		/// grade; TrimEnd with an empty array strips trailing whitespace. Report rows start with
		/// the raw-material totals OS, DS and OS+DS, followed by every plan row marked UchInDoc;
		/// only percent rows carry their Data as Percent.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			ds.tbFactRecString.Clear();
			for(int i = 0; i < dsRashPlanCalc.tbFactRecString.Count; i++)
			{
				string NameTov = dsRashPlanCalc.tbFactRecString[i].NameT.TrimEnd(new char[]{}) + " " + 
					dsRashPlanCalc.tbFactRecString[i].NameSort.TrimEnd(new char[]{});

				// Загружаем строки в датасет
				ds.tbFactRecString.LoadDataRow(new object[]{NameTov, dsRashPlanCalc.tbFactRecString[i].NameSort, dsRashPlanCalc.tbFactRecString[i].Rash, 
																   dsRashPlanCalc.tbFactRecString[i].NamePriznSyria.ToString(), dsRashPlanCalc.tbFactRecString[i].Cena,
																   dsRashPlanCalc.tbFactRecString[i].PriznakCalcWater, dsRashPlanCalc.tbFactRecString[i].Summ, 
																   dsRashPlanCalc.tbFactRecString[i].RashSUchVyh, dsRashPlanCalc.tbFactRecString[i].Price}, false);

			}
			ds.tbReportData.Clear();
			ds.tbReportData.LoadDataRow(new object[]{-1, "Всего основного сырья", OS, DBNull.Value}, false);
			ds.tbReportData.LoadDataRow(new object[]{-1, "Всего дополнительного сырья", DS, DBNull.Value}, false);
			ds.tbReportData.LoadDataRow(new object[]{-1, "Итого сырья", OS + DS, DBNull.Value}, false);
			for (int i = 0; i < ds.tbDataPlanCalc.Count; i++)
			{
				if (ds.tbDataPlanCalc[i].UchInDoc)
					ds.tbReportData.LoadDataRow(new object[]{-1, ds.tbDataPlanCalc[i].NameStatPlan, ds.tbDataPlanCalc[i].Result,
																ds.tbDataPlanCalc[i].Formula.IndexOf("%") != -1 ? ds.tbDataPlanCalc[i]["Data"] : System.DBNull.Value}, false);
			}

			for (int i = 0; i < ds.tbReportData.Count; i++)
			{
				// Renumbers 1..n across the totals and plan rows. Example: two UchInDoc rows give
				// rows 1 to 5.
				ds.tbReportData[i].Numbers = i + 1;
			}
			// LoadDataRow with false leaves rows Added; accepting marks the whole dataset
			// unchanged before printing.
			ds.AcceptChanges();
			Print();
		}

		private void sc_Enter(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Lays out bands page by page. A caption band of 250 units comes first, then a 30-unit
		/// column header and one 20-unit row per raw material. After those come the report rows and
		/// a footer of signature lines. Section y positions are relative to their band's top.
		/// </summary>
		private void Print()
		{
			this.Cursor = Cursors.WaitCursor;
			IXTEREN.WareHouse.Common.EnterpriseCard ec = new IXTEREN.WareHouse.Common.EnterpriseCard(ConnectionString);

			IXTEREN.WareHouse.Common.SimpleReport.Page page;
			IXTEREN.WareHouse.Common.SimpleReport.Band band;
			IXTEREN.WareHouse.Common.SimpleReport.Section sect;


			int captionHeight = 250;
			int descrCaptionHeight = 100;
			int descrDetailHeight = 30;
			int detailHeight = 20;
			int detailCount = ds.tbFactRecString.Rows.Count;

			IXTEREN.WareHouse.Common.SimpleReport report = new IXTEREN.WareHouse.Common.SimpleReport();

			// Printable width is the page bounds minus the side margins; for example, 827 wide
			// with 100 on each side leaves 627.
			int pageWidth = report.printDocument.DefaultPageSettings.Bounds.Width -  
							report.printDocument.DefaultPageSettings.Margins.Left - report.printDocument.DefaultPageSettings.Margins.Right;
			int pageHeight = report.printDocument.DefaultPageSettings.Bounds.Height - report.printDocument.DefaultPageSettings.Margins.Top -  
							 report.printDocument.DefaultPageSettings.Margins.Bottom;

			int height = 0;

			int topPosition = report.printDocument.DefaultPageSettings.Margins.Top;

			page = new IXTEREN.WareHouse.Common.SimpleReport.Page("Page");
			band = new IXTEREN.WareHouse.Common.SimpleReport.Band("Caption", topPosition, captionHeight, IXTEREN.WareHouse.Common.SimpleReport.BandKind.Caption);
			// Название предприятия
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 0, pageWidth / 2, 20, ec.EnterpriseName, false);
			band.Add(sect);


			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left + pageWidth / 2 + 100, 0, pageWidth / 2, 20, "УТВЕРЖДАЮ:", false);
			band.Add(sect);


			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left + pageWidth / 2 + 100, 20, pageWidth / 2, 20, "Руководитель предприятия:", false);
			band.Add(sect);

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left + pageWidth / 2 + 100, 60, pageWidth / 2 - 150, 20, "подпись, ф.и.о.", false);
			sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Top;
			sect.format.Alignment = StringAlignment.Center;
			sect.TopBorder = true;
			band.Add(sect);

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left + pageWidth / 2 + 100, 75, pageWidth / 2, 20, "Дата: " + DatePlanCalc.ToShortDateString() + "г.", false);
			band.Add(sect);
			
			// Калькуляция
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 100, pageWidth, 20, "КАЛЬКУЛЯЦИЯ ОТПУСКНОЙ ЦЕНЫ", false);
			sect.format.Alignment = StringAlignment.Center;
			sect.font = new Font("Arial", 10, FontStyle.Bold);
			band.Add(sect);

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 120, pageWidth, 20, "на " + lblNameTov.Text.TrimEnd(new char[]{}) + " " + lblSort.Text.TrimEnd(new char[]{}), false);
			sect.format.Alignment = StringAlignment.Center;
			band.Add(sect);
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 140, pageWidth, 20, "Техническая документация (ГОСТ, ТУ и т.д.): " + 
				Sertif.Substring(0, Sertif.Length > 45 ? 45 : Sertif.Length), false);
			sect.format.Alignment = StringAlignment.Center;
			band.Add(sect);
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 160, pageWidth, 20, "Норма выхода: " + lblNormVyhoda.Text, false);
			sect.format.Alignment = StringAlignment.Center;
			band.Add(sect);
			// Reads the Fasov flag under the section "ID_" plus the enterprise id, defaulting to
			// false; when true the weight line prints empty.
			IXTEREN.WareHouse.Common.XMLini config = new IXTEREN.WareHouse.Common.XMLini("ProductionReflection.xml");
			bool bFasov;
			config.ReadBoolean("ID_" + IXTEREN.WareHouse.Common._Common.IdEnterprise.ToString(), "Fasov", out bFasov,false);
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 180, pageWidth, 20, bFasov ? "" :
				"Развес: " + lblFasov.Text, false);
			sect.format.Alignment = StringAlignment.Center;
			band.Add(sect);
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("Predpr", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 200, pageWidth, 20, "Калькуляционная единица: " + 
				IXTEREN.WareHouse.Common._Common.ValueCalcEd.ToString() + " " + IXTEREN.WareHouse.Common._Common.EdIz.TrimEnd(new char[]{}), false);
			sect.format.Alignment = StringAlignment.Center;
			band.Add(sect);
			page.Add(band);
			
			height += captionHeight;
			topPosition += captionHeight;


			band = new IXTEREN.WareHouse.Common.SimpleReport.Band("Caption", topPosition, descrDetailHeight, IXTEREN.WareHouse.Common.SimpleReport.BandKind.DescriptionCaption);
			// With IdEdRasch above zero the name column narrows to 300 to make room for the "with
			// yield" column. The same test in the detail loop keeps cells under their headers.
			if (IXTEREN.WareHouse.Common._Common.IdEdRasch > 0)
			{
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left, 0, 300, descrDetailHeight, "Наименование статьи затрат", true);
				sect.format.Alignment = StringAlignment.Center;
				sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
				band.Add(sect);

				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 300, 0, 100, descrDetailHeight, "Норма", true);
				sect.format.Alignment = StringAlignment.Center;
				sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
				band.Add(sect);

				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 400, 0, 100, descrDetailHeight, "Расх. с уч. вых.", true);
				sect.format.Alignment = StringAlignment.Center;
				sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
				band.Add(sect);
			}
			else
			{
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left, 0, 400, descrDetailHeight, "Наименование статьи затрат", true);
				sect.format.Alignment = StringAlignment.Center;
				sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
				band.Add(sect);

				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 400, 0, 100, descrDetailHeight, "Норма", true);
				sect.format.Alignment = StringAlignment.Center;
				sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
				band.Add(sect);
			}

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
				report.printDocument.DefaultPageSettings.Margins.Left + 500, 0, 100, descrDetailHeight, "Цена", true);
			sect.format.Alignment = StringAlignment.Center;
			sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
			band.Add(sect);

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
				report.printDocument.DefaultPageSettings.Margins.Left + 600, 0, 100, descrDetailHeight, "Сумма", true);
			sect.format.Alignment = StringAlignment.Center;
			sect.vert_al = IXTEREN.WareHouse.Common.SimpleReport.VertAlignment.VA_Middle;
			band.Add(sect);
			page.Add(band);
			
			height += descrDetailHeight;
			topPosition += descrDetailHeight;


			for (int i = 0; i < ds.tbFactRecString.Rows.Count; i++)
			{
				// Checked before each row, so a page is closed once the accumulated height reaches
				// pageHeight. The first page's count already includes the caption and header.
				if (height >= pageHeight)
				{
					report.report.Add(page);
					page = new IXTEREN.WareHouse.Common.SimpleReport.Page("Page");
					topPosition = report.printDocument.DefaultPageSettings.Margins.Top;
					height = 0;
				}
				band = new IXTEREN.WareHouse.Common.SimpleReport.Band("Detail", topPosition, detailHeight, IXTEREN.WareHouse.Common.SimpleReport.BandKind.Detail);
				if (IXTEREN.WareHouse.Common._Common.IdEdRasch > 0)
				{
					sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
						report.printDocument.DefaultPageSettings.Margins.Left, 0, 300, detailHeight, ds.tbFactRecString[i].NameT.TrimEnd(new char[]{}), true);
					band.Add(sect);
					sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
						report.printDocument.DefaultPageSettings.Margins.Left + 300, 0, 100, detailHeight, ds.tbFactRecString[i].Rash.ToString("0.0000"), true);
					sect.format.Alignment = StringAlignment.Far;
					band.Add(sect);
					sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
						report.printDocument.DefaultPageSettings.Margins.Left + 400, 0, 100, detailHeight, ds.tbFactRecString[i].RashSUchVyh.ToString("0.0000"), true);
					sect.format.Alignment = StringAlignment.Far;
					band.Add(sect);
				}
				else
				{
					sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
						report.printDocument.DefaultPageSettings.Margins.Left, 0, 400, detailHeight, ds.tbFactRecString[i].NameT.TrimEnd(new char[]{}), true);
					band.Add(sect);
					sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
						report.printDocument.DefaultPageSettings.Margins.Left + 400, 0, 100, detailHeight, ds.tbFactRecString[i].Rash.ToString("0.0000"), true);
					sect.format.Alignment = StringAlignment.Far;
					band.Add(sect);
				}
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 500, 0, 100, detailHeight, 
					PrecompMode ? ds.tbFactRecString[i].Price.ToString("0.00") : ds.tbFactRecString[i].Cena.ToString("0.00"), true);
				sect.format.Alignment = StringAlignment.Far;
				band.Add(sect);
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 600, 0, 100, detailHeight, ds.tbFactRecString[i].Summ.ToString("0.00"), true);
				sect.format.Alignment = StringAlignment.Far;
				band.Add(sect);
				page.Add(band);
			
				height += detailHeight;
				topPosition += detailHeight;
			}

			for (int i = 0; i < ds.tbReportData.Rows.Count; i++)
			{
				if (height >= pageHeight)
				{
					report.report.Add(page);
					page = new IXTEREN.WareHouse.Common.SimpleReport.Page("Page");
					topPosition = report.printDocument.DefaultPageSettings.Margins.Top;
					height = 0;
				}
				band = new IXTEREN.WareHouse.Common.SimpleReport.Band("Detail", topPosition, descrDetailHeight, IXTEREN.WareHouse.Common.SimpleReport.BandKind.Detail);
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrDetail", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left, 0, 450, detailHeight, 
					Convert.ToString(i + 1) + ". " + ds.tbReportData[i].NameStatPlan.TrimEnd(new char[]{}),	false);
				sect.format.FormatFlags = StringFormatFlags.NoWrap;
				sect.LeftBorder = true;
				band.Add(sect);
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 500, 0, 100, detailHeight, 
					ds.tbReportData[i].Percent == 0 ? "" : ds.tbReportData[i].Percent.ToString(), false);
				sect.format.Alignment = StringAlignment.Far;
				band.Add(sect);
				sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("DescrCaption", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Cell,
					report.printDocument.DefaultPageSettings.Margins.Left + 600, 0, 100, detailHeight, 
					ds.tbReportData[i].Result == 0 ? "" : ds.tbReportData[i].Result.ToString("0.00"), false);
				sect.RightBorder = true;
				sect.format.Alignment = StringAlignment.Far;
				band.Add(sect);
				page.Add(band);
				height += detailHeight;
				// After a row fills the page, the new page is counted as already holding one
				// detail row, and topPosition restarts at the top margin.
				if (height >= pageHeight)
				{
					report.report.Add(page);
					page = new IXTEREN.WareHouse.Common.SimpleReport.Page("Page");
					topPosition = report.printDocument.DefaultPageSettings.Margins.Top;
					height = detailHeight;
				}
				else
				{
					topPosition += detailHeight;
				}
			}
			// The footer needs descrCaptionHeight more room. Example: with pageHeight 900 and
			// height 820, 920 is not below 900, so the footer moves to a new page.
			if (!(height < pageHeight && height + descrCaptionHeight < pageHeight))
			{
				report.report.Add(page);
				page = new IXTEREN.WareHouse.Common.SimpleReport.Page("Page");
				topPosition = report.printDocument.DefaultPageSettings.Margins.Top;
			}
			band = new IXTEREN.WareHouse.Common.SimpleReport.Band("Footer", topPosition, descrDetailHeight, IXTEREN.WareHouse.Common.SimpleReport.BandKind.Footer);
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("FooterDetail", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 0, 700, 30, 
				"Выпуск продукции в отчетном периоде план ___________ факт __________",	false);
			sect.TopBorder = true;
			band.Add(sect);
			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("FooterDetail", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 30, pageWidth, 20, 
				"Главный экономист ___________________________ (подпись, Ф.И.О.)",	false);
			band.Add(sect);

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("FooterDetail", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 50, pageWidth, 20, 
				"Главный бухгалтер ___________________________ (подпись, Ф.И.О.)",	false);
			band.Add(sect);
			band.Add(sect);

			sect = new IXTEREN.WareHouse.Common.SimpleReport.Section("FooterDetail", IXTEREN.WareHouse.Common.SimpleReport.SectionKind.Text,
				report.printDocument.DefaultPageSettings.Margins.Left, 70, pageWidth, 20, 
				"Технолог ___________________________ (подпись, Ф.И.О.)",	false);
			band.Add(sect);
			page.Add(band);

			// The last page is added only here; the cursor is restored after the preview dialog
			// closes.
			report.report.Add(page);
			report.ShowDialog(this.Owner);
			this.Cursor = Cursors.Default;
		}

		private void reportDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
		}

		private void reportDoc_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
		}

		// Переход по строкам, доступным для ввода
		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int i;
			switch(e.KeyCode)
			{
				// Вверх
				case Keys.Up:
					// Если итемы существуют и курсор стоит не на первом итеме, то обработать клавишу
					if ((grid.RowCount > 0) && (grid.Row > 0))
					{	
						e.Handled= true;
						// Находим предыдущий итем
						i = grid.Row;
						while (i > 0)
						{
							i--;
							if (!Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value))
							{
								grid.MoveTo(i);
								break;
							}
						}
					}
					break;
				// Вниз
				case Keys.Down:
					if  ((grid.RowCount > 0) && (grid.Row != grid.RowCount-1))
					{	
						e.Handled= true;
						// Находим следующий итем
						i = grid.Row;
						while (i < grid.RowCount-1)
						{
							i++;
							if (!Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value))
							{
								grid.MoveTo(i);
								break;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// Runs the calculation, then returns focus to the grid so the arrow-key navigation above
		/// applies.
		/// </summary>
		private void CalculateItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			tbCalc_Click(null, null);
			grid.Focus();
		}

		private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			PrintReport();
			grid.Focus();
		}

		/// <summary>
		/// Searches upward from the row above the current one, in the current column, or column 1
		/// when none is set. It matches substrings, uppercasing both sides when case-insensitive,
		/// and does not wrap. A blank search does nothing, and a search from the first row reports
		/// completion at once.
		/// </summary>
		private void FindPrior(string Str, bool CaseSensitive)
		{
			if (grid.CurrentColumn == null) grid.CurrentColumn = grid.RootTable.Columns[1];
			string StrSearch = CaseSensitive ? Str.Trim() : Str.Trim().ToUpper();
			string StrView = "";
			if (StrSearch.Length == 0) return;
			if ((grid.RecordCount == 0) || (grid.Row == 0)) 
			{
				MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			for (int i = grid.Row - 1; i >= 0; i--)
			{
				StrView = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive) StrView = StrView.ToUpper();
				if (StrView.IndexOf(StrSearch) >= 0) 
				{
					grid.MoveTo(i);
					return;
				}
			}
			MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Mirror of FindPrior, searching downward from the row below the current one and reporting
		/// completion when the last row is reached without a match.
		/// </summary>
		private void FindNext(string Str, bool CaseSensitive)
		{
			if (grid.CurrentColumn == null) grid.CurrentColumn = grid.RootTable.Columns[1];
			string StrSearch = CaseSensitive ? Str.Trim() : Str.Trim().ToUpper();
			string StrView = "";
			if (StrSearch.Length == 0) return;
			if ((grid.RecordCount == 0) || (grid.Row == grid.RecordCount - 1))
			{
				MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			for (int i = grid.Row + 1; i < grid.RowCount; i ++)
			{
				StrView = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive) StrView = StrView.ToUpper();
				if (StrView.IndexOf(StrSearch) >= 0) 
				{
					grid.MoveTo(i);
					return;
				}
			}	
			MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void btnFindPrior_Click(object sender, System.EventArgs e)
		{
			FindPrior(tbFind.Text, false);
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			FindNext(tbFind.Text, false);
		}

		/// <summary>
		/// Wired to the search box's KeyDown; Enter searches forward and hands focus back to the
		/// grid.
		/// </summary>
		private void tbFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys key = e.KeyCode;

			switch (key)
			{
				case Keys.Return:
				{
					e.Handled = true;
					FindNext(tbFind.Text, false);
					grid.Focus();
					break;
				}
			}
		}

		private void CloseItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			Close();
		}

		// Замена точки на десятичный разделитель
		private void grid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '.' && NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
			{
				e.Handled = true;
				System.Windows.Forms.SendKeys.Send(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			}
		}
	}
}
