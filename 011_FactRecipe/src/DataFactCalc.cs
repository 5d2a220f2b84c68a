/*
 * Loads the calculation rows for one IdRaschFactCalc, lets the user type values into rows marked
 * AllowEnter, and computes each row's Result by evaluating its formula as a generated script
 * function in the script control. On load, a stored procedure is run for the id and enterprise,
 * the table is filled, and FillNumbers assigns row numbers and AllowEnter flags. Data is then
 * cleared on rows that are not editable, the changes are saved, and the cursor is placed on an
 * editable row. Calculate works through the rows in order, so a formula can refer to the results
 * of earlier rows as $Cnn and to the public OS, DS, GP, WG and NDS fields. ApplyChanges writes
 * only Data and Result back through the adapter's update command. The grid's key handling and the
 * search buttons move the current row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using Excel = Microsoft.Office.Interop.Excel;
using DevExpress.XtraNavBar;


namespace FactRecipe
{
	public class DataFactCalc : System.Windows.Forms.Form
	{
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.Panel panelDescr;
		private System.Windows.Forms.Panel panelGrid;
		public System.Windows.Forms.Label labelNameT;
		public System.Windows.Forms.Label labelFasov;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.GridEX.GridEX grid;
		/// <summary>
		/// OS, DS, GP, NDS and WG go into every generated script as $OS, $DS, $GP, $NDS and $WG;
		/// this form never assigns them, so they stay 0 unless set from outside.
		/// </summary>
		public double OS = 0;
		public double DS = 0;
		public double GP = 0;
		public double NDS = 0;
		public double WG = 0;
		public System.Windows.Forms.Label labelGP;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label labelDS;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.Label labelOS;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Key shared by the copy procedure and the select command; it must be set before Load
		/// fires, because both read it there.
		/// </summary>
		public int IdRaschFactCalc = 0;
		/// <summary>
		/// Runs the script text that CalcFormula builds; each calculation adds code to it and then
		/// calls the function by name.
		/// </summary>
		private AxMSScriptControl.AxScriptControl sc;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Windows.Forms.ImageList imageList;
		private System.Data.SqlClient.SqlDataAdapter daDataFactCalc;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlCommand1;
		private System.Data.SqlClient.SqlCommand CopyFormulsCmd;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
		private DevExpress.XtraNavBar.NavBarGroup FindGroup;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private System.Windows.Forms.TextBox tbFind;
		private System.Windows.Forms.Button btnFindPrior;
		private System.Windows.Forms.Button btnFindNext;
		private DevExpress.XtraNavBar.NavBarItem CalculateItem;
		private DevExpress.XtraNavBar.NavBarItem CloseItem;
		private dsDataFactCalc dsDFC;

		public DataFactCalc()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataFactCalc));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.CalculateItem = new DevExpress.XtraNavBar.NavBarItem();
            this.CloseItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnFindPrior = new System.Windows.Forms.Button();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.FindGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panel = new System.Windows.Forms.Panel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.sc = new AxMSScriptControl.AxScriptControl();
            this.grid = new Janus.Windows.GridEX.GridEX();
            this.dsDFC = new FactRecipe.dsDataFactCalc();
            this.panelDescr = new System.Windows.Forms.Panel();
            this.labelGP = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelDS = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelOS = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelFasov = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelNameT = new System.Windows.Forms.Label();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.daDataFactCalc = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
            this.CopyFormulsCmd = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.panel.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDFC)).BeginInit();
            this.panelDescr.SuspendLayout();
            this.SuspendLayout();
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
            this.CloseItem});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(124, 453);
            this.navBar.SmallImages = this.imageList;
            this.navBar.TabIndex = 0;
            this.navBar.Text = "navBarControl1";
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // ActionsGroup
            // 
            this.ActionsGroup.Caption = "Действие";
            this.ActionsGroup.Expanded = true;
            this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.ActionsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.CalculateItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CloseItem)});
            this.ActionsGroup.Name = "ActionsGroup";
            // 
            // CalculateItem
            // 
            this.CalculateItem.Caption = "Рассчитать";
            this.CalculateItem.Name = "CalculateItem";
            this.CalculateItem.SmallImageIndex = 3;
            this.CalculateItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CalculateItem_LinkClicked);
            // 
            // CloseItem
            // 
            this.CloseItem.Caption = "Выход";
            this.CloseItem.Name = "CloseItem";
            this.CloseItem.SmallImageIndex = 7;
            this.CloseItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CloseItem_LinkClicked);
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
            this.btnFindNext.ImageList = this.imageList;
            this.btnFindNext.Location = new System.Drawing.Point(52, 24);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(48, 20);
            this.btnFindNext.TabIndex = 4;
            this.btnFindNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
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
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            // 
            // btnFindPrior
            // 
            this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindPrior.ImageIndex = 5;
            this.btnFindPrior.ImageList = this.imageList;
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
            this.tbFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyUp);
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
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(124, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 453);
            this.splitter.TabIndex = 1;
            this.splitter.TabStop = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.panelGrid);
            this.panel.Controls.Add(this.panelDescr);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(127, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(585, 453);
            this.panel.TabIndex = 2;
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.sc);
            this.panelGrid.Controls.Add(this.grid);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(0, 60);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(585, 393);
            this.panelGrid.TabIndex = 1;
            // 
            // sc
            // 
            this.sc.Enabled = true;
            this.sc.Location = new System.Drawing.Point(528, 168);
            this.sc.Name = "sc";
            this.sc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("sc.OcxState")));
            this.sc.Size = new System.Drawing.Size(38, 38);
            this.sc.TabIndex = 9;
            this.sc.Enter += new System.EventHandler(this.sc_Enter);
            // 
            // grid
            // 
            this.grid.DataSource = this.dsDFC.tbDataFactCalc;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.grid.DesignTimeLayout = gridEXLayout1;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.TabToNextCell;
            this.grid.GroupByBoxVisible = false;
            this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(585, 393);
            this.grid.TabIndex = 0;
            this.grid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grid_KeyPress);
            this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordUpdated);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            // 
            // dsDFC
            // 
            this.dsDFC.DataSetName = "dsDataFactCalc";
            this.dsDFC.Locale = new System.Globalization.CultureInfo("ru-RU");
            this.dsDFC.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panelDescr
            // 
            this.panelDescr.Controls.Add(this.labelGP);
            this.panelDescr.Controls.Add(this.label4);
            this.panelDescr.Controls.Add(this.labelDS);
            this.panelDescr.Controls.Add(this.label2);
            this.panelDescr.Controls.Add(this.labelOS);
            this.panelDescr.Controls.Add(this.label3);
            this.panelDescr.Controls.Add(this.labelFasov);
            this.panelDescr.Controls.Add(this.label1);
            this.panelDescr.Controls.Add(this.labelNameT);
            this.panelDescr.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelDescr.Location = new System.Drawing.Point(0, 0);
            this.panelDescr.Name = "panelDescr";
            this.panelDescr.Size = new System.Drawing.Size(585, 60);
            this.panelDescr.TabIndex = 0;
            // 
            // labelGP
            // 
            this.labelGP.BackColor = System.Drawing.SystemColors.Window;
            this.labelGP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelGP.Location = new System.Drawing.Point(472, 35);
            this.labelGP.Name = "labelGP";
            this.labelGP.Size = new System.Drawing.Size(90, 18);
            this.labelGP.TabIndex = 14;
            this.labelGP.Text = "labelGP";
            this.labelGP.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(402, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.TabIndex = 13;
            this.label4.Text = "Кол. ГП";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelDS
            // 
            this.labelDS.BackColor = System.Drawing.SystemColors.Window;
            this.labelDS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelDS.Location = new System.Drawing.Point(302, 35);
            this.labelDS.Name = "labelDS";
            this.labelDS.Size = new System.Drawing.Size(90, 18);
            this.labelDS.TabIndex = 12;
            this.labelDS.Text = "labelDS";
            this.labelDS.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(206, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(91, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Дополн. сырье";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOS
            // 
            this.labelOS.BackColor = System.Drawing.SystemColors.Window;
            this.labelOS.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelOS.Location = new System.Drawing.Point(112, 35);
            this.labelOS.Name = "labelOS";
            this.labelOS.Size = new System.Drawing.Size(90, 18);
            this.labelOS.TabIndex = 10;
            this.labelOS.Text = "labelOS";
            this.labelOS.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 16);
            this.label3.TabIndex = 9;
            this.label3.Text = "Основное сырье";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelFasov
            // 
            this.labelFasov.BackColor = System.Drawing.SystemColors.Window;
            this.labelFasov.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFasov.Location = new System.Drawing.Point(472, 8);
            this.labelFasov.Name = "labelFasov";
            this.labelFasov.Size = new System.Drawing.Size(90, 18);
            this.labelFasov.TabIndex = 4;
            this.labelFasov.Text = "labelFasov";
            this.labelFasov.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(402, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Развес";
            // 
            // labelNameT
            // 
            this.labelNameT.BackColor = System.Drawing.SystemColors.Window;
            this.labelNameT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelNameT.Location = new System.Drawing.Point(8, 8);
            this.labelNameT.Name = "labelNameT";
            this.labelNameT.Size = new System.Drawing.Size(384, 18);
            this.labelNameT.TabIndex = 1;
            this.labelNameT.Text = "labelNameT";
            this.labelNameT.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
            this.Connection.FireInfoMessageEventOnUserErrors = false;
            // 
            // daDataFactCalc
            // 
            this.daDataFactCalc.SelectCommand = this.sqlSelectCommand1;
            this.daDataFactCalc.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "tbDataFactCalc", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("IdDataFactCalc", "IdDataFactCalc"),
            new System.Data.Common.DataColumnMapping("IdRaschFactCalc", "IdRaschFactCalc"),
            new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
            new System.Data.Common.DataColumnMapping("Data", "Data"),
            new System.Data.Common.DataColumnMapping("Result", "Result"),
            new System.Data.Common.DataColumnMapping("UchInDoc", "UchInDoc"),
            new System.Data.Common.DataColumnMapping("IdOkrugl", "IdOkrugl"),
            new System.Data.Common.DataColumnMapping("IdStatFaсt", "IdStatFaсt"),
            new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan"),
            new System.Data.Common.DataColumnMapping("Expr1", "Expr1"),
            new System.Data.Common.DataColumnMapping("IdStatPlan", "IdStatPlan")})});
            this.daDataFactCalc.UpdateCommand = this.sqlCommand1;
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = resources.GetString("sqlSelectCommand1.CommandText");
            this.sqlSelectCommand1.Connection = this.Connection;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IdRaschFactCalc", System.Data.SqlDbType.Int, 4, "IdRaschFactCalc")});
            // 
            // sqlCommand1
            // 
            this.sqlCommand1.CommandText = "UPDATE tbDataFactCalc SET Data = @Data, Result = @Result WHERE (IdDataFactCalc = @" +
                "Original_IdDataFactCalc)";
            this.sqlCommand1.Connection = this.Connection;
            this.sqlCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.Float, 8, "Data"),
            new System.Data.SqlClient.SqlParameter("@Result", System.Data.SqlDbType.Float, 8, "Result"),
            new System.Data.SqlClient.SqlParameter("@Original_IdDataFactCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdDataFactCalc", System.Data.DataRowVersion.Original, null)});
            // 
            // CopyFormulsCmd
            // 
            this.CopyFormulsCmd.CommandText = "dbo.[clcCopyFormulsFact]";
            this.CopyFormulsCmd.CommandType = System.Data.CommandType.StoredProcedure;
            this.CopyFormulsCmd.Connection = this.Connection;
            this.CopyFormulsCmd.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IdRaschFactCalc", System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int)});
            // 
            // DataFactCalc
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 453);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.navBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "DataFactCalc";
            this.ShowInTaskbar = false;
            this.Text = "Расчет статей фактической калькуляции";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.DataFactCalc_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDFC)).EndInit();
            this.panelDescr.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void DataFactCalc_Load(object sender, System.EventArgs e)
		{
			// Fills both procedure parameters; the procedure runs only when the connection check
			// succeeds, and the table is filled either way.
			CopyFormulsCmd.Parameters["@IdRaschFactCalc"].Value = IdRaschFactCalc;
			CopyFormulsCmd.Parameters["@IdEnterprise"].Value = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			if (IXTEREN.WareHouse.Common._support.CheckAndOpenConnection(Connection))
				CopyFormulsCmd.ExecuteNonQuery();

			// Clearing first keeps a refill from appending duplicate rows to the typed table.
			dsDFC.tbDataFactCalc.Clear();
			daDataFactCalc.SelectCommand.Parameters["@IdRaschFactCalc"].Value = IdRaschFactCalc;
			daDataFactCalc.Fill(dsDFC.tbDataFactCalc);
			// FillNumbers must run before the loop below, which reads the AllowEnter flags it
			// sets.
			FillNumbers();
	
			grid.MoveFirst();
			grid.Col = 3;
			// Stores the first row's index so the code can step from it to the first editable row
			// after the save.
			int i = grid.Row;

			// обнуляем ячейку данных для тех записей, которые нельзя редактировать, чтобы для них считалась формула
			for (int j = 0; j < dsDFC.tbDataFactCalc.Rows.Count; j++)
				if (Convert.IsDBNull(dsDFC.tbDataFactCalc.Rows[j]["AllowEnter"]) || 
					!Convert.ToBoolean(dsDFC.tbDataFactCalc.Rows[j]["AllowEnter"]))
				{
					// Only non-null Data is overwritten, so rows whose Data is already null are
					// left as they are.
					if (!Convert.IsDBNull(dsDFC.tbDataFactCalc.Rows[j]["Data"]))
					{
						dsDFC.tbDataFactCalc.Rows[j]["Data"] = System.DBNull.Value;
					}
				}

			// Saves the cleared Data values, so later formula runs see null input for locked rows.
			ApplyChanges();

			// If the first row is locked, moves to the next row whose AllowEnter is true; if there
			// is none, the position stays where it is.
			if ( i >= 0 && (Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) || !Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value)) )
				for (int k=i+1; k< grid.RowCount; k++)
				{
					if ( !Convert.IsDBNull(grid.GetRow(k).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(k).Cells["AllowEnter"].Value) )
					{
						grid.MoveTo(k);
						break;
					}
				
				}
			
			// Called directly so the Data column's edit type matches the current row even when no
			// move happened.
			grid_SelectionChanged(null, null);
		}
	
		/// <summary>
		/// Numbers is 1-based in table order; CalcFormula builds the $Cnn names from it. AllowEnter
		/// becomes true for an empty formula or one containing %, and is otherwise left as loaded,
		/// never set to false here.
		/// </summary>
		private void FillNumbers()
		{
			string Formul = "";
			for (int i=0; i<dsDFC.tbDataFactCalc.Count;i++)
			{
				dsDFC.tbDataFactCalc[i].Numbers = i + 1;
				Formul = dsDFC.tbDataFactCalc[i].Formula;
				if ( Formul.Trim() == "" )
					dsDFC.tbDataFactCalc[i].AllowEnter = true;
				else
					//если есть символ %, то пользователь должен в это поле намеренно ввести число
					if ( Formul.IndexOf("%") != -1 )
						dsDFC.tbDataFactCalc[i].AllowEnter = true;
			}
		}
	
		/// <summary>
		/// RoundMode comes from the row's IdOkrugl, and an unknown mode returns Val unchanged.
		/// Modes 1–3 and 9 use banker's rounding: under mode 3, 125 gives Convert.ToInt32(12.5) =
		/// 12, so 120; under mode 1, 2500 gives 2000 while 1500 gives 2000.
		/// </summary>
		private double Round(int RoundMode, double Val)
		{
			double res=Val;
	
			switch(RoundMode)
			{
				case 0://без округления
					res = Val;
					break;
				case 1://до тысяч
					res = (double)(Convert.ToInt32(Val / 1000) * 1000);
					break;
				case 2://до сотен
					res = (double)(Convert.ToInt32(Val / 100) * 100);
					break;
				case 3://до десятков
					res = (double)(Convert.ToInt32(Val / 10) * 10);
					break;
				case 4://до единиц
					res = Math.Round(Val, 0);
					break;
				case 5://до десятых
					res = Math.Round(Val, 1);
					break;
				case 6://до сотых
					res = Math.Round(Val, 2);
					break;
				case 7://до тысячных
					res = Math.Round(Val, 3);
					break;
				case 8://до десятитысячных				
					res = Math.Round(Val, 4);
					break;
				case 9://до десятков	
					res = Math.Round(Val / 10, 0) * 10;
					break;
			}
			return res;
		}

		/// <summary>
		/// Any exception thrown by CalcFormula or Round stops the whole run at that row.
		/// </summary>
		private void Calculate()
		{
			if (grid.RowCount == 0 )
				return;
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;

			//обнуляем поле результата на случай, если была введена ошибочная формула
			for (int i = 0; i < dsDFC.tbDataFactCalc.Count; i++)
				dsDFC.tbDataFactCalc[i]["Result"] = System.DBNull.Value;
			
			//считаем результат
			for (int i = 0; i < dsDFC.tbDataFactCalc.Count; i++)
			{
				try
				{
					// Rows are computed in order, so row i can use the Results already computed
					// for rows 0..i-1.
					dsDFC.tbDataFactCalc[i].Result = Round(dsDFC.tbDataFactCalc[i].IdOkrugl,CalcFormula(i, dsDFC.tbDataFactCalc[i].Formula));
				}
				catch
				{
					ShowErrorRows();
					return;
				}
			}	
		}

		/// <summary>
		/// Adds a red format condition for null Result cells; each call adds one more condition to
		/// the grid.
		/// </summary>
		private void ShowErrorRows()
		{
			//добавим условие для выделения прервавших наш обработчик по ошибке объектов
			Janus.Windows.GridEX.GridEXFormatCondition cnd = new Janus.Windows.GridEX.GridEXFormatCondition
				(grid.RootTable.Columns["Result"], Janus.Windows.GridEX.ConditionOperator.IsNull, null);
			cnd.FormatStyle.ForeColor = Color.Red;
			grid.RootTable.FormatConditions.Add(cnd);
		}

		/// <summary>
		/// Builds a function that declares and assigns every variable, then returns the formula.
		/// For Index 2 with Numbers 1 and 2, the variables are $OS,$DS,$GP,$WG,$NDS,$C01,$C02, and
		/// $C01 and $C02 get the Results of rows 0 and 1.
		/// </summary>
		private double CalcFormula(int Index, string Formula)
		{
			double dblRes=0;

			ArrayList ids = new ArrayList();
			ids.Add("$OS");
			ids.Add("$DS");
			ids.Add("$GP");
			ids.Add("$WG");
			ids.Add("$NDS");
	        
			// добавляем идентификаторы $Cnn в список переменных
			for (int i = 0; i < Index; i++)
			{
				string strIndex = Convert.ToString(dsDFC.tbDataFactCalc[i]["Numbers"]);
				// Pads to two digits: Numbers 7 gives $C07 and 12 gives $C12, while 100 gives
				// $C100.
				strIndex = "$C" + (strIndex.Length == 1 ? ("0" + strIndex) : strIndex);
				if (!ids.Contains(strIndex))
					ids.Add(strIndex);
			}
			string strVar = "var ";
			string initVar = "";
			// вначале - перечень всех переменных для скрипта
			for (int i = 0; i < ids.Count; i++)
				strVar += String.Format(" {0},",(string)ids[i]);

			//инициализируем идентификаторы
			initVar += String.Format("$OS = {0};\r\n\t", OS);
			initVar += String.Format("$DS = {0};\r\n\t", DS);
			initVar += String.Format("$GP = {0};\r\n\t", GP);
			initVar += String.Format("$WG = {0};\r\n\t", WG);
			initVar += String.Format("$NDS = {0};\r\n\t", NDS);
			// теперь подставляем вместо формулы результат
			for (int i = 5; i < ids.Count; i++)
				initVar +=  String.Format("{0} = {1};\r\n\t", (string)ids[i], dsDFC.tbDataFactCalc[i-5]["Result"].ToString().Replace(",", "."));
			strVar = strVar.Remove(strVar.Length - 1, 1) + ";";

			//если формула пуста, то считаем результатом введеные данные
			if (Formula.Trim() == "")
			{
				// An empty formula uses the typed Data text as the expression; if Data is empty
				// too, the check below turns it into 0.0.
				Formula = dsDFC.tbDataFactCalc[Index]["Data"].ToString();
			}
			//присутствует знак %, то заменяем его на  Data / 100 *
			if (Formula.IndexOf("%") != -1)
			{
				// Each % becomes the row's Data as a percentage: with Data 15, "%$C01" becomes "15
				// / 100 * $C01".
				string s = String.Format("{0} / 100 * ", dsDFC.tbDataFactCalc[Index]["Data"].ToString());
				Formula = Formula.Replace("%", s);
			}
			//меняем , на .
			Formula = Formula.Replace(",", ".");
			initVar = initVar.Replace(",", ".");
			if (Formula.Trim() == "")
				Formula = "0.0";	
			// Upper-casing lets lower-case references such as $c01 or $os match the declared
			// names.
			string prog = "function func() \r\n{\r\n\t" + strVar + "\r\n\t" + initVar + "\r\n\treturn " + Formula.ToUpper()+ ";\r\n}";		

			sc.AddCode(prog);
			object[] p = new Object[0] ;
			// Run takes an empty argument array; the returned object is converted through its
			// string form.
			dblRes = Convert.ToDouble((sc.Run("func", ref p).ToString()));
			return dblRes;

		}
		
		/// <summary>
		/// Saves only when GetChanges reports pending rows; the adapter's update command writes
		/// just Data and Result, keyed by the original IdDataFactCalc.
		/// </summary>
		private void ApplyChanges()
		{
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;

			System.Data.DataTable tb;
			tb = dsDFC.tbDataFactCalc.GetChanges();
			if (tb != null && tb.Rows.Count > 0)
			{
				this.Cursor = Cursors.WaitCursor;
				try 
				{
					daDataFactCalc.Update(dsDFC.tbDataFactCalc);
				}
				catch(Exception exc)
				{
					// The cursor is reset before the message box, so it does not stay a wait
					// cursor after a failed save.
					this.Cursor = Cursors.Default;
					MessageBox.Show( "Ошибка обновления tbDataFactCalc:\n\r"+exc.Message+"\n\r\nСтроки, вызвавшие исключение, будут выделены красным.", "Ошибка БД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;					
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Marks the Data cell using the same split as FillNumbers: image 1 for an empty formula,
		/// image 2 for one with %, image 0 otherwise.
		/// </summary>
		private void grid_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			Janus.Windows.GridEX.GridEXCell cell = e.Row.Cells["Formula"];
			Janus.Windows.GridEX.GridEXCell cellData = e.Row.Cells["Data"];
			
			if ( cell.Value.ToString().Trim() == "")
				cellData.Image = (Image)imageList.Images[1];
			else
				if (cell.Value.ToString().IndexOf("%") != -1)
				cellData.Image = (Image)imageList.Images[2];
			else
				cellData.Image = (Image)imageList.Images[0];
		}

		private void CalculateItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			Calculate();
			ApplyChanges();
			grid.Focus();		
		}

		/// <summary>
		/// Up and Down skip locked rows, jumping to the nearest row whose AllowEnter is true. If
		/// none exists, the key is still marked handled and the row does not change.
		/// </summary>
		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			int i;
			switch (e.KeyCode)
			{
				case Keys.Up:
					if (grid.RowCount > 0)
						if ( grid.Row > 0 )
						{
							e.Handled = true;
							i = grid.Row;
							while (i > 0)
							{
								i--;
								if ( !Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value))
								{
									grid.MoveTo(i);
									break;
								}

							}
						}
					break;
				case Keys.Down:
					if (grid.RowCount > 0)
						if ( grid.Row < grid.RowCount-1 )
						{
							e.Handled = true;
							i = grid.Row;
							while (i < grid.RowCount-1)
							{
								i++;
								if ( !Convert.IsDBNull(grid.GetRow(i).Cells["AllowEnter"].Value) && Convert.ToBoolean(grid.GetRow(i).Cells["AllowEnter"].Value))
								{
									grid.MoveTo(i);
									break;
								}
			
							}
						}
					break;
				// Return saves at once; F4 runs the same calculate-and-save path as the Calculate
				// link.
				case Keys.Return:
					ApplyChanges();
					break;
				case Keys.F4:
					e.Handled = true;
					Calculate();
					ApplyChanges();
					break;
				case Keys.Right:
					break;
			}
		}

		/// <summary>
		/// Locks or unlocks the Data column for the selected row; a null AllowEnter counts as
		/// locked.
		/// </summary>
		private void grid_SelectionChanged(object sender, System.EventArgs e)
		{
			if ( grid.GetRow() != null && grid.GetRow().DataRow != null )
			{
				System.Data.DataRowView r = (System.Data.DataRowView)(Object)grid.GetRow().DataRow;
				bool allowEnter = Convert.ToBoolean(Convert.IsDBNull(r["AllowEnter"])?false:r["AllowEnter"]);
				if (allowEnter)
					grid.RootTable.Columns["Data"].EditType = Janus.Windows.GridEX.EditType.TextBox;
				else
					grid.RootTable.Columns["Data"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
			}
		}

		/// <summary>
		/// Searches upward from the row above the current one, matching a substring in the current
		/// column, which falls back to column 1. With the flag false, both sides are upper-cased. A
		/// message appears when nothing matches or the current row is the first.
		/// </summary>
		private void FindPrior(string Str, bool CaseSensitive)
		{

			string v = "";
			if (grid.CurrentColumn == null)
				grid.CurrentColumn = grid.RootTable.Columns[1];
			string vFind = CaseSensitive? Str.Trim(): Str.Trim().ToUpper();
			if (vFind.Length == 0)
				return;
			if (grid.RecordCount == 0 || grid.Row == 0) 
			{
				System.Windows.Forms.MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
	
			for (int i = grid.Row-1; i >= 0; i--)
			{
				v = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive)
					v = v.ToUpper();
				if (v.IndexOf(vFind) >= 0)
				{
					grid.MoveTo(i);
					return;
				}
			}
			System.Windows.Forms.MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Mirror of FindPrior going down; the boundary test uses RecordCount, while the loop runs
		/// to RowCount.
		/// </summary>
		private void FindNext(string Str, bool CaseSensitive)
		{

			string v = "";
			if (grid.CurrentColumn == null)
				grid.CurrentColumn = grid.RootTable.Columns[1];
			string vFind = CaseSensitive? Str.Trim(): Str.Trim().ToUpper();
			if (vFind.Length == 0)
				return;
			if (grid.RecordCount == 0 || grid.Row == grid.RecordCount - 1) 
			{
				System.Windows.Forms.MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
	
			for (int i = grid.Row+1; i < grid.RowCount; i++)
			{
				v = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive)
					v = v.ToUpper();
				if (v.IndexOf(vFind) >= 0)
				{
					grid.MoveTo(i);
					return;
				}
			}
			System.Windows.Forms.MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
		/// Enter in the search box runs FindNext case-insensitively and returns focus to the grid.
		/// </summary>
		private void tbFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys i = e.KeyCode;

			if(i != Keys.Return)
				return;

			e.Handled = true;
			FindNext(tbFind.Text, false);
			grid.Focus();
		}

		/// <summary>
		/// Each record committed in the grid is written to the database straight away.
		/// </summary>
		private void grid_RecordUpdated(object sender, System.EventArgs e)
		{
			ApplyChanges();
		}

		private void CloseItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			Close();
		}

		/// <summary>
		/// A typed '.' is swallowed and replaced by the culture's decimal separator through
		/// SendKeys, so a dot key works where the separator is a comma.
		/// </summary>
		private void grid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
			{
				e.Handled = true;
				SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			}
		}

		private void sc_Enter(object sender, System.EventArgs e)
		{
		
		}
	}
}
