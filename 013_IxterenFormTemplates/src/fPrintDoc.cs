/*
 * Serves as an abstract base form for price-of-arrival reports. The user picks a date range and a
 * report type, browses a tree of raw materials and a goods grid, and collects a selection before
 * printing. The constructor fills the dates and looks up the enterprise and warehouse names.
 * Checking the second report type rebuilds tbGoods, binds both grids and has the tree builder fill
 * treeView1, passing the subclass's getGoods as a callback. The select button copies either the
 * focused tree node or the current goods row into tbSelectedGoods, keeping all rows at one level
 * (1 to 4). The createCodes methods then flatten those rows into comma lists, and the print button
 * dispatches to the subclass report methods.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using Fenrator.Common;

namespace Ixteren.FormTemplates
{
	/// <summary>
	/// Subclasses supply the load handler, the report builders and getGoods. The base keeps the
	/// selection state, grid mappings and the comma-list parameters that those methods read.
	/// </summary>
	public  abstract class fPrintDoc : Form
	{
		private System.Windows.Forms.GroupBox grbReportType;
		protected System.Windows.Forms.RadioButton  rbListArrivedGoods;
		protected System.Windows.Forms.RadioButton  rbListAvrPrise;
		protected System.Windows.Forms.DateTimePicker  cbStartDate;
		protected System.Windows.Forms.DateTimePicker  cbEndDate;
		private System.Windows.Forms.Button bPrint;
		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        protected System.Windows.Forms.TreeView treeView1;

        protected System.ComponentModel.Container components;

        protected System.Windows.Forms.DataGrid gridGoods;
        private System.Windows.Forms.DataGridTableStyle gridGoodsColumns;
        private System.Windows.Forms.DataGridTextBoxColumn colNameT;
        private System.Windows.Forms.DataGridTextBoxColumn colSort;
        private DataGridTextBoxColumn colVlajn;
        private DataGridTextBoxColumn colJirn;
        private DataGridBoolColumn checkColumn;
        private System.Windows.Forms.DataGrid gridPrintGoods;
        private DataGridTextBoxColumn colGroup;
        private DataGridTextBoxColumn colSubGr;
        private DataGridTextBoxColumn colAssortment;
        private DataGridTextBoxColumn colItem;
        private DataGridTextBoxColumn colItemSort;
        private DataGridTextBoxColumn colItemVlajn;
        private DataGridTextBoxColumn colItemJirn;
        private DataGridTableStyle gridColumnsStyle;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private Label lStartDate;
        private Label lEndDate;
        private Button bSelect;
        private DevExpress.XtraNavBar.NavBarGroup IntervalGroup;

        protected abstract void fPrintDoc_Load(object sender, System.EventArgs e);
        protected abstract void listAllArrivedGoodsByGroupReport();
        protected abstract void listAllArrivedGoodsReport();
        protected abstract void listByGoodsReport();
        /// <summary>
        /// Wrapped in a getGoods delegate and handed to the tree builder in
        /// rbListAvrPrise_CheckedChanged, so the builder can call back into the subclass with the
        /// codes of a tree node.
        /// </summary>
        protected abstract void getGoods(int code_gr, int code_subgr, int code_assortment);
#region Атрибуты данных

        protected DataTable tbGoods;
        protected DataTable tbSelectedGoods;
        /// <summary>
        /// These four comma-separated lists are rebuilt by the createCodes methods from
        /// tbSelectedGoods. Entries at the same position across lists belong to the same selected
        /// row.
        /// </summary>
        protected string codesGoods = "";
        protected string codesGroups = "";
        protected string codesSubGroups = "";
        protected string codesAssortments = "";

        protected int enterpriseId;
        protected int manufactureTypeId;
        protected int warehouseId;
        protected string enterprise;
        protected string warehouse;
        protected string XmlFileName;
        protected string conStr;
        /// <summary>
        /// Position manager over tbGoods. Its Current row is what copyGoodsToSelectedTable copies,
        /// and its Count guards against copying from an empty grid.
        /// </summary>
        protected CurrencyManager cm;
        /// <summary>
        /// Set by the Enter handlers of gridGoods and treeView1. The Enter handlers of other
        /// controls never touch it, so clicking bSelect still sees whichever of the two was entered
        /// last.
        /// </summary>
        protected bool gridGoodsFocus;
        /// <summary>
        /// Level of the rows now in tbSelectedGoods: 1 group, 2 subgroup, 3 assortment, 4 single
        /// item. It starts at 0, so the first selection always counts as a mode change.
        /// </summary>
        protected int modeSelectedGoods;

#endregion
#region Конструкторы
		protected fPrintDoc()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}
		/// <summary>
		/// Chains to the parameterless constructor first, because the date pickers only exist after
		/// InitializeComponent has run.
		/// </summary>
		protected fPrintDoc(DateTime startDate, DateTime endDate, string conStr, int enterpriseId, int warehouseId, int manufactureTypeId, string XmlFileName):this()
		{
            cbStartDate.Value = startDate;
            cbEndDate.Value = endDate;
            this.XmlFileName        = XmlFileName;
            this.conStr             = conStr;
			this.enterpriseId		= enterpriseId;
			this.warehouseId		= warehouseId;
			this.manufactureTypeId	= manufactureTypeId;
			this.conStr				= conStr;
			// Both lookups write their results through out parameters into the enterprise and
			// warehouse fields, using the connection string stored just above.
			dataBaseConnect.getEnterprise(enterpriseId, out enterprise, this.conStr);
			dataBaseConnect.getWarehouse(warehouseId, out warehouse, this.conStr);
		}

        #endregion

        /// <summary>
        /// The table style's MappingName must equal the table name ("tbGoods"), or the DataGrid
        /// ignores the style. Each column name must match one built in buildStructOfTbGoods.
        /// </summary>
        private void mapTbGoodsToGridGoods()
        {
            gridGoods.DataSource            = tbGoods;
            gridGoodsColumns.MappingName    = tbGoods.TableName;
            colNameT.MappingName            = "NAMET";
            colSort.MappingName             = "SORT"; 
            colVlajn.MappingName            = "VLAJN";
            colJirn.MappingName             = "JIRN";
        }
        /// <summary>
        /// Binds the second grid's style to whatever table name and column names tbSelectedGoods
        /// carries. The NAME_ columns here must exist in that table, or those columns show nothing.
        /// </summary>
        private void mapTbSelectedGoodsToGrid()
        {
            gridColumnsStyle.MappingName    = tbSelectedGoods.TableName;
            colGroup.MappingName            = "NAME_GR";
            colSubGr.MappingName            = "NAME_SUBGR";
            colAssortment.MappingName       = "NAME_ASSORTMENT";
            colItem.MappingName             = "NAME_ITEM";
            colItemSort.MappingName         = "NAME_SORT";
            colItemVlajn.MappingName        = "NAME_VLAJN";
            colItemJirn.MappingName         = "NAME_JIRN";
        }
        /// <summary>
        /// Joins CODE_GR of every level-1 row. For example, groups 5 and 7 give "5,7", and no
        /// matching rows give "". Only codesGroups is reset, so the other lists keep their earlier
        /// values.
        /// </summary>
        protected void createCodesGroupsParameter()
        {
            codesGroups = "";
            // ID is stored as a string, so the filter compares against the quoted text '1'.
            DataRow[] findRows = tbSelectedGoods.Select("ID = '1'");
            for (int i = 0; i < findRows.Length; i++ )
            {
                if (i > 0)
                {
                    codesGroups = codesGroups + ",";
                }
                codesGroups = codesGroups + findRows[i]["CODE_GR"];
            }
        }
        /// <summary>
        /// Builds parallel group and subgroup lists from level-2 rows. For example, rows (gr 5, sub
        /// 2) and (gr 5, sub 9) give codesGroups "5,5" and codesSubGroups "2,9", so groups may
        /// repeat.
        /// </summary>
        protected void createCodesSubGroupsParameter()
        {
            codesSubGroups = "";
            codesGroups = "";
            DataRow[] findRows = tbSelectedGoods.Select("ID = '2'");
            for (int i = 0; i < findRows.Length; i++)
            {
                if (i > 0)
                {
                    codesSubGroups = codesSubGroups + ",";
                    codesGroups = codesGroups + ",";
                }
                codesSubGroups = codesSubGroups + findRows[i]["CODE_SUBGR"];
                codesGroups = codesGroups + findRows[i]["CODE_GR"];
            }
        }
        /// <summary>
        /// Same scheme for level-3 rows, with three parallel lists. Each list gets exactly one
        /// entry per row, so the i-th entries line up.
        /// </summary>
        protected void createCodesAssortmentsParameter()
        {
            codesSubGroups = "";
            codesGroups = "";
            codesAssortments = "";
            DataRow[] findRows = tbSelectedGoods.Select("ID = '3'");
            for (int i = 0; i < findRows.Length; i++)
            {
                if (i > 0)
                {
                    codesSubGroups = codesSubGroups + ",";
                    codesGroups = codesGroups + ",";
                    codesAssortments = codesAssortments + ",";

                }
                codesSubGroups = codesSubGroups + findRows[i]["CODE_SUBGR"];
                codesGroups = codesGroups + findRows[i]["CODE_GR"];
                codesAssortments = codesAssortments + findRows[i]["CODE_ASSORTMENT"];
            }
        }
        /// <summary>
        /// Level-4 rows carry an item code in PNT as well, so four parallel lists are built. All of
        /// them are cleared first, so values left from an earlier level cannot leak in.
        /// </summary>
        protected void createGoodsParameter()
        {
            codesSubGroups = "";
            codesGroups = "";
            codesAssortments = "";
            codesGoods = "";
            DataRow[] findRows = tbSelectedGoods.Select("ID = '4'");
            for (int i = 0; i < findRows.Length; i++)
            {
                if (i > 0)
                {
                    codesSubGroups = codesSubGroups + ",";
                    codesGroups = codesGroups + ",";
                    codesAssortments = codesAssortments + ",";
                    codesGoods = codesGoods + ",";
                }
                codesSubGroups = codesSubGroups + findRows[i]["CODE_SUBGR"];
                codesGroups = codesGroups + findRows[i]["CODE_GR"];
                codesAssortments = codesAssortments + findRows[i]["CODE_ASSORTMENT"];
                codesGoods = codesGoods + findRows[i]["PNT"];
            }
        }

        #region Методы System.Windows.Forms.Form
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on explicit disposal. The base call always runs so the
			// form's own handle and controls are freed.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(fPrintDoc));
            this.grbReportType         = new System.Windows.Forms.GroupBox();
            this.rbListAvrPrise        = new System.Windows.Forms.RadioButton();
			this.rbListArrivedGoods    = new System.Windows.Forms.RadioButton();
			this.cbStartDate           = new System.Windows.Forms.DateTimePicker();
			this.cbEndDate             = new System.Windows.Forms.DateTimePicker();
			this.bPrint                = new System.Windows.Forms.Button();
			this.navBarControl1        = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroup1          = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.treeView1             = new System.Windows.Forms.TreeView();
			this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.lEndDate              = new System.Windows.Forms.Label();
			this.lStartDate            = new System.Windows.Forms.Label();
			this.IntervalGroup         = new DevExpress.XtraNavBar.NavBarGroup();
			this.gridGoods             = new System.Windows.Forms.DataGrid();
			this.gridGoodsColumns      = new System.Windows.Forms.DataGridTableStyle();
			this.colNameT              = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colSort               = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colVlajn              = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colJirn               = new System.Windows.Forms.DataGridTextBoxColumn();
			this.checkColumn           = new System.Windows.Forms.DataGridBoolColumn();
			this.gridPrintGoods        = new System.Windows.Forms.DataGrid();
			this.gridColumnsStyle      = new System.Windows.Forms.DataGridTableStyle();
			this.colGroup              = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colSubGr              = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colAssortment         = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colItem               = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colItemSort           = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colItemVlajn          = new System.Windows.Forms.DataGridTextBoxColumn();
			this.colItemJirn           = new System.Windows.Forms.DataGridTextBoxColumn();
			this.bSelect               = new System.Windows.Forms.Button();
			this.grbReportType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
			this.navBarControl1.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.navBarGroupControlContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridGoods)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrintGoods)).BeginInit();
			this.SuspendLayout();
			// grbReportType
			this.grbReportType.BackColor = System.Drawing.Color.Transparent;
            this.grbReportType.Controls.Add(this.rbListAvrPrise);
			this.grbReportType.Controls.Add(this.rbListArrivedGoods);
			this.grbReportType.Location = new System.Drawing.Point(8, 56);
			this.grbReportType.Name = "grbReportType";
			this.grbReportType.Size = new System.Drawing.Size(184, 80);
			this.grbReportType.TabIndex = 0;
			this.grbReportType.TabStop = false;
			this.grbReportType.Text = "Выберите тип отчёта";
			// rbListAvrPrise
			this.rbListAvrPrise.BackColor = System.Drawing.Color.Transparent;
            this.rbListAvrPrise.Location = new System.Drawing.Point(16, 48);
            this.rbListAvrPrise.Name = "rbListAvrPrise";
            this.rbListAvrPrise.Size = new System.Drawing.Size(152, 24);
            this.rbListAvrPrise.TabIndex = 1;
            this.rbListAvrPrise.Text = "Реестр цен поступления по наименованию сырья";
            this.rbListAvrPrise.CheckedChanged += new System.EventHandler(this.rbListAvrPrise_CheckedChanged);
			// rbListArrivedGoods
			this.rbListArrivedGoods.BackColor = System.Drawing.Color.Transparent;
            this.rbListArrivedGoods.Checked = true;
			this.rbListArrivedGoods.Location = new System.Drawing.Point(16, 16);
			this.rbListArrivedGoods.Name = "rbListArrivedGoods";
			this.rbListArrivedGoods.Size = new System.Drawing.Size(152, 32);
			this.rbListArrivedGoods.TabIndex = 0;
            this.rbListArrivedGoods.TabStop = true;
            this.rbListArrivedGoods.Text = "Реестр цен поступления по складу";
            this.rbListArrivedGoods.CheckedChanged += new System.EventHandler(this.rbListArrivedGoods_CheckedChanged);
			// cbStartDate
            this.cbStartDate.Location = new System.Drawing.Point(40, 8);
            this.cbStartDate.Name = "cbStartDate";
            this.cbStartDate.Size = new System.Drawing.Size(128, 20);
            this.cbStartDate.TabIndex = 1;
			// cbEndDate
			this.cbEndDate.Location = new System.Drawing.Point(40, 32);
			this.cbEndDate.Name = "cbEndDate";
			this.cbEndDate.Size = new System.Drawing.Size(128, 20);
			this.cbEndDate.TabIndex = 2;
			// bPrint
			this.bPrint.Location = new System.Drawing.Point(344, 544);
			this.bPrint.Name = "bPrint";
			this.bPrint.Size = new System.Drawing.Size(56, 23);
			this.bPrint.TabIndex = 4;
			this.bPrint.Text = "Печать";
			this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
			// navBarControl1
			this.navBarControl1.ActiveGroup = this.navBarGroup1;
			this.navBarControl1.AllowDrop = true;
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer2);
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																							this.IntervalGroup,
																							this.navBarGroup1});
			this.navBarControl1.Location = new System.Drawing.Point(8, 8);
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.Size = new System.Drawing.Size(224, 560);
			this.navBarControl1.TabIndex = 5;
			this.navBarControl1.Text = "navBarControl1";
			this.navBarControl1.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
			this.navBarControl1.Click += new System.EventHandler(this.navBarControl1_Click);
			// navBarGroup1
			this.navBarGroup1.Caption = "Сырьё";
			this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupClientHeight = 326;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.navBarGroup1.Name = "navBarGroup1";
			// navBarGroupControlContainer1
			this.navBarGroupControlContainer1.Controls.Add(this.treeView1);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(202, 325);
			this.navBarGroupControlContainer1.TabIndex = 0;
			// treeView1
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(0, 8);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(232, 312);
			this.treeView1.TabIndex = 0;
			this.treeView1.Enter += new System.EventHandler(this.treeView1_Enter);
			// navBarGroupControlContainer2
			this.navBarGroupControlContainer2.Controls.Add(this.lEndDate);
			this.navBarGroupControlContainer2.Controls.Add(this.lStartDate);
			this.navBarGroupControlContainer2.Controls.Add(this.cbStartDate);
			this.navBarGroupControlContainer2.Controls.Add(this.cbEndDate);
			this.navBarGroupControlContainer2.Controls.Add(this.grbReportType);
			this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
			this.navBarGroupControlContainer2.Size = new System.Drawing.Size(202, 141);
			this.navBarGroupControlContainer2.TabIndex = 1;
			// lEndDate
			this.lEndDate.BackColor = System.Drawing.Color.Transparent;
			this.lEndDate.Location = new System.Drawing.Point(16, 32);
			this.lEndDate.Name = "lEndDate";
			this.lEndDate.Size = new System.Drawing.Size(24, 16);
			this.lEndDate.TabIndex = 4;
			this.lEndDate.Text = "ПО";
			// lStartDate
			this.lStartDate.BackColor = System.Drawing.Color.Transparent;
			this.lStartDate.Location = new System.Drawing.Point(16, 8);
			this.lStartDate.Name = "lStartDate";
			this.lStartDate.Size = new System.Drawing.Size(16, 16);
			this.lStartDate.TabIndex = 3;
			this.lStartDate.Text = "С";
			// IntervalGroup
			this.IntervalGroup.Caption = "Параметры";
			this.IntervalGroup.ControlContainer = this.navBarGroupControlContainer2;
			this.IntervalGroup.Expanded = true;
			this.IntervalGroup.GroupClientHeight = 142;
			this.IntervalGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.IntervalGroup.Name = "IntervalGroup";
			// gridGoods
			this.gridGoods.CaptionVisible = false;
			this.gridGoods.DataMember = "";
			this.gridGoods.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridGoods.Location = new System.Drawing.Point(240, 16);
			this.gridGoods.Name = "gridGoods";
			this.gridGoods.Size = new System.Drawing.Size(552, 280);
			this.gridGoods.TabIndex = 6;
			this.gridGoods.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																								   this.gridGoodsColumns});
			this.gridGoods.Visible = false;
			this.gridGoods.Enter += new System.EventHandler(this.gridGoods_Enter);
			// gridGoodsColumns
			this.gridGoodsColumns.DataGrid = this.gridGoods;
			this.gridGoodsColumns.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																											   this.colNameT,
																											   this.colSort,
																											   this.colVlajn,
																											   this.colJirn,
																											   this.checkColumn});
			this.gridGoodsColumns.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridGoodsColumns.MappingName = "";
			// colNameT
			this.colNameT.Format = "";
			this.colNameT.FormatInfo = null;
			this.colNameT.HeaderText = "ТОВАР";
			this.colNameT.MappingName = "";
			this.colNameT.Width = 180;
			// colSort
			this.colSort.Format = "";
			this.colSort.FormatInfo = null;
			this.colSort.HeaderText = "СОРТ";
			this.colSort.MappingName = "";
			this.colSort.Width = 40;
			// colVlajn
			this.colVlajn.Format = "";
			this.colVlajn.FormatInfo = null;
			this.colVlajn.HeaderText = "ВЛАЖНОСТЬ";
			this.colVlajn.MappingName = "";
			this.colVlajn.Width = 80;
			// colJirn
			this.colJirn.Format = "";
			this.colJirn.FormatInfo = null;
			this.colJirn.HeaderText = "ЖИРНОСТЬ";
			this.colJirn.MappingName = "";
			this.colJirn.Width = 70;
			// checkColumn
			this.checkColumn.FalseValue = false;
			this.checkColumn.HeaderText = "Выбрать";
			this.checkColumn.MappingName = "";
			this.checkColumn.NullValue = ((object)(resources.GetObject("checkColumn.NullValue")));
			this.checkColumn.TrueValue = true;
			this.checkColumn.Width = 50;
			// gridPrintGoods
			this.gridPrintGoods.CaptionVisible = false;
			this.gridPrintGoods.DataMember = "";
			this.gridPrintGoods.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridPrintGoods.Location = new System.Drawing.Point(240, 336);
			this.gridPrintGoods.Name = "gridPrintGoods";
			this.gridPrintGoods.Size = new System.Drawing.Size(536, 176);
			this.gridPrintGoods.TabIndex = 7;
			this.gridPrintGoods.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
																									   this.gridColumnsStyle});
			this.gridPrintGoods.Visible = false;
			// gridColumnsStyle
			this.gridColumnsStyle.DataGrid = this.gridPrintGoods;
			this.gridColumnsStyle.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
																												this.colGroup,
																												this.colSubGr,
																												this.colAssortment,
																												this.colItem,
																												this.colItemSort,
																												this.colItemVlajn,
																												this.colItemJirn});
			this.gridColumnsStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.gridColumnsStyle.MappingName = "";
			// colGroup
			this.colGroup.Format = "";
			this.colGroup.FormatInfo = null;
			this.colGroup.HeaderText = "ГРУППА";
			this.colGroup.MappingName = "";
			this.colGroup.Width = 160;
			// colSubGr
			this.colSubGr.Format = "";
			this.colSubGr.FormatInfo = null;
			this.colSubGr.HeaderText = "ПОДГРУППА";
			this.colSubGr.MappingName = "";
			this.colSubGr.Width = 160;
			// colAssortment
			this.colAssortment.Format = "";
			this.colAssortment.FormatInfo = null;
			this.colAssortment.HeaderText = "ВИД";
			this.colAssortment.MappingName = "";
			this.colAssortment.Width = 160;
			// colItem
			this.colItem.Format = "";
			this.colItem.FormatInfo = null;
			this.colItem.HeaderText = "ТОВАР";
			this.colItem.MappingName = "";
			this.colItem.Width = 150;
			// colItemSort
			this.colItemSort.Format = "";
			this.colItemSort.FormatInfo = null;
			this.colItemSort.HeaderText = "СОРТ";
			this.colItemSort.MappingName = "";
			this.colItemSort.Width = 50;
			// colItemVlajn
			this.colItemVlajn.Format = "";
			this.colItemVlajn.FormatInfo = null;
			this.colItemVlajn.HeaderText = "ВЛАЖНОСТЬ";
			this.colItemVlajn.MappingName = "";
			this.colItemVlajn.Width = 40;
			// colItemJirn
			this.colItemJirn.Format = "";
			this.colItemJirn.FormatInfo = null;
			this.colItemJirn.HeaderText = "ЖИРНОСТЬ";
			this.colItemJirn.MappingName = "";
			this.colItemJirn.Width = 40;
			// bSelect
			this.bSelect.Location = new System.Drawing.Point(240, 304);
			this.bSelect.Name = "bSelect";
			this.bSelect.Size = new System.Drawing.Size(64, 23);
			this.bSelect.TabIndex = 8;
			this.bSelect.Text = "Выбрать";
			this.bSelect.Visible = false;
			this.bSelect.Click += new System.EventHandler(this.bSelect_Click);
			// fPrintDoc

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(804, 585);
			this.Controls.Add(this.bSelect);
			this.Controls.Add(this.gridPrintGoods);
			this.Controls.Add(this.gridGoods);
			this.Controls.Add(this.navBarControl1);
			this.Controls.Add(this.bPrint);
			this.Name = "fPrintDoc";
			this.Text = "fPrintDoc";
			this.Load += new System.EventHandler(this.fPrintDoc_Load);
			this.grbReportType.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
			this.navBarControl1.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.navBarGroupControlContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridGoods)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrintGoods)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        #region Методы-Обработчики Событий

        /// <summary>
        /// The second radio button selects the grouped report. Otherwise, including the default
        /// checked first button, the warehouse-wide report runs.
        /// </summary>
        private void bPrint_Click(object sender, System.EventArgs e)
        {
            if (rbListAvrPrise.Checked)
            {
                listAllArrivedGoodsByGroupReport();
            }
            else
            {
                listAllArrivedGoodsReport();
            }
        }
        /// <summary>
        /// Precondition: cm points at a row, which bSelect_Click checks through cm.Count. "pnt" and
        /// "NameT" still resolve to the PNT and NAMET columns, because DataTable column lookup
        /// falls back to a case-insensitive match. Group names stay blank because only the item
        /// columns are shown in mode 4.
        /// </summary>
        private void copyGoodsToSelectedTable()
        {
            DataRowView rowView = (DataRowView) cm.Current;
            DataRow newRow = tbSelectedGoods.NewRow();
            newRow["ID"] = "4";
            newRow["CODE_GR"] = rowView["CODE_GR"];
            newRow["CODE_SUBGR"] = rowView["CODE_SUBGR"];
            newRow["CODE_ASSORTMENT"] = rowView["CODE_ASSORTMENT"];
            newRow["NAME_GR"] = "";
            newRow["NAME_SUBGR"] = "";
            newRow["NAME_ASSORTMENT"] = "";
            newRow["PNT"] = rowView["pnt"];
            newRow["NAME_ITEM"] = rowView["NameT"];
            newRow["NAME_SORT"] = rowView["Sort"];
            newRow["NAME_VLAJN"] = rowView["Vlajn"];
            newRow["NAME_JIRN"] = rowView["Jirn"];
            tbSelectedGoods.Rows.Add(newRow);
        }

        /// <summary>
        /// Picks its source by gridGoodsFocus. When the grid was entered last, the current goods
        /// row is copied. Otherwise the selected tree node is added at its own level.
        /// </summary>
        private void bSelect_Click(object sender, System.EventArgs e)
        {
            DataRow newRow = null;
            if (gridGoodsFocus)
            {
                if (cm.Count == 0)
                {
                    return;
                }
                // Must run before the copy. A mode change clears tbSelectedGoods, so running it
                // afterwards would wipe the row just added.
                hideSelectedGoodsGridColumns(4);
                copyGoodsToSelectedTable();
                return;
            }
            else
            {
                // Expects tree nodes built by the tree builder as TreeNodeDescription, which carry
                // the group, subgroup and assortment codes read below. The cast fails on any other
                // node type.
                WareHouseTree.TreeRawMaterial.TreeNodeDescription node = (WareHouseTree.TreeRawMaterial.TreeNodeDescription) treeView1.SelectedNode;
                if (node != null)
                {
                    newRow = tbSelectedGoods.NewRow();
                    // Tree depth decides the level: depth 1 is a group, 2 a subgroup, 3 an
                    // assortment. Each branch switches the grid mode before filling the row, so
                    // mixed levels are never kept together.
                    if (node.Level == 1)
                    {
                        hideSelectedGoodsGridColumns(1);
                        newRow["ID"] = "1";
                        newRow["CODE_GR"] = node.CodeGr;
                        newRow["CODE_SUBGR"] = node.CodeSubGr;
                        newRow["NAME_GR"] = node.Text;
                        newRow["NAME_SUBGR"] = "";
                        newRow["NAME_ASSORTMENT"] = "";
                    }
                    if (node.Level == 2)
                    {
                        hideSelectedGoodsGridColumns(2);
                        newRow["ID"] = "2";
                        newRow["CODE_GR"] = node.CodeGr;
                        newRow["CODE_SUBGR"] = node.CodeSubGr;
                        newRow["NAME_GR"] = "";
                        newRow["NAME_ASSORTMENT"] = "";
                        newRow["NAME_SUBGR"] = node.Text;
                    }
                    if (node.Level == 3)
                    {
                        hideSelectedGoodsGridColumns(3);
                        newRow["ID"] = "3";
                        newRow["CODE_GR"] = node.CodeGr;
                        newRow["CODE_SUBGR"] = node.CodeSubGr;
                        newRow["CODE_ASSORTMENT"] = node.CodeAssortment;
                        newRow["NAME_GR"] = "";
                        newRow["NAME_SUBGR"] = "";
                        newRow["NAME_ASSORTMENT"] = node.Text;
                    }
                    // Rows from the tree describe a whole category, not one item, so the item
                    // detail columns are left blank.
                    newRow["NAME_ITEM"] = "";
                    newRow["NAME_SORT"] = "";
                    newRow["NAME_VLAJN"] = "";
                    newRow["NAME_JIRN"] = "";
                    tbSelectedGoods.Rows.Add(newRow);
                }
            }
        }
        /// <summary>
        /// Does nothing when the level is unchanged, so repeated selections accumulate. On a change
        /// it drops all earlier rows and widens only the matching columns, since width 0 hides a
        /// column. For example, with two groups selected, picking a subgroup switches from mode 1
        /// to 2, empties the table and shows only ПОДГРУППА. Keeping one level per table is what
        /// lets each createCodes method filter by a single ID.
        /// </summary>
        private void hideSelectedGoodsGridColumns(int mode)
        {
            if (modeSelectedGoods == mode)
            {
                return;
            }
            modeSelectedGoods = mode;
            tbSelectedGoods.Clear();
            switch (mode)
            {
                case 1:
                    gridPrintGoods.TableStyles[0].GridColumnStyles[0].Width = 160;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[1].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[2].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[3].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[4].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[5].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[6].Width = 0;
                    break;
                case 2:
                    gridPrintGoods.TableStyles[0].GridColumnStyles[0].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[1].Width = 160;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[2].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[3].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[4].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[5].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[6].Width = 0;
                    break;
                case 3:
                    gridPrintGoods.TableStyles[0].GridColumnStyles[0].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[1].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[2].Width = 160;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[3].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[4].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[5].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[6].Width = 0;
                    break;
                case 4:
                    gridPrintGoods.TableStyles[0].GridColumnStyles[0].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[1].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[2].Width = 0;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[3].Width = 150;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[4].Width = 50;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[5].Width = 70;
                    gridPrintGoods.TableStyles[0].GridColumnStyles[6].Width = 70;
                    break;
            }
        }

        /// <summary>
        /// Fires both when this button becomes checked and when it becomes unchecked. The first
        /// block resets the view in both cases, and the second rebuilds it only when checked.
        /// </summary>
        private void rbListAvrPrise_CheckedChanged(object sender, System.EventArgs e)
        {
            // tbGoods is null until the first activation, so there is nothing to clear then.
            // tbSelectedGoods is created in the same block, so it exists whenever tbGoods does.
            if (tbGoods != null)
            {
                tbGoods.Rows.Clear();
                tbSelectedGoods.Clear();
                treeView1.Nodes.Clear();
                gridGoods.Visible = false;
                gridPrintGoods.Visible = false;
                bSelect.Visible=false;
            }
            if (rbListAvrPrise.Checked)
            {
                gridGoods.Visible = true;
                gridPrintGoods.Visible = true;
                bSelect.Visible = true;
                // A fresh tbGoods is created each time, so the mapping, data source and currency
                // manager must all be re-pointed at it below.
                buildStructOfTbGoods();
                mapTbGoodsToGridGoods();
                gridGoods.DataSource = tbGoods;
                // The builder fills treeView1 for the chosen date range and receives tbGoods
                // together with the getGoods callback.
                new WareHouseTree.TreeRawMaterial.buildTreeRawMaterial(XmlFileName, treeView1, tbGoods, 
                    cbStartDate.Value, cbEndDate.Value, 
                    new WareHouseTree.TreeRawMaterial.buildTreeAbstarct.getGoods(getGoods));
                gridGoods.Visible = true;
                // BindingContext hands out one manager per data source. Without re-fetching here,
                // cm would still track the discarded table.
                cm = (CurrencyManager)this.BindingContext[tbGoods];
                // Replaces the selection table. modeSelectedGoods keeps its old value, so the next
                // selection at the same level will not clear the new table.
                tbSelectedGoods = dataTablesReport.buildStructOfTbSelectedGoods();
                mapTbSelectedGoodsToGrid();
                gridPrintGoods.DataSource = tbSelectedGoods;
                cm = (CurrencyManager)this.BindingContext[tbGoods];
            }

        }

        /// <summary>
        /// Codes are Int32, names and sort are strings, and moisture and fat are Decimal. The
        /// descriptive columns are read-only, so only SELECT can be edited from the grid.
        /// </summary>
        private void buildStructOfTbGoods()
        {
            tbGoods = new DataTable("tbGoods");

            DataColumn codeGr = new DataColumn();
            codeGr.DataType = System.Type.GetType("System.Int32");
            codeGr.ColumnName = "CODE_GR";
            codeGr.ReadOnly = false;
            codeGr.Unique = false;
            tbGoods.Columns.Add(codeGr);

            DataColumn codeSubGr = new DataColumn();
            codeSubGr.DataType = System.Type.GetType("System.Int32");
            codeSubGr.ColumnName = "CODE_SUBGR";
            codeSubGr.ReadOnly = false;
            codeSubGr.Unique = false;
            tbGoods.Columns.Add(codeSubGr);

            DataColumn codeAssortment = new DataColumn();
            codeAssortment.DataType = System.Type.GetType("System.Int32");
            codeAssortment.ColumnName = "CODE_ASSORTMENT";
            codeAssortment.ReadOnly = false;
            codeAssortment.Unique = false;
            tbGoods.Columns.Add(codeAssortment);


            DataColumn pnt = new DataColumn();
            pnt.DataType = System.Type.GetType("System.Int32");
            pnt.ColumnName = "PNT";
            pnt.ReadOnly = false;
            pnt.Unique = false;
            tbGoods.Columns.Add(pnt);

            DataColumn nameT = new DataColumn();
            nameT.DataType = System.Type.GetType("System.String");
            nameT.ColumnName = "NAMET";
            nameT.ReadOnly = true;
            nameT.Unique = false;
            tbGoods.Columns.Add(nameT);

            DataColumn sort = new DataColumn();
            sort.DataType = System.Type.GetType("System.String");
            sort.ColumnName = "SORT";
            sort.ReadOnly = true;
            sort.Unique = false;
            tbGoods.Columns.Add(sort);

            DataColumn vlajn = new DataColumn();
            vlajn.DataType = System.Type.GetType("System.Decimal");
            vlajn.ColumnName = "VLAJN";
            vlajn.ReadOnly = true;
            vlajn.Unique = false;
            tbGoods.Columns.Add(vlajn);

            DataColumn jirn = new DataColumn();
            jirn.DataType = System.Type.GetType("System.Decimal");
            jirn.ColumnName = "JIRN";
            jirn.ReadOnly = true;
            jirn.Unique = false;
            tbGoods.Columns.Add(jirn);

            DataColumn select = new DataColumn();
            select.DataType = System.Type.GetType("System.Boolean");
            select.ColumnName = "SELECT";
            select.ReadOnly = false;
            select.Unique = false;
            // New rows start as false rather than DBNull, so the check box column shows an
            // unchecked state.
            select.DefaultValue = false;
            tbGoods.Columns.Add(select);

        }

        private void rbListArrivedGoods_CheckedChanged(object sender, System.EventArgs e)
        {
        }

        private void navBarControl1_Click(object sender, System.EventArgs e)
        {
        
        }

        /// <summary>
        /// Marks the goods grid as the source for the next bSelect click.
        /// </summary>
        protected void gridGoods_Enter(object sender, System.EventArgs e)
        {
            gridGoodsFocus = true;
        }

        /// <summary>
        /// Marks the tree as the source for the next bSelect click.
        /// </summary>
        protected void treeView1_Enter(object sender, System.EventArgs e)
        {
            gridGoodsFocus = false;        
        }

        #endregion


    }
}
