/*
 * Shows the enterprise's actual-cost calculation rows (tbRaschFactCalc) for a chosen date range in
 * a grid, and lets the user add rows picked from plan calculations, copy, edit, delete, enter
 * calculation data, recalculate every row in the range and export a summary report to Excel. The
 * constructor restores the date range from an XML settings file, and Load fills the formula list
 * before loading the grid through FillMaster. Grid edits and deletes flow into the typed dataset
 * ds and are written back through daRaschCalc in ApplyChanges. The export builds the shared
 * ReportTable in PrepareReportData, and ExcelExport then reads and disposes it, so the two always
 * run in that order. One SqlConnection is shared by the designer adapters and by the commands
 * built at run time.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using DevExpress.XtraNavBar;
using Janus.Windows.GridEX;
using System.Globalization;
using System.Threading;

namespace FactRecipe
{
    /// <summary>
    /// Summary description for CalcFactItemsForm.
    /// </summary>
    public class CalcFactItemsForm : System.Windows.Forms.Form
    {
        private DevExpress.XtraNavBar.NavBarControl navBar;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.Panel panel;
        private Janus.Windows.GridEX.GridEX grid;
        private DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
        private DevExpress.XtraNavBar.NavBarGroup FindGroup;
        private DevExpress.XtraNavBar.NavBarItem AddItem;
        private DevExpress.XtraNavBar.NavBarItem CopyItem;
        private DevExpress.XtraNavBar.NavBarItem DeleteItem;
        private System.Windows.Forms.ImageList imageList;
        private DevExpress.XtraNavBar.NavBarItem SelectItem;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private System.Windows.Forms.TextBox tbFind;
        private System.Windows.Forms.Button btnFindPrior;
        private System.Windows.Forms.Button btnFindNext;
        /// <summary>
        /// The single connection used by every command and adapter on the form; InitializeComponent
        /// reads its connection string from the application config key
        /// "Connection.ConnectionString".
        /// </summary>
        private System.Data.SqlClient.SqlConnection Connection;
        private System.Data.SqlClient.SqlDataAdapter daRaschCalc;
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        private System.Data.SqlClient.SqlDataAdapter daFormulas;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
        /// <summary>
        /// Typed dataset bound to the grid through its tbRaschFactCalc table; it also holds the
        /// formula table used to lay out the report.
        /// </summary>
        private dsDataFactCalc ds;
        private DevExpress.XtraNavBar.NavBarItem CalcItem;
        /// <summary>
        /// Tells CalcPlanItemsCallBack what to do with a row chosen in the plan picker: Insert adds
        /// a new record, and Edit overwrites the current grid row.
        /// </summary>
        private enum SelectPurpose
        { Insert, Edit }
        private DevExpress.XtraNavBar.NavBarGroup IntervalGroup;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DateBegin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DateEnd;
        private System.Windows.Forms.Button btnSelectPeriod;
        /// <summary>
        /// Starts as Insert, and AddString sets it back to Insert before each picker is opened.
        /// </summary>
        private CalcFactItemsForm.SelectPurpose Mode = CalcFactItemsForm.SelectPurpose.Insert;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backs the saved date range: the constructor reads section "CalcFactItems" from it, and
        /// the Closing handler writes and commits the same keys.
        /// </summary>
        private XMLini AppSettings;
        /// <summary>
        /// Recreated by every PrepareReportData call and disposed at the end of ExcelExport, so it
        /// is only valid between those two calls.
        /// </summary>
        private DataTable ReportTable = null;
        /// <summary>
        /// Copied from Connection after InitializeComponent and passed to EnterpriseCard when the
        /// Excel header is built.
        /// </summary>
        private string ConnectionString = null; 
        /// <summary>
        /// Passed for optional COM arguments, as in get_Range calls that need no second cell.
        /// </summary>
        static private object missing = System.Reflection.Missing.Value; //Incoming value for Missing Types
        private DevExpress.XtraNavBar.NavBarItem ExportItem;
        private System.Data.SqlClient.SqlCommand GetReportData;
        private DevExpress.XtraNavBar.NavBarItem reCalcItem;
        /// <summary>
        /// Script control passed to calcFactCalculation.Calculate during recalculation.
        /// </summary>
        private AxMSScriptControl.AxScriptControl sc;
        private bool officeEnglish; // Признак работы с английскими региональными настройками числового и денежного формата
        private bool manualMode; // Признак того, что доступен ручной ввод количества и цены каждой тары
        /// <summary>
        /// Both flags are kept for the life of the form and passed on to the plan picker each time
        /// AddString opens it.
        /// </summary>
        public CalcFactItemsForm(bool officeEnglish, bool manualMode)
        {
            this.officeEnglish = officeEnglish;
            this.manualMode = manualMode;
        
            if(officeEnglish)
            {
                // Runs before InitializeComponent and affects the whole UI thread. Number
                // formatting and parsing then use "." as the decimal separator, so grid_KeyPress
                // has nothing to translate.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            }
        //
        // Required for Windows Form Designer support
        //
            InitializeComponent();
            // Connection is created inside InitializeComponent, so its string can only be copied
            // after that call.
            ConnectionString = Connection.ConnectionString;
            AppSettings = new XMLini("Calculation.xml");
            //
            DateTime _Date;
            // If a saved date cannot be read, today's date is used instead, so a first run opens
            // on a one-day range.
            if(AppSettings.ReadDate("CalcFactItems", "DateBegin", out _Date, DateTime.Now.Date))
                DateBegin.Value = _Date;
            else
                DateBegin.Value = DateTime.Now.Date;
            if(AppSettings.ReadDate("CalcFactItems", "DateEnd", out _Date, DateTime.Now.Date))
                DateEnd.Value = _Date;
            else
                DateEnd.Value = DateTime.Now.Date;
            // The Fasov column is hidden only when the per-enterprise section "ID_<IdEnterprise>"
            // in ProductionReflection.xml reads as true. A false value shows it, and a failed read
            // leaves the designer layout unchanged; for enterprise 3 the section is "ID_3".
            bool b;
            XMLini tmpIni = new XMLini("ProductionReflection.xml");
            string tmpString = "ID_" + _Common.IdEnterprise.ToString();
            if(tmpIni.ReadBoolean(tmpString, "Fasov", out b))
                grid.RootTable.Columns["Fasov"].Visible = !b;

        }
    
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a managed dispose (disposing true) releases the designer container and the
            // components registered in it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcFactItemsForm));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.AddItem = new DevExpress.XtraNavBar.NavBarItem();
            this.CopyItem = new DevExpress.XtraNavBar.NavBarItem();
            this.DeleteItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ExportItem = new DevExpress.XtraNavBar.NavBarItem();
            this.CalcItem = new DevExpress.XtraNavBar.NavBarItem();
            this.SelectItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnFindPrior = new System.Windows.Forms.Button();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnSelectPeriod = new System.Windows.Forms.Button();
            this.DateEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DateBegin = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.IntervalGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.FindGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panel = new System.Windows.Forms.Panel();
            this.grid = new Janus.Windows.GridEX.GridEX();
            this.ds = new FactRecipe.dsDataFactCalc();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.daRaschCalc = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.daFormulas = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.GetReportData = new System.Data.SqlClient.SqlCommand();
            this.reCalcItem = new DevExpress.XtraNavBar.NavBarItem();
            this.sc = new AxMSScriptControl.AxScriptControl();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc)).BeginInit();
            this.SuspendLayout();
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.IntervalGroup;
            this.navBar.AllowDrop = true;
            this.navBar.Controls.Add(this.navBarGroupControlContainer1);
            this.navBar.Controls.Add(this.navBarGroupControlContainer2);
            this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.IntervalGroup,
            this.ActionsGroup,
            this.FindGroup});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.AddItem,
            this.CopyItem,
            this.DeleteItem,
            this.ExportItem,
            this.SelectItem,
            this.CalcItem,
            this.reCalcItem});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(141, 365);
            this.navBar.SmallImages = this.imageList;
            this.navBar.TabIndex = 0;
            this.navBar.Text = "navBarControl1";
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // ActionsGroup
            // 
            this.ActionsGroup.Caption = "Действия";
            this.ActionsGroup.Expanded = true;
            this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.ActionsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.AddItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CopyItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CalcItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ExportItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.reCalcItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.SelectItem)});
            this.ActionsGroup.Name = "ActionsGroup";
            // 
            // AddItem
            // 
            this.AddItem.Caption = "Добавить";
            this.AddItem.Name = "AddItem";
            this.AddItem.SmallImageIndex = 0;
            this.AddItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.AddItem_LinkClicked);
            // 
            // CopyItem
            // 
            this.CopyItem.Caption = "Копировать";
            this.CopyItem.Name = "CopyItem";
            this.CopyItem.SmallImageIndex = 1;
            this.CopyItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CopyItem_LinkClicked);
            // 
            // DeleteItem
            // 
            this.DeleteItem.Caption = "Удалить";
            this.DeleteItem.Name = "DeleteItem";
            this.DeleteItem.SmallImageIndex = 2;
            this.DeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteItem_LinkClicked);
            // 
            // ExportItem
            // 
            this.ExportItem.Caption = "Печать";
            this.ExportItem.Hint = "Экспорт в Microsoft Excel";
            this.ExportItem.Name = "ExportItem";
            this.ExportItem.SmallImageIndex = 3;
            this.ExportItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ExportItem_LinkClicked);
            // 
            // CalcItem
            // 
            this.CalcItem.Caption = "Расчет";
            this.CalcItem.Hint = "Ввод данных для рпасчета (Shift+F4)";
            this.CalcItem.Name = "CalcItem";
            this.CalcItem.SmallImageIndex = 7;
            this.CalcItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CalcItem_LinkClicked);
            // 
            // SelectItem
            // 
            this.SelectItem.Caption = "Выбрать";
            this.SelectItem.Name = "SelectItem";
            this.SelectItem.SmallImageIndex = 4;
            this.SelectItem.Visible = false;
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.btnFindNext);
            this.navBarGroupControlContainer1.Controls.Add(this.btnFindPrior);
            this.navBarGroupControlContainer1.Controls.Add(this.tbFind);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(103, 47);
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
            this.btnFindNext.TabIndex = 3;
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
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            // 
            // btnFindPrior
            // 
            this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindPrior.ImageIndex = 5;
            this.btnFindPrior.ImageList = this.imageList;
            this.btnFindPrior.Location = new System.Drawing.Point(2, 24);
            this.btnFindPrior.Name = "btnFindPrior";
            this.btnFindPrior.Size = new System.Drawing.Size(48, 20);
            this.btnFindPrior.TabIndex = 2;
            this.btnFindPrior.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFindPrior.Click += new System.EventHandler(this.btnFindPrior_Click);
            // 
            // tbFind
            // 
            this.tbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFind.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFind.Location = new System.Drawing.Point(0, 0);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(103, 20);
            this.tbFind.TabIndex = 1;
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.btnSelectPeriod);
            this.navBarGroupControlContainer2.Controls.Add(this.DateEnd);
            this.navBarGroupControlContainer2.Controls.Add(this.label2);
            this.navBarGroupControlContainer2.Controls.Add(this.DateBegin);
            this.navBarGroupControlContainer2.Controls.Add(this.label1);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(103, 117);
            this.navBarGroupControlContainer2.TabIndex = 1;
            // 
            // btnSelectPeriod
            // 
            this.btnSelectPeriod.BackColor = System.Drawing.SystemColors.Window;
            this.btnSelectPeriod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPeriod.BackgroundImage")));
            this.btnSelectPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectPeriod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectPeriod.ImageIndex = 8;
            this.btnSelectPeriod.ImageList = this.imageList;
            this.btnSelectPeriod.Location = new System.Drawing.Point(8, 88);
            this.btnSelectPeriod.Name = "btnSelectPeriod";
            this.btnSelectPeriod.Size = new System.Drawing.Size(88, 23);
            this.btnSelectPeriod.TabIndex = 7;
            this.btnSelectPeriod.Text = "Выбрать";
            this.btnSelectPeriod.UseVisualStyleBackColor = false;
            this.btnSelectPeriod.Click += new System.EventHandler(this.btnSelectPeriod_Click);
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
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(11, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Окончание";
            // 
            // DateBegin
            // 
            this.DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateBegin.Location = new System.Drawing.Point(8, 24);
            this.DateBegin.Name = "DateBegin";
            this.DateBegin.Size = new System.Drawing.Size(88, 20);
            this.DateBegin.TabIndex = 4;
            this.DateBegin.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Начало";
            // 
            // IntervalGroup
            // 
            this.IntervalGroup.Caption = "Интервал";
            this.IntervalGroup.ControlContainer = this.navBarGroupControlContainer2;
            this.IntervalGroup.Expanded = true;
            this.IntervalGroup.GroupClientHeight = 118;
            this.IntervalGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.IntervalGroup.Name = "IntervalGroup";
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
            this.splitter.Location = new System.Drawing.Point(141, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(10, 365);
            this.splitter.TabIndex = 1;
            this.splitter.TabStop = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.sc);
            this.panel.Controls.Add(this.grid);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(151, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(569, 365);
            this.panel.TabIndex = 2;
            // 
            // grid
            // 
            this.grid.DataSource = this.ds.tbRaschFactCalc;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.grid.DesignTimeLayout = gridEXLayout1;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
            this.grid.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCell;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.grid.FrozenColumns = 2;
            this.grid.GridLineColor = System.Drawing.SystemColors.Control;
            this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.grid.GroupByBoxVisible = false;
            this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RecordNavigator = true;
            this.grid.RecordNavigatorText = "Запись:|из";
            this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grid.Size = new System.Drawing.Size(569, 365);
            this.grid.TabIndex = 0;
            this.grid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grid_KeyPress);
            this.grid.RecordsDeleted += new System.EventHandler(this.grid_RecordsDeleted);
            this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
            this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordUpdated);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            // 
            // ds
            // 
            this.ds.DataSetName = "dsDataFactCalc";
            this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
            this.Connection.FireInfoMessageEventOnUserErrors = false;
            // 
            // daRaschCalc
            // 
            this.daRaschCalc.DeleteCommand = this.sqlDeleteCommand1;
            this.daRaschCalc.InsertCommand = this.sqlInsertCommand1;
            this.daRaschCalc.SelectCommand = this.sqlSelectCommand1;
            this.daRaschCalc.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                                  new System.Data.Common.DataTableMapping("Table", "tbRaschFactCalc", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("IdRaschFactCalc", "IdRaschFactCalc"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("IdRaschPlanCalc", "IdRaschPlanCalc"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("DateFactCalc", "DateFactCalc"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("OSF", "OSF"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("DSF", "DSF"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("GP", "GP"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("NameT", "NameT"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("Jirn", "Jirn"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("Vlajn", "Vlajn"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("Fasov", "Fasov"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("NDS", "NDS"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("EdIz", "EdIz"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("NameSort", "NameSort"),
                                                                                                                                                                                                                       new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise")})});
            this.daRaschCalc.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = resources.GetString("sqlDeleteCommand1.CommandText");
            this.sqlDeleteCommand1.Connection = this.Connection;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_IdRaschFactCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdRaschFactCalc", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_DSF", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DSF", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_DateFactCalc", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateFactCalc", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_GP", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "GP", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdRaschPlanCalc", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_OSF", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OSF", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
            this.sqlInsertCommand1.Connection = this.Connection;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DateFactCalc", System.Data.SqlDbType.DateTime, 8, "DateFactCalc"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@OSF", System.Data.SqlDbType.Float, 8, "OSF"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DSF", System.Data.SqlDbType.Float, 8, "DSF"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@GP", System.Data.SqlDbType.Float, 8, "GP")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = resources.GetString("sqlSelectCommand1.CommandText");
            this.sqlSelectCommand1.Connection = this.Connection;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DateFactCalc"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DateFactCalc"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise")});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = resources.GetString("sqlUpdateCommand1.CommandText");
            this.sqlUpdateCommand1.Connection = this.Connection;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@IdRaschPlanCalc", System.Data.SqlDbType.Int, 4, "IdRaschPlanCalc"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DateFactCalc", System.Data.SqlDbType.DateTime, 8, "DateFactCalc"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@OSF", System.Data.SqlDbType.Float, 8, "OSF"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DSF", System.Data.SqlDbType.Float, 8, "DSF"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@GP", System.Data.SqlDbType.Float, 8, "GP"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_IdRaschFactCalc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdRaschFactCalc", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@IdRaschFactCalc", System.Data.SqlDbType.Int, 4, "IdRaschFactCalc")});
            // 
            // daFormulas
            // 
            this.daFormulas.SelectCommand = this.sqlSelectCommand2;
            this.daFormulas.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                                 new System.Data.Common.DataTableMapping("Table", "tbFormRaschFaktCalc", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
                                                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
                                                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdStatFaсt", "IdStatFaсt"),
                                                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Formula", "Formula"),
                                                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("UchInDoc", "UchInDoc"),
                                                                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdOkrugl", "IdOkrugl")})});
            // 
            // sqlSelectCommand2
            // 
            this.sqlSelectCommand2.CommandText = resources.GetString("sqlSelectCommand2.CommandText");
            this.sqlSelectCommand2.Connection = this.Connection;
            this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise")});
            // 
            // GetReportData
            // 
            this.GetReportData.CommandText = resources.GetString("GetReportData.CommandText");
            this.GetReportData.Connection = this.Connection;
            this.GetReportData.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                new System.Data.SqlClient.SqlParameter("@IdRaschFactCalc", System.Data.SqlDbType.Int, 4, "IdRaschFactCalc")});
            // 
            // reCalcItem
            // 
            this.reCalcItem.Caption = "Перерасчёт";
            this.reCalcItem.Name = "reCalcItem";
            this.reCalcItem.SmallImageIndex = 7;
            this.reCalcItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.reCalcItem_LinkClicked);
            // 
            // sc
            // 
            this.sc.Enabled = true;
            this.sc.Location = new System.Drawing.Point(386, 198);
            this.sc.Name = "sc";
            this.sc.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("sc.OcxState")));
            this.sc.Size = new System.Drawing.Size(38, 38);
            this.sc.TabIndex = 10;
            // 
            // CalcFactItemsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(720, 365);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.navBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CalcFactItemsForm";
            this.ShowInTaskbar = false;
            this.Text = "Расчет фактических калькуляций";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CalcFactItemsForm_Closing);
            this.Load += new System.EventHandler(this.CalcFactItemsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer1.PerformLayout();
            this.navBarGroupControlContainer2.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sc)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Private
        /// <summary>
        /// The formula table is filled first because PrepareReportData and FillNumbersToRep read it
        /// later, and it is never reloaded while the form is open.
        /// </summary>
        private void CalcFactItemsForm_Load(object sender, System.EventArgs e)
        {
            daFormulas.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
            daFormulas.Fill(ds.tbFormRaschFaktCalc);
            FillMaster();
        }
        /// <summary>
        /// Reloads the grid for the current enterprise and picker dates; it runs at load, when
        /// either picker closes, and after a period is chosen.
        /// </summary>
        private void FillMaster()
        {
            // Clearing first keeps rows from a previous range from staying in the table after Fill
            // adds the new ones.
            ds.tbRaschFactCalc.Clear();
            daRaschCalc.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
            // Only the date part of each picker is sent, so a range from one day to the same day
            // still covers that whole day for rows stored as dates.
            daRaschCalc.SelectCommand.Parameters["@DateBegin"].Value = DateBegin.Value.Date;
            daRaschCalc.SelectCommand.Parameters["@DateEnd"].Value = DateEnd.Value.Date;
            daRaschCalc.Fill(ds.tbRaschFactCalc);
            grid.MoveFirst();
        }
        #endregion
        #region grid_LoadingRow
        /// <summary>
        /// Descr is a display-only cell made for each row as it loads: trimmed NameT, a space, then
        /// trimmed NameSort. For example, "Bread   " and "Rye  " become "Bread Rye", and an empty
        /// NameSort leaves a trailing space.
        /// </summary>
        private void grid_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            #region Descr
            e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd(null) + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd(null);
            #endregion
        }
        #endregion
        #region Binding
        /// <summary>
        /// Both pickers share this CloseUp handler, so closing either one reloads the grid with the
        /// full range.
        /// </summary>
        private void DateBegin_CloseUp(object sender, System.EventArgs e)
        {
            FillMaster();
        }
        #endregion
        #region SelectPeriod
        /// <summary>
        /// SelectPeriod edits copies of the two dates by reference. Only a true result writes them
        /// back as dates and reloads through the CloseUp handler, which is called with null
        /// arguments it does not read.
        /// </summary>
        private void btnSelectPeriod_Click(object sender, System.EventArgs e)
        {
            DateTime _DateBegin = DateBegin.Value;
            DateTime _DateEnd = DateEnd.Value;
            if (DialogBox.SelectPeriod(ref _DateBegin, ref _DateEnd))
            {
                DateBegin.Value = _DateBegin.Date;
                DateEnd.Value = _DateEnd.Date;
                DateBegin_CloseUp(null, null);
            }
        }
        #endregion
        #region CalcPlanItemsCallBack
        /// <summary>
        /// Called by CalcPlanItemsForm for a chosen plan row; Mode decides whether that row becomes
        /// a new record or overwrites the current one.
        /// </summary>
        private void CalcPlanItemsCallBack(System.Data.DataRowView drv)
        {
            if (Mode == CalcFactItemsForm.SelectPurpose.Insert)
            {
            // New rows get today's date and zero OSF, DSF, GP, Jirn, Vlajn and NDS. NameT, EdIz
            // and NameSort come from the plan row with DBNull replaced by an empty string, and
            // Fasov with DBNull replaced by 0.
            ds.tbRaschFactCalc.AddtbRaschFactCalcRow(
                Convert.ToInt32(drv["IdRaschPlanCalc"]),
                DateTime.Now.Date,
                0.0, 0.0, 0.0,
                Convert.ToString(Convert.IsDBNull(drv["NameT"]) ? "" : drv["NameT"]), 
                0, 0,
                Convert.ToDecimal(Convert.IsDBNull(drv["Fasov"]) ? 0 : drv["Fasov"]), 
                0,
                Convert.ToString(Convert.IsDBNull(drv["EdIz"]) ? "" : drv["EdIz"]),
                Convert.ToString(Convert.IsDBNull(drv["NameSort"]) ? "" : drv["NameSort"]),
                    _Common.IdEnterprise
             );
                // The new row is saved immediately instead of waiting for ApplyChanges, and
                // MoveToNew then selects the row with the largest IdRaschFactCalc.
                daRaschCalc.Update(ds.tbRaschFactCalc);
                MoveToNew();
            }
            else if (Mode == CalcFactItemsForm.SelectPurpose.Edit)
            {
                // In Edit mode the values only change the current grid row; they reach the
                // database later, through ApplyChanges when the record is updated.
                grid.SetValue("IdRaschPlanCalc", drv["IdRaschPlanCalc"]);
                grid.SetValue("NameT", drv["NameT"]);
                grid.SetValue("NameSort", drv["NameSort"]);
                grid.SetValue("EdIz", drv["EdIz"]);
                grid.SetValue("Fasov", drv["Fasov"]);
                grid.SetValue("NDS", drv["NDS"]);
            }

        }
        #endregion
        #region Подпрограммы
        /// <summary>
        /// Opens the plan picker modally; every selection is handled by CalcPlanItemsCallBack while
        /// the dialog is open.
        /// </summary>
        private void AddString()
        {
            Mode = CalcFactItemsForm.SelectPurpose.Insert;
            Cursor = Cursors.WaitCursor;
            CalcPlanItemsForm f = new CalcPlanItemsForm(new CalcPlanItemsForm.Callback(this.CalcPlanItemsCallBack), DateBegin.Value.Date, DateEnd.Value.Date, officeEnglish, manualMode);
            f.ShowDialog(Owner);
            Cursor = Cursors.Default;
            if (f.DialogResult == DialogResult.OK)
            {
                // After OK, the pickers are widened to include today, because added rows are dated
                // today. For example, a range from the 1st to the 10th seen on the 20th becomes
                // the 1st to the 20th. Setting Value does not raise CloseUp, so the grid is not
                // reloaded here.
                if(DateBegin.Value.Date > DateTime.Now.Date)
                    DateBegin.Value = DateTime.Now.Date;
                if(DateEnd.Value.Date < DateTime.Now.Date)
                    DateEnd.Value = DateTime.Now.Date;
            }
            grid.Focus();
            f.Dispose();
        }
        /// <summary>
        /// Duplicates the current row with today's date and saves it at once. An empty grid does
        /// nothing.
        /// </summary>
        private void CopyString()
        {
            if (grid.RowCount == 0) return;
            ds.tbRaschFactCalc.AddtbRaschFactCalcRow(
                Convert.ToInt32(grid.GetRow().Cells["IdRaschPlanCalc"].Value),
                DateTime.Now.Date,
                Convert.ToDouble(grid.GetRow().Cells["OS"].Value),
                Convert.ToDouble(grid.GetRow().Cells["DS"].Value),
                Convert.ToDouble(grid.GetRow().Cells["GP"].Value),
                Convert.ToString(grid.GetRow().Cells["NameT"].Value),
                Convert.ToDecimal(grid.GetRow().Cells["Jirn"].Value),
                Convert.ToDecimal(grid.GetRow().Cells["Vlajn"].Value),
                Convert.ToDecimal(grid.GetRow().Cells["Fasov"].Value),
                Convert.ToDecimal(grid.GetRow().Cells["NDS"].Value),
                Convert.ToString(grid.GetRow().Cells["EdIz"].Value),
                Convert.ToString(grid.GetRow().Cells["NameSort"].Value),
                Convert.ToInt32(grid.GetRow().Cells["IdEnterprise"].Value)
                );
                // Written before the pickers are adjusted and before MoveToNew searches the grid
                // for the highest id.
                daRaschCalc.Update(ds.tbRaschFactCalc);
            if(DateBegin.Value.Date > DateTime.Now.Date)
                DateBegin.Value = DateTime.Now.Date;
            if(DateEnd.Value.Date < DateTime.Now.Date)
                DateEnd.Value = DateTime.Now.Date;
            MoveToNew();
        }
        /// <summary>
        /// Deletes the current row only after a Yes answer. The grid's own delete permission is
        /// turned on just for this call and then turned off again, so the user cannot delete rows
        /// through the grid directly.
        /// </summary>
        private void DeleteString()
        {
            if (grid.RowCount == 0) return;
            if (MessageBox.Show(this, "Удалить запись?", 
                "АРМ 'Калькуляция'", 
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            grid.AllowDelete = InheritableBoolean.True;
            // Deleting raises RecordsDeleted, whose handler saves the deletion through
            // ApplyChanges.
            grid.Delete();
            grid.AllowDelete = InheritableBoolean.False;
        }
        /// <summary>
        /// Scans every grid record for the largest IdRaschFactCalc, moves to it and returns that
        /// id. For ids 5, 12 and 7 it moves to position 1 and returns 12; with no rows, or no id
        /// above 0, it moves to position 0 and returns 0.
        /// </summary>
        int MoveToNew()
        {
            //Поиск последней введенной записи
            int _IdRaschFactCalc = 0;
            int _id=0;
            int _last_pos=0;
            for (int i = 0; i < grid.RecordCount; i++)
            {
                _id = Convert.ToInt32(grid.GetRow(i).Cells["IdRaschFactCalc"].Value);
                if (_IdRaschFactCalc < _id)
                {
                    _IdRaschFactCalc = _id;
                    _last_pos = i;
                }
            }
            grid.MoveTo(_last_pos);
            return _IdRaschFactCalc;
        }
        void ApplyChanges()
        {
            grid.AllowEdit = InheritableBoolean.False;
            grid.AllowEdit = InheritableBoolean.True;
            // GetChanges returns null when nothing is added, modified or deleted, and then no
            // database call is made.
            DataTable _Changes = ds.tbRaschFactCalc.GetChanges();
            if (_Changes != null && _Changes.Rows.Count > 0)
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                        // Sends all pending inserts, updates and deletes of the table. A failure
                        // is only reported in a message box, and the cursor is reset either way.
                        daRaschCalc.Update(ds.tbRaschFactCalc);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Ошибка записи данных tbRaschFactCalc:\n\r" + ex.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Cursor = Cursors.Default;
            }
        }
        private void Print()
        {
        }
        /// <summary>
        /// Searches upward from the row above the current one for the trimmed text inside the
        /// current column's displayed text, using the first column if none is current. When
        /// case-insensitive, both sides are upper-cased. Blank text returns silently, and searching
        /// from the first row reports that the search is finished.
        /// </summary>
        void FindPrior(string Str, bool CaseSensitive)
        {
            string sttr = "";
            //
            if (grid.CurrentColumn == null)
                grid.CurrentColumn = grid.RootTable.Columns[0];
            //
            string _tbFind = (CaseSensitive ? Str.Trim() : Str.Trim().ToUpper());
            if (_tbFind.Length == 0) return;
            if (grid.RecordCount == 0 || grid.Row == 0)
            {
                MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Starting at row 3, rows 2, 1 and 0 are checked in that order, and the first match
            // becomes current.
            for (int i = grid.Row - 1; i >= 0; i--)
            {
                sttr = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
                if (CaseSensitive == false)
                    sttr = sttr.ToUpper();
                if (sttr.IndexOf(_tbFind) >= 0)
                {
                    grid.MoveTo(i);
                    return;
                }
            }
            MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// Mirror of FindPrior that searches downward from the row below the current one. Being on
        /// the last record, or having an empty grid, reports that the search is finished at once.
        /// </summary>
        void FindNext(string Str, bool CaseSensitive)
        {
            string sttr = "";
            //
            if (grid.CurrentColumn == null)
                grid.CurrentColumn = grid.RootTable.Columns[0];
            //
            string _tbFind = (CaseSensitive ? Str.Trim() : Str.Trim().ToUpper());
            if (_tbFind.Length == 0) return;
            if (grid.RecordCount == 0 || grid.Row == grid.RecordCount - 1)
            {
                MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            for (int i = grid.Row + 1; i < grid.RowCount; i++)
            {
                sttr = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
                if (CaseSensitive == false)
                    sttr = sttr.ToUpper();
                if (sttr.IndexOf(_tbFind) >= 0)
                {
                    grid.MoveTo(i);
                    return;
                }
            }
            MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion
        #region Обработчики меню и кнопок
        /// <summary>
        /// Each nav-bar action returns focus to the grid, because the keyboard shortcuts are
        /// handled in the grid's KeyDown.
        /// </summary>
        private void AddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AddString();
            grid.Focus();
        }
        private void CopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            CopyString();
            grid.Focus();
        }
        private void DeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            DeleteString();
            grid.Focus();
        }
        private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            Print();
        }
        #endregion
        #region CalcItem_LinkClicked
        private void CalcItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            EnterData();
        }
        #endregion
        #region btnFind_Click
        /// <summary>
        /// Both search buttons search without regard to case.
        /// </summary>
        private void btnFindPrior_Click(object sender, System.EventArgs e)
        {
            FindPrior(tbFind.Text, false);
        }

        private void btnFindNext_Click(object sender, System.EventArgs e)
        {
            FindNext(tbFind.Text, false);
        }

        #endregion
        #region Горячие клавиши
        /// <summary>
        /// Enter saves pending changes, Insert opens the plan picker, Ctrl+Delete deletes, Shift+F4
        /// opens data entry, and F9 copies the current row. A plain Delete is not handled here.
        /// </summary>
        private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    ApplyChanges();
                    break;
                case Keys.Insert:
                    AddString();
                    break;
                case Keys.Delete:
                    if (e.Control)
                    {
                        // Marking the key as handled stops the grid from also processing
                        // Ctrl+Delete and Shift+F4 itself.
                        e.Handled = true;
                        this.DeleteString();
                    }
                    break;
                case Keys.F4:
                    if (e.Shift)
                    {
                        e.Handled = true;
                        this.EnterData();
                    }
                    break;

                case Keys.F9:
                    CopyString();
                    break;
            }
        }
        #endregion
        #region CalcFactItemsForm_Closing
        /// <summary>
        /// Only the date parts are saved, and Commit writes them so that the constructor can
        /// restore them next time.
        /// </summary>
        private void CalcFactItemsForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            AppSettings.WriteDate("CalcFactItems", "DateBegin", DateBegin.Value.Date);
            AppSettings.WriteDate("CalcFactItems", "DateEnd", DateEnd.Value.Date);
            AppSettings.Commit();
        }
        #endregion
        #region EnterData
        /// <summary>
        /// Opens the DataFactCalc dialog for the current row, passing its numeric fields with
        /// DBNull turned into 0, its id and its Descr text. An empty grid returns before the cursor
        /// changes.
        /// </summary>
        private void EnterData()
        {
            double _Num = 0;
            if (grid.RowCount == 0) return;
            Cursor = Cursors.WaitCursor;
            DataFactCalc formDataFactCalc = new DataFactCalc();
            //Основная добавка
            _Num = Convert.ToDouble(Convert.IsDBNull(grid.GetRow().Cells["OSF"].Value) ? 0 : grid.GetRow().Cells["OSF"].Value);
            formDataFactCalc.OS = _Num;
            formDataFactCalc.labelOS.Text = _Num.ToString();
            //Дополнительная добавка
            _Num = Convert.ToDouble(Convert.IsDBNull(grid.GetRow().Cells["DSF"].Value) ? 0 : grid.GetRow().Cells["DSF"].Value);
            formDataFactCalc.DS = _Num;
            formDataFactCalc.labelDS.Text = _Num.ToString();
            //Прибыль
            _Num = Convert.ToDouble(Convert.IsDBNull(grid.GetRow().Cells["GP"].Value) ? 0 : grid.GetRow().Cells["GP"].Value);
            formDataFactCalc.GP = _Num;
            formDataFactCalc.labelGP.Text = _Num.ToString();
            //Фасовка
            _Num = Convert.ToDouble(Convert.IsDBNull(grid.GetRow().Cells["Fasov"].Value) ? 0 : grid.GetRow().Cells["Fasov"].Value);
            formDataFactCalc.WG = _Num;
            formDataFactCalc.labelFasov.Text = _Num.ToString();
            //НДС
            _Num = Convert.ToDouble(Convert.IsDBNull(grid.GetRow().Cells["NDS"].Value) ? 0 : grid.GetRow().Cells["NDS"].Value);
            formDataFactCalc.NDS = _Num;
            //Id фактической калькуляции
            formDataFactCalc.IdRaschFactCalc = Convert.ToInt32(grid.GetRow().Cells["IdRaschFactCalc"].Value);
            //Деталь наименования
            formDataFactCalc.labelNameT.Text = grid.GetRow().Cells["Descr"].Text;
            //
            formDataFactCalc.ShowDialog(Owner);
            Cursor = Cursors.Default;
        }
        #endregion
        #region PrepareReportData
        /// <summary>
        /// Gives each formula a running count of the included (UchInDoc) formulas up to and
        /// including it. For flags true, false, true the numbers are 1, 1 and 2; only included
        /// formulas are later given report rows, so their numbers are consecutive.
        /// </summary>
        void FillNumbersToRep()
        {
            int j = 0;
            for (int n = 0; n < ds.tbFormRaschFaktCalc.Count; n++)
            {
                if (ds.tbFormRaschFaktCalc[n].UchInDoc)
                    j += 1;
                ds.tbFormRaschFaktCalc[n].NumbersToRep = j;
            }
        }
        /// <summary>
        /// Builds ReportTable with products as columns and cost lines as rows: an ItemName column,
        /// one Double column per tbRaschFactCalc row (Column0, Column1 and so on), and a Total
        /// column that sums across products for each line.
        /// </summary>
        void PrepareReportData()
        {
            int _save=0;
            ReportTable = new DataTable();
            DataRow newRow;
            //Колонка, наименование статьи расхода
            DataColumn col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ItemName";
            col.AutoIncrement = false;
            col.Caption = "Наименование статьи расхода";
            col.ReadOnly = false;
            col.Unique = false;
            ReportTable.Columns.Add(col);
            //Колонки конкретных продуктов
            for(int i=0; i<ds.tbRaschFactCalc.Count; i++)
            {
                col = new DataColumn();
                col.DataType = System.Type.GetType("System.Double");
                col.ColumnName = "Column"+i.ToString();
                col.AutoIncrement = false;
                // The header reads name, optional sort, Fasov, a line break, then the GP quantity;
                // "Milk", "", 0.5 and 100 give "Milk, 0.5" then "Кол-во: 100".
                col.Caption = ds.tbRaschFactCalc[i].NameT.TrimEnd(null) +
                    (ds.tbRaschFactCalc[i].NameSort.TrimEnd(null) == ""? "":" "+ds.tbRaschFactCalc[i].NameSort.TrimEnd(null))  + 
                    ", " + ds.tbRaschFactCalc[i].Fasov.ToString().TrimEnd(null) + '\n' + "Кол-во: " + ds.tbRaschFactCalc[i].GP.ToString();
                col.ReadOnly = false;
                col.Unique = false;
                ReportTable.Columns.Add(col);
                // _save counts products with DSF above zero; any such product makes the report use
                // three summary lines instead of one.
                if (ds.tbRaschFactCalc[i].DSF > 0)
                    _save += 1; 
            }
            //Колонка, итого
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "Total";
            col.AutoIncrement = false;
            col.Caption = "Итого по статье";
            col.ReadOnly = false;
            col.Unique = false;
            ReportTable.Columns.Add(col);
            //
            FillNumbersToRep();
            //
            // Строки со всеми используемыми статьями расхода
            //
            if (_save > 0)
            {
                newRow = ReportTable.NewRow();
                newRow["ItemName"] = " 01. " + "Всего основного сырья";
                ReportTable.Rows.Add(newRow);
                newRow = ReportTable.NewRow();
                newRow["ItemName"] = " 02. " + "Всего дополнительного сырья";
                ReportTable.Rows.Add(newRow);
                newRow = ReportTable.NewRow();
                newRow["ItemName"] = " 03. " + "Итого сырья";
                ReportTable.Rows.Add(newRow);
            }
            else
            {
                newRow = ReportTable.NewRow();
                newRow["ItemName"] = " 01. " + "Итого сырья";
                ReportTable.Rows.Add(newRow);
            }
            for (int i = 0; i < ds.tbFormRaschFaktCalc.Count; i++)
            {
                if (ds.tbFormRaschFaktCalc[i].UchInDoc)
                {
                    newRow = ReportTable.NewRow();
                    // Included formulas are numbered after the summary lines, and numbers below 10
                    // are zero-padded. With three summary lines, NumbersToRep 1 becomes " 04." and
                    // 7 becomes " 10.".
                    newRow["ItemName"] = (ds.tbFormRaschFaktCalc[i].NumbersToRep + (_save > 0 ? 3 : 1) < 10 ? " 0" : " ") + 
                    Convert.ToString(ds.tbFormRaschFaktCalc[i].NumbersToRep + (_save > 0 ? 3 : 1)) + ". " + ds.tbFormRaschFaktCalc[i].NameStatPlan;
                    ReportTable.Rows.Add(newRow);
                }
            }
            //
            //Заполняем всю таблицу показателями
            //
            for (int i = 0; i < ds.tbRaschFactCalc.Count; i++)
            {
                int _k = 0;
                if (_save > 0)
                {
                    //Строки 1-3
                    ReportTable.Rows[0]["Column" + i.ToString()] = ds.tbRaschFactCalc[i].OSF;
                    // Totals start as DBNull, so each addition treats an empty Total as 0.0 before
                    // adding this product's value.
                    ReportTable.Rows[0]["Total"] = ds.tbRaschFactCalc[i].OSF + (ReportTable.Rows[0]["Total"] == DBNull.Value ? 0.0 : Convert.ToDouble(ReportTable.Rows[0]["Total"]));
                    ReportTable.Rows[1]["Column" + i.ToString()] = ds.tbRaschFactCalc[i].DSF;
                    ReportTable.Rows[1]["Total"] = ds.tbRaschFactCalc[i].DSF + (ReportTable.Rows[1]["Total"] == DBNull.Value ? 0.0 : Convert.ToDouble(ReportTable.Rows[1]["Total"]));
                    ReportTable.Rows[2]["Column" + i.ToString()] = ds.tbRaschFactCalc[i].OSF + ds.tbRaschFactCalc[i].DSF;
                    ReportTable.Rows[2]["Total"] = (ReportTable.Rows[2]["Column" + i.ToString()] == DBNull.Value ? 0.0 : Convert.ToDouble(ReportTable.Rows[2]["Column" + i.ToString()])) +
                        (ReportTable.Rows[2]["Total"] == DBNull.Value ? 0.0 : Convert.ToDouble(ReportTable.Rows[2]["Total"]));
                    _k = 3;
                }
                else
                {
                    //Строка 1
                    ReportTable.Rows[0]["Column" + i.ToString()] = ds.tbRaschFactCalc[i].OSF;
                    ReportTable.Rows[0]["Total"] = ds.tbRaschFactCalc[i].OSF + (ReportTable.Rows[0]["Total"] == DBNull.Value ? 0.0 : Convert.ToDouble(ReportTable.Rows[0]["Total"]));
                    _k = 1;
                }
                GetReportData.Parameters["@IdraschFactCalc"].Value = ds.tbRaschFactCalc[i].IdRaschFactCalc;
                // If the connection cannot be opened, this product's formula rows are left empty
                // and only its summary lines are filled.
                if (IXTEREN.WareHouse.Common._support.CheckAndOpenConnection(Connection))
                {
                    int ii = 0;
                    SqlDataReader sqlReader = GetReportData.ExecuteReader();
                    while (sqlReader.Read())
                    {
                        // Results are placed by position only: the ii-th result row goes to report
                        // row _k+ii. The rows line up only if the query returns one row per
                        // included formula, in the same order as tbFormRaschFaktCalc.
                        ReportTable.Rows[_k + ii]["Column" + i.ToString()] = sqlReader["Result"];
                        ReportTable.Rows[_k + ii]["Total"] =
                            (sqlReader["Result"] == DBNull.Value ? 0.0 : Convert.ToDouble(sqlReader["Result"])) +
                            (ReportTable.Rows[_k + ii]["Total"] == DBNull.Value ? 0.0 : Convert.ToDouble(ReportTable.Rows[_k + ii]["Total"]));
                        ii += 1;
                    }
                    // Closing the reader frees the connection for the next product's query; the
                    // connection itself stays open.
                    sqlReader.Close();
                }
            }
        
        }
        #endregion
        #region PrintReport
        /// <summary>
        /// Writes ReportTable to a new Excel workbook through COM: three heading rows, captions on
        /// row 4, values from row 5 and two signature lines below. Excel is then left open and
        /// visible for the user.
        /// </summary>
        void ExcelExport()
        {
            int _row = 0;
            EnterpriseCard En = new EnterpriseCard(ConnectionString);
            Microsoft.Office.Interop.Excel.Range oRng = null; //Экземпляр класса Range для работы с ячейками
            //
            Cursor = Cursors.WaitCursor;
            //
            Microsoft.Office.Interop.Excel.Application oXL = new Microsoft.Office.Interop.Excel.ApplicationClass();//Инициализация экземпляра Excel приложения
            Microsoft.Office.Interop.Excel.Workbook oWB = oXL.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);//Создание книги
            Microsoft.Office.Interop.Excel._Worksheet oSheet = (Microsoft.Office.Interop.Excel._Worksheet)oWB.Worksheets[1];//Получение 1-ого листа в книге
            //
            oSheet.PageSetup.HeaderMargin = 0.00;
            oSheet.PageSetup.FooterMargin = 0.00;
            oSheet.PageSetup.LeftMargin = 20.00;
            oSheet.PageSetup.RightMargin = 20.00;
            oSheet.PageSetup.TopMargin = 20.00;
            oSheet.PageSetup.BottomMargin = 20.00;
            oSheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;;
            //
            oSheet.get_Range("A1", missing).ColumnWidth = 5;
            oSheet.get_Range("A2", missing).ColumnWidth = 30;
            //
            oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[1, 1];
            oRng.RowHeight = 18;
            oRng.Font.Size = 10;
            oRng.Font.Bold = true;
            oRng.Font.Italic =true;
            oRng.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            oRng.Value2 = En.EnterpriseName;
            //
            oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[2, 1];
            oRng.RowHeight = 15;
            oRng.Font.Size = 10;
            oRng.Font.Bold = true;
            oRng.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            oRng.Value2 = "ФАКТИЧЕСКАЯ КАЛЬКУЛЯЦИЯ";
            //
            oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[3, 1];
            oRng.RowHeight = 15;
            oRng.Font.Size = 10;
            oRng.Font.Bold = true;
            oRng.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            oRng.Value2 = "себестоимости готовой продукции за " + DateBegin.Value.Date.ToShortDateString() + " - " + DateEnd.Value.Date.ToShortDateString();
            //
            _row = 4;
            //
            //Заголовки
            //
            for(int n=0;n<ReportTable.Columns.Count;n++)
            {
                oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[_row, n+1];
                oRng.ColumnWidth = 15;
                // The first column is widened to 33, replacing the widths set earlier for column
                // A; every other column is 15.
                if (n == 0) oRng.ColumnWidth = 33;
                oRng.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
                oRng.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
                oRng.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                oRng.Font.Size = 8;
                oRng.WrapText = true;
                oRng.Value2 = ReportTable.Columns[n].Caption;
            }
            //
            // Готовые значения
            //
            _row = 5;
            // Cells are written column by column, and each value is written as its ToString text,
            // so DBNull values become empty cells.
            for (int m = 0; m < ReportTable.Columns.Count; m++)
            {
                for (int i = 0; i < ReportTable.Rows.Count; i++)
                {
                    oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[_row + i, m + 1];
                    if (m > 0)
                    {
                        oRng.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignRight;
                    }
                    oRng.Font.Size = 9;
                    if (m == 0) oRng.WrapText = true;
                    oRng.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
                    oRng.Value2 = ReportTable.Rows[i][m].ToString();
                }
            }
            //
            //Подписи
            //
            oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[_row + ReportTable.Rows.Count + 2, 1];
            oRng.RowHeight = 15;
            oRng.Font.Size = 10;
            oRng.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            oRng.Value2 = "Главный бухгалтер __________________ (Ф.И.О.)";
            oRng = (Microsoft.Office.Interop.Excel.Range)oSheet.Cells[_row + ReportTable.Rows.Count + 4, 1];
            oRng.RowHeight = 15;
            oRng.Font.Size = 10;
            oRng.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            oRng.Value2 = "Главный экономист __________________ (Ф.И.О.)";
            //
            Cursor = Cursors.Default;
            //
            oXL.Visible = true;
            // Only the managed reference is dropped; the Excel instance keeps running under the
            // user's control.
            oXL = null;
            ReportTable.Dispose();
        }
        private void ExportItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // PrepareReportData must run first, because ExcelExport reads ReportTable and disposes
            // it when it ends.
            PrepareReportData();
            ExcelExport();
        }
        #endregion
        #region grid_RecordUpdated
        /// <summary>
        /// Every committed row edit is saved at once.
        /// </summary>
        private void grid_RecordUpdated(object sender, System.EventArgs e)
        {
            ApplyChanges();
        }
        #endregion
        #region grid_RecordsDeleted
        private void grid_RecordsDeleted(object sender, System.EventArgs e)
        {
            ApplyChanges();
        }
        #endregion
        #region grid_KeyPress
        /// <summary>
        /// When the current culture's decimal separator is not ".", a typed "." is swallowed and
        /// the real separator is sent instead, so under ru-RU the period key enters a comma.
        /// </summary>
        private void grid_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if(e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
            {
                e.Handled = true;
                System.Windows.Forms.SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
            }
        }
        #endregion
        #region reCalcItem_LinkClicked
        /// <summary>
        /// After confirmation, re-runs the calculation for every record in the current enterprise
        /// and date range. Each record's data rows are loaded, recomputed by
        /// calcFactCalculation.Calculate and saved; the grid itself is not reloaded.
        /// </summary>
        private void reCalcItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Сделать перерасчёт всех наименований?", "Требуется ваше потверждение на выполнение этой операции", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                return;
            DataTable _rmkec;
            SqlDataReader _RaschetMKEC;
            _RaschetMKEC = null;
            _rmkec = null;
            // The reader is copied into a DataTable and closed before the loop, and because it was
            // opened with CloseConnection the connection closes too, leaving it free for each
            // adapter Fill and Update.
            _RaschetMKEC = selFactCalc(_Common.IdEnterprise, DateBegin.Value.Date, DateEnd.Value.Date);
            _rmkec = getDataTable(_RaschetMKEC);
            _RaschetMKEC.Close();
            dsDataFactCalc _ds = new dsDataFactCalc();
            for (int i = 0; i < _rmkec.Rows.Count; i++)
            {
                _ds.tbDataFactCalc.Clear();
                // A fresh adapter is built for each record; the @IdRaschFactCalc value it is given
                // selects which data rows are loaded.
                SqlDataAdapter adapter = getAdapter();
                adapter.SelectCommand.Parameters["@IdRaschFactCalc"].Value = (int)(_rmkec.Rows[i]["IdRaschFactCalc"]);
                adapter.Fill(_ds.tbDataFactCalc);
                calcFactCalculation.Calculate(_ds.tbDataFactCalc,
                    Convert.ToDouble(Convert.IsDBNull(_rmkec.Rows[i]["OSF"]) ? 0 : _rmkec.Rows[i]["OSF"]),
                    Convert.ToDouble(Convert.IsDBNull(_rmkec.Rows[i]["DSF"]) ? 0 : _rmkec.Rows[i]["DSF"]),
                    Convert.ToDouble(Convert.IsDBNull(_rmkec.Rows[i]["GP"]) ? 0 : _rmkec.Rows[i]["GP"]),
                    Convert.ToDouble(Convert.IsDBNull(_rmkec.Rows[i]["Fasov"]) ? 0 : _rmkec.Rows[i]["Fasov"]),
                    Convert.ToDouble(Convert.IsDBNull(_rmkec.Rows[i]["NDS"]) ? 0 : _rmkec.Rows[i]["NDS"]),
                    sc);
                // Only the Data and Result values of modified rows are written back, through the
                // update procedure.
                adapter.Update(_ds.tbDataFactCalc);
            }

        }
        #endregion
        #region getAdapter
        /// <summary>
        /// Builds an adapter that reads the data rows of one calculation with dbo.selDataFactCalc
        /// and saves changed rows with dbo.updDataFactCalc. It has no insert or delete command, so
        /// Update can only save modified rows.
        /// </summary>
        private SqlDataAdapter getAdapter()
        {
            dsDataFactCalc _ds = new dsDataFactCalc();
            SqlDataAdapter _adapter = new SqlDataAdapter();
            // select
            SqlCommand _cmd = new SqlCommand();
            _cmd.CommandText = "dbo.selDataFactCalc";
            _cmd.Parameters.Add(new SqlParameter("@IdRaschFactCalc", SqlDbType.Int, 4));
            _cmd.CommandType = CommandType.StoredProcedure;
            _cmd.Connection = Connection;
            _adapter.SelectCommand = _cmd;
            // update
            SqlCommand _cmdUpdate = new SqlCommand();
            _cmdUpdate.CommandText = "dbo.updDataFactCalc";
            _cmdUpdate.Parameters.Add(new SqlParameter("@Data", SqlDbType.Float, 8, "Data"));
            _cmdUpdate.Parameters.Add(new SqlParameter("@Result", SqlDbType.Float, 8, "Result"));
            _cmdUpdate.Parameters.Add(new SqlParameter("@IdDataFactCalc", SqlDbType.Float, 8, "IdDataFactCalc"));
            _cmdUpdate.CommandType = CommandType.StoredProcedure;
            _cmdUpdate.Connection = Connection;
            _adapter.UpdateCommand = _cmdUpdate;
            return _adapter;

        }
        #endregion
        #region getDataTable
        /// <summary>
        /// Copies every remaining row of an open reader into a new table whose columns come from
        /// the reader's schema; it returns null when the reader has no schema.
        /// </summary>
        private DataTable getDataTable(SqlDataReader sqlReader)
        {
            DataTable _table = null;
            DataTable _schemaTable = sqlReader.GetSchemaTable();
            if (_schemaTable != null)
            {
                _table = buildDataTable(_schemaTable);
                object[] _values = new object[_table.Columns.Count];
                while (sqlReader.Read())
                {
                    sqlReader.GetValues(_values);
                    // Rows.Add copies the values into a new row, so the same array can be refilled
                    // for the next record.
                    _table.Rows.Add(_values);
                }
            }
            return _table;
        }
        #endregion
        #region buildDataTable
        /// <summary>
        /// Creates one column per schema row with its name and data type. IsUnique sets the Unique
        /// constraint, so a duplicate value in such a column makes Rows.Add throw.
        /// </summary>
        private DataTable buildDataTable(DataTable schemaTable)
        {
            ArrayList _primaryKey = new ArrayList();
            DataTable _table = new DataTable();
            foreach (DataRow _schemaRow in schemaTable.Rows)
            {
                DataColumn _tableColumn = new DataColumn();
                _tableColumn.ColumnName = _schemaRow["ColumnName"].ToString();
                _tableColumn.DataType = (Type)_schemaRow["DataType"];
                //
                _tableColumn.Unique = (bool)_schemaRow["IsUnique"];
                // ReadOnly only blocks later edits to a value; Rows.Add can still fill the column.
                _tableColumn.ReadOnly = true;
                //
                _table.Columns.Add(_tableColumn);
            }
            return _table;
        }
        #endregion
        #region selFactCalc
        /// <summary>
        /// Runs dbo.selFactCalc for the date parts of the range and returns an open reader. The
        /// caller must close it, and doing so also closes the connection.
        /// </summary>
        private SqlDataReader selFactCalc(int idEnterprise, DateTime startDate, DateTime endDate)
        {
            SqlCommand _cmd = new SqlCommand();
            _cmd.CommandText = "dbo.selFactCalc";
            _cmd.Parameters.Add(new SqlParameter("@IdEnterprise", SqlDbType.Int, 4));
            _cmd.Parameters.Add(new SqlParameter("@StartDate", SqlDbType.DateTime, 8));
            _cmd.Parameters.Add(new SqlParameter("@EndDate", SqlDbType.DateTime, 8));
            _cmd.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
            _cmd.Parameters["@StartDate"].Value = startDate.Date;
            _cmd.Parameters["@EndDate"].Value = endDate.Date;
            _cmd.CommandType = CommandType.StoredProcedure;
            _cmd.Connection = Connection;
            // The connection is opened only when it is not already open.
            if (!(_cmd.Connection.State == ConnectionState.Open)) _cmd.Connection.Open();
            return _cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        #endregion
        #region selDataFactCalc
        /// <summary>
        /// Opens the connection unconditionally, so it must be closed when this is called; closing
        /// the returned reader closes it again.
        /// </summary>
        private SqlDataReader selDataFactCalc(int idRaschFactCalc)
        {
            SqlCommand _cmd = new SqlCommand();
            _cmd.CommandText = "dbo.selDataFactCalc";
            _cmd.Parameters.Add(new SqlParameter("@IdRaschFactCalc", SqlDbType.Int, 4));
            _cmd.CommandType = CommandType.StoredProcedure;
            _cmd.Connection = Connection;
            _cmd.Parameters["@IdRaschFactCalc"].Value = idRaschFactCalc;
            _cmd.Connection.Open();
            return _cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        #endregion
    }
}
