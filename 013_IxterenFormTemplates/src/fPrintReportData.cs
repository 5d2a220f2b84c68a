/*
 * A base Windows Forms window for printing price-register reports. Subclasses supply the loading,
 * the goods query and the report methods. The left navigation bar holds the date range, the
 * report-type radio buttons and a raw-material tree. Checking rbListAvrPrise builds tbGoods and
 * tbSelectedGoods and hands the tree, tbGoods, the dates and the getGoods callback to
 * buildTreeRawMaterial. The Select button then copies either the current goods row or the chosen
 * tree node into tbSelectedGoods. The createCodes methods turn those rows into comma-separated
 * code lists for the subclass reports.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WareHouseTree.TreeRawMaterial;
using Fenrator.Common;
using IXTEREN.WareHouse.Settings;

namespace Ixteren.FormTemplates
{
	public abstract class fPrintReportData : System.Windows.Forms.Form
	{
		/// <summary>
		/// The four code lists are filled by the createCodes methods. Each method resets only the
		/// lists it writes, so any other list keeps its earlier value.
		/// </summary>
		protected System.String codesGroups = "";
		protected System.String codesSubGroups = "";
		protected System.String codesAssortments = "";
		protected System.String codesGoods = "";
		protected System.Int32 enterpriseId;
		protected System.Int32 manufactureTypeId;
		protected System.Int32 warehouseId;
		protected System.String enterprise;
		protected System.String warehouse;
        protected System.String XmlFileName;
		/// <summary>
		/// Currency manager over tbGoods, set only in rbListAvrPrise_CheckedChanged.
		/// ibSelect_LinkClicked reads its Position and Current to find the goods row to copy.
		/// </summary>
		protected System.Windows.Forms.CurrencyManager cm;
		/// <summary>
		/// Set true by the Enter events of gridGoods and of the form itself, and false by the
		/// tree's Enter event. It decides whether Select copies a goods row or a tree node.
		/// </summary>
		protected System.Boolean gridGoodsFocus = false;
		/// <summary>
		/// The level (1 to 4) of the rows now held in tbSelectedGoods. It starts at 0, so the first
		/// selection always clears the table and sets the column visibility.
		/// </summary>
		protected System.Int32 modeSelectedGoods;
		protected System.String conStr;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;
		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
		private System.Windows.Forms.Label lEndDate;
		private System.Windows.Forms.Label lStartDate;
		protected System.Windows.Forms.DateTimePicker cbStartDate;
		protected System.Windows.Forms.DateTimePicker cbEndDate;
		private System.Windows.Forms.GroupBox grbReportType;
		protected System.Windows.Forms.RadioButton rbListAvrPrise;
		protected System.Windows.Forms.RadioButton rbListArrivedGoods;
        private System.Windows.Forms.TreeView treeView1;
		private Janus.Windows.GridEX.GridEX gridGoods;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.Panel panel3;
		private Janus.Windows.GridEX.GridEX gridPrintGoods;
		private DevExpress.XtraNavBar.NavBarItem ibPrint;
		private DevExpress.XtraNavBar.NavBarItem ibSelect;
		private DevExpress.XtraNavBar.NavBarGroup navBarOper;
		private DevExpress.XtraNavBar.NavBarGroup navBarTree;
		/// <summary>
		/// tbGoods stays null until rbListAvrPrise is first checked. The change handler uses that
		/// null to tell whether there is anything to clear.
		/// </summary>
		protected System.Data.DataTable tbGoods;
		protected System.Data.DataTable tbSelectedGoods;
		protected System.ComponentModel.Container components;

		public fPrintReportData()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // When ChbJirn or ChbVlajn is set in the settings, the matching column of the goods
            // grid is hidden.
            getSettings settings = IXTEREN.WareHouse.Settings.getSettings.GetInstance();
            if (settings.ChbJirn)
            {
                gridGoods.RootTable.Columns["colJirn"].Visible = false;
            }

            if (settings.ChbVlajn)
            {
                gridGoods.RootTable.Columns["colVlajn"].Visible = false;
            }
		}

        /// <summary>
        /// Chains to the parameterless constructor so every control exists before the dates and the
        /// captions are assigned.
        /// </summary>
        protected fPrintReportData(System.DateTime startDate, System.DateTime endDate, System.String conStr, System.Int32 enterpriseId, System.Int32 warehouseId, System.Int32 manufactureTypeId, System.String XmlFileName, System.Int32 formType):this()
		{
			cbStartDate.Value = startDate;
			cbEndDate.Value = endDate;
            this.XmlFileName = XmlFileName;
			this.conStr = conStr;
			this.enterpriseId = enterpriseId;
			this.warehouseId = warehouseId;
			this.manufactureTypeId = manufactureTypeId;
			
			this.conStr = conStr;

			// Resolves the enterprise and warehouse ids into the enterprise and warehouse strings
			// through out parameters, using the connection string just stored.
			dataBaseConnect.getEnterprise(enterpriseId, out enterprise, this.conStr);
			dataBaseConnect.getWarehouse(warehouseId, out warehouse, this.conStr);
			setTitles(formType);
		}

		/// <summary>
		/// formType 0 gives arrival-price register captions, and 1 gives weighted-average price
		/// captions. Any other value leaves the designer radio texts and the form title unchanged.
		/// </summary>
		private void setTitles(System.Int32 formType)
		{
			if(formType == 0)
			{
				this.Text = "Реестр цен поступления";
				rbListArrivedGoods.Text = "Реестр цен поступления по складу";
				rbListAvrPrise.Text = "Реестр цен поступления по наименованию сырья";
			}				
			else if (formType == 1)
			{
				this.Text = "Реестр средневзвешенных цен";
				rbListArrivedGoods.Text = "Реестр средневзвешенных цен по складу";
				rbListAvrPrise.Text = "Реестр средневзвешенных цен по наименованию сырья";
			}
		}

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
		/// The Load handler is wired in InitializeComponent. getGoods is passed as a delegate to
		/// the tree builder, which calls it with group, subgroup and assortment codes.
		/// </summary>
		protected abstract void fPrintDoc_Load(object sender, System.EventArgs e);		
        protected abstract void listAllArrivedGoodsByGroupReport();		
        protected abstract void listAllArrivedGoodsReport();		
        protected abstract void listByGoodsReport();
        protected abstract void getGoods(System.Int32 code_gr, System.Int32 code_subgr, System.Int32 code_assortment);

		/// <summary>
		/// Binds the grid column keys to tbGoods column names, so these names must match those
		/// created in buildStructOfTbGoods.
		/// </summary>
		private void mapTbGoodsToGridGoods()
		{
			gridGoods.DataSource = tbGoods;
			gridGoods.RootTable.Columns["colNameT"].DataMember = "NAMET";
			gridGoods.RootTable.Columns["colSort"].DataMember = "SORT";
			gridGoods.RootTable.Columns["colVlajn"].DataMember = "VLAJN";
			gridGoods.RootTable.Columns["colJirn"].DataMember = "JIRN";
		}

		/// <summary>
		/// Binds the print grid to the columns of the table returned by
		/// dataTablesReport.buildStructOfTbSelectedGoods. Each NAME_ column named here must exist
		/// in it.
		/// </summary>
		private void mapTbSelectedGoodsToGrid()
		{
			gridPrintGoods.DataSource = tbSelectedGoods;
			gridPrintGoods.RootTable.Columns["colGroup"].DataMember = "NAME_GR";
			gridPrintGoods.RootTable.Columns["colSubGr"].DataMember = "NAME_SUBGR";
			gridPrintGoods.RootTable.Columns["colAssortment"].DataMember = "NAME_ASSORTMENT";
			gridPrintGoods.RootTable.Columns["colItem"].DataMember = "NAME_ITEM";
			gridPrintGoods.RootTable.Columns["colItemSort"].DataMember = "NAME_SORT";
			gridPrintGoods.RootTable.Columns["colItemVlajn"].DataMember = "NAME_VLAJN";
			gridPrintGoods.RootTable.Columns["colItemJirn"].DataMember = "NAME_JIRN";
		}		
		
		/// <summary>
		/// Designer layout: the navigation bar is docked left, with gridGoods above gridPrintGoods
		/// on the right. ibSelect and the tree group start hidden and rbListArrivedGoods starts
		/// checked, until rbListAvrPrise_CheckedChanged shows them.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fPrintReportData));
            Janus.Windows.GridEX.GridEXLayout gridGoods_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridPrintGoods_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.panel1 = new System.Windows.Forms.Panel();
            this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.lEndDate = new System.Windows.Forms.Label();
            this.lStartDate = new System.Windows.Forms.Label();
            this.cbStartDate = new System.Windows.Forms.DateTimePicker();
            this.cbEndDate = new System.Windows.Forms.DateTimePicker();
            this.grbReportType = new System.Windows.Forms.GroupBox();
            this.rbListAvrPrise = new System.Windows.Forms.RadioButton();
            this.rbListArrivedGoods = new System.Windows.Forms.RadioButton();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.navBarOper = new DevExpress.XtraNavBar.NavBarGroup();
            this.ibSelect = new DevExpress.XtraNavBar.NavBarItem();
            this.ibPrint = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarTree = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridGoods = new Janus.Windows.GridEX.GridEX();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.gridPrintGoods = new Janus.Windows.GridEX.GridEX();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            this.navBarControl1.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.grbReportType.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridGoods)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrintGoods)).BeginInit();
            this.SuspendLayout();

            //
            // panel1
            //
            this.panel1.Controls.Add(this.navBarControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 461);
            this.panel1.TabIndex = 0;

            //
            // navBarControl1
            //
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.AllowDrop = true;
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarControl1.Controls.Add(this.navBarGroupControlContainer2);
            this.navBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
                                this.navBarGroup1,
                                this.navBarOper,
                                this.navBarTree});
            this.navBarControl1.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
                                this.ibPrint,
                                this.ibSelect});
            this.navBarControl1.Location = new System.Drawing.Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.Size = new System.Drawing.Size(200, 461);
            this.navBarControl1.TabIndex = 0;
            this.navBarControl1.Text = "navBarControl1";
            this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            this.navBarControl1.Click += new System.EventHandler(this.navBarControl1_Click);

            //
            // navBarGroup1
            //
            this.navBarGroup1.Caption = "Параметры";
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupClientHeight = 166;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup1.Name = "navBarGroup1";

            //
            // navBarGroupControlContainer1
            //
            this.navBarGroupControlContainer1.Controls.Add(this.lEndDate);
            this.navBarGroupControlContainer1.Controls.Add(this.lStartDate);
            this.navBarGroupControlContainer1.Controls.Add(this.cbStartDate);
            this.navBarGroupControlContainer1.Controls.Add(this.cbEndDate);
            this.navBarGroupControlContainer1.Controls.Add(this.grbReportType);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(178, 166);
            this.navBarGroupControlContainer1.TabIndex = 0;

            //
            // lEndDate
            //
            this.lEndDate.BackColor = System.Drawing.Color.Transparent;
            this.lEndDate.Location = new System.Drawing.Point(5, 31);
            this.lEndDate.Name = "lEndDate";
            this.lEndDate.Size = new System.Drawing.Size(24, 16);
            this.lEndDate.TabIndex = 9;
            this.lEndDate.Text = "ПО";

            //
            // lStartDate
            //
            this.lStartDate.BackColor = System.Drawing.Color.Transparent;
            this.lStartDate.Location = new System.Drawing.Point(5, 7);
            this.lStartDate.Name = "lStartDate";
            this.lStartDate.Size = new System.Drawing.Size(16, 16);
            this.lStartDate.TabIndex = 8;
            this.lStartDate.Text = "С";

            //
            // cbStartDate
            //
            this.cbStartDate.Location = new System.Drawing.Point(29, 7);
            this.cbStartDate.Name = "cbStartDate";
            this.cbStartDate.Size = new System.Drawing.Size(128, 20);
            this.cbStartDate.TabIndex = 6;

            //
            // cbEndDate
            //
            this.cbEndDate.Location = new System.Drawing.Point(29, 31);
            this.cbEndDate.Name = "cbEndDate";
            this.cbEndDate.Size = new System.Drawing.Size(128, 20);
            this.cbEndDate.TabIndex = 7;

            //
            // grbReportType
            //
            this.grbReportType.BackColor = System.Drawing.Color.Transparent;
            this.grbReportType.Controls.Add(this.rbListAvrPrise);
            this.grbReportType.Controls.Add(this.rbListArrivedGoods);
            this.grbReportType.Location = new System.Drawing.Point(0, 56);
            this.grbReportType.Name = "grbReportType";
            this.grbReportType.Size = new System.Drawing.Size(176, 104);
            this.grbReportType.TabIndex = 5;
            this.grbReportType.TabStop = false;
            this.grbReportType.Text = "Выберите тип реестра";

            //
            // rbListAvrPrise
            //
            this.rbListAvrPrise.BackColor = System.Drawing.Color.Transparent;
            this.rbListAvrPrise.Location = new System.Drawing.Point(8, 56);
            this.rbListAvrPrise.Name = "rbListAvrPrise";
            this.rbListAvrPrise.Size = new System.Drawing.Size(160, 48);
            this.rbListAvrPrise.TabIndex = 1;
            this.rbListAvrPrise.Text = "Реестр средневзвешенных цен по наименованию сырья";
            this.rbListAvrPrise.CheckedChanged += new System.EventHandler(this.rbListAvrPrise_CheckedChanged);

            //
            // rbListArrivedGoods
            //
            this.rbListArrivedGoods.BackColor = System.Drawing.Color.Transparent;
            this.rbListArrivedGoods.Checked = true;
            this.rbListArrivedGoods.Location = new System.Drawing.Point(8, 16);
            this.rbListArrivedGoods.Name = "rbListArrivedGoods";
            this.rbListArrivedGoods.Size = new System.Drawing.Size(160, 40);
            this.rbListArrivedGoods.TabIndex = 0;
            this.rbListArrivedGoods.TabStop = true;
            this.rbListArrivedGoods.Text = "Реестр средневзвешенных цен по складу";

            //
            // navBarGroupControlContainer2
            //
            this.navBarGroupControlContainer2.Controls.Add(this.treeView1);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(178, 261);
            this.navBarGroupControlContainer2.TabIndex = 1;

            //
            // treeView1
            //
            this.treeView1.ImageIndex = -1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size(176, 256);
            this.treeView1.TabIndex = 0;
            this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);

            //
            // navBarOper
            //
            this.navBarOper.Caption = "Операции";
            this.navBarOper.Expanded = true;
            this.navBarOper.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
            this.navBarOper.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
                                new DevExpress.XtraNavBar.NavBarItemLink(this.ibSelect),
                                new DevExpress.XtraNavBar.NavBarItemLink(this.ibPrint)});
            this.navBarOper.Name = "navBarOper";

            //
            // ibSelect
            //
            this.ibSelect.Caption = "Выбрать";
            this.ibSelect.Name = "ibSelect";
            this.ibSelect.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibSelect.SmallImage")));
            this.ibSelect.Visible = false;
            this.ibSelect.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibSelect_LinkClicked);

            //
            // ibPrint
            //
            this.ibPrint.Caption = "Печать";
            this.ibPrint.Name = "ibPrint";
            this.ibPrint.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibPrint.SmallImage")));
            this.ibPrint.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibPrint_LinkClicked);

            //
            // navBarTree
            //
            this.navBarTree.Caption = "Сырьё";
            this.navBarTree.ControlContainer = this.navBarGroupControlContainer2;
            this.navBarTree.Expanded = true;
            this.navBarTree.GroupClientHeight = 262;
            this.navBarTree.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarTree.Name = "navBarTree";
            this.navBarTree.Visible = false;

            //
            // splitter1
            //
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(8, 461);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;

            //
            // panel2
            //
            this.panel2.Controls.Add(this.gridGoods);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(208, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(504, 160);
            this.panel2.TabIndex = 2;

            //
            // gridGoods
            //
            gridGoods_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"colNa" +
                "meT\"><Caption>Наименование</Caption><Key>colNameT</Key><Position>0</Position><W" +
                "idth>122</Width></Column0><Column1 ID=\"colSort\"><Caption>Сорт</Caption><Key>col" +
                "Sort</Key><Position>1</Position><Width>103</Width></Column1><Column2 ID=\"colVlaj" +
                "n\"><Caption>Влажн.</Caption><Key>colVlajn</Key><Position>2</Position></Column2>" +
                "<Column3 ID=\"colJirn\"><Caption>Жирн.</Caption><Key>colJirn</Key><Position>3</Po" +
                "sition></Column3><Column4 ID=\"checkColumn\"><Key>checkColumn</Key><Position>4</P" +
                "osition><Visible>False</Visible></Column4></Columns><GroupCondition ID=\"\" /></R" +
                "ootTable></GridEXLayoutData>";
            this.gridGoods.DesignTimeLayout = gridGoods_DesignTimeLayout;
            this.gridGoods.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridGoods.GroupByBoxVisible = false;
            this.gridGoods.Location = new System.Drawing.Point(0, 0);
            this.gridGoods.Name = "gridGoods";
            this.gridGoods.Size = new System.Drawing.Size(504, 160);
            this.gridGoods.TabIndex = 0;
            this.gridGoods.Enter += new System.EventHandler(this.gridGoods_Enter);

            //
            // splitter2
            //
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(208, 160);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(504, 3);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;

            //
            // panel3
            //
            this.panel3.Controls.Add(this.gridPrintGoods);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(208, 163);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(504, 298);
            this.panel3.TabIndex = 4;

            //
            // gridPrintGoods
            //
            gridPrintGoods_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"colG" +
                "roup\"><Caption>Группа</Caption><Key>colGroup</Key><Position>0</Position><W" +
                "idth>160</Width></Column0><Column1 ID=\"colSubGr\"><Caption>Подгруппа</Caption><K" +
                "ey>colSubGr</Key><Position>1</Position><Width>160</Width></Column1><Column2 ID=" +
                "\"colAssortment\"><Caption>Вид</Caption><Key>colAssortment</Key><Position>2</Posi" +
                "tion><Width>160</Width></Column2><Column3 ID=\"colItem\"><Caption>Наименование</C" +
                "aption><Key>colItem</Key><Position>3</Position><Width>150</Width></Column3><Colu" +
                "mn4 ID=\"colItemSort\"><Caption>СОРТ</Caption><Key>colItemSort</Key><Position>4</P" +
                "osition><Width>50</Width></Column4><Column5 ID=\"colItemVlajn\"><Caption>Влажн.</C" +
                "aption><Key>colItemVlajn</Key><Position>5</Position><Width>70</Width></Column5><C" +
                "olumn6 ID=\"colItemJirn\"><Caption>Жирн.</Caption><Key>colItemJirn</Key><Position>" +
                "6</Position><Width>70</Width></Column6></Columns><GroupCondition ID=\"\" /></RootTa" +
                "ble></GridEXLayoutData>";
            this.gridPrintGoods.DesignTimeLayout = gridPrintGoods_DesignTimeLayout;
            this.gridPrintGoods.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridPrintGoods.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridPrintGoods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPrintGoods.GroupByBoxVisible = false;
            this.gridPrintGoods.Location = new System.Drawing.Point(0, 0);
            this.gridPrintGoods.Name = "gridPrintGoods";
            this.gridPrintGoods.Size = new System.Drawing.Size(504, 298);
            this.gridPrintGoods.TabIndex = 0;

            //
            // fPrintReportData
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 461);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "fPrintReportData";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fPrintDoc_Load);
            this.Enter += new System.EventHandler(this.gridGoods_Enter);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            this.navBarControl1.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.grbReportType.ResumeLayout(false);
            this.navBarGroupControlContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridGoods)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPrintGoods)).EndInit();
            this.ResumeLayout(false);
        }

		/// <summary>
		/// Joins CODE_GR of every group-level row (ID '1'). Two rows with codes 5 and 7 give "5,7";
		/// no such rows give an empty string.
		/// </summary>
		protected void createCodesGroupsParameter()
		{
			codesGroups = "";
			// ID is compared as a string, hence the quotes in the filter; the rows come back in
			// table order.
			DataRow[] rows = tbSelectedGoods.Select("ID = '1'");
			for (int i = 0; i < rows.Length; i++)
			{
				if (i > 0)
					codesGroups = codesGroups + ",";
				codesGroups = codesGroups + rows[i]["CODE_GR"];
			}
		}

		/// <summary>
		/// Builds parallel lists from subgroup-level rows, so position i in each list belongs to
		/// the same row. Rows (group 5, subgroup 2) and (group 5, subgroup 3) give codesGroups
		/// "5,5" and codesSubGroups "2,3".
		/// </summary>
		protected void createCodesSubGroupsParameter()
		{
			codesSubGroups = "";
			codesGroups = "";
			DataRow[] rows = tbSelectedGoods.Select("ID = '2'");
			for (int i = 0; i < rows.Length; i++)
			{
				if (i > 0)
				{
					codesSubGroups = codesSubGroups + ",";
					codesGroups = codesGroups + ",";
				}
				codesSubGroups = codesSubGroups + rows[i]["CODE_SUBGR"];
				codesGroups = codesGroups + rows[i]["CODE_GR"];
			}
		}

		/// <summary>
		/// Same parallel scheme for assortment-level rows (ID '3'), adding CODE_ASSORTMENT as a
		/// third list.
		/// </summary>
		protected void createCodesAssortmentsParameter()
		{
			codesSubGroups = "";
			codesGroups = "";
			codesAssortments = "";
			DataRow[] rows = tbSelectedGoods.Select("ID = '3'");
			for (int i = 0; i < rows.Length; i++)
			{
				if (i > 0)
				{
					codesSubGroups = codesSubGroups + ",";
				    codesGroups = codesGroups + ",";
					codesAssortments = codesAssortments + ",";
				}
				codesSubGroups = codesSubGroups + rows[i]["CODE_SUBGR"];
				codesGroups = codesGroups + rows[i]["CODE_GR"];
				codesAssortments = codesAssortments + rows[i]["CODE_ASSORTMENT"];
			}
		}

		/// <summary>
		/// Same parallel scheme for single goods (ID '4'), with codesGoods taken from PNT.
		/// </summary>
		protected void createGoodsParameter()
		{
			codesSubGroups = "";
			codesGroups = "";
			codesAssortments = "";
			codesGoods = "";
			DataRow[] rows = tbSelectedGoods.Select("ID = '4'");
			for (int i = 0; i < rows.Length; i++)
			{
				if (i > 0)
				{
					codesSubGroups = codesSubGroups + ",";
					codesGroups = codesGroups + ",";
					codesAssortments = codesAssortments + ",";
					codesGoods = codesGoods + ",";
				}
				codesSubGroups = codesSubGroups + rows[i]["CODE_SUBGR"];
				codesGroups = codesGroups + rows[i]["CODE_GR"];
				codesAssortments = codesAssortments + rows[i]["CODE_ASSORTMENT"];
				codesGoods = codesGoods + rows[i]["PNT"];
			}
		}

		/// <summary>
		/// Copies the row under cm into tbSelectedGoods as an ID '4' row, with the group names left
		/// blank. There is no duplicate check, so choosing the same good twice adds two rows.
		/// </summary>
		private void copyGoodsToSelectedTable()
		{
			DataRowView rowView = (DataRowView)cm.Current;
			DataRow row = tbSelectedGoods.NewRow();
			row["ID"] = "4";
			row["CODE_GR"] = rowView["CODE_GR"];
			row["CODE_SUBGR"] = rowView["CODE_SUBGR"];
			row["CODE_ASSORTMENT"] = rowView["CODE_ASSORTMENT"];
			row["NAME_GR"] = "";
			row["NAME_SUBGR"] = "";
			row["NAME_ASSORTMENT"] = "";
			// "pnt", "NameT" and the other mixed-case names resolve to PNT, NAMET and so on.
			// DataColumnCollection falls back to a case-insensitive match when no exact name
			// exists.
			row["PNT"] = rowView["pnt"];
			row["NAME_ITEM"] = rowView["NameT"];
			row["NAME_SORT"] = rowView["Sort"];
			row["NAME_VLAJN"] = rowView["Vlajn"];
			row["NAME_JIRN"] = rowView["Jirn"];
			tbSelectedGoods.Rows.Add(row);
		}

		/// <summary>
		/// Keeps tbSelectedGoods to one level at a time. A different mode clears the table and
		/// shows only that level's columns; the same mode returns at once, so rows accumulate.
		/// Picking a subgroup after two groups, for example, discards the two group rows.
		/// </summary>
		private void hideSelectedGoodsGridColumns(System.Int32 mode)
		{
			if (modeSelectedGoods != mode)
			{
				modeSelectedGoods = mode;
				tbSelectedGoods.Clear();
			}			
			else return;

			// Mode 4 shows the item, sort and two measure columns, while modes 1 to 3 each show
			// one name column. Any other mode still clears the table but leaves the columns as
			// they were.
			switch(mode)
			{
				case 1:
					gridPrintGoods.RootTable.Columns["colGroup"].Visible = true;
					gridPrintGoods.RootTable.Columns["colSubGr"].Visible = false;
					gridPrintGoods.RootTable.Columns["colAssortment"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItem"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemSort"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemVlajn"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemJirn"].Visible = false;
					break;
				case 2:
					gridPrintGoods.RootTable.Columns["colGroup"].Visible = false;
					gridPrintGoods.RootTable.Columns["colSubGr"].Visible = true;
					gridPrintGoods.RootTable.Columns["colAssortment"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItem"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemSort"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemVlajn"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemJirn"].Visible = false;
					break;
				case 3:
					gridPrintGoods.RootTable.Columns["colGroup"].Visible = false;
					gridPrintGoods.RootTable.Columns["colSubGr"].Visible = false;
					gridPrintGoods.RootTable.Columns["colAssortment"].Visible = true;
					gridPrintGoods.RootTable.Columns["colItem"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemSort"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemVlajn"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItemJirn"].Visible = false;
					break;
				case 4:
					gridPrintGoods.RootTable.Columns["colGroup"].Visible = false;
					gridPrintGoods.RootTable.Columns["colSubGr"].Visible = false;
					gridPrintGoods.RootTable.Columns["colAssortment"].Visible = false;
					gridPrintGoods.RootTable.Columns["colItem"].Visible = true;
					gridPrintGoods.RootTable.Columns["colItemSort"].Visible = true;
					gridPrintGoods.RootTable.Columns["colItemVlajn"].Visible = true;
					gridPrintGoods.RootTable.Columns["colItemJirn"].Visible = true;
					break;
			}
		}				

		/// <summary>
		/// Runs on both checking and unchecking of rbListAvrPrise. Any existing goods, selections
		/// and tree nodes are cleared before the state is rebuilt or hidden.
		/// </summary>
		protected void rbListAvrPrise_CheckedChanged(object sender, System.EventArgs e)
		{
			if (tbGoods != null)
			{
				tbGoods.Rows.Clear();
				tbSelectedGoods.Clear();
				treeView1.Nodes.Clear();
				gridGoods.Visible = false;
				gridPrintGoods.Visible = false;
			}				

			if (rbListAvrPrise.Checked)
			{
				ibSelect.Visible = true;				
				navBarTree.Visible = true;
				gridGoods.Visible = true;
				gridPrintGoods.Visible = true;
				// Each check creates a fresh tbGoods, so the binding and the tree are set up again
				// against the new table.
				buildStructOfTbGoods();
				mapTbGoodsToGridGoods();
				gridGoods.DataSource = tbGoods;
				new buildTreeRawMaterial(XmlFileName, treeView1, tbGoods, 
						cbStartDate.Value, cbEndDate.Value, new buildTreeAbstarct.getGoods(getGoods));
				gridGoods.Visible = true;
				// cm must point at the new tbGoods; otherwise Select would read positions from the
				// discarded table.
				cm = (CurrencyManager)this.BindingContext[tbGoods];
				// A fresh selection table is created, so earlier selections do not survive
				// switching report types.
				tbSelectedGoods = dataTablesReport.buildStructOfTbSelectedGoods();
				mapTbSelectedGoodsToGrid();
				gridPrintGoods.DataSource = tbSelectedGoods;
				cm = (CurrencyManager)this.BindingContext[tbGoods];
			}
			else
			{
				ibSelect.Visible = false;
				navBarTree.Visible = false;
			}
		}

		/// <summary>
		/// The four code columns are Int32 and the four display columns are read-only. SELECT
		/// defaults to false, so new rows start unchecked.
		/// </summary>
		private void buildStructOfTbGoods()
		{
			tbGoods = new DataTable("tbGoods");
			DataColumn column = new DataColumn();
			column.DataType = System.Type.GetType("System.Int32");
			column.ColumnName = "CODE_GR";
			column.ReadOnly = false;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Int32");
			column.ColumnName = "CODE_SUBGR";
			column.ReadOnly = false;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Int32");
			column.ColumnName = "CODE_ASSORTMENT";
			column.ReadOnly = false;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Int32");
			column.ColumnName = "PNT";
			column.ReadOnly = false;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "NAMET";
			column.ReadOnly = true;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "SORT";
			column.ReadOnly = true;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Decimal");
			column.ColumnName = "VLAJN";
			column.ReadOnly = true;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Decimal");
			column.ColumnName = "JIRN";
			column.ReadOnly = true;
			column.Unique = false;
			tbGoods.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Boolean");
			column.ColumnName = "SELECT";
			column.ReadOnly = false;
			column.Unique = false;
			column.DefaultValue = false;
			tbGoods.Columns.Add(column);
		}

		private void navBarControl1_Click(object sender, System.EventArgs e)
		{
		
		}

		protected void gridGoods_Enter(object sender, System.EventArgs e)
		{
			gridGoodsFocus = true;
		}

		protected void treeView1_Enter(object sender, System.EventArgs e)
		{
			gridGoodsFocus = false;
		}

		/// <summary>
		/// With rbListAvrPrise checked, the by-name (group) report is printed; otherwise the
		/// by-warehouse report is printed.
		/// </summary>
		private void ibPrint_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			if (rbListAvrPrise.Checked)
				listAllArrivedGoodsByGroupReport();
			else
				listAllArrivedGoodsReport();
		}

		/// <summary>
		/// The source follows the last focused control: the current goods row when the grid had
		/// focus, otherwise the selected tree node.
		/// </summary>
		private void ibSelect_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DataRow row = null;
			if (gridGoodsFocus)
			{
				// A negative position means tbGoods has no current row, so nothing is added.
				if (cm.Position < 0)
					return;
				hideSelectedGoodsGridColumns(4);
				copyGoodsToSelectedTable();
			}
			else
			{
				TreeNodeDescription node = 
					(TreeNodeDescription)treeView1.SelectedNode;
				if (node != null)
				{
					row = tbSelectedGoods.NewRow();
					// Tree levels 1, 2 and 3 map to selection IDs "1", "2" and "3" (group,
					// subgroup and assortment). A level 1 row also stores the node's CodeSubGr.
					if(node.Level == 1)
					{
						hideSelectedGoodsGridColumns(1);
						row["ID"] = "1";
						row["CODE_GR"] = node.CodeGr;
						row["CODE_SUBGR"] = node.CodeSubGr;
						row["NAME_GR"] = node.Text;
						row["NAME_SUBGR"] = "";
						row["NAME_ASSORTMENT"] = "";
					}

					if(node.Level == 2)
					{
						hideSelectedGoodsGridColumns(2);
						row["ID"] = "2";
						row["CODE_GR"] = node.CodeGr;
						row["CODE_SUBGR"] = node.CodeSubGr;
						row["NAME_GR"] = "";
						row["NAME_ASSORTMENT"] = "";
						row["NAME_SUBGR"] = node.Text;
					}
					
					if(node.Level == 3)
					{
						hideSelectedGoodsGridColumns(3);
						row["ID"] = "3";
						row["CODE_GR"] = node.CodeGr;
						row["CODE_SUBGR"] = node.CodeSubGr;
						row["CODE_ASSORTMENT"] = node.CodeAssortment;
						row["NAME_GR"] = "";
						row["NAME_SUBGR"] = "";
						row["NAME_ASSORTMENT"] =node.Text;
					}

					// Tree selections carry no item data, so the item columns are blanked before
					// the row is added.
					row["NAME_ITEM"] = "";
					row["NAME_SORT"] = "";
					row["NAME_VLAJN"] = "";
					row["NAME_JIRN"] = "";

					tbSelectedGoods.Rows.Add(row);
				}
			}
		}
	}
}
