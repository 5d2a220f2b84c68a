/*
 * Lists plan-calculation records for the current enterprise within a date range in a master grid,
 * and the recipe lines of the current record in a detail grid below it. Loading, refreshing on a
 * new selection and saving go through two data adapters on one connection: daCaption for the
 * master table and daString for the detail table. The grids' update and delete events send each
 * change back to the database as soon as it is made. After each detail load or save,
 * UpdateStatusBar recomputes per-line sums and the main and additional raw-material totals into
 * public fields, which are then handed to DataPlanCalcForm for data entry and printing. Built with
 * a callback, the form acts as a picker that returns the chosen row and closes; otherwise it keeps
 * its date range in Calculation.xml between sessions.
 */
namespace FactRecipe {
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;
    using Janus.Windows.GridEX;    
    using DevExpress.XtraNavBar;
    using System.Configuration;
    using IXTEREN.WareHouse.Common;

    public class CalcPlanItemsForm : System.Windows.Forms.Form {
        /// <summary>
        /// Receives the master row the user picked, as the DataRowView behind the current
        /// gridMaster row.
        /// </summary>
        public delegate void Callback(DataRowView drv);

        private enum SelectPurpose {
            Insert,
            Edit
        }
        /// <summary>
        /// Null means the form runs standalone; non-null makes it a picker. This changes whether
        /// the date range is saved on close, what Return and double-click do, and whether
        /// HandleSelection does anything.
        /// </summary>
        private Callback callback = null;
        private SelectPurpose Mode = SelectPurpose.Insert;

        /// <summary>
        /// Totals for the current master row. FillDetail resets them, UpdateStatusBar recomputes
        /// them, and EnterData and PrintItem_LinkClicked copy them into DataPlanCalcForm. OS and DS
        /// are also written back into the master row's columns of the same name.
        /// </summary>
        public double OS = 0, DS = 0, OSDS = 0, WG = 0, NDS = 0;
        /// <summary>
        /// When not empty, FillMaster limits the master grid to rows whose NameT equals this text
        /// exactly.
        /// </summary>
        private string NameTValue = "";

        private StatusBar statusBar;
        private Panel panelNavBar;
        private Splitter splitter1;
        private Panel panelGrids;
        private Panel panelGridMaster;
        private Splitter splitter2;
        private Panel panelGridDetail;
        private NavBarControl navBar;
        private NavBarGroup IntervalGroup;
        private NavBarGroupControlContainer navBarGroupControlContainer1;
        private NavBarGroup RecipeGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DateBegin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DateEnd;
        private NavBarItem RecipeNewItem;
        private NavBarItem RecipeCopyItem;
        private NavBarItem RecipeDeleteItem;
        private NavBarItem RecipeSelectItem;
        private System.Windows.Forms.ImageList imageList;
        private SqlConnection Connection;
        private SqlDataAdapter daCaption;
        private SqlCommand sqlSelectCommand1;
        private SqlCommand sqlInsertCommand1;
        private SqlCommand sqlUpdateCommand1;
        private SqlCommand sqlDeleteCommand1;
        private SqlDataAdapter daString = null;
        private dsCalcPlanItems ds;
        private Janus.Windows.GridEX.GridEX gridMaster;
        private Janus.Windows.GridEX.GridEX gridDetail;
        private NavBarItem RecipeCalcItem;

        private string ConnectionString = null;
  
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the form's own settings: the remembered date range and the enterprise-name options
        /// read before opening DataPlanCalcForm.
        /// </summary>
        private XMLini AppSettings;
        private StatusBarPanel sbp1;
        private StatusBarPanel sbp2;
        private SqlCommand getEnterpriseName;
        private Button btnSelectPeriod;
        private NavBarGroup ModeGroup;
        private NavBarGroupControlContainer navBarGroupControlContainer2;
        private CheckBox cbPreCalculate;
        private NavBarItem PrintItem;
        /// <summary>
        /// This flag and manualMode are not used by this form itself; both are only passed on to
        /// every FactRecipeForm it opens.
        /// </summary>
        private bool officeEnglish;
        private NavBarItem btPlanRawMaterial;
        private bool manualMode;
        private StatusBarPanel sbp3;
        public CalcPlanItemsForm(bool officeEnglish, bool manualMode)	{
            this.officeEnglish = officeEnglish;
            this.manualMode = manualMode;
            InitializeComponent();
            daString = calculationDatabase.createDA_stringCalcPlan(this.Connection);
            this.ConnectionString = this.Connection.ConnectionString;
            AppSettings = new XMLini("Calculation.xml");
            DateTime dt;
            // The chained picker constructors assign callback only after this body has run, so
            // this branch runs in every case. Those constructors then overwrite the dates just
            // read.
            if(callback == null) {
                if(AppSettings.ReadDate("CalcPlanItems", "DateBegin", out dt, DateTime.Now.Date)) DateBegin.Value = dt; else DateBegin.Value = DateTime.Now.Date;
                if(AppSettings.ReadDate("CalcPlanItems", "DateEnd", out dt, DateTime.Now.Date)) DateEnd.Value = dt; else DateEnd.Value = DateTime.Now.Date;
            }
            // For each of the Fasov and Sertif columns, a true setting stored under the current
            // enterprise's "ID_" section hides that column. If the key cannot be read, the
            // designer's visibility stays.
            XMLini AppSettings1 = new XMLini("ProductionReflection.xml");
            string id = "ID_" + IXTEREN.WareHouse.Common._Common.IdEnterprise.ToString();
            bool b;
            if(AppSettings1.ReadBoolean(id, "Fasov", out b)) gridMaster.RootTable.Columns["Fasov"].Visible = !b;
            if(AppSettings1.ReadBoolean(id, "Sertif", out b)) gridMaster.RootTable.Columns["Sertif"].Visible = !b;
            return;
        }


        /// <summary>
        /// Picker mode: the caller's dates replace the remembered ones, the select item appears,
        /// and the title gets a " (Выбор)" suffix.
        /// </summary>
        public CalcPlanItemsForm(Callback _callback, DateTime dateBegin, DateTime dateEnd, bool officeEnglish, bool manualMode) : this(officeEnglish, manualMode) {
            this.callback = _callback;
            DateBegin.Value = dateBegin.Date;
            DateEnd.Value = dateEnd.Date;
            this.RecipeSelectItem.Visible = true;
            this.Text += " (Выбор)";
            return;
        }

