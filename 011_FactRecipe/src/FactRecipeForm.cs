/*
 * Edits production recipe documents as a master/detail pair. The upper grid shows tbFactRecCaption
 * rows for the chosen date interval and enterprise. The lower grid shows the tbFactRecString lines
 * of the current caption, filled through an adapter built by calculationDatabase. Choosing a
 * caption reloads its lines, and most edits, inserts, deletes, closed drop-downs and Enter presses
 * send the changed table to the database at once through ApplyMasterChanges or ApplyDetailChanges.
 * New rows come from picker dialogs that call back into this form, and the shared Mode field tells
 * those callbacks whether to add a row or overwrite the current one.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using DevExpress.XtraNavBar;
using IXTEREN.WareHouse.Common;
using NormRecipe;
using IXTEREN.WareHouse.Produce;
using IXTEREN.WareHouse.Handbook;

namespace FactRecipe
{
	public class FactRecipeForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the caption row chosen in selection mode; HandleSelection calls it with the
		/// current master row before the form closes with OK.
		/// </summary>
		public delegate void Callback(DataRowView drv);

		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panel;
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private System.Windows.Forms.Panel panelMaster;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelDeatil;
		private Janus.Windows.GridEX.GridEX gridMaster;
		private Janus.Windows.GridEX.GridEX gridDetail;
		private DevExpress.XtraNavBar.NavBarGroup IntervalGroup;
		private DevExpress.XtraNavBar.NavBarGroup RecipeGroup;
		private DevExpress.XtraNavBar.NavBarGroup RawGroup;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker DateBegin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker DateEnd;
		private DevExpress.XtraNavBar.NavBarItem RecipeNewItem;
		private DevExpress.XtraNavBar.NavBarItem RecipeCopyItem;
		private DevExpress.XtraNavBar.NavBarItem RecipeDeleteItem;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraNavBar.NavBarItem RecipePrintItem;
		private DevExpress.XtraNavBar.NavBarItem RecipeSelectItem;
		private DevExpress.XtraNavBar.NavBarItem RawAddNewItem;
		private DevExpress.XtraNavBar.NavBarItem RawAddElemItem;
		private DevExpress.XtraNavBar.NavBarItem RawCopyItem;
		private DevExpress.XtraNavBar.NavBarItem RawDeleteItem;
		/// <summary>
		/// Designer connection used by daCaption and daRawSign; its connection string, read from
		/// the application settings, is also reused for conTechn and, when printing, for
		/// EnterpriseCard.
		/// </summary>
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlDataAdapter daCaption;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		/// <summary>
		/// Typed dataset holding SprPriznSyria, tbFactRecCaption and tbFactRecString; both grids
		/// bind directly to its tables, so the grid rows are these table rows.
		/// </summary>
		private dsFactRecipe ds;

		private System.ComponentModel.IContainer components;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		/// <summary>
		/// Reads the raw-sign list from MainDataBase ordered by OrdNumber; it only fills and has no
		/// update commands.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter daRawSign;
		/// <summary>
		/// Calculation.xml store that keeps the interval under the FactRecipe section between
		/// sessions.
		/// </summary>
		private IXTEREN.WareHouse.Common.XMLini AppSettings;
		private static	object	missing = System.Reflection.Missing.Value;
		private DevExpress.XtraNavBar.NavBarItem CalcWaterItem;
		private System.Windows.Forms.Button btnSelectPeriod;

		/// <summary>
		/// Tells RawCallback and RawCallbackElemRecipe whether a picked item becomes a new line
		/// (Insert) or replaces the current line's values (Edit); NormRecipeCallback acts only on
		/// Insert.
		/// </summary>
		private	enum	SelectPurpose
		{
			Insert,
			Edit
		}

		/// <summary>
		/// Null in browse mode; only the selection constructor sets it, and it also decides whether
		/// Closing stores the interval.
		/// </summary>
		private	Callback				callback		= null;

		/// <summary>
		/// Set just before each picker dialog opens, because the dialog calls back while it is
		/// still shown and the callbacks branch on this value.
		/// </summary>
		private	SelectPurpose			Mode			= SelectPurpose.Insert;
		private DevExpress.XtraNavBar.NavBarItem ExchangeItem;
		private string ConnectionString	= null;

		private SqlDataAdapter daFactRec = null;
		private SqlConnection	conTechn		= null;

		private bool officeEnglish;
		private bool manualMode;
		/// <summary>
		/// Set only by the selection constructor, where MetodOcenki 4 forces it to true;
		/// AddDetailString passes it to frmRawMaterialCalc.
		/// </summary>
		private bool isPlaned;

		public FactRecipeForm(bool officeEnglish, bool manualMode)
		{
			this.officeEnglish = officeEnglish;
			this.manualMode = manualMode;
			// The culture is switched before InitializeComponent, so the controls and number
			// parsing see en-US formats, with '.' as the decimal separator; the KeyPress handlers
			// then leave '.' as typed.
			if (officeEnglish)
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

			InitializeComponent();

			ConnectionString	= Connection.ConnectionString;
			conTechn			= new SqlConnection(ConnectionString);

			// The lines adapter uses its own connection, built from the same connection string as
			// the designer's Connection.
			daFactRec		= calculationDatabase.createDA_FactRec(conTechn);

			AppSettings		= new XMLini("Calculation.xml");

			// callback is still null here even for the selection constructor, because that
			// constructor assigns it after this body runs; the dates that constructor receives
			// then replace the ones read here.
			if (callback==null)
			{
				DateTime	d;
				// ReadDate is given today as its fallback, and the else branch also falls back to
				// today when the call returns false.
				if (AppSettings.ReadDate("FactRecipe","DateBegin",out d,DateTime.Now.Date))
					DateBegin.Value	= d;
				else
					DateBegin.Value	= DateTime.Now.Date;
				if (AppSettings.ReadDate("FactRecipe","DateEnd",out d,DateTime.Now.Date))
					DateEnd.Value	= d;
				else
					DateEnd.Value	= DateTime.Now.Date;
			}

			// Visibility settings are kept per enterprise under a section named ID_ followed by
			// the enterprise id; for id 12 the section is ID_12.
			XMLini	xmlReflect	= new XMLini("ProductionReflection.xml");
			string	keyReflect	= "ID_"+_Common.IdEnterprise.ToString();
			bool	hide;

			// A column is hidden only when ReadBoolean succeeds and the value is true; otherwise
			// the designer layout decides whether it shows.
			if (xmlReflect.ReadBoolean(keyReflect,"Fasov",out hide))
				gridMaster.RootTable.Columns["Fasov"].Visible		= !hide;

			if (xmlReflect.ReadBoolean(keyReflect, "Sertif", out hide))
				gridMaster.RootTable.Columns["Sertif"].Visible		= !hide;
		}

		public FactRecipeForm(Callback _callback, DateTime dateBegin, DateTime dateEnd, bool officeEnglish, bool manualMode, bool isPlaned) : this(officeEnglish, manualMode)
		{
			// When _Common.MetodOcenki is 4 the isPlaned argument is ignored and the field is
			// forced to true.
			if (_Common.MetodOcenki == 4)
				this.isPlaned = true;
			else
				this.isPlaned = isPlaned;

			callback = _callback;

			DateBegin.Value		= dateBegin.Date;
			DateEnd.Value		= dateEnd.Date;

			// Only this constructor shows the select link; both the link and a double-click on the
			// master grid go through HandleSelection.
			RecipeSelectItem.Visible	= true;

			Text	+= " (Выбор)";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing ) 
			{
				if( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FactRecipeForm));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.IntervalGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelectPeriod = new System.Windows.Forms.Button();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.DateEnd = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DateBegin = new System.Windows.Forms.DateTimePicker();
            this.RecipeGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.RecipeNewItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeCopyItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeDeleteItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipePrintItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RecipeSelectItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RawGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.RawAddNewItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RawAddElemItem = new DevExpress.XtraNavBar.NavBarItem();
            this.ExchangeItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RawCopyItem = new DevExpress.XtraNavBar.NavBarItem();
            this.RawDeleteItem = new DevExpress.XtraNavBar.NavBarItem();
            this.CalcWaterItem = new DevExpress.XtraNavBar.NavBarItem();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panel = new System.Windows.Forms.Panel();
            this.panelDeatil = new System.Windows.Forms.Panel();
            this.gridDetail = new Janus.Windows.GridEX.GridEX();
            this.ds = new dsFactRecipe();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelMaster = new System.Windows.Forms.Panel();
            this.gridMaster = new Janus.Windows.GridEX.GridEX();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.daCaption = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.daRawSign = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.panel.SuspendLayout();
            this.panelDeatil.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panelMaster.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMaster)).BeginInit();
            this.SuspendLayout();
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
            this.RecipePrintItem,
            this.RecipeSelectItem,
            this.RawAddNewItem,
            this.RawAddElemItem,
            this.RawCopyItem,
            this.RawDeleteItem,
            this.CalcWaterItem,
            this.ExchangeItem});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(124, 450);
            this.navBar.SmallImages = this.imageList;
            this.navBar.TabIndex = 0;
            this.navBar.Text = "navBarControl1";
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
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
            this.navBarGroupControlContainer1.Controls.Add(this.label1);
            this.navBarGroupControlContainer1.Controls.Add(this.btnSelectPeriod);
            this.navBarGroupControlContainer1.Controls.Add(this.DateEnd);
            this.navBarGroupControlContainer1.Controls.Add(this.label2);
            this.navBarGroupControlContainer1.Controls.Add(this.DateBegin);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(102, 117);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Начало";
            // 
            // btnSelectPeriod
            // 
            this.btnSelectPeriod.BackColor = System.Drawing.SystemColors.Window;
            this.btnSelectPeriod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSelectPeriod.BackgroundImage")));
            this.btnSelectPeriod.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectPeriod.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectPeriod.ImageIndex = 7;
            this.btnSelectPeriod.ImageList = this.imageList;
            this.btnSelectPeriod.Location = new System.Drawing.Point(8, 88);
            this.btnSelectPeriod.Name = "btnSelectPeriod";
            this.btnSelectPeriod.Size = new System.Drawing.Size(88, 23);
            this.btnSelectPeriod.TabIndex = 6;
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
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            // 
            // DateEnd
            // 
            this.DateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateEnd.Location = new System.Drawing.Point(8, 64);
            this.DateEnd.Name = "DateEnd";
            this.DateEnd.Size = new System.Drawing.Size(88, 20);
            this.DateEnd.TabIndex = 5;
            this.DateEnd.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Окончание";
            // 
            // DateBegin
            // 
            this.DateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DateBegin.Location = new System.Drawing.Point(8, 24);
            this.DateBegin.Name = "DateBegin";
            this.DateBegin.Size = new System.Drawing.Size(88, 20);
            this.DateBegin.TabIndex = 3;
            this.DateBegin.CloseUp += new System.EventHandler(this.DateBegin_CloseUp);
            // 
            // RecipeGroup
            // 
            this.RecipeGroup.Caption = "Рецептуры";
            this.RecipeGroup.Expanded = true;
            this.RecipeGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
            this.RecipeGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeNewItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeCopyItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeDeleteItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipePrintItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RecipeSelectItem)});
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
            // RecipePrintItem
            // 
            this.RecipePrintItem.Caption = "Печать";
            this.RecipePrintItem.Name = "RecipePrintItem";
            this.RecipePrintItem.SmallImageIndex = 5;
            this.RecipePrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipePrintItem_LinkClicked);
            // 
            // RecipeSelectItem
            // 
            this.RecipeSelectItem.Caption = "Выбрать";
            this.RecipeSelectItem.Name = "RecipeSelectItem";
            this.RecipeSelectItem.SmallImageIndex = 3;
            this.RecipeSelectItem.Visible = false;
            this.RecipeSelectItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RecipeSelectItem_LinkClicked);
            // 
            // RawGroup
            // 
            this.RawGroup.Caption = "Сырье";
            this.RawGroup.Expanded = true;
            this.RawGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.RawGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.RawAddNewItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RawAddElemItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ExchangeItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RawCopyItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.RawDeleteItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CalcWaterItem)});
            this.RawGroup.Name = "RawGroup";
            // 
            // RawAddNewItem
            // 
            this.RawAddNewItem.Caption = "Сырье";
            this.RawAddNewItem.Hint = "Добавление сырья (Ins)";
            this.RawAddNewItem.Name = "RawAddNewItem";
            this.RawAddNewItem.SmallImageIndex = 0;
            this.RawAddNewItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RawAddNewItem_LinkClicked);
            // 
            // RawAddElemItem
            // 
            this.RawAddElemItem.Caption = "Элемент рец.";
            this.RawAddElemItem.Hint = "Добавление элемента рецептуры (Ctrl + Ins)";
            this.RawAddElemItem.Name = "RawAddElemItem";
            this.RawAddElemItem.SmallImageIndex = 4;
            this.RawAddElemItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.RawAddElemItem_LinkClicked);
            // 
            // ExchangeItem
            // 
            this.ExchangeItem.Caption = "Замена";
            this.ExchangeItem.Name = "ExchangeItem";
            this.ExchangeItem.SmallImageIndex = 8;
            this.ExchangeItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ExchangeItem_LinkClicked);
            // 
            // RawCopyItem
            // 
            this.RawCopyItem.Caption = "Копировать";
            this.RawCopyItem.Hint = "Копирование выбранной позиции сырья (F9)";
            this.RawCopyItem.Name = "RawCopyItem";
            this.RawCopyItem.SmallImageIndex = 1;
            this.RawCopyItem.Visible = false;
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
            // CalcWaterItem
            // 
            this.CalcWaterItem.Caption = "Рассч. воду";
            this.CalcWaterItem.Name = "CalcWaterItem";
            this.CalcWaterItem.SmallImageIndex = 6;
            this.CalcWaterItem.Visible = false;
            // 
            // splitter
            // 
            this.splitter.Location = new System.Drawing.Point(124, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 450);
            this.splitter.TabIndex = 1;
            this.splitter.TabStop = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.panelDeatil);
            this.panel.Controls.Add(this.splitter1);
            this.panel.Controls.Add(this.panelMaster);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(127, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(662, 450);
            this.panel.TabIndex = 2;
            // 
            // panelDeatil
            // 
            this.panelDeatil.Controls.Add(this.gridDetail);
            this.panelDeatil.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDeatil.Location = new System.Drawing.Point(0, 171);
            this.panelDeatil.Name = "panelDeatil";
            this.panelDeatil.Size = new System.Drawing.Size(662, 279);
            this.panelDeatil.TabIndex = 2;
            // 
            // gridDetail
            // 
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.gridDetail.DataSource = this.ds.tbFactRecString;
            this.gridDetail.DesignTimeLayout = gridEXLayout1;
            this.gridDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDetail.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridDetail.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.MoveToNextCell;
            this.gridDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridDetail.FrozenColumns = 4;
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
            this.gridDetail.Size = new System.Drawing.Size(662, 279);
            this.gridDetail.TabIndex = 0;
            this.gridDetail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridDetail_KeyPress);
            this.gridDetail.DropDownHide += new Janus.Windows.GridEX.DropDownHideEventHandler(this.gridDetail_DropDownHide);
            this.gridDetail.RecordsDeleted += new System.EventHandler(this.gridDetail_RecordsDeleted);
            this.gridDetail.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridDetail_LoadingRow);
            this.gridDetail.SelectionChanged += new System.EventHandler(this.gridDetail_SelectionChanged);
            this.gridDetail.RecordUpdated += new System.EventHandler(this.gridDetail_RecordUpdated);
            this.gridDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridDetail_MouseUp);
            this.gridDetail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridDetail_KeyUp);
            this.gridDetail.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridDetail_ColumnButtonClick);
            // 
            // ds
            // 
            this.ds.DataSetName = "dsFactRecipe";
            this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 168);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(662, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panelMaster
            // 
            this.panelMaster.Controls.Add(this.gridMaster);
            this.panelMaster.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMaster.Location = new System.Drawing.Point(0, 0);
            this.panelMaster.Name = "panelMaster";
            this.panelMaster.Size = new System.Drawing.Size(662, 168);
            this.panelMaster.TabIndex = 0;
            // 
            // gridMaster
            // 
            gridEXLayout2.LayoutString = resources.GetString("gridEXLayout2.LayoutString");
            this.gridMaster.DataSource = this.ds.tbFactRecCaption;
            this.gridMaster.DesignTimeLayout = gridEXLayout2;
            this.gridMaster.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMaster.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.gridMaster.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.MoveToNextCell;
            this.gridMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gridMaster.GridLineColor = System.Drawing.SystemColors.Control;
            this.gridMaster.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.gridMaster.GroupByBoxVisible = false;
            this.gridMaster.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.gridMaster.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.gridMaster.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.gridMaster.Location = new System.Drawing.Point(0, 0);
            this.gridMaster.Name = "gridMaster";
            this.gridMaster.RecordNavigator = true;
            this.gridMaster.RecordNavigatorText = "Запись:|из";
            this.gridMaster.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridMaster.Size = new System.Drawing.Size(662, 168);
            this.gridMaster.TabIndex = 0;
            this.gridMaster.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridMaster_KeyPress);
            this.gridMaster.RecordsDeleted += new System.EventHandler(this.gridMaster_RecordsDeleted);
            this.gridMaster.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridMaster_LoadingRow);
            this.gridMaster.SelectionChanged += new System.EventHandler(this.gridMaster_SelectionChanged);
            this.gridMaster.DoubleClick += new System.EventHandler(this.gridMaster_DoubleClick);
            this.gridMaster.RecordUpdated += new System.EventHandler(this.gridMaster_RecordUpdated);
            this.gridMaster.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridMaster_KeyUp);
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
            new System.Data.Common.DataTableMapping("Table", "tbFactRecCaption", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("IdFactRec", "IdFactRec"),
            new System.Data.Common.DataColumnMapping("IdNormRec", "IdNormRec"),
            new System.Data.Common.DataColumnMapping("DateDoc", "DateDoc"),
            new System.Data.Common.DataColumnMapping("Vyhod", "Vyhod")})});
            this.daCaption.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM tbFactRecCaption WHERE (IdFactRec = @Original_IdFactRec) AND (DateDoc" +
                " = @Original_DateDoc) AND (IdNormRec = @Original_IdNormRec) AND (Vyhod = @Origi" +
                "nal_Vyhod)";
            this.sqlDeleteCommand1.Connection = this.Connection;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Original_IdFactRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdFactRec", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_DateDoc", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateDoc", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Vyhod", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Vyhod", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = resources.GetString("sqlInsertCommand1.CommandText");
            this.sqlInsertCommand1.Connection = this.Connection;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"),
            new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"),
            new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8, "Vyhod")});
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
            new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"),
            new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"),
            new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8, "Vyhod"),
            new System.Data.SqlClient.SqlParameter("@Original_IdFactRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdFactRec", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_DateDoc", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "DateDoc", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Vyhod", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Vyhod", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec")});
            // 
            // daRawSign
            // 
            this.daRawSign.SelectCommand = this.sqlSelectCommand2;
            this.daRawSign.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "SprPriznSyria", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("IDPriznSyria", "IDPriznSyria"),
            new System.Data.Common.DataColumnMapping("NamePriznSyria", "NamePriznSyria"),
            new System.Data.Common.DataColumnMapping("OrdNumber", "OrdNumber")})});
            // 
            // sqlSelectCommand2
            // 
            this.sqlSelectCommand2.CommandText = "SELECT IDPriznSyria, NamePriznSyria, OrdNumber FROM MainDataBase.dbo.SprPriznSyr" +
                "ia ORDER BY OrdNumber";
            this.sqlSelectCommand2.Connection = this.Connection;
            // 
            // FactRecipeForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(789, 450);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.navBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FactRecipeForm";
            this.ShowInTaskbar = false;
            this.Text = "Справочник производственных рецептур";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FactRecipeForm_Closing);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FactRecipeForm_KeyUp);
            this.Load += new System.EventHandler(this.FactRecipeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.panel.ResumeLayout(false);
            this.panelDeatil.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panelMaster.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMaster)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// Order matters here: the raw-sign table must be filled before the RawSignes drop-down
		/// binds to it, and every fixed adapter parameter must be set before FillMaster fetches the
		/// captions and the first caption's lines.
		/// </summary>
		private void FactRecipeForm_Load(object sender, System.EventArgs e)
		{
			daRawSign.Fill(ds.SprPriznSyria);

			daCaption.SelectCommand.Parameters["@IdEnterprise"].Value	= _Common.IdEnterprise;

			gridDetail.DropDowns["RawSignes"].SetDataBinding(ds,"SprpriznSyria");

			daFactRec.SelectCommand.Parameters["@IdMetodOcenki"].Value		= _Common.MetodOcenki;
			daFactRec.SelectCommand.Parameters["@KodSkl"].Value				= _Common.IdStock;

			daFactRec.InsertCommand.Parameters["@IdMetodOcenki"].Value	= _Common.MetodOcenki;
			daFactRec.InsertCommand.Parameters["@KodSkl"].Value				= _Common.IdStock;

			daFactRec.UpdateCommand.Parameters["@IdMetodOcenki"].Value	= _Common.MetodOcenki;
			daFactRec.UpdateCommand.Parameters["@KodSkl"].Value				= _Common.IdStock;
			FillMaster();
		}

		private	void	FillMaster()
		{
			// Lines are cleared before captions so that no line is left under a caption that is no
			// longer listed.
			ds.tbFactRecString.Clear();
			ds.tbFactRecCaption.Clear();

			daCaption.SelectCommand.Parameters["@DateBegin"].Value		= DateBegin.Value.Date;
			daCaption.SelectCommand.Parameters["@DateEnd"].Value		= DateEnd.Value.Date;
			daCaption.Fill(ds.tbFactRecCaption);

			// Lines are loaded only when at least one caption comes back.
			if	(ds.tbFactRecCaption.Rows.Count		> 0)	FillDetail();
		}
		
		private	void	FillDetail()
		{
			this.Cursor	= Cursors.WaitCursor;

			ds.tbFactRecString.Clear();
			if	(gridMaster.RowCount > 0)
			{
				daFactRec.SelectCommand.Parameters["@IdFactRec"].Value	= gridMaster.GetValue("IdFactRec");
				daFactRec.SelectCommand.Parameters["@Date"].Value	= Convert.ToDateTime(gridMaster.GetValue("DateDoc"));
				daFactRec.InsertCommand.Parameters["@Date"].Value	= Convert.ToDateTime(gridMaster.GetValue("DateDoc"));
				daFactRec.UpdateCommand.Parameters["@Date"].Value	= Convert.ToDateTime(gridMaster.GetValue("DateDoc"));
				daFactRec.Fill(ds.tbFactRecString);

				gridDetail.RootTable.SortKeys.Clear();
				// Lines are shown ordered by OrdNumber, then by Descr; ApplyDetailChanges sets the
				// same keys again after each save.
				gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["OrdNumber"]));
				gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["Descr"]));
			}

			this.Cursor	= Cursors.Default;
		}

		private void gridMaster_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
            // Descr is a display cell built here from NameT and NameSort with trailing spaces
            // removed, so 'Flour   ' and 'A ' give 'Flour A'.
            e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd() + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd();
		}

		/// <summary>
		/// Shared by the CloseUp event of both date pickers and by both period dialogs; each of
		/// them reloads the whole master grid.
		/// </summary>
		private void DateBegin_CloseUp(object sender, System.EventArgs e)
		{
			FillMaster();
		}

		private void FactRecipeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Lines are saved before captions. A failed save only shows a message box, so it never
			// stops the form from closing.
			ApplyDetailChanges();
			ApplyMasterChanges();

			// The interval is stored only in browse mode.
			if	(callback==null)
			{
				AppSettings.WriteDate("FactRecipe","DateBegin",DateBegin.Value.Date);
				AppSettings.WriteDate("FactRecipe","DateEnd",DateEnd.Value.Date);
				AppSettings.Commit();
			}
		}

		/// <summary>
		/// Writes every pending caption change through daCaption; GetChanges is used only to skip
		/// the database call when nothing has changed.
		/// </summary>
		private	void	ApplyMasterChanges()
		{
			// Editing is switched off and on again before the changes are collected; keep this
			// step ahead of GetChanges.
			gridMaster.AllowEdit	= InheritableBoolean.False;
			gridMaster.AllowEdit	= InheritableBoolean.True;

			DataTable	dtFactRecCaption	= ds.tbFactRecCaption.GetChanges();
			if	(dtFactRecCaption != null && dtFactRecCaption.Rows.Count > 0)
			{
				this.Cursor	= Cursors.WaitCursor;

				try
				{
					// The live table is passed, not the GetChanges copy, so the adapter accepts
					// the rows it writes in the table the grid shows. If a row fails, the rows not
					// yet written keep their pending state and the next call tries them again.
					daCaption.Update(ds.tbFactRecCaption);
				}
				catch	(Exception exc)
				{
					MessageBox.Show("Ошибка записи данных tbFactRecCaption:\n\r" + exc.Message + "\n\r\n" + "Строка с ошибкой выделена красным.",
						"GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				this.Cursor	= Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the norm recipe chooser for the current interval. NormRecipeCallback creates the
		/// new caption and its lines while that dialog is still open, and after an OK result the
		/// master grid moves to its last row.
		/// </summary>
		private	void	AddMasterString()
		{
			Mode	= SelectPurpose.Insert;

			this.Cursor		= Cursors.WaitCursor;

			NormRecipeForm	frm	= new NormRecipeForm(new NormRecipeForm.Callback(NormRecipeCallback),DateBegin.Value.Date,DateEnd.Value.Date, officeEnglish, manualMode);
			frm.ShowDialog(Owner);

			this.Cursor		= Cursors.Default;

			if	(frm.DialogResult == DialogResult.OK)	gridMaster.MoveLast();
			frm.Dispose();
		}

		private	void	CopyMasterString()
		{
			if	(gridMaster.RowCount == 0)	return;

			// The lines are copied first because tbFactRecString is cleared further down, before
			// the new lines are added.
			DataTable	dtSrcDetail	= ds.tbFactRecString.Copy();

			// The new caption gets today's date and the source row's other values. No IdFactRec is
			// passed, so after the save MoveToNewMaster reads it back.
			ds.tbFactRecCaption.AddtbFactRecCaptionRow(Convert.ToInt32(gridMaster.GetValue("IdNormRec")),DateTime.Now.Date,Convert.ToDouble(gridMaster.GetValue("Vyhod")),Convert.ToInt32(gridMaster.GetValue("NumDoc")),Convert.ToInt32(gridMaster.GetValue("PNT")),Convert.ToDouble(gridMaster.GetValue("Fasov")),Convert.ToString(gridMaster.GetValue("NameT")),Convert.ToString(gridMaster.GetValue("Sertif")),Convert.ToString(gridMaster.GetValue("EdIz")),Convert.ToString(gridMaster.GetValue("NameSort")));
			ApplyMasterChanges();

			// Widens the interval so it includes today, the new row's date: if the interval ends
			// before today, DateEnd becomes today. Setting the picker values does not reload the
			// grid.
			if	(DateBegin.Value.Date > DateTime.Now.Date)		DateBegin.Value	= DateTime.Now.Date;
			if	(DateEnd.Value.Date < DateTime.Now.Date)		DateEnd.Value	= DateTime.Now.Date;

			// The saved caption is taken to be the one with the largest IdFactRec, and that id
			// becomes the parent of every copied line.
			int	IdFactRec	= MoveToNewMaster();

			ds.tbFactRecString.Clear();
			for	(int i = 0; i < dtSrcDetail.Rows.Count; i++)
			{
				// Null cells become 0, false or an empty string before they reach the typed row
				// builder; the argument after EdIzId is always empty text.
				ds.tbFactRecString.AddtbFactRecStringRow(IdFactRec,Convert.ToInt32(dtSrcDetail.Rows[i]["PNT"]),
					(dtSrcDetail.Rows[i]["Rash"]==System.DBNull.Value) ? 0 : Convert.ToDouble(dtSrcDetail.Rows[i]["Rash"]),
					(dtSrcDetail.Rows[i]["Data"]==System.DBNull.Value) ? 0 : Convert.ToDouble(dtSrcDetail.Rows[i]["Data"]),
					Convert.ToInt16((dtSrcDetail.Rows[i]["IdPriznSyria"]==System.DBNull.Value) ? 0 : dtSrcDetail.Rows[i]["IdPriznSyria"]),
					 dtSrcDetail.Rows[i]["PriznakCalcWater"]!=System.DBNull.Value && Convert.ToBoolean(dtSrcDetail.Rows[i]["PriznakCalcWater"]),
					(dtSrcDetail.Rows[i]["NameT"]==System.DBNull.Value)					? "" : Convert.ToString(dtSrcDetail.Rows[i]["NameT"]),
					(dtSrcDetail.Rows[i]["NameSort"]==System.DBNull.Value)				? "" : Convert.ToString(dtSrcDetail.Rows[i]["NameSort"]),
					(dtSrcDetail.Rows[i]["EdIz"]==System.DBNull.Value)					? "" : Convert.ToString(dtSrcDetail.Rows[i]["EdIz"]),
					(dtSrcDetail.Rows[i]["Cena"]==System.DBNull.Value)					? 0  : Convert.ToDouble(dtSrcDetail.Rows[i]["Cena"]),
					(dtSrcDetail.Rows[i]["Ostatok"]==System.DBNull.Value)				? 0  : Convert.ToDouble(dtSrcDetail.Rows[i]["Ostatok"]),
					Convert.ToByte((dtSrcDetail.Rows[i]["Kodgr"]==System.DBNull.Value)		? 0 : dtSrcDetail.Rows[i]["KodGr"]),
					Convert.ToByte((dtSrcDetail.Rows[i]["OrdNumber"]==System.DBNull.Value) ? 0 : dtSrcDetail.Rows[i]["OrdNumber"]),
					Convert.ToString((dtSrcDetail.Rows[i]["NameElRec"]==System.DBNull.Value)	? "" : dtSrcDetail.Rows[i]["NameElRec"]),
					Convert.ToInt32((dtSrcDetail.Rows[i]["EdIzId"]==System.DBNull.Value) ? 0 : dtSrcDetail.Rows[i]["EdIzId"]),
					"",
					Convert.ToInt32((dtSrcDetail.Rows[i]["ElemRecipe"]==System.DBNull.Value) ? 0 : dtSrcDetail.Rows[i]["ElemRecipe"])
				);
			}
			// One save writes all the copied lines, and the grid then shows the first of them.
			ApplyDetailChanges();

			gridDetail.MoveFirst();

			gridMaster.Focus();
		}

		private	void	DeleteMasterString()
		{
			if	(gridMaster.RowCount == 0)	return;

			if(MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)		return;

			// Deleting is allowed only for the length of this call, after a Yes answer, so the
			// grid does not delete rows by itself; RecordsDeleted then saves the removal.
			gridMaster.AllowDelete	= InheritableBoolean.True;
			gridMaster.Delete();
			gridMaster.AllowDelete	= InheritableBoolean.False;
		}

		/// <summary>
		/// Scans every master row for the largest IdFactRec, moves there and returns it. For ids 3,
		/// 7 and 5 it returns 7 and moves to the second row; with no rows, or no id above 0, it
		/// returns 0 and moves to row 0.
		/// </summary>
		private	int	MoveToNewMaster()
		{
			int	IdFactRec	= 0;
			int	rowMave		= 0;

			for(int i=0; i < gridMaster.RecordCount; i++)
			{
				int	rowIdRet	= Convert.ToInt32(gridMaster.GetRow(i).Cells["IdFactRec"].Value);
				if	(IdFactRec	< rowIdRet)
				{
					IdFactRec	= rowIdRet;
					rowMave		= i;
				}
			}
			gridMaster.MoveTo(rowMave);

			return	IdFactRec;
		}

		//--- Detail

		private	void	ApplyDetailChanges()
		{
			// Same pattern as ApplyMasterChanges, applied to the lines through daFactRec; editing
			// is switched off and on again before GetChanges.
			gridDetail.AllowEdit	= InheritableBoolean.False;
			gridDetail.AllowEdit	= InheritableBoolean.True;

			DataTable	dtActRecString	= ds.tbFactRecString.GetChanges();
			if	(dtActRecString != null && dtActRecString.Rows.Count > 0)
			{
				this.Cursor	= Cursors.WaitCursor;

				try
				{
					daFactRec.Update(ds.tbFactRecString);

					// After a successful save the sort keys are set again, so inserted or changed
					// lines take their place by OrdNumber, then Descr.
					gridDetail.RootTable.SortKeys.Clear();
					gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["OrdNumber"]));
					gridDetail.RootTable.SortKeys.Add(new GridEXSortKey(gridDetail.RootTable.Columns["Descr"]));
				}
				catch	(Exception exc)
				{
					MessageBox.Show("Ошибка записи данных tbFactRecString:\n\r" + exc.Message + "\n\r\n" + "Строка с ошибкой выделена красным.",
						"GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				this.Cursor	= Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the raw material picker in Insert mode; each item picked reaches RawCallback,
		/// which adds a line to the current caption.
		/// </summary>
		private	void	AddDetailString()
		{
			this.Cursor		= Cursors.WaitCursor;

			Mode			= SelectPurpose.Insert;

			System.Resources.ResourceManager	manager		= new System.Resources.ResourceManager(typeof(IXTEREN.WareHouse.Produce.frmRawMaterialCalc));
			System.Configuration.AppSettingsReader	configurationAppSettings = new System.Configuration.AppSettingsReader();

			frmRawMaterialCalc	frm	= 
				new frmRawMaterialCalc(new _Syrie.Callback(RawCallback), isPlaned, officeEnglish, _Common.IdEnterprise, _Common.IdStock, _Common.MetodOcenki, true, false);

			// With isPlaned set, the picker's ReverseMetodOcenki is also switched on before it is
			// shown.
			if (isPlaned)
				frm.ReverseMetodOcenki = true;

			frm.ShowDialog(this);

			this.Cursor		= Cursors.Default;

			frm.Dispose();
		}

		/// <summary>
		/// Opens the recipe element picker in Insert mode; the picked items arrive in
		/// RawCallbackElemRecipe.
		/// </summary>
		private	void	AddDetailStringElemRecipe()
		{
			this.Cursor	= Cursors.WaitCursor;

			Mode		= SelectPurpose.Insert;

			ElReception	frm	= new ElReception(new ElReception.Callback(RawCallbackElemRecipe));
			frm.ShowDialog(this);

			this.Cursor	= Cursors.Default;

			frm.Dispose();
		}

		private	void	CopyDetailString()
		{
			if	(gridDetail.RecordCount == 0)	return;

			// Adds a copy of the current line to the same caption; Cena and Ostatok are set to 0
			// instead of being copied.
			ds.tbFactRecString.AddtbFactRecStringRow(Convert.ToInt32(gridDetail.GetValue("IdFactRec")),Convert.ToInt32(gridDetail.GetValue("PNT")),
				Convert.ToDouble(gridDetail.GetValue("Rash")),Convert.ToDouble(gridDetail.GetValue("Data")),
				Convert.ToInt16(gridDetail.GetValue("IdPriznSyria")),Convert.ToBoolean(gridDetail.GetValue("PriznakCalcWater")),
				Convert.ToString(gridDetail.GetValue("NameT")),Convert.ToString(gridDetail.GetValue("NameSort")),
				Convert.ToString(gridDetail.GetValue("EdIz")),0,0,Convert.ToByte(gridDetail.GetValue("KodGr")),
				Convert.ToByte(gridDetail.GetValue("OrdNumber")),Convert.ToString(gridDetail.GetValue("NameElRec")),
				Convert.ToInt32(gridDetail.GetValue("EdIzId")),
				"",
				Convert.ToInt32(gridDetail.GetValue("ElemRecipe"))
				);

			ApplyDetailChanges();

			// The copy is found after the save as the line with the largest IdFactStr.
			MoveToNewDetail();
		}
		
		private	void	DeleteDetailString()
		{
			// Same confirm-then-delete pattern as DeleteMasterString; RecordsDeleted saves the
			// removal.
			if	(gridDetail.RowCount == 0)	return;

			if(MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question)!=DialogResult.Yes)		return;

			gridDetail.AllowDelete	= InheritableBoolean.True;
			gridDetail.Delete();
			gridDetail.AllowDelete	= InheritableBoolean.False;
		}

		/// <summary>
		/// Counterpart of MoveToNewMaster that looks at IdFactStr among the lines.
		/// </summary>
		private	int	MoveToNewDetail()
		{
			int	IdFactStr	= 0;
			int	rowMave		= 0;

			for(int i=0; i < gridDetail.RecordCount; i++)
			{
				int	rowIdRet	= Convert.ToInt32(gridDetail.GetRow(i).Cells["IdFactStr"].Value);
				if	(IdFactStr < rowIdRet)
				{
					IdFactStr	= rowIdRet;
					rowMave		= i;
				}
			}
			gridDetail.MoveTo(rowMave);

			return	IdFactStr;
		}


		//--- Common
	
		private void NormRecipeCallback(DataRowView drv, DataTable Strings)
		{
			// Only Insert is handled. A caption is built from the chosen norm recipe with today's
			// date, NormVyhoda in the place where CopyMasterString passes Vyhod, and an empty
			// Sertif, then it is saved so that its IdFactRec can be found.
			if	(Mode == SelectPurpose.Insert)
			{
				ds.tbFactRecCaption.AddtbFactRecCaptionRow(Convert.ToInt32(drv["IdNormRec"]),DateTime.Now.Date,Convert.ToDouble(drv["NormVyhoda"]),Convert.ToInt32(drv["NumDoc"]),Convert.ToInt32(drv["PNT"]),Convert.ToDouble(drv["Fasov"]),Convert.ToString(drv["NameT"]),"",Convert.ToString(drv["EdIz"]),Convert.ToString(drv["NameSort"]));
				ApplyMasterChanges();

				if	(DateBegin.Value.Date > DateTime.Now.Date)	DateBegin.Value	= DateTime.Now.Date;
				if	(DateEnd.Value.Date < DateTime.Now.Date)	DateEnd.Value	= DateTime.Now.Date;

				int	IdFactRec	= MoveToNewMaster();

				ds.tbFactRecString.Clear();
				// Each line of the norm recipe becomes a line of the new caption, with NormRash in
				// the Rash place, 0 for Data and PriznakCalcWater set to false.
				for	(int i = 0; i < Strings.Rows.Count; i++)
					ds.tbFactRecString.AddtbFactRecStringRow(IdFactRec,
						Convert.ToInt32(Strings.Rows[i]["PNT"]),
						Convert.ToDouble(Strings.Rows[i]["NormRash"]),0,
						Convert.ToInt16(Strings.Rows[i]["IdPriznSyria"]),false,
						Convert.ToString(Strings.Rows[i]["nameT"]),
						Convert.ToString(Strings.Rows[i]["NameSort"]),
						Convert.ToString(Strings.Rows[i]["EdIz"]),
						0,0,Convert.ToByte(Strings.Rows[i]["KodGr"]),Convert.ToByte(Strings.Rows[i]["OrdNumber"]),
						"",
						0,
						"",
						0
						);
				ApplyDetailChanges();

				gridDetail.MoveFirst();
			}
		}

		private void RawCallback(DataRowView drv, int emptyValue)
		{
			// In Insert mode a line is added under the current caption and saved; in Edit mode the
			// current line's raw fields are overwritten.
			if	(Mode == SelectPurpose.Insert)
			{
				// A missing PriznSyria defaults to 1, a missing NameSort or EdIz to empty text,
				// and a missing KodGr to 0; the amounts start at 0.
				ds.tbFactRecString.AddtbFactRecStringRow(Convert.ToInt32(gridMaster.GetValue("IdFactRec")),Convert.ToInt32(drv["PNT"]),
					0,0,Convert.ToInt16((Convert.IsDBNull(drv["PriznSyria"]))	? 1 : drv["PriznSyria"]),
					false,
					Convert.ToString(drv["NameT"]),
					Convert.ToString((Convert.IsDBNull(drv["NameSort"]))	? "" : drv["NameSort"]),
					Convert.ToString((Convert.IsDBNull(drv["EdIz"]))	? "" : drv["EdIz"]),
					0,0,Convert.ToByte((Convert.IsDBNull(drv["KodGr"]))	? 0 : drv["KodGr"]),0, "", 0, "", 0);
				ApplyDetailChanges();

				MoveToNewDetail();
			}
			else
				if	(Mode == SelectPurpose.Edit)
				{
					gridDetail.SetValue("PNT",drv["PNT"]);
                    // Descr is refreshed by hand here, because LoadingRow builds it only when a
                    // row is loaded.
                    gridDetail.SetValue("Descr",drv["NameT"].ToString().TrimEnd() + " " + drv["NameSort"].ToString().TrimEnd());
					gridDetail.SetValue("NameT",drv["NameT"]);
					gridDetail.SetValue("NameSort",drv["NameSort"]);
					gridDetail.SetValue("EdIz",drv["EdIz"]);
				}
		}

		private void RawCallbackElemRecipe(DataRowView drv)
		{
			if	(Mode == SelectPurpose.Insert)
			{
				// IdElRec goes into the place where raw lines keep PNT, and the final 1 marks the
				// line as a recipe element; gridDetail_LoadingRow then shows NameElRec and
				// eielrEdIz for it in the ElemRecipeFS style.
				ds.tbFactRecString.AddtbFactRecStringRow(Convert.ToInt32(gridMaster.GetValue("IdFactRec")),
					Convert.ToInt32(drv["IdElRec"]),
					0,0,0,false,"","","",0,0,0,0,
					Convert.ToString(drv["NameElRec"]),Convert.ToInt32(drv["EdIzId"]),
					Convert.ToString(drv["EdIz"]),1);
				ApplyDetailChanges();

				MoveToNewDetail();
			}
			else
				if	(Mode == SelectPurpose.Edit)
				{
					gridDetail.SetValue("PNT",drv["IdElRec"]);
					gridDetail.SetValue("Descr",drv["NameElRec"].ToString().TrimEnd());
					gridDetail.SetValue("NameElRec",drv["NameElRec"]);
					gridDetail.SetValue("NameSort",drv["NameSort"]);
					gridDetail.SetValue("EdIzId",drv["EdIzId"]);
					gridDetail.SetValue("eielrEdIz",drv["EdIz"]);
				}
		}

		/// <summary>
		/// Insert adds a caption, Ctrl+Delete deletes one, Enter saves and F9 copies. Because
		/// KeyPreview is on, the form's own KeyUp also sees these keys.
		/// </summary>
		private void gridMaster_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch	(e.KeyCode)
			{
				case Keys.Insert	:
				{
					AddMasterString();
					break;
				}
				case Keys.Delete	:
				{
					if	(e.Control)
					{
						e.Handled	= true;
						DeleteMasterString();
					}
					break;
				}
				case Keys.Return	: 
				{
					ApplyMasterChanges();
					break;
				}
				case Keys.F9		:
				{
					CopyMasterString();
					break;
				}
			}
		}

		/// <summary>
		/// Insert adds a raw line, Delete deletes a line without needing Ctrl, Enter saves, F9
		/// copies and F4 opens the same picker as the cell button.
		/// </summary>
		private void gridDetail_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch	(e.KeyCode)
			{
				case Keys.Insert	:
				{
					AddDetailString();
					break;
				}
				case Keys.Delete	:
				{
					DeleteDetailString();
					break;
				}
				case Keys.Return	: 
				{
					ApplyDetailChanges();
					break;
				}
				case Keys.F9		:
				{
					CopyDetailString();
					break;
				}
				case	Keys.F4		:
				{
					// The handler reads neither of its arguments, so nulls are passed.
					if	(gridDetail.RecordCount > 0)	gridDetail_ColumnButtonClick(null,null);
					break;
				}

			}
		}

		/// <summary>
		/// Acts only in selection mode and only with a current master row. The row's DataRowView
		/// goes to the caller, then the form closes with OK, which still runs the saves in Closing.
		/// </summary>
		private	void	HandleSelection()
		{
			if (callback != null && gridMaster.GetRow() != null)
			{
				callback((DataRowView)gridMaster.GetRow().DataRow);
				this.DialogResult	= DialogResult.OK;
				this.Close();
			}
		}

		private void gridDetail_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// ElemRecipe 0 marks a raw line, shown as NameT plus NameSort with EdIz; any other
			// value marks a recipe element, shown by NameElRec with eielrEdIz and its own format
			// style.
			if	(Convert.ToInt32(e.Row.Cells["ElemRecipe"].Value) == 0)
			{
                e.Row.Cells["Descr"].Value = e.Row.Cells["NameT"].Value.ToString().TrimEnd() + " " + e.Row.Cells["NameSort"].Value.ToString().TrimEnd();
				e.Row.Cells["EI"].Value	= e.Row.Cells["EdIz"].Value;
			}
			else
			{
				e.Row.Cells["Descr"].Value	= e.Row.Cells["NameElRec"].Value.ToString().TrimEnd();
				e.Row.Cells["Descr"].FormatStyle	= gridDetail.FormatStyles["ElemRecipeFS"];
				e.Row.Cells["EI"].Value	= e.Row.Cells["eielrEdIz"].Value;
			}
		}

		private void gridDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Clicking a cell in the PriznakCalcWater column saves the lines right away; clicks in
			// other columns do nothing here, and Col below 0 means there is no current column.
			if	(gridDetail.RecordCount > 0)
				if	(gridDetail.Col >= 0)
					if	(gridDetail.RootTable.Columns[gridDetail.Col].Key == "PriznakCalcWater")	ApplyDetailChanges();
		}

		private void gridDetail_DropDownHide(object sender, Janus.Windows.GridEX.DropDownHideEventArgs e)
		{
			// Closing any drop-down of the lines grid, such as RawSignes, saves the lines.
			ApplyDetailChanges();
		}

		private void RecipeDeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DeleteMasterString();
		}

		private void RawDeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DeleteDetailString();
		}

		private void gridDetail_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// Reopens a picker in Edit mode for the current line: raw lines get
			// frmRawMaterialCalc, with its planned flag taken from MetodOcenki being 4 rather than
			// from isPlaned, and element lines get ElReception. Its callback then overwrites the
			// line.
			if (Convert.ToInt32(gridDetail.GetValue("ElemRecipe")) == 0)
			{
				this.Cursor		= Cursors.WaitCursor;

				Mode			= SelectPurpose.Edit;

				System.Resources.ResourceManager	manager		= new System.Resources.ResourceManager(typeof(IXTEREN.WareHouse.Produce.frmRawMaterialCalc));
				System.Configuration.AppSettingsReader	configurationAppSettings = new System.Configuration.AppSettingsReader();

				frmRawMaterialCalc	frm	= 
					new frmRawMaterialCalc(new _Syrie.Callback(RawCallback), (_Common.MetodOcenki == 4 ? true : false), officeEnglish, _Common.IdEnterprise, _Common.IdStock, _Common.MetodOcenki, true);

				frm.ShowDialog(this);

				this.Cursor		= Cursors.Default;
			}
			else
			{
				this.Cursor	= Cursors.WaitCursor;
				Mode	= SelectPurpose.Edit;

				ElReception	frm	= new ElReception(new ElReception.Callback(RawCallbackElemRecipe));
				frm.ShowDialog(this);

				this.Cursor	= Cursors.Default;
			}
		}

		private void RecipeNewItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddMasterString();
		}

		private void gridMaster_SelectionChanged(object sender, System.EventArgs e)
		{
			// Every change of caption reloads its lines.
			FillDetail();
		}

		private void gridDetail_SelectionChanged(object sender, System.EventArgs e)
		{
			if (gridDetail.RowCount > 0)
			{
                // CalcWaterItem is shown only while the current line's NameT contains ВОДА in any
                // letter case; a name with 'вода' in lower case still matches after ToUpper.
                string name = gridDetail.GetValue("NameT").ToString().TrimEnd().ToUpper();
				if (name.IndexOf("ВОДА") == -1)
					CalcWaterItem.Visible = false;
				else
					CalcWaterItem.Visible = true;
			}
			else
				CalcWaterItem.Visible = false;
		}

		private void FactRecipeForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch	(e.KeyCode)
			{
				case Keys.Escape	: 
				{
					// Escape closes only a form that is not an MDI child, and only when neither
					// grid is editing a cell; otherwise the key is left to the grid.
					if	(this.MdiParent == null && gridMaster.EditMode == Janus.Windows.GridEX.EditMode.EditOff && gridDetail.EditMode == Janus.Windows.GridEX.EditMode.EditOff)	
						this.Close();
					break;
				}
				case Keys.F5		: 
				{
					e.Handled	= true;
					DateTime	dateB	= DateBegin.Value;
					DateTime	dateE	= DateEnd.Value;
					// The dialog works on copies of both dates; the pickers change and the master
					// grid reloads only when it returns true.
					if (DialogBox.SelectPeriod(ref dateB, ref dateE))
					{
						DateBegin.Value	= dateB.Date;
						DateEnd.Value	= dateE.Date;
						DateBegin_CloseUp(null,null);
					}
					break;
				}
			}
		}

		private void RawAddNewItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddDetailString();
		}

		private void RecipeCopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			CopyMasterString();
		}

		private void RawCopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			CopyDetailString();
		}

		private void gridMaster_DoubleClick(object sender, System.EventArgs e)
		{
			HandleSelection();
		}

		private void RecipeSelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			HandleSelection();
		}

		private void btnSelectPeriod_Click(object sender, System.EventArgs e)
		{
			// Same period selection as F5 in FactRecipeForm_KeyUp.
			DateTime	dateB	= DateBegin.Value;
			DateTime	dateE	= DateEnd.Value;
			if (DialogBox.SelectPeriod(ref dateB, ref dateE))
			{
				DateBegin.Value	= dateB.Date;
				DateEnd.Value	= dateE.Date;
				DateBegin_CloseUp(null,null);
			}
		}

		private void gridMaster_RecordUpdated(object sender, System.EventArgs e)
		{
			// Each finished row edit or deletion in either grid is saved at once by the matching
			// Apply method.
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

		private void RawAddElemItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddDetailStringElemRecipe();
		}

		private void FactRecipeForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Decimal) e.Handled	= true;
		}

		private void gridMaster_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if	(gridMaster.CurrentColumn.Key == "DateDoc")
			{
				// The decimal key is adjusted by column: in DateDoc the culture's decimal
				// separator is turned into '.', and elsewhere '.' is turned into that separator.
				// With ',' as separator, typing ',' in DateDoc sends '.', and typing '.' in Vyhod
				// sends ','. When the separator is already '.', nothing changes.
				if	(e.KeyChar.ToString() == System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
				{
					e.Handled	= true;
					if	(gridMaster.CurrentColumn.Key == "DateDoc")
						SendKeys.Send(".");
				}
			}
			else
				if	(e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".")
				{
					e.Handled	= true;
					SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
				}
		}

		private void gridDetail_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The lines grid has only the second rule: '.' becomes the culture's separator
			// whenever that separator differs from '.'.
			if (e.KeyChar == '.' && System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator != ".") 
			{
				e.Handled	= true;
				SendKeys.Send(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
			}
		}

		private void RecipePrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			// Builds an unsaved Excel sheet from the current caption and its lines, then shows
			// Excel to the user.
			EnterpriseCard	enterpriseCard	= new EnterpriseCard(ConnectionString);

			this.Cursor		= Cursors.WaitCursor;

			int i,j,k;

			Microsoft.Office.Interop.Excel.Application app = new Microsoft.Office.Interop.Excel.Application();
			Microsoft.Office.Interop.Excel.Workbook book = app.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet) ;
			Microsoft.Office.Interop.Excel.Worksheet sheet = (Microsoft.Office.Interop.Excel.Worksheet)book.Worksheets[1] ;

			try
			{
				sheet.Cells[1,1]		= enterpriseCard.EnterpriseName;
				sheet.Cells[3,1]		=	"ПРОИЗВОДСТВЕННАЯ РЕЦЕПТУРА № " + 
					Convert.ToString(gridMaster.GetValue("NumDoc")) + 
					" от " + 
					(Convert.ToDateTime(gridMaster.GetValue("DateDoc"))).Date.ToShortDateString() + "г.";
				sheet.Cells[5,1]		=	"Наименование продукции: " + Convert.ToString(gridMaster.GetValue("NameT"));
				sheet.Cells[6,1]		=	"Ед.изм.: " + Convert.ToString(gridMaster.GetValue("EdIz"));
				bool	hide;
				XMLini	xmlReflect	= new XMLini("ProductionReflection.xml");
				// Here a missing setting counts as not hidden, so the Fasov row is printed unless
				// the setting says to hide it.
				xmlReflect.ReadBoolean("ID_"+_Common.IdEnterprise.ToString(),"Fasov",out hide,false);
				
				if(!hide)
					sheet.Cells[7,1]		=	"Развес: " + Convert.ToString(gridMaster.GetValue("Fasov"));
				
				sheet.Cells[8,1]		=	"Норма выхода: " + Convert.ToString(gridMaster.GetValue("Vyhod"));
				sheet.Cells[9,1]		=	"Сертификат: " + Convert.ToString(gridMaster.GetValue("Sertif"));

				Microsoft.Office.Interop.Excel.Range range;

				range	= sheet.get_Range("A1",Missing.Value);
				range.ColumnWidth = 5;

				range	= sheet.get_Range("B1",Missing.Value);
				range.ColumnWidth = 40;

				// Row 11 holds the headers: column A for the running number, then one column per
				// visible lines-grid column, starting at B; with three visible columns the headers
				// fill B11 to D11.
				sheet.Cells[11,1] = "№ п/п";

				range	= sheet.get_Range(sheet.Cells[11,1], sheet.Cells[11,1]);				        
				range.HorizontalAlignment	=  Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
				range.VerticalAlignment		=  Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;	
				range.Borders.LineStyle		=  Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;		
				range.WrapText 				= true;

				i = 1; 
				for (j = 0; j < gridDetail.RootTable.Columns.Count; j = j+1)
				{
					if (gridDetail.RootTable.Columns[j].Visible==false)
					{}else
					{
						i++;
						range	= sheet.get_Range(sheet.Cells[11,i], sheet.Cells[11,i]);				        
						range.HorizontalAlignment	=  Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
						range.VerticalAlignment		=  Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;	
						range.Borders.LineStyle		=  Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;		
						range.WrapText 				= true;
						if (gridDetail.RootTable.Columns[j].Key=="IdPriznSyria")
							range.ColumnWidth			= 22;
						sheet.Cells[11,i] = gridDetail.RootTable.Columns[j].Caption;
					}
				}

				// Data starts on row 12, one sheet row per grid row. With four rows and three
				// visible columns the values fill B12 to D15, and column A is written again with 1
				// to 4 for each visible column.
				i = 1;
				for (j = 0; j < gridDetail.RootTable.Columns.Count; j = j+1)
				{
					if (gridDetail.RootTable.Columns[j].Visible==false)
					{
					}else
					{
						i++;
						for (k = 0; k < gridDetail.RowCount; k = k+1)
						{
							range	= sheet.get_Range(sheet.Cells[12+k,1],sheet.Cells[12+k,1]);					
							range.Borders.LineStyle		= Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
							range.VerticalAlignment		=  Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
							sheet.Cells[(12+k),1]	= Convert.ToString(k+1);
							
							range	= sheet.get_Range(sheet.Cells[12+k,i],sheet.Cells[12+k,i]);					
							range.Borders.LineStyle		= Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
							range.VerticalAlignment		=  Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
							range.WrapText 				= true;

							if	((gridDetail.RootTable.Columns[j].Key=="EI") || 
								(gridDetail.RootTable.Columns[j].Key=="PriznakCalcWater"))
							{
								range.ColumnWidth			= 5;
								range.HorizontalAlignment	=  Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
							}
							// The grid cell's display text is written with trailing spaces
							// removed.
							sheet.Cells[(12+k),i]	= gridDetail.GetRow(k).Cells[gridDetail.RootTable.Columns[j].Key].Text.TrimEnd();
							
							// PriznakCalcWater replaces the text just written with * when true and
							// with an empty cell otherwise.
							if (gridDetail.RootTable.Columns[j].Key=="PriznakCalcWater")
							{
								if (Convert.ToBoolean(gridDetail.GetRow(k).Cells["PriznakCalcWater"].Value)==true)
									sheet.Cells[(12+k),i]	= "*"; 
								else
									sheet.Cells[(12+k),i]	= ""; 
							}
						}
					}
				}

				// Excel stays open for the user, and the reference is simply dropped.
				app.Visible	= true;
				app	= null;
			}
			catch (Exception ex)
			{
				// On any error Excel is closed before the message is shown.
				app.Quit();
				this.Cursor = Cursors.Default;
				MessageBox.Show(ex.Message, "АРМ 'Калькуляция'", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			this.Cursor		= Cursors.Default;
		}

		private void ExchangeCallback(DataRowView drv)
		{
			// Replaces the current line's raw item with the substitute chosen in _Zamen and scales
			// Rash by Koeff, so Rash 2.5 with Koeff 0.8 becomes 2.0; NameSort and EdIz are left as
			// they were.
			gridDetail.SetValue("PNT",		Convert.ToInt32(drv["PNT2"]));
			gridDetail.SetValue("NameT",	Convert.ToString(drv["NameT2"]));
			gridDetail.SetValue("Descr",	Convert.ToString(drv["NameT2"]));
			gridDetail.SetValue("Rash",	Convert.ToDouble(drv["Koeff"]) * Convert.ToDouble(gridDetail.GetValue("Rash")));
		}

		private void ExchangeItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			// Opens the substitute chooser for the current line's PNT and NameT, and does nothing
			// when there are no lines.
			if	(gridDetail.RecordCount == 0)	return;

			_Zamen		frm	= new _Zamen(new _Zamen.Callback(ExchangeCallback),Convert.ToInt32(gridDetail.GetValue("PNT")),Convert.ToString(gridDetail.GetValue("NameT")), officeEnglish);
			frm.ShowDialog();

			gridDetail.Focus();
		}
	}
}