        public CalcPlanItemsForm(Callback _callback, DateTime dateBegin, DateTime dateEnd, string NameT, bool officeEnglish, bool manualMode) : this(officeEnglish, manualMode) {
            this.callback = _callback;
            DateBegin.Value = dateBegin.Date;
            DateEnd.Value = dateEnd.Date;
            this.RecipeSelectItem.Visible = true;
            // Unlike the other picker constructor, this one also narrows the list to one product
            // name. The filter is applied when the Load handler calls FillMaster.
            this.NameTValue = NameT;
            this.Text += " (Выбор)";
            return;
        }

        protected override void Dispose(bool disposing) {
            if(disposing){
                if(components != null){
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcPlanItemsForm));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout7 = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEXLayout8 = new Janus.Windows.GridEX.GridEXLayout();
            System.Configuration.AppSettingsReader appSettingsReader1 = new System.Configuration.AppSettingsReader();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.sbp1 = new System.Windows.Forms.StatusBarPanel();
            this.sbp2 = new System.Windows.Forms.StatusBarPanel();
            this.panelNavBar = new System.Windows.Forms.Panel();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.IntervalGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnSelectPeriod = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.DateEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DateBegin = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.cbPreCalculate = new System.Windows.Forms.CheckBox();
            this.RecipeGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.RecipeNewItem = new DevExpress.XtraNavBar.NavBarItem();
            this.btPlanRawMaterial = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeCopyItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeDeleteItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeCalcItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeSelectItem = new DevExpress.XtraNavBar.NavBarItem();
            this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ModeGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelGrids = new System.Windows.Forms.Panel();
            this.panelGridDetail = new System.Windows.Forms.Panel();
            this.gridDetail = new Janus.Windows.GridEX.GridEX();
            this.ds = new dsCalcPlanItems();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelGridMaster = new System.Windows.Forms.Panel();
            this.gridMaster = new Janus.Windows.GridEX.GridEX();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.daCaption = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.getEnterpriseName = new System.Data.SqlClient.SqlCommand();
            this.sbp3 = new System.Windows.Forms.StatusBarPanel();
            ((System.ComponentModel.ISupportInitialize)(this.sbp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbp2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbp3)).BeginInit();
            this.panelNavBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.panelGrids.SuspendLayout();
            this.panelGridDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panelGridMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMaster)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 377);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.sbp1,
            this.sbp2,
            this.sbp3});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(881, 22);
            this.statusBar.TabIndex = 0;
            // 
            // sbp1
            // 
            this.sbp1.Name = "sbp1";
            this.sbp1.Width = 220;
            // 
            // sbp2
            // 
            this.sbp2.Name = "sbp2";
            this.sbp2.Width = 220;
            // 
            // panelNavBar
            // 
            this.panelNavBar.Controls.Add(this.navBar);
            this.panelNavBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNavBar.Location = new System.Drawing.Point(0, 0);
            this.panelNavBar.Name = "panelNavBar";
            this.panelNavBar.Size = new System.Drawing.Size(170, 377);
            this.panelNavBar.TabIndex = 1;
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.IntervalGroup;
            this.navBar.AllowDrop = true;
            this.navBar.Controls.Add(this.navBarGroupControlContainer1);
            this.navBar.Controls.Add(this.navBarGroupControlContainer2);
            this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.IntervalGroup,
            this.RecipeGroup,
            this.ModeGroup});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.RecipeNewItem,
            this.RecipeCopyItem,
            this.RecipeDeleteItem,
            this.RecipeSelectItem,
            this.RecipeCalcItem,
            this.PrintItem,
            this.btPlanRawMaterial});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(170, 377);
            this.navBar.SmallImages = this.imageList;
            this.navBar.TabIndex = 0;
            this.navBar.Text = "navBarControl1";
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            this.navBar.Click += new System.EventHandler(this.navBar_Click);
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
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.btnSelectPeriod);
            this.navBarGroupControlContainer1.Controls.Add(this.DateEnd);
            this.navBarGroupControlContainer1.Controls.Add(this.label2);
            this.navBarGroupControlContainer1.Controls.Add(this.DateBegin);
            this.navBarGroupControlContainer1.Controls.Add(this.label1);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(148, 117);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // btnSelectPeriod
            // 
            this.btnSelectPeriod.BackColor = System.Drawing.SystemColors.Window;
            this.btnSelectPeriod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPeriod.BackgroundImage")));
            this.btnSelectPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectPeriod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectPeriod.ImageIndex = 5;
            this.btnSelectPeriod.ImageList = this.imageList;
            this.btnSelectPeriod.Location = new System.Drawing.Point(7, 88);
            this.btnSelectPeriod.Name = "btnSelectPeriod";
            this.btnSelectPeriod.Size = new System.Drawing.Size(88, 23);
            this.btnSelectPeriod.TabIndex = 7;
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
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "AddItem1.bmp");
            // 
            // DateEnd
            // 
            this.DateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateEnd.Location = new System.Drawing.Point(8, 64);
            this.DateEnd.Name = "DateEnd";
            this.DateEnd.Size = new System.Drawing.Size(88, 20);
            this.DateEnd.TabIndex = 6;
            this.DateEnd.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Window;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Окончание";
            // 
            // DateBegin
            // 
            this.DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateBegin.Location = new System.Drawing.Point(7, 24);
            this.DateBegin.Name = "DateBegin";
            this.DateBegin.Size = new System.Drawing.Size(88, 20);
            this.DateBegin.TabIndex = 4;
            this.DateBegin.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Начало";
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.cbPreCalculate);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(148, 29);
            this.navBarGroupControlContainer2.TabIndex = 1;
            // 
            // cbPreCalculate
            // 
            this.cbPreCalculate.BackColor = System.Drawing.Color.Transparent;
            this.cbPreCalculate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbPreCalculate.Location = new System.Drawing.Point(8, 3);
            this.cbPreCalculate.Name = "cbPreCalculate";
            this.cbPreCalculate.Size = new System.Drawing.Size(99, 20);
            this.cbPreCalculate.TabIndex = 0;
            this.cbPreCalculate.Text = "Предв. расчет";
            this.cbPreCalculate.UseVisualStyleBackColor = false;
            this.cbPreCalculate.CheckedChanged += new System.EventHandler(this.cbPreCalculate_CheckedChanged);
            // 
            // RecipeGroup
            // 
            this.RecipeGroup.Caption = "Рецептуры";
            this.RecipeGroup.Expanded = true;
            this.RecipeGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.RecipeGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeNewItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.btPlanRawMaterial),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeCopyItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeDeleteItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeCalcItem),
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
            // btPlanRawMaterial
            // 
            this.btPlanRawMaterial.Caption = "Планируемой сырьё";
            this.btPlanRawMaterial.Enabled = false;
            this.btPlanRawMaterial.Name = "btPlanRawMaterial";
            this.btPlanRawMaterial.SmallImageIndex = 7;
            this.btPlanRawMaterial.Visible = false;
            this.btPlanRawMaterial.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.btPlanRawMaterial_LinkClicked);
            // 
            // RecipeCopyItem
            // 
            this.RecipeCopyItem.Caption = "Копировать";
            this.RecipeCopyItem.Name = "RecipeCopyItem";
            this.RecipeCopyItem.SmallImageIndex = 1;
            // 
            // RecipeDeleteItem
            // 
            this.RecipeDeleteItem.Caption = "Удалить";
            this.RecipeDeleteItem.Name = "RecipeDeleteItem";
            this.RecipeDeleteItem.SmallImageIndex = 2;
            this.RecipeDeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeDeleteItem_LinkClicked);
            // 
            // RecipeCalcItem
            // 
            this.RecipeCalcItem.Caption = "Расчет";
            this.RecipeCalcItem.Hint = "Расчет статей";
            this.RecipeCalcItem.Name = "RecipeCalcItem";
            this.RecipeCalcItem.SmallImageIndex = 4;
            this.RecipeCalcItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeCalcItem_LinkClicked);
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
            this.PrintItem.SmallImageIndex = 6;
            this.PrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PrintItem_LinkClicked);
            // 
            // ModeGroup
            // 
            this.ModeGroup.Caption = "Режим";
            this.ModeGroup.ControlContainer = this.navBarGroupControlContainer2;
            this.ModeGroup.Expanded = true;
            this.ModeGroup.GroupClientHeight = 30;
            this.ModeGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.ModeGroup.Hint = "Включение режима ручного ввода цены";
            this.ModeGroup.Name = "ModeGroup";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(170, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 377);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panelGrids
            // 
            this.panelGrids.Controls.Add(this.panelGridDetail);
            this.panelGrids.Controls.Add(this.splitter2);
            this.panelGrids.Controls.Add(this.panelGridMaster);
            this.panelGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrids.Location = new System.Drawing.Point(171, 0);
            this.panelGrids.Name = "panelGrids";
            this.panelGrids.Size = new System.Drawing.Size(710, 377);
            this.panelGrids.TabIndex = 3;
            // 
            // panelGridDetail
            // 
            this.panelGridDetail.Controls.Add(this.gridDetail);
            this.panelGridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridDetail.Location = new System.Drawing.Point(0, 179);
            this.panelGridDetail.Name = "panelGridDetail";
            this.panelGridDetail.Size = new System.Drawing.Size(710, 198);
            this.panelGridDetail.TabIndex = 2;
            // 
            // gridDetail
            // 
            this.gridDetail.DataSource = this.ds.tbFactRecString;
            gridEXLayout7.LayoutString = resources.GetString("gridEXLayout7.LayoutString");
            this.gridDetail.DesignTimeLayout = gridEXLayout7;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gridDetail.GridLineColor = System.Drawing.SystemColors.Control;
            this.gridDetail.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.gridDetail.GroupByBoxVisible = false;
            this.gridDetail.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.gridDetail.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.gridDetail.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridDetail.Location = new System.Drawing.Point(0, 0);
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.RecordNavigator = true;
            this.gridDetail.RecordNavigatorText = "Запись:|из";
            this.gridDetail.Size = new System.Drawing.Size(710, 198);
            this.gridDetail.TabIndex = 0;
            this.gridDetail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridDetail_KeyPress);
            this.gridDetail.RecordsDeleted += new System.EventHandler(this.gridDetail_RecordsDeleted);
            this.gridDetail.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridDetail_LoadingRow);
            this.gridDetail.RecordUpdated += new System.EventHandler(this.gridDetail_RecordUpdated);
            this.gridDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridDetail_MouseUp);
            // 
            // ds
            // 
            this.ds.DataSetName = "dsCalcPlanItems";
            this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(0, 176);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(710, 3);
            this.splitter2.TabIndex = 1;
            this.splitter2.TabStop = false;
            // 
            // panelGridMaster
            // 
            this.panelGridMaster.Controls.Add(this.gridMaster);
            this.panelGridMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGridMaster.Location = new System.Drawing.Point(0, 0);
            this.panelGridMaster.Name = "panelGridMaster";
            this.panelGridMaster.Size = new System.Drawing.Size(710, 176);
            this.panelGridMaster.TabIndex = 0;
            // 
            // gridMaster
            // 
            this.gridMaster.DataSource = this.ds.tbRaschPlanCalc;
            gridEXLayout8.LayoutString = resources.GetString("gridEXLayout8.LayoutString");
            this.gridMaster.DesignTimeLayout = gridEXLayout8;
            this.gridMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMaster.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gridMaster.GridLineColor = System.Drawing.SystemColors.Control;
            this.gridMaster.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.gridMaster.GroupByBoxVisible = false;
            this.gridMaster.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.gridMaster.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.gridMaster.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridMaster.Location = new System.Drawing.Point(0, 0);
            this.gridMaster.Name = "gridMaster";
            this.gridMaster.RecordNavigator = true;
            this.gridMaster.RecordNavigatorText = "Запись:|из";
            this.gridMaster.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridMaster.Size = new System.Drawing.Size(710, 176);
            this.gridMaster.TabIndex = 0;
            this.gridMaster.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridMaster_KeyPress);
            this.gridMaster.RecordsDeleted += new System.EventHandler(this.gridMaster_RecordsDeleted);
            this.gridMaster.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridMaster_LoadingRow);
            this.gridMaster.SelectionChanged += new System.EventHandler(this.gridMaster_SelectionChanged);
            this.gridMaster.DoubleClick += new System.EventHandler(this.gridMaster_DoubleClick);
            this.gridMaster.RecordUpdated += new System.EventHandler(this.gridMaster_RecordUpdated);
            this.gridMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridMaster_KeyDown);
            // 
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(appSettingsReader1.GetValue("Connection.ConnectionString", typeof(string))));
            this.Connection.FireInfoMessageEventOnUserErrors = false;
            // 
            // daCaption
            // 
            this.daCaption.DeleteCommand = this.sqlDeleteCommand1;
            this.daCaption.InsertCommand = this.sqlInsertCommand1;
            this.daCaption.SelectCommand = this.sqlSelectCommand1;
            this.daCaption.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "tbRaschPlanCalc", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("IdRaschPlanCalc", "IdRaschPlanCalc"),
                        new System.Data.Common.DataColumnMapping("IdFactRec", "IdFactRec"),
                        new System.Data.Common.DataColumnMapping("DatePlanCalc", "DatePlanCalc"),
                        new System.Data.Common.DataColumnMapping("OS", "OS"),
                        new System.Data.Common.DataColumnMapping("DS", "DS"),
                        new System.Data.Common.DataColumnMapping("OSF", "OSF"),
                        new System.Data.Common.DataColumnMapping("DSF", "DSF"),
                        new System.Data.Common.DataColumnMapping("GP", "GP")})});
            this.daCaption.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM tbRaschPlanCalc WHERE (IdRaschPlanCalc = @Original_IdRaschPlanCalc)";
            this.sqlDeleteCommand1.Connection = this.Connection;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Original_IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdRaschPlanCalc", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
            this.sqlInsertCommand1.Connection = this.Connection;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec"),
            new System.Data.SqlClient.SqlParameter("@DatePlanCalc", System.Data.SqlDbType.DateTime, 8, "DatePlanCalc"),
            new System.Data.SqlClient.SqlParameter("@OS", System.Data.SqlDbType.Float, 8, "OS"),
            new System.Data.SqlClient.SqlParameter("@DS", System.Data.SqlDbType.Float, 8, "DS"),
            new System.Data.SqlClient.SqlParameter("@OSF", System.Data.SqlDbType.Float, 8, "OSF"),
            new System.Data.SqlClient.SqlParameter("@DSF", System.Data.SqlDbType.Float, 8, "DSF"),
            new System.Data.SqlClient.SqlParameter("@GP", System.Data.SqlDbType.Float, 8, "GP")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = resources.GetString("sqlSelectCommand1.CommandText");
            this.sqlSelectCommand1.Connection = this.Connection;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"),
            new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DatePlanCalc"),
            new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DatePlanCalc")});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
            this.sqlUpdateCommand1.Connection = this.Connection;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec"),
            new System.Data.SqlClient.SqlParameter("@DatePlanCalc", System.Data.SqlDbType.DateTime, 8, "DatePlanCalc"),
            new System.Data.SqlClient.SqlParameter("@OS", System.Data.SqlDbType.Float, 8, "OS"),
            new System.Data.SqlClient.SqlParameter("@DS", System.Data.SqlDbType.Float, 8, "DS"),
            new System.Data.SqlClient.SqlParameter("@OSF", System.Data.SqlDbType.Float, 8, "OSF"),
            new System.Data.SqlClient.SqlParameter("@DSF", System.Data.SqlDbType.Float, 8, "DSF"),
            new System.Data.SqlClient.SqlParameter("@GP", System.Data.SqlDbType.Float, 8, "GP"),
            new System.Data.SqlClient.SqlParameter("@Original_IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdRaschPlanCalc", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc")});
            // 
            // getEnterpriseName
            // 
            this.getEnterpriseName.CommandText = "SELECT tp.namePredpr FROM MainDatabase.dbo.tbPredpr tp INNER JOIN MainDatabase.dbo" +
                ".tbNastrPredpr np ON tp.IdPredpr = np.idPredpr";
            this.getEnterpriseName.Connection = this.Connection;
            // 
            // sbp3
            // 
            this.sbp3.Name = "sbp3";
            this.sbp3.Width = 190;
            // 
            // CalcPlanItemsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(881, 399);
            this.Controls.Add(this.panelGrids);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelNavBar);
            this.Controls.Add(this.statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalcPlanItemsForm";
            this.ShowInTaskbar = false;
            this.Text = "Расчет статей плановой калькуляции";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CalcPlanItemsForm_Closing);
            this.Load += new System.EventHandler(this.CalcPlanItemsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sbp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbp2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbp3)).EndInit();
            this.panelNavBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer2.ResumeLayout(false);
            this.panelGrids.ResumeLayout(false);
            this.panelGridDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panelGridMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMaster)).EndInit();
            this.ResumeLayout(false);

        }

        private void CalcPlanItemsForm_Load(object sender, System.EventArgs e) {
            // The connection is left closed, so each later Fill opens it for the call and closes
            // it again.
            if (Connection.State == ConnectionState.Open) Connection.Close();
            daCaption.SelectCommand.Connection.Close();
            // These per-enterprise and per-stock parameters are set once here; later refills only
            // change the date parameters.
            daCaption.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
            daString.SelectCommand.Parameters["@KodSkl"].Value = _Common.IdStock;
            FillMaster();
        }

        private void gridMaster_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // Builds the display text from product name and grade, with trailing padding trimmed
            // on each. For example, "Bread  " and "Rye" give "Bread Rye".
            e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd() + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd();
        }

        private void gridDetail_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            // An ElemRecipe of zero marks an ordinary product line, shown with its own name, grade
            // and unit. Any other value is a recipe element, shown with the element's name and
            // unit and styled with the grid's "ElemRecipeFS" format style.
            if (Convert.ToInt32(e.Row.Cells["ElemRecipe"].Value) == 0)
            {
                e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd() + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd();
                e.Row.Cells["EI"].Value = e.Row.Cells["EdIz"].Value;
            }
            else
            {
                e.Row.Cells["Descr"].Value = e.Row.Cells["NameElRec"].Value.ToString().TrimEnd();
                e.Row.Cells["Descr"].FormatStyle = gridDetail.FormatStyles["ElemRecipeFS"];
                e.Row.Cells["EI"].Value = e.Row.Cells["eielrEdIz"].Value;
            }
        }

        /// <summary>
        /// Reloads the master table for the picked range, using dates only so the time part of the
        /// pickers is ignored.
        /// </summary>
        private void FillMaster() {
            ds.tbRaschPlanCalc.Clear();
            daCaption.SelectCommand.Parameters["@DateBegin"].Value = DateBegin.Value.Date;
            daCaption.SelectCommand.Parameters["@DateEnd"].Value = DateEnd.Value.Date;
            daCaption.Fill(ds.tbRaschPlanCalc);
            // With no master rows, the detail table is left as it was here. The SelectionChanged
            // call at the end then clears it.
            if (ds.tbRaschPlanCalc.Rows.Count > 0) FillDetail();
            if (NameTValue != "")
            {
                gridMaster.RootTable.FilterCondition = null;
                // The filter is cleared before being set so that it is replaced rather than
                // combined with an earlier condition.
                gridMaster.RootTable.FilterCondition = new GridEXFilterCondition(gridMaster.RootTable.Columns["NameT"], Janus.Windows.GridEX.ConditionOperator.Equal, NameTValue);
            }
            // Called directly so that the detail grid and the status-bar totals follow the current
            // row of the freshly loaded master table.
            gridMaster_SelectionChanged(null, null);
        }

        private void FillDetail() {
            // All totals start from zero, so with no master row they stay zero until
            // UpdateStatusBar runs.
            OS = DS = WG = NDS = OSDS = 0;
            this.Cursor = Cursors.WaitCursor;
            ds.tbFactRecString.Clear();
            DateTime DateDoc = Convert.ToDateTime(gridMaster.GetValue("DatePlanCalc"));
            // Lines are loaded only for the current master record, matched by its IdFactRec.
            if (gridMaster.RowCount > 0) {
                daString.SelectCommand.Connection.Close();
                daString.SelectCommand.Parameters["@IdFactRec"].Value = gridMaster.GetValue("IdFactRec");
                daString.Fill(ds.tbFactRecString);
                // Sorts by OrdNumber, and within equal numbers by the Descr text built in
                // gridDetail_LoadingRow.
                gridDetail.RootTable.SortKeys.Clear();
                gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["OrdNumber"]));
                gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["Descr"]));
            }
            this.Cursor = Cursors.Default;
        }

        #region "Master grid event handlers"

        //FormClosing
        private void CalcPlanItemsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // The range is remembered only in standalone mode, so a picker opened with the
            // caller's dates does not overwrite the user's own saved range.
            if (callback == null) {
                AppSettings.WriteDate("CalcPlanItems", "DateBegin", DateBegin.Value.Date);
                AppSettings.WriteDate("CalcPlanItems", "DateEnd", DateEnd.Value.Date);
                AppSettings.Commit();
            }
        }

        /// <summary>
        /// Shared by both date pickers. It also serves as the refill step for
        /// btnSelectPeriod_Click, because setting a picker's Value in code does not raise CloseUp.
        /// </summary>
        private void DateBegin_CloseUp(object sender, System.EventArgs e) {
            FillMaster();
        }

        private void ApplyMasterChanges() {
            this.gridMaster.AllowEdit = InheritableBoolean.False;
            this.gridMaster.AllowEdit = InheritableBoolean.True;
            // Nothing is sent to the server unless the master table has pending inserts, updates
            // or deletions.
            DataTable changes = this.ds.tbRaschPlanCalc.GetChanges();
            if ((changes != null) && (changes.Rows.Count > 0)) {
                this.Cursor = Cursors.WaitCursor;
                try {
                    this.daCaption.Update(ds.tbRaschPlanCalc);
                }
                catch (System.Exception e) {
                    MessageBox.Show("Ошибка записи данных tbRaschPlanCalc:\n\r" + e.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Called by FactRecipeForm with the recipe the user chose. It adds a master row for today,
        /// with zero cost figures and NDS, and turns any DBNull text into "" and any DBNull Vyhod
        /// or Fasov into 0.
        /// </summary>
        private void FactRecipeCallback(DataRowView drv) {
            ds.tbRaschPlanCalc.AddtbRaschPlanCalcRow(Convert.ToInt32(drv["IdFactRec"]), DateTime.Now.Date, 0, 0, 0, 0, 0, drv["NameT"] == System.DBNull.Value ? "" : Convert.ToString(drv["NameT"]),0
                ,drv["Sertif"] == System.DBNull.Value ? "" : Convert.ToString(drv["Sertif"]),drv["NameSort"] == System.DBNull.Value ? "" : Convert.ToString(drv["NameSort"]),drv["EdIz"] == System.DBNull.Value ? "" : Convert.ToString(drv["EdIz"])
                , Convert.ToDouble(drv["Vyhod"] == System.DBNull.Value ? 0 : drv["Vyhod"])
                , Convert.ToDouble(drv["Fasov"] == System.DBNull.Value ? 0 : drv["Fasov"]));
            // The row is saved first so that it has a database id before MoveToNewMaster looks for
            // the largest one.
            ApplyMasterChanges();
            // Widens the range to include today so that the new row, dated today, is still inside
            // the range when the list is next refilled.
            if (DateBegin.Value.Date > DateTime.Now.Date) DateBegin.Value = DateTime.Now.Date;
            if (DateEnd.Value.Date < DateTime.Now.Date) DateEnd.Value = DateTime.Now.Date;
            MoveToNewMaster();
            this.gridDetail.MoveFirst();
            // The totals take the saved row's VAT (it was still 0 when the first row of an empty
            // list became current on being added).
            UpdateStatusBar();
        }

        //Действия

        private void AddMasterString() {
            // Opens the recipe picker modally. A recipe chosen there comes back through
            // FactRecipeCallback, which adds and saves the new master row.
            this.Cursor = Cursors.WaitCursor;
            FactRecipeForm Form = new FactRecipeForm(new FactRecipeForm.Callback(FactRecipeCallback), this.DateBegin.Value.Date, this.DateEnd.Value.Date, officeEnglish, manualMode,false);
            Form.ShowDialog(this);
            this.Cursor = Cursors.Default;
            Form.Dispose();
        }

        /// <summary>
        /// Duplicates the current master row under today's date, keeping its cost figures, NDS and
        /// product data. The date range is then widened and the copy selected, in the same way as
        /// FactRecipeCallback.
        /// </summary>
        private void CopyMasterString() {
            if (gridMaster.RowCount == 0) return;
            ds.tbRaschPlanCalc.AddtbRaschPlanCalcRow(
                Convert.ToInt32(gridMaster.GetValue("IdFactRec")),
                DateTime.Now.Date.Date,
                Convert.ToDouble(gridMaster.GetValue("OS")),
                Convert.ToDouble(gridMaster.GetValue("DS")),
                Convert.ToDouble(gridMaster.GetValue("OSF")),
                Convert.ToDouble(gridMaster.GetValue("DSF")),
                Convert.ToDouble(gridMaster.GetValue("GP")),
                Convert.ToString(gridMaster.GetValue("NameT")),
                Convert.ToDecimal(gridMaster.GetValue("NDS")),
                Convert.ToString(gridMaster.GetValue("Sertif")),
                Convert.ToString(gridMaster.GetValue("NameSort")),
                Convert.ToString(gridMaster.GetValue("EdIz")),
                Convert.ToDouble(gridMaster.GetValue("Vyhod")),
                Convert.ToDouble(gridMaster.GetValue("Fasov")));
            ApplyMasterChanges();
            if (DateBegin.Value.Date > DateTime.Now.Date) DateBegin.Value = DateTime.Now.Date;
            if (DateEnd.Value.Date < DateTime.Now.Date) DateEnd.Value = DateTime.Now.Date;
            MoveToNewMaster();
            this.gridDetail.MoveFirst();
        }

        private void DeleteMasterString() {
            if (gridMaster.RowCount == 0) return;
            if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes) return;
            // Deletion is allowed only for this one call, so rows can be deleted only through this
            // confirmed path.
            gridMaster.AllowDelete = InheritableBoolean.True;
            gridMaster.Delete();
            gridMaster.AllowDelete = InheritableBoolean.False;
            // If the grid's RecordsDeleted handler has already saved the deletion, GetChanges
            // finds nothing and no second delete is sent.
            ApplyMasterChanges();
        }

        /// <summary>
        /// Moves to the record with the largest IdRaschPlanCalc and returns that id. For ids 5, 12
        /// and 7 it moves to the second record and returns 12. Equal ids keep the first record, and
        /// if no id is above zero it moves to record 0 and returns 0.
        /// </summary>
        private int MoveToNewMaster() {
            int IdRaschPlanCalc = 0;
            int CurrentIdRaschPlanCalc = 0;
            int RowIndex = 0;
            for (int i = 0; i < gridMaster.RecordCount; i++) {
                CurrentIdRaschPlanCalc = Convert.ToInt32(gridMaster.GetRow(i).Cells["IdRaschPlanCalc"].Value);
                if (IdRaschPlanCalc < CurrentIdRaschPlanCalc) {
                    IdRaschPlanCalc = CurrentIdRaschPlanCalc;
                    RowIndex = i;
                }
            }
            gridMaster.MoveTo(RowIndex);
            return IdRaschPlanCalc;
        }

        private void HandleSelection() {
            // Does nothing outside picker mode or when the list is empty.
            if ((callback == null) || (gridMaster.RowCount == 0)) return;
            // The caller receives the row before the form closes with DialogResult.OK.
            callback((DataRowView)gridMaster.GetRow().DataRow);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Opens the data-entry form for the current master record. The current totals are stored
        /// in its OS and DS columns and saved first, so the opened form works from the stored
        /// figures.
        /// </summary>
        private void EnterData() {
            if (this.gridMaster.RowCount == 0) return;
            this.gridMaster.SetValue("OS", OS);
            this.gridMaster.SetValue("DS", DS);
            ApplyMasterChanges();
            // This is the master record's own IdRaschPlanCalc, not the recipe's IdFactRec.
            int idFactRecipe = Convert.ToInt32(this.gridMaster.GetValue("IdRaschPlanCalc"));
            // The form's dataset is handed to the dialog, so both forms work on the same tables.
            DataPlanCalcForm Form = new DataPlanCalcForm(idFactRecipe, ds);
            Form.PrecompMode = this.cbPreCalculate.Checked;
            Form.lblNameTov.Text = Convert.ToString(this.gridMaster.GetValue("NameT") == System.DBNull.Value ? "" : this.gridMaster.GetValue("NameT"));
            Form.lblSort.Text = Convert.ToString(this.gridMaster.GetValue("NameSort") == System.DBNull.Value ? "" : this.gridMaster.GetValue("NameSort"));
            Form.lblNormVyhoda.Text = Convert.ToString(this.gridMaster.GetValue("Vyhod") == System.DBNull.Value ? "" : this.gridMaster.GetValue("Vyhod"));
            Form.lblFasov.Text = Convert.ToString(this.gridMaster.GetValue("Fasov") == System.DBNull.Value ? "" : this.gridMaster.GetValue("Fasov"));
            Form.lblSertif.Text = Convert.ToString(this.gridMaster.GetValue("Sertif") == System.DBNull.Value ? "" : this.gridMaster.GetValue("Sertif"));
            Form.Sertif = Form.lblSertif.Text;
            Form.OS = this.OS;
            Form.DS = this.DS;
            Form.WG = this.WG;
            Form.NDS = this.NDS;
            Form.DatePlanCalc = Convert.ToDateTime(gridMaster.GetValue("DatePlanCalc"));
            bool b;
            // With ManualNamePredpr set, the enterprise name comes from settings, using "" when it
            // is absent. Otherwise getEnterpriseName is run and the first column of its first row
            // is used.
            AppSettings.ReadBoolean("Settings", "ManualNamePredpr", out b);
            if (b) {
                Form.NamePredpr = AppSettings.ReadString("Settings", "NamePredpr", "");
            } else {
                // If the connection cannot be opened, NamePredpr is simply not set.
                if (_support.CheckAndOpenConnection(this.Connection)) {
                    Form.NamePredpr = getEnterpriseName.ExecuteScalar().ToString();
                }
            }
            Form.ShowDialog();
            Form.Dispose();
        }

        #endregion

        #region "Detail Grid event handlers"

        //ApplyRecordChanges
        private void ApplyDetailChanges(){
            // Saves detail changes the same way as ApplyMasterChanges. It then recomputes the
            // totals whether or not anything was saved.
            gridDetail.AllowEdit = InheritableBoolean.False;
            gridDetail.AllowEdit = InheritableBoolean.True;
            DataTable changes = ds.tbFactRecString.GetChanges();
            if ((changes != null) && (changes.Rows.Count > 0)){
                try{
                    daString.Update(ds.tbFactRecString);
                }
                catch (System.Exception e){
                    MessageBox.Show("Ошибка записи данных tbFactRecString:\n\r" + e.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            UpdateStatusBar();
        }

        //MouseUp
        private void gridDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
            // Clicking a PriznakCalcWater cell saves at once, without waiting for RecordUpdated,
            // so the water-based recalculation in UpdateStatusBar uses the new flag. Nothing
            // happens when no column is current.
            if (gridDetail.RecordCount > 0) {
                if (gridDetail.Col >= 0) {
                    if (gridDetail.RootTable.Columns[gridDetail.Col].Key == "PriznakCalcWater") ApplyDetailChanges();
                }
            }
        }
        #endregion

        //KeyDown
        private void gridMaster_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Insert adds a row, Ctrl+Delete deletes one after confirmation, Return saves and in
            // picker mode returns the row, and F9 copies the current row. A plain Delete is not
            // handled here.
            switch (e.KeyCode) {
                case System.Windows.Forms.Keys.Insert:
                    AddMasterString();
                    break;
                case System.Windows.Forms.Keys.Delete:
                    // Marked as handled so that the grid does not also process the key itself.
                    if (e.Control) { e.Handled = true; DeleteMasterString(); }
                    break;
                case System.Windows.Forms.Keys.Return:
                    ApplyMasterChanges();
                    if (callback != null) HandleSelection();
                    break;
                case System.Windows.Forms.Keys.F9:
                    CopyMasterString();
                    break;
            }
        }

        private void RecipeNewItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            AddMasterString();
        }

        /// <summary>
        /// For each detail line, first works out the quantity. This is Rash as is, or, for lines
        /// with PriznakCalcWater set, Rash divided by the master row's Vyhod and multiplied by
        /// _Common.ValueCalcEd. For example, Rash 50, Vyhod 200 and a ValueCalcEd of 1000 give 250.
        /// The line's sum is that quantity times Cena, or times Price when preliminary calculation
        /// is on.
        /// </summary>
        private void UpdateStatusBar(){
            double _Summ;
            OS = DS = OSDS = 0;
            // With no detail lines, nothing is recomputed and the panels show zero raw-material
            // totals.
            if (ds.tbFactRecString.Count > 0){
                _Summ = 0;
                for (int i1 = 0; i1 < ds.tbFactRecString.Rows.Count; i1++){
                    // Vyhod is read from the current master row, so these lines are recomputed
                    // against whichever master record is selected.
                    if (ds.tbFactRecString[i1].PriznakCalcWater) _Summ = ds.tbFactRecString[i1].Rash / Convert.ToDouble(gridMaster.GetValue("Vyhod")) * _Common.ValueCalcEd;
                    else _Summ = ds.tbFactRecString[i1].Rash;
                    ds.tbFactRecString[i1].SUchVyh = _Summ;
                    if (!cbPreCalculate.Checked) ds.tbFactRecString[i1].Summ = _Summ * ds.tbFactRecString[i1].Cena;
                    else ds.tbFactRecString[i1].Summ = _Summ * ds.tbFactRecString[i1].Price;
                    ds.tbFactRecString[i1].RashSUchVyh = _Summ;
                }
                object obj;
                // The category names must match the stored NamePriznSyria text exactly. When no
                // line matches, Compute returns DBNull and OS stays at zero.
                obj=ds.tbFactRecString.Compute("SUM(Summ)", "NamePriznSyria = 'Основное сырье'");
                if(obj != DBNull.Value) OS = Convert.ToDouble(obj);
                obj=ds.tbFactRecString.Compute("SUM(Summ)", "NamePriznSyria = 'Дополнительное сырье' OR NamePriznSyria = 'Др. доп. сырье'");
                if(obj!= DBNull.Value) DS = Convert.ToDouble(obj);
                // WG and NDS are taken from the master row as they are, not computed from the
                // lines.
                obj = gridMaster.GetValue("Fasov");
                if(obj != DBNull.Value) WG = Convert.ToDouble(obj);
                obj = (gridMaster.GetValue("NDS") == DBNull.Value ? 0 :Convert.ToDouble(gridMaster.GetValue("NDS")));
                if(obj != DBNull.Value) NDS = Convert.ToDouble(obj);
                // The grand total covers only the two raw-material groups. For example, OS 120.5
                // and DS 30 show "Итого: 150.50".
                OSDS = OS + DS;
            }
            // Values are shown with two decimals, using the current culture's decimal separator.
            sbp1.Text = String.Format("Всего основного сырья: {0}", OS.ToString("0.00"));
            sbp2.Text = String.Format("Всего дополнительного сырья: {0}", DS.ToString("0.00"));
            sbp3.Text = String.Format("Итого: {0}", OSDS.ToString("0.00"));
         }

        /// <summary>
        /// Order matters: FillDetail zeroes the totals and loads the new lines before
        /// UpdateStatusBar sums them.
        /// </summary>
        private void gridMaster_SelectionChanged(object sender, System.EventArgs e){
            FillDetail();
            UpdateStatusBar();
        }

        private void RecipeCalcItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            EnterData();
        }

        private void btnSelectPeriod_Click(object sender, System.EventArgs e) {
            DateTime DBegin = DateBegin.Value;
            DateTime DEnd = DateEnd.Value;
            // The dates change only if the period dialog is confirmed.
            if(DialogBox.SelectPeriod(ref DBegin, ref DEnd)) {
                DateBegin.Value = DBegin.Date;
                DateEnd.Value = DEnd.Date;
                // Refills the list just as if the user had closed a date picker.
                DateBegin_CloseUp(null, null);
            }
        }

        private void RecipeSelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            HandleSelection();
        }

        private void gridMaster_DoubleClick(object sender, System.EventArgs e) {
            HandleSelection();
        }

        /// <summary>
        /// Each finished master edit is saved immediately.
        /// </summary>
        private void gridMaster_RecordUpdated(object sender, System.EventArgs e) {
            ApplyMasterChanges();
        }

        private void gridMaster_RecordsDeleted(object sender, System.EventArgs e) {
            ApplyMasterChanges();
        }

        /// <summary>
        /// Each finished detail edit is saved and the totals are refreshed.
        /// </summary>
        private void gridDetail_RecordUpdated(object sender, System.EventArgs e) {
            ApplyDetailChanges();
        }

        private void gridDetail_RecordsDeleted(object sender, System.EventArgs e) {
            ApplyDetailChanges();
        }

        /// <summary>
        /// Switches the detail grid between the Cena and Price columns, and switches the totals
        /// between them in the same way.
        /// </summary>
        private void cbPreCalculate_CheckedChanged(object sender, System.EventArgs e){
            if (cbPreCalculate.Checked){
                gridDetail.RootTable.Columns["Cena"].Visible = false;
                gridDetail.RootTable.Columns["Price"].Visible = true;
                // Turning preliminary mode on starts every line's Price at its current Cena and
                // saves it. Any earlier Price values are overwritten.
                for (int i1 = 0; i1 < ds.tbFactRecString.Rows.Count; i1++){
                    ds.tbFactRecString.Rows[i1]["Price"]=ds.tbFactRecString.Rows[i1]["Cena"];
                }
                ApplyDetailChanges();
            }else{
                // Turning the mode off only swaps the visible column; Price values stay as they
                // are.
                gridDetail.RootTable.Columns["Cena"].Visible = true;
                gridDetail.RootTable.Columns["Price"].Visible = false;
            }
            // Recomputes the sums with the column that is now active.
            UpdateStatusBar();
        }

        /// <summary>
        /// Prepares DataPlanCalcForm exactly as EnterData does, but fills its dataset and prints
        /// the report without showing the form.
        /// </summary>
        private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e){
            if (this.gridMaster.RowCount == 0) return;
            this.gridMaster.SetValue("OS", OS);
            this.gridMaster.SetValue("DS", DS);
            ApplyMasterChanges();
            int idFactRecipe = Convert.ToInt32(this.gridMaster.GetValue("IdRaschPlanCalc"));
            DataPlanCalcForm Form = new DataPlanCalcForm(idFactRecipe, ds);
            Form.PrecompMode = this.cbPreCalculate.Checked;
            Form.lblNameTov.Text = Convert.ToString(this.gridMaster.GetValue("NameT") == System.DBNull.Value ? "" : this.gridMaster.GetValue("NameT"));
            Form.lblSort.Text = Convert.ToString(this.gridMaster.GetValue("NameSort") == System.DBNull.Value ? "" : this.gridMaster.GetValue("NameSort"));
            Form.lblNormVyhoda.Text = Convert.ToString(this.gridMaster.GetValue("Vyhod") == System.DBNull.Value ? "" : this.gridMaster.GetValue("Vyhod"));
            Form.lblFasov.Text = Convert.ToString(this.gridMaster.GetValue("Fasov") == System.DBNull.Value ? "" : this.gridMaster.GetValue("Fasov"));
            Form.Sertif = Convert.ToString(this.gridMaster.GetValue("Sertif") == System.DBNull.Value ? "" : this.gridMaster.GetValue("Sertif"));
            Form.lblSertif.Text = Form.Sertif;
            Form.OS = this.OS;
            Form.DS = this.DS;
            Form.WG = this.WG;
            Form.NDS = this.NDS;
            Form.DatePlanCalc = Convert.ToDateTime(gridMaster.GetValue("DatePlanCalc"));
            bool b;
            AppSettings.ReadBoolean("Settings", "ManualNamePredpr", out b);
            if (b) {
                Form.NamePredpr = AppSettings.ReadString("Settings", "NamePredpr", "");
            } else {
                if (_support.CheckAndOpenConnection(this.Connection)) {
                    Form.NamePredpr = getEnterpriseName.ExecuteScalar().ToString();
                }
            }
            Form.FillDataSet();
            Form.PrintReport();
            Form.Dispose();
        }

        private void gridMaster_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // In the DateDoc column, the culture's decimal separator (when it is not ".") is
            // replaced by ".". So a date typed with a comma, such as 01,02, arrives as 01.02.
            if (gridMaster.CurrentColumn.Key == "DateDoc") {
                if (e.KeyChar.ToString() == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".") { e.Handled = true; if (gridMaster.CurrentColumn.Key == "DateDoc") SendKeys.Send("."); }
            }
            else {
                // In every other column, "." is replaced by the culture's separator. With "," as
                // separator, pressing "." enters ",", so numbers typed with the dot key still
                // parse.
                if (e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".") { e.Handled = true; SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator); }
            }
        }

        /// <summary>
        /// Same dot-to-separator replacement as for the master grid, applied to every detail
        /// column.
        /// </summary>
        private void gridDetail_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e){
            if (e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".") { e.Handled = true; SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator); }
        }

        private void RecipeDeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) {
            DeleteMasterString();
        }

        private void navBar_Click(object sender, System.EventArgs e) {        
        }

        /// <summary>
        /// Opens the same recipe picker as AddMasterString, but with its last argument set to true.
        /// A chosen recipe is added through FactRecipeCallback in the same way.
        /// </summary>
        private void btPlanRawMaterial_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            FactRecipeForm Form = new FactRecipeForm(new FactRecipeForm.Callback(FactRecipeCallback), this.DateBegin.Value.Date, this.DateEnd.Value.Date, officeEnglish, manualMode, true);
            Form.ShowDialog(this);
            this.Cursor = Cursors.Default;
            Form.Dispose();
        }

        private void daString_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
           
        }
    }
}
