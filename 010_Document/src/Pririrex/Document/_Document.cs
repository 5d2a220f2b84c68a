/*
 * Lists warehouse document headers for a chosen period, warehouse and operation group, shows the
 * lines of the selected header in a second grid, and lets the user add, edit, delete, save and
 * print documents. dsDocumentPrepare fills both typed tables through freshly built adapters and
 * rebinds the currency managers, and every filter change calls it again. Raw material lines come
 * from the frmRawMaterial picker, which calls back AddSyrie or changeSyrie with the chosen rows;
 * each row then asks for a quantity. Save writes header changes before line changes, totals the
 * cost of groups 0 to 2 on the client, and reloads both tables. The methods share idGrOper
 * (returned by the header query), addMode, the current rows dr and drStr, and the oldKolfValue and
 * oldKolfRow pair used by the remains checks.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;
using System.Data;
using Pririrex.Document;
using GeneralLibrary;
using IXTEREN.WareHouse.Settings;
using Reports;
using IXTEREN.WareHouse;
using IXTEREN.WareHouse.Produce;
using System.Globalization;

namespace Pririrex.Document
{
	/// <summary>
	/// Summary description for _Document.
	/// </summary>
	public class _Document : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Position manager over the header table, fetched again on each reload; Add, Save, Delete
		/// and Print all work on its current row.
		/// </summary>
		private CurrencyManager cmDocCaption;
		/// <summary>
		/// Follows the header-to-line relation. It stays null until a load finds at least one
		/// header or Add fetches it, so line handlers need a header first.
		/// </summary>
		private CurrencyManager cmDocString;
		private System.Windows.Forms.Panel panel1;
		private SqlDataAdapter daCaptionPrint;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		/// <summary>
		/// Rebuilt by every dsDocumentPrepare call; Save and Delete reuse its last select
		/// parameters when they refill, and read the return values of its insert and update
		/// commands.
		/// </summary>
		private SqlDataAdapter daDocCaption;
		/// <summary>
		/// Also rebuilt on each reload; its insert and update commands get the warehouse, group and
		/// code parameters just before Save pushes line changes.
		/// </summary>
		private SqlDataAdapter daDocString;
		/// <summary>
		/// Technolog connection taken from the settings singleton; GetNumDocOtch and CalcTotalStr
		/// open and close it around each call.
		/// </summary>
		private SqlConnection con;
        /// <summary>
        /// Base connection string; loadGrOper appends "Technolog" to it, and the print dialogs
        /// receive it unchanged.
        /// </summary>
        private string conStr;
		private SqlCommand cmdCalcTotalStr;
		/// <summary>
		/// Line row being filled by AddSyrie or changeSyrie; printPriceRemains reads and writes it
		/// while the quantity prompt is built.
		/// </summary>
		private DataRow drStr;
		/// <summary>
		/// Document kind. FormingTitle and Print handle only 1 and 2; other values get an empty
		/// title suffix and no print action.
		/// </summary>
		protected byte vidDoc;
		/// <summary>
		/// Header row shared by several methods, each of which reassigns it from the current header
		/// before use.
		/// </summary>
		private DataRow dr;
		/// <summary>
		/// Scalar query for a raw material name; GetNameSyrie points it at the main database
		/// connection on every call.
		/// </summary>
		private SqlCommand cmdGetNameSyrie;
		private dsDocument dsDocument1;
		/// <summary>
		/// Set by Add and cleared by Save; it tells Save whether the new header id comes from the
		/// insert or the update command's return value.
		/// </summary>
		private bool addMode = false;
		private System.Windows.Forms.Panel pnlBar;
		private DevExpress.XtraNavBar.NavBarControl nBarGroups;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpBegDate;
		private System.Windows.Forms.DateTimePicker dtpEndDate;
		private System.Windows.Forms.Label lbOperation;
		private System.Windows.Forms.ComboBox cbGrOperation;
		private System.Windows.Forms.Label lPrintMode;
		private System.Windows.Forms.ComboBox cbPrintMode;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarGroup nBarDoc;
		private DevExpress.XtraNavBar.NavBarItem ibDelete;
		private DevExpress.XtraNavBar.NavBarItem ibAdd;
		private DevExpress.XtraNavBar.NavBarItem ibSave;
		private DevExpress.XtraNavBar.NavBarItem ibPrint;
		private DevExpress.XtraNavBar.NavBarGroup nbGrRawMaterial;
		private DevExpress.XtraNavBar.NavBarItem ibAddRawMaterial;
		private DevExpress.XtraNavBar.NavBarItem ibDeleteRawMaterial;
		private Janus.Windows.GridEX.GridEX grCaption;
		private System.Windows.Forms.Splitter splitter1;
		private Janus.Windows.GridEX.GridEX grString;
		private System.Windows.Forms.Panel pnlDoc;
		private System.Windows.Forms.Panel pnlString;
		private System.Windows.Forms.Splitter splitter2;
		/// <summary>
		/// Line quantity before the current edit, kept only for operation groups 2 and 4.
		/// grString_CellEdited adds it to the stock figure and restores it when a check fails; Save
		/// resets it to 0.
		/// </summary>
		private decimal oldKolfValue = 0;
		/// <summary>
		/// Line whose quantity oldKolfValue holds, so an edit of a different line captures a fresh
		/// value.
		/// </summary>
		private DataRow oldKolfRow;
        private getSettings globalSettings;
        private int idGrOper;
		/// <summary>
		/// Settings read in Load from an XML file chosen by manufacture type. Values are strings:
		/// the chb keys hide columns when exactly "false", and rateTax1 and rateTax2 feed the
		/// costing.
		/// </summary>
		private Hashtable ht;
		//Расчетные параметры
		private System.Windows.Forms.Panel pnlGeneralTotal;
		private System.Windows.Forms.Label lSumAvgRawMaterial;
		private System.Windows.Forms.Label lSumRawMaterial;
		private System.Windows.Forms.TextBox tbSumContainer;
		private System.Windows.Forms.TextBox tbSumAvgRawMaterial;
		private System.Windows.Forms.TextBox tbSumRawMaterial;
		private System.Windows.Forms.Label lbNSumAvgSyrie;
		private System.Windows.Forms.Label lbNSumTara;
		private System.Windows.Forms.Label lbNSumSyrie;
		private System.Windows.Forms.Label lSumContainer;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Handed to the raw material picker as its AlHide list.
		/// </summary>
		private ArrayList alHide;
		/// <summary>
		/// Thread culture captured at construction; Save and AddSyrie put it back on the thread.
		/// </summary>
		private CultureInfo currentCulture;
		public byte VidDoc
		{
			get
			{
				return vidDoc;
			}
			set
			{
				vidDoc = value;
			}
		}
	
		/// <summary>
		/// The settings singleton is fetched before InitializeComponent, and con is taken from it
		/// afterwards. DialogResult starts as No; only Exit changes it, to OK, so a caller can tell
		/// how the form closed.
		/// </summary>
		public _Document(byte vd)
		{
			currentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;        
            // Необходимо для поднятия формы доступа к данным, для библиотеки
            globalSettings = getSettings.GetInstance();
            conStr = globalSettings.ConStr;
                        
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            con = globalSettings.SqlConTechnolog;
            VidDoc = vd;
            this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_Document));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlString = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grString = new Janus.Windows.GridEX.GridEX();
            this.dsDocument1 = new Pririrex.Document.dsDocument();
            this.pnlGeneralTotal = new System.Windows.Forms.Panel();
            this.lSumAvgRawMaterial = new System.Windows.Forms.Label();
            this.lSumRawMaterial = new System.Windows.Forms.Label();
            this.tbSumContainer = new System.Windows.Forms.TextBox();
            this.tbSumAvgRawMaterial = new System.Windows.Forms.TextBox();
            this.tbSumRawMaterial = new System.Windows.Forms.TextBox();
            this.lbNSumAvgSyrie = new System.Windows.Forms.Label();
            this.lbNSumTara = new System.Windows.Forms.Label();
            this.lbNSumSyrie = new System.Windows.Forms.Label();
            this.lSumContainer = new System.Windows.Forms.Label();
            this.pnlDoc = new System.Windows.Forms.Panel();
            this.grCaption = new Janus.Windows.GridEX.GridEX();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlBar = new System.Windows.Forms.Panel();
            this.nBarGroups = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpBegDate = new System.Windows.Forms.DateTimePicker();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.lbOperation = new System.Windows.Forms.Label();
            this.cbGrOperation = new System.Windows.Forms.ComboBox();
            this.lPrintMode = new System.Windows.Forms.Label();
            this.cbPrintMode = new System.Windows.Forms.ComboBox();
            this.nBarDoc = new DevExpress.XtraNavBar.NavBarGroup();
            this.ibDelete = new DevExpress.XtraNavBar.NavBarItem();
            this.ibAdd = new DevExpress.XtraNavBar.NavBarItem();
            this.ibSave = new DevExpress.XtraNavBar.NavBarItem();
            this.ibPrint = new DevExpress.XtraNavBar.NavBarItem();
            this.nbGrRawMaterial = new DevExpress.XtraNavBar.NavBarGroup();
            this.ibAddRawMaterial = new DevExpress.XtraNavBar.NavBarItem();
            this.ibDeleteRawMaterial = new DevExpress.XtraNavBar.NavBarItem();
            this.daCaptionPrint = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
            this.cmdGetNameSyrie = new System.Data.SqlClient.SqlCommand();
            this.panel1.SuspendLayout();
            this.pnlString.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grString)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDocument1)).BeginInit();
            this.pnlGeneralTotal.SuspendLayout();
            this.pnlDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grCaption)).BeginInit();
            this.pnlBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nBarGroups)).BeginInit();
            this.nBarGroups.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.splitter2);
            this.panel1.Controls.Add(this.pnlString);
            this.panel1.Controls.Add(this.pnlDoc);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.pnlBar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(928, 538);
            this.panel1.TabIndex = 8;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.Control;
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter2.Location = new System.Drawing.Point(203, 320);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(725, 8);
            this.splitter2.TabIndex = 27;
            this.splitter2.TabStop = false;
            // 
            // pnlString
            // 
            this.pnlString.BackColor = System.Drawing.SystemColors.Control;
            this.pnlString.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlString.Controls.Add(this.panel2);
            this.pnlString.Controls.Add(this.pnlGeneralTotal);
            this.pnlString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlString.Location = new System.Drawing.Point(203, 320);
            this.pnlString.Name = "pnlString";
            this.pnlString.Size = new System.Drawing.Size(725, 218);
            this.pnlString.TabIndex = 26;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grString);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(721, 158);
            this.panel2.TabIndex = 30;
            // 
            // grString
            // 
            this.grString.DataMember = "dbo_selDocCaption.dbo_selDocCaptiondbo_selDocString";
            this.grString.DataSource = this.dsDocument1;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.grString.DesignTimeLayout = gridEXLayout1;
            this.grString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grString.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grString.GroupByBoxVisible = false;
            this.grString.Location = new System.Drawing.Point(0, 0);
            this.grString.Name = "grString";
            this.grString.Size = new System.Drawing.Size(721, 158);
            this.grString.TabIndex = 14;
            this.grString.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grString_CellEdited);
            this.grString.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grString_LoadingRow);
            this.grString.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grString_ColumnButtonClick);
            this.grString.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this.grString_UpdatingCell);
            // 
            // dsDocument1
            // 
            this.dsDocument1.DataSetName = "dsDocument";
            this.dsDocument1.Locale = new System.Globalization.CultureInfo("en-US");
            this.dsDocument1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlGeneralTotal
            // 
            this.pnlGeneralTotal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlGeneralTotal.Controls.Add(this.lSumAvgRawMaterial);
            this.pnlGeneralTotal.Controls.Add(this.lSumRawMaterial);
            this.pnlGeneralTotal.Controls.Add(this.tbSumContainer);
            this.pnlGeneralTotal.Controls.Add(this.tbSumAvgRawMaterial);
            this.pnlGeneralTotal.Controls.Add(this.tbSumRawMaterial);
            this.pnlGeneralTotal.Controls.Add(this.lbNSumAvgSyrie);
            this.pnlGeneralTotal.Controls.Add(this.lbNSumTara);
            this.pnlGeneralTotal.Controls.Add(this.lbNSumSyrie);
            this.pnlGeneralTotal.Controls.Add(this.lSumContainer);
            this.pnlGeneralTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGeneralTotal.Location = new System.Drawing.Point(0, 158);
            this.pnlGeneralTotal.Name = "pnlGeneralTotal";
            this.pnlGeneralTotal.Size = new System.Drawing.Size(721, 56);
            this.pnlGeneralTotal.TabIndex = 29;
            // 
            // lSumAvgRawMaterial
            // 
            this.lSumAvgRawMaterial.Location = new System.Drawing.Point(328, 32);
            this.lSumAvgRawMaterial.Name = "lSumAvgRawMaterial";
            this.lSumAvgRawMaterial.Size = new System.Drawing.Size(100, 16);
            this.lSumAvgRawMaterial.TabIndex = 23;
            this.lSumAvgRawMaterial.Visible = false;
            // 
            // lSumRawMaterial
            // 
            this.lSumRawMaterial.Location = new System.Drawing.Point(104, 8);
            this.lSumRawMaterial.Name = "lSumRawMaterial";
            this.lSumRawMaterial.Size = new System.Drawing.Size(100, 16);
            this.lSumRawMaterial.TabIndex = 22;
            // 
            // tbSumContainer
            // 
            this.tbSumContainer.Location = new System.Drawing.Point(488, 8);
            this.tbSumContainer.Name = "tbSumContainer";
            this.tbSumContainer.Size = new System.Drawing.Size(16, 20);
            this.tbSumContainer.TabIndex = 21;
            // 
            // tbSumAvgRawMaterial
            // 
            this.tbSumAvgRawMaterial.Location = new System.Drawing.Point(536, 8);
            this.tbSumAvgRawMaterial.Name = "tbSumAvgRawMaterial";
            this.tbSumAvgRawMaterial.Size = new System.Drawing.Size(16, 20);
            this.tbSumAvgRawMaterial.TabIndex = 20;
            // 
            // tbSumRawMaterial
            // 
            this.tbSumRawMaterial.Location = new System.Drawing.Point(512, 8);
            this.tbSumRawMaterial.Name = "tbSumRawMaterial";
            this.tbSumRawMaterial.Size = new System.Drawing.Size(16, 20);
            this.tbSumRawMaterial.TabIndex = 19;
            // 
            // lbNSumAvgSyrie
            // 
            this.lbNSumAvgSyrie.AutoSize = true;
            this.lbNSumAvgSyrie.Location = new System.Drawing.Point(184, 32);
            this.lbNSumAvgSyrie.Name = "lbNSumAvgSyrie";
            this.lbNSumAvgSyrie.Size = new System.Drawing.Size(133, 13);
            this.lbNSumAvgSyrie.TabIndex = 18;
            this.lbNSumAvgSyrie.Text = "Сумма сырья по ср. цен.";
            this.lbNSumAvgSyrie.Visible = false;
            // 
            // lbNSumTara
            // 
            this.lbNSumTara.AutoSize = true;
            this.lbNSumTara.Location = new System.Drawing.Point(16, 32);
            this.lbNSumTara.Name = "lbNSumTara";
            this.lbNSumTara.Size = new System.Drawing.Size(69, 13);
            this.lbNSumTara.TabIndex = 17;
            this.lbNSumTara.Text = "Сумма тары";
            // 
            // lbNSumSyrie
            // 
            this.lbNSumSyrie.AutoSize = true;
            this.lbNSumSyrie.Location = new System.Drawing.Point(16, 8);
            this.lbNSumSyrie.Name = "lbNSumSyrie";
            this.lbNSumSyrie.Size = new System.Drawing.Size(76, 13);
            this.lbNSumSyrie.TabIndex = 16;
            this.lbNSumSyrie.Text = "Сумма сырья";
            // 
            // lSumContainer
            // 
            this.lSumContainer.Location = new System.Drawing.Point(96, 32);
            this.lSumContainer.Name = "lSumContainer";
            this.lSumContainer.Size = new System.Drawing.Size(56, 16);
            this.lSumContainer.TabIndex = 24;
            // 
            // pnlDoc
            // 
            this.pnlDoc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlDoc.Controls.Add(this.grCaption);
            this.pnlDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDoc.Location = new System.Drawing.Point(203, 0);
            this.pnlDoc.Name = "pnlDoc";
            this.pnlDoc.Size = new System.Drawing.Size(725, 320);
            this.pnlDoc.TabIndex = 25;
            // 
            // grCaption
            // 
            this.grCaption.DataMember = "dbo_selDocCaption";
            this.grCaption.DataSource = this.dsDocument1;
            gridEXLayout2.LayoutString = resources.GetString("gridEXLayout2.LayoutString");
            this.grCaption.DesignTimeLayout = gridEXLayout2;
            this.grCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grCaption.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grCaption.GroupByBoxVisible = false;
            this.grCaption.Location = new System.Drawing.Point(0, 0);
            this.grCaption.Name = "grCaption";
            this.grCaption.Size = new System.Drawing.Size(721, 316);
            this.grCaption.TabIndex = 14;
            this.grCaption.SelectionChanged += new System.EventHandler(this.grCaption_SelectionChanged);
            this.grCaption.CellUpdated += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grCaption_CellUpdated);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 538);
            this.splitter1.TabIndex = 15;
            this.splitter1.TabStop = false;
            // 
            // pnlBar
            // 
            this.pnlBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlBar.Controls.Add(this.nBarGroups);
            this.pnlBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBar.Location = new System.Drawing.Point(0, 0);
            this.pnlBar.Name = "pnlBar";
            this.pnlBar.Size = new System.Drawing.Size(200, 538);
            this.pnlBar.TabIndex = 0;
            // 
            // nBarGroups
            // 
            this.nBarGroups.ActiveGroup = this.navBarGroup1;
            this.nBarGroups.AllowDrop = true;
            this.nBarGroups.BackColor = System.Drawing.SystemColors.Control;
            this.nBarGroups.Controls.Add(this.navBarGroupControlContainer1);
            this.nBarGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nBarGroups.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.nBarDoc,
            this.nbGrRawMaterial});
            this.nBarGroups.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.ibAdd,
            this.ibDelete,
            this.ibSave,
            this.ibAddRawMaterial,
            this.ibDeleteRawMaterial,
            this.ibPrint});
            this.nBarGroups.Location = new System.Drawing.Point(0, 0);
            this.nBarGroups.Name = "nBarGroups";
            this.nBarGroups.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            this.nBarGroups.Size = new System.Drawing.Size(196, 534);
            this.nBarGroups.TabIndex = 1;
            this.nBarGroups.Click += new System.EventHandler(this.nBarGroups_Click);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Параметры";
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupClientHeight = 190;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.groupBox1);
            this.navBarGroupControlContainer1.Controls.Add(this.lbOperation);
            this.navBarGroupControlContainer1.Controls.Add(this.cbGrOperation);
            this.navBarGroupControlContainer1.Controls.Add(this.lPrintMode);
            this.navBarGroupControlContainer1.Controls.Add(this.cbPrintMode);
            this.navBarGroupControlContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(174, 189);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.dtpBegDate);
            this.groupBox1.Controls.Add(this.dtpEndDate);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(168, 72);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Период";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "По";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "C";
            // 
            // dtpBegDate
            // 
            this.dtpBegDate.Location = new System.Drawing.Point(32, 24);
            this.dtpBegDate.Name = "dtpBegDate";
            this.dtpBegDate.Size = new System.Drawing.Size(128, 20);
            this.dtpBegDate.TabIndex = 1;
            this.dtpBegDate.Value = new System.DateTime(2004, 12, 15, 0, 0, 0, 0);
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Location = new System.Drawing.Point(32, 48);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(128, 20);
            this.dtpEndDate.TabIndex = 2;
            this.dtpEndDate.Value = new System.DateTime(2004, 12, 15, 0, 0, 0, 0);
            // 
            // lbOperation
            // 
            this.lbOperation.BackColor = System.Drawing.Color.Transparent;
            this.lbOperation.Location = new System.Drawing.Point(0, 88);
            this.lbOperation.Name = "lbOperation";
            this.lbOperation.Size = new System.Drawing.Size(60, 12);
            this.lbOperation.TabIndex = 6;
            this.lbOperation.Text = "Операция";
            // 
            // cbGrOperation
            // 
            this.cbGrOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGrOperation.Location = new System.Drawing.Point(0, 104);
            this.cbGrOperation.Name = "cbGrOperation";
            this.cbGrOperation.Size = new System.Drawing.Size(168, 21);
            this.cbGrOperation.TabIndex = 3;
            // 
            // lPrintMode
            // 
            this.lPrintMode.BackColor = System.Drawing.Color.Transparent;
            this.lPrintMode.Location = new System.Drawing.Point(0, 136);
            this.lPrintMode.Name = "lPrintMode";
            this.lPrintMode.Size = new System.Drawing.Size(88, 16);
            this.lPrintMode.TabIndex = 8;
            this.lPrintMode.Text = "Режим печати:";
            // 
            // cbPrintMode
            // 
            this.cbPrintMode.Location = new System.Drawing.Point(0, 160);
            this.cbPrintMode.Name = "cbPrintMode";
            this.cbPrintMode.Size = new System.Drawing.Size(168, 21);
            this.cbPrintMode.TabIndex = 7;
            // 
            // nBarDoc
            // 
            this.nBarDoc.Caption = "Документы";
            this.nBarDoc.Expanded = true;
            this.nBarDoc.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nBarDoc.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibDelete),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibAdd),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibSave),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibPrint)});
            this.nBarDoc.Name = "nBarDoc";
            // 
            // ibDelete
            // 
            this.ibDelete.Caption = "Удалить";
            this.ibDelete.Name = "ibDelete";
            this.ibDelete.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibDelete.SmallImage")));
            this.ibDelete.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibDelete_LinkClicked);
            // 
            // ibAdd
            // 
            this.ibAdd.Caption = "Добавить";
            this.ibAdd.Name = "ibAdd";
            this.ibAdd.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibAdd.SmallImage")));
            this.ibAdd.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibAdd_LinkClicked);
            // 
            // ibSave
            // 
            this.ibSave.Caption = "Сохранить";
            this.ibSave.Name = "ibSave";
            this.ibSave.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibSave.SmallImage")));
            this.ibSave.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibSave_LinkClicked);
            // 
            // ibPrint
            // 
            this.ibPrint.Caption = "Печать";
            this.ibPrint.Name = "ibPrint";
            this.ibPrint.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibPrint.SmallImage")));
            this.ibPrint.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibPrint_LinkClicked);
            // 
            // nbGrRawMaterial
            // 
            this.nbGrRawMaterial.Caption = "Сырьё";
            this.nbGrRawMaterial.Expanded = true;
            this.nbGrRawMaterial.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.nbGrRawMaterial.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibAddRawMaterial),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibDeleteRawMaterial)});
            this.nbGrRawMaterial.Name = "nbGrRawMaterial";
            // 
            // ibAddRawMaterial
            // 
            this.ibAddRawMaterial.Caption = "Добавить";
            this.ibAddRawMaterial.Name = "ibAddRawMaterial";
            this.ibAddRawMaterial.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibAddRawMaterial.SmallImage")));
            this.ibAddRawMaterial.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibAddRawMaterial_LinkClicked);
            // 
            // ibDeleteRawMaterial
            // 
            this.ibDeleteRawMaterial.Caption = "Удалить";
            this.ibDeleteRawMaterial.Name = "ibDeleteRawMaterial";
            this.ibDeleteRawMaterial.SmallImage = ((System.Drawing.Image)(resources.GetObject("ibDeleteRawMaterial.SmallImage")));
            this.ibDeleteRawMaterial.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ibDeleteRawMaterial_LinkClicked);
            // 
            // daCaptionPrint
            // 
            this.daCaptionPrint.SelectCommand = this.sqlSelectCommand3;
            this.daCaptionPrint.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "dbo_sp_syrDocPrint", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("IdDoc", "IdDoc"),
                        new System.Data.Common.DataColumnMapping("IdPredpr", "IdPredpr"),
                        new System.Data.Common.DataColumnMapping("KodSkl", "KodSkl"),
                        new System.Data.Common.DataColumnMapping("UNNPlatPred", "UNNPlatPred"),
                        new System.Data.Common.DataColumnMapping("OKPOPlatPred", "OKPOPlatPred"),
                        new System.Data.Common.DataColumnMapping("UNNPlatSkl", "UNNPlatSkl"),
                        new System.Data.Common.DataColumnMapping("OKPOPlatSkl", "OKPOPlatSkl"),
                        new System.Data.Common.DataColumnMapping("LICPlatPred", "LICPlatPred"),
                        new System.Data.Common.DataColumnMapping("LICPlatSkl", "LICPlatSkl"),
                        new System.Data.Common.DataColumnMapping("NamePred", "NamePred"),
                        new System.Data.Common.DataColumnMapping("NameSkl", "NameSkl"),
                        new System.Data.Common.DataColumnMapping("NamePlatSkl", "NamePlatSkl"),
                        new System.Data.Common.DataColumnMapping("FioDir", "FioDir"),
                        new System.Data.Common.DataColumnMapping("FIOGlBuh", "FIOGlBuh"),
                        new System.Data.Common.DataColumnMapping("RschetPlatPred", "RschetPlatPred"),
                        new System.Data.Common.DataColumnMapping("TownPred", "TownPred"),
                        new System.Data.Common.DataColumnMapping("StHoFlPred", "StHoFlPred"),
                        new System.Data.Common.DataColumnMapping("TownPlatSkl", "TownPlatSkl"),
                        new System.Data.Common.DataColumnMapping("StHoFlPlatSkl", "StHoFlPlatSkl"),
                        new System.Data.Common.DataColumnMapping("PhonePlatSkl", "PhonePlatSkl"),
                        new System.Data.Common.DataColumnMapping("FaxPlatSkl", "FaxPlatSkl"),
                        new System.Data.Common.DataColumnMapping("StHoFlPlatPredpr", "StHoFlPlatPredpr"),
                        new System.Data.Common.DataColumnMapping("TownPlatPredpr", "TownPlatPredpr"),
                        new System.Data.Common.DataColumnMapping("PhonePlatPredpr", "PhonePlatPredpr"),
                        new System.Data.Common.DataColumnMapping("FaxPlatPredpr", "FaxPlatPredpr"),
                        new System.Data.Common.DataColumnMapping("BankPlatPred", "BankPlatPred"),
                        new System.Data.Common.DataColumnMapping("TownBankPred", "TownBankPred"),
                        new System.Data.Common.DataColumnMapping("RschetPlatSkl", "RschetPlatSkl"),
                        new System.Data.Common.DataColumnMapping("BankPlatSkl", "BankPlatSkl"),
                        new System.Data.Common.DataColumnMapping("TownBankSkl", "TownBankSkl"),
                        new System.Data.Common.DataColumnMapping("Dogov", "Dogov"),
                        new System.Data.Common.DataColumnMapping("NamePlatPredpr", "NamePlatPredpr"),
                        new System.Data.Common.DataColumnMapping("KodMFOPlatPred", "KodMFOPlatPred"),
                        new System.Data.Common.DataColumnMapping("KodMFOPlatSkl", "KodMFOPlatSkl")})});
            // 
            // sqlSelectCommand3
            // 
            this.sqlSelectCommand3.CommandText = "dbo.[sp_syrDocPrint]";
            this.sqlSelectCommand3.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand3.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4)});
            // 
            // cmdGetNameSyrie
            // 
            this.cmdGetNameSyrie.CommandText = "select dbo.GetNameSyrie(@PNT) as NameSyrie";
            this.cmdGetNameSyrie.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int)});
            // 
            // _Document
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(928, 538);
            this.Controls.Add(this.panel1);
            this.Name = "_Document";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this._Document_Activated);
            this.Leave += new System.EventHandler(this._Document_Leave);
            this.Load += new System.EventHandler(this.frmDocument_Load);
            this.panel1.ResumeLayout(false);
            this.pnlString.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grString)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsDocument1)).EndInit();
            this.pnlGeneralTotal.ResumeLayout(false);
            this.pnlGeneralTotal.PerformLayout();
            this.pnlDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grCaption)).EndInit();
            this.pnlBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nBarGroups)).EndInit();
            this.nBarGroups.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reloads both tables for a period, warehouse, document kind and operation group. Lines
		/// are cleared before headers so that no line is left pointing at a removed header.
		/// </summary>
		[STAThread]
		public void dsDocumentPrepare(DateTime _BegDate
			, DateTime _EndDate
			, int _KodSkl
			, byte _VidDoc
			, short _IdGrOper)
		{
			dsDocument1.dbo_selDocString.Clear();
			dsDocument1.dbo_selDocCaption.Clear();
			
			// Загружаем заголовки документов
			#region
			daDocCaption = dataBaseConnect.createDA_DocCaption(globalSettings.SqlConTechnolog);
			daDocCaption.SelectCommand.Parameters["@BegDate"].Value = _BegDate;
			daDocCaption.SelectCommand.Parameters["@EndDate"].Value = _EndDate;
			daDocCaption.SelectCommand.Parameters["@KodSkl"].Value = _KodSkl;
			daDocCaption.SelectCommand.Parameters["@VidDoc"].Value = _VidDoc;
			daDocCaption.SelectCommand.Parameters["@IdGrOper"].Value = _IdGrOper;
            daDocCaption.Fill(dsDocument1, "dbo_selDocCaption");
            // Read after Fill because the output parameter is set only once the procedure has run.
            // The int cast requires the procedure to return a value there.
            this.idGrOper = (int)daDocCaption.SelectCommand.Parameters["@ValueOut"].Value;
			#endregion

			// Загружаем строки документов
			#region
			dsDocument1.dbo_selDocString.Clear();
			// A new adapter replaces the previous one, so Save and Delete always refill with the
			// arguments of the latest load.
			daDocString = dataBaseConnect.createDA_DocString(globalSettings.SqlConTechnolog);
			daDocString.SelectCommand.Parameters["@BegDate"].Value = _BegDate;
			daDocString.SelectCommand.Parameters["@EndDate"].Value = _EndDate;
			daDocString.SelectCommand.Parameters["@KodSkl"].Value = _KodSkl;
			daDocString.SelectCommand.Parameters["@VidDoc"].Value = _VidDoc;
			daDocString.SelectCommand.Parameters["@IdGrOper"].Value = _IdGrOper;
			daDocString.Fill(dsDocument1, "dbo_selDocString");
			// The warehouse code is preset on the line insert and update commands, so lines saved
			// later belong to this warehouse.
			daDocString.UpdateCommand.Parameters["@KodSkl"].Value = _KodSkl;
			daDocString.InsertCommand.Parameters["@KodSkl"].Value = _KodSkl;
			#endregion

			// Both currency managers are fetched again after each reload. The string manager
			// follows the caption-to-string relation, so it always shows the lines of the current
			// header only. Mono makes the string manager only while there is a header (else Add does).
			cmDocCaption = (CurrencyManager) this.BindingContext[dsDocument1,"dbo_selDocCaption"];
			if (cmDocCaption.Count > 0)
				cmDocString = (CurrencyManager) this.BindingContext[dsDocument1,"dbo_selDocCaption.dbo_selDocCaptiondbo_selDocString"];
			// Calls the single-argument overload, which copies only the raw material total into
			// its label.
			grCaption_SelectionChanged(null);

			// Adding or deleting raw material, saving and printing are enabled only when the
			// period holds at least one header; printing and line handling need a current header.
			if( dsDocument1.dbo_selDocCaption.Rows.Count > 0 )
			{
				enableAddRawMaterial( true );
			}
			else
			{
				enableAddRawMaterial( false );
			}
		}

		/// <summary>
		/// Формирует заголовок окна редактирования
		/// </summary>
		private void FormingTitle()
		{
			// Called once from Load. Binding the same Text property a second time would throw, so
			// the three bindings must not be added again.
			string vid  = "";
			
			//Заполнение Полей расчетных параметров
			this.tbSumRawMaterial.DataBindings.Add(new System.Windows.Forms.Binding("Text", dsDocument1, "dbo_selDocCaption.ItogoTov"));
			this.tbSumAvgRawMaterial.DataBindings.Add(new System.Windows.Forms.Binding("Text", dsDocument1, "dbo_selDocCaption.ItogoTovR"));
			this.tbSumContainer.DataBindings.Add(new System.Windows.Forms.Binding("Text", dsDocument1, "dbo_selDocCaption.ItogoTar"));

			// Each kind gets its own print mode list. Only incoming documents (1) show an ellipsis
			// button on the name cell, which opens the picker through grString_ColumnButtonClick
			// to replace a line's raw material.
			switch(VidDoc)
			{
				case 1: vid  = "Поступление";
					cbPrintMode.Items.Clear();
					cbPrintMode.Items.Add("Товарная накладная");
					cbPrintMode.Items.Add("Реестр цен поступления");
					grString.RootTable.Columns["NameSyrie"].ButtonStyle = Janus.Windows.GridEX.ButtonStyle.Ellipsis;
					break;
				case 2: vid  = "Выбытие";	
					cbPrintMode.Items.Clear();
					cbPrintMode.Items.Add("Товарная накладная");
					cbPrintMode.Items.Add("Товарно-транспортная накладная");
					grString.RootTable.Columns["NameSyrie"].ButtonStyle = Janus.Windows.GridEX.ButtonStyle.NoButton;
					break;
			}
			this.Text = "Документ -> " + vid;
		}


		private void loadEnterprises()
		{
			// An extra row with id -1 and an empty name serves as the blank choice. drNewSet gives
			// new headers IdPredpr -1, and Save refuses any header still at a negative id.
			DataTable dtEnterprises = dataBaseConnect.getEnterprises(this.conStr);

			object[] arObj = new object[2] {-1,""};
			dtEnterprises.Rows.Add(arObj);
			DataSet dsEnterprises = new DataSet("dropDown");
			
			if(dtEnterprises != null)
			{
				dsEnterprises.Tables.Add(dtEnterprises);
				// The dropdown is found by member name, so the returned table must be named
				// tbEnterprise.
				grCaption.DropDowns["tbEnterprise"].SetDataBinding(dsEnterprises, "tbEnterprise");
			}

		}
		
		/// <summary>
		/// The order matters. ht must be read first because column visibility, costing and printing
		/// read it. FormingTitle must fill the print list before SelectedIndex is set, and
		/// loadGrOper must fill the group combo before its selected item is cast for the first
		/// load.
		/// </summary>
		private void frmDocument_Load(object sender, System.EventArgs e)
		{
			ht = accountSettingsTab.readCalcSettings("CalcSettings_" + Convert.ToString(globalSettings.ManufactureType)+ ".xml");
			arrayOfHiddenControls.createArray("CalcSettings_" + Convert.ToString(globalSettings.ManufactureType) + ".xml");

			FormingTitle();
			loadEnterprises();
			cbPrintMode.SelectedIndex = 0;
			// Устанавливаем начальные значения периода
			dtpBegDate.Value = System.DateTime.Now;
			dtpEndDate.Value = System.DateTime.Now;

			bool flag = loadGrOper(VidDoc);
			if (!flag)
			{
				MessageBox.Show("В базе отсутствует (или не определена) информация по группам предприятий", "Ошибка", MessageBoxButtons.OK);
			}
			
			// Both ends of the period start at today's date with the time stripped, so the first
			// load covers today only.
			this.dsDocumentPrepare( dtpBegDate.Value.Date
				, dtpEndDate.Value.Date
				, globalSettings.Warehouse
				, VidDoc
				, Convert.ToInt16(((_data)cbGrOperation.SelectedItem).Value));

			// Runs after the load because it reads idGrOper, which the header query has just set.
			showHideTotals();
			// The total text boxes stay hidden; they serve only as binding sources for the labels.
			tbSumRawMaterial.Visible = false;
			tbSumAvgRawMaterial.Visible = false;
			tbSumContainer.Visible = false;
		}

		/// <summary>
		/// Groups 0, 3 and 4 hide every price-related column and total label. Any other group shows
		/// them and then lets the settings hide single columns. For example, group 1 shows VAT but
		/// hides transportCharges when ht["chbTransportCharg"] is "false". The Sum column is hidden
		/// in both cases.
		/// </summary>
		private void showHideTotals()
		{
			_data selGrOper = (_data)cbGrOperation.SelectedItem;
            
			// With nothing selected in the group combo, visibility stays as it is.
			if( selGrOper == null ) { return; }

			if ((this.idGrOper == 0) ||(this.idGrOper == 3)||(this.idGrOper == 4))
			{
				grString.RootTable.Columns["Sum"].Visible = false;
				grString.RootTable.Columns["Prise"].Visible = false;
				grString.RootTable.Columns["VAT"].Visible = false;
				grString.RootTable.Columns["extraWholesale"].Visible = false;
				grString.RootTable.Columns["transportCharges"].Visible = false;
				grString.RootTable.Columns["discountSupplier"].Visible = false;
				grString.RootTable.Columns["extraMediator"].Visible = false;
				grString.RootTable.Columns["discountBuyer"].Visible = false;
				grString.RootTable.Columns["extraCatering"].Visible = false;
				lbNSumSyrie.Visible = false;
				lbNSumTara.Visible = false;
				lSumRawMaterial.Visible = false;
				lSumContainer.Visible = false;

				return;
			}
			else
			{
				grString.RootTable.Columns["Sum"].Visible = false;
				grString.RootTable.Columns["Prise"].Visible = true;
				grString.RootTable.Columns["VAT"].Visible = true;
				grString.RootTable.Columns["extraWholesale"].Visible = true;
				grString.RootTable.Columns["transportCharges"].Visible = true;
				grString.RootTable.Columns["discountSupplier"].Visible = true;
				grString.RootTable.Columns["extraMediator"].Visible = true;
				grString.RootTable.Columns["discountBuyer"].Visible = true;
				grString.RootTable.Columns["extraCatering"].Visible = true;
				lbNSumSyrie.Visible = true;
				lbNSumTara.Visible = true;
				lSumRawMaterial.Visible = true;
				lSumContainer.Visible = true;
				this.showHideDocStringGridColumns();
			}
		}
		
		/// <summary>
		/// Only the exact text "false" hides a column. A missing key gives null and any other value
		/// shows it, so a settings file without these keys shows all five columns.
		/// </summary>
		private void showHideDocStringGridColumns()
		{
			if (((string) ht["chbTransportCharg"]) == "false")
			{
				grString.RootTable.Columns["transportCharges"].Visible = false;
			}
			else
			{
				grString.RootTable.Columns["transportCharges"].Visible = true;
			}

			if (((string) ht["chbDiscountSupplier"]) == "false")
			{
				grString.RootTable.Columns["discountSupplier"].Visible = false;
			}
			else
			{
				grString.RootTable.Columns["discountSupplier"].Visible = true;
			}

			if (((string) ht["chbExtraMediator"]) == "false")
			{
				grString.RootTable.Columns["extraMediator"].Visible = false;
			}
			else
			{
				grString.RootTable.Columns["extraMediator"].Visible = true;
			}

			if (((string) ht["chbExtraCatering"]) == "false")
			{
				grString.RootTable.Columns["extraCatering"].Visible = false;
			}
			else
			{
				grString.RootTable.Columns["extraCatering"].Visible = true;
			}

			if (((string) ht["chbDiscountCustomer"]) == "false")
			{
				grString.RootTable.Columns["discountBuyer"].Visible = false;
			}
			else
			{
				grString.RootTable.Columns["discountBuyer"].Visible = true;
			}
		}


		/// <summary>
		/// Reads id and name pairs for the document kind from the Technolog connection. The combo
		/// is bound only when at least one pair exists, and binding selects the first item. With no
		/// rows the method returns false and leaves the combo empty.
		/// </summary>
		private bool loadGrOper(int VidDoc)
		{
			bool flag = true;
			// Загружаем группы операций
			ArrayList arr = new ArrayList();
			SqlDataReader dr = Fenrator.Common.dataBaseConnect.SelGrOperTechnolog(VidDoc,this.conStr + "Technolog");
			while( dr.Read() )
			{
				arr.Add(new _data(Convert.ToInt32(dr[0]),dr[1].ToString() ));
			}
			dr.Close();
			if (arr.Count > 0)
			{
				cbGrOperation.DataSource = arr;
				cbGrOperation.DisplayMember = "Name";
				cbGrOperation.ValueMember = "Value";
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		private void conn_InfoMessage(object sender, System.Data.SqlClient.SqlInfoMessageEventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("УВЕДОМЛЕНИЕ: " + e.Message);
		}

		/// <summary>
		/// Changing either end of the period reloads with both current dates. These handlers are
		/// attached only in Shown.
		/// </summary>
		private void dtpEndDate_ValueChanged(object sender, System.EventArgs e)
		{
			dsDocumentPrepare( dtpBegDate.Value.Date
				, dtpEndDate.Value.Date
				, globalSettings.Warehouse
				, VidDoc
				, Convert.ToInt16(((_data)cbGrOperation.SelectedItem).Value));
		}

		private void dtpBegDate_ValueChanged(object sender, System.EventArgs e)
		{
			dsDocumentPrepare( dtpBegDate.Value.Date
				, dtpEndDate.Value.Date
				, globalSettings.Warehouse
				, VidDoc
				, Convert.ToInt16(((_data)cbGrOperation.SelectedItem).Value));
		}

		/// <summary>
		/// A new group can give a different idGrOper, so column visibility is recomputed after the
		/// reload.
		/// </summary>
		private void cbGrOperation_SelectedValueChanged(object sender, System.EventArgs e)
		{
			_data selGrOper = (_data)cbGrOperation.SelectedItem;
			dsDocumentPrepare( dtpBegDate.Value.Date
				, dtpEndDate.Value.Date
				, globalSettings.Warehouse
				, VidDoc
				, Convert.ToInt16(((_data)cbGrOperation.SelectedItem).Value));
			showHideTotals();			
		}

		private void tbarDoc_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{

		}

		private void Exit()
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The action depends on document kind and print mode. Incoming documents print the
		/// selected document's invoice or a price register for the whole period. Outgoing documents
		/// open one of two pre-print dialogs for the selected document. Each path that reads
		/// cmDocCaption.Current needs a header, which is why Print is disabled when a load finds
		/// none.
		/// </summary>
		private void Print()
		{
			// В случае поступления
			if( vidDoc == 1 )
			{
				if (cbPrintMode.SelectedIndex == 0)
				{
					// Товарная накладная							
					DataRow drowDoc = ((dsDocument.dbo_selDocCaptionRow)((DataRowView)cmDocCaption.Current).Row);
					global::Document.frmPrintInvoiceArrival frm = new global::Document.frmPrintInvoiceArrival(drowDoc,ht);
					frm.ShowDialog();
				}
				else
				{
					if (cbPrintMode.SelectedIndex == 1)
					{
						// Реестр цен поступления
						global::Document.fArrivedGoodsReport frm = new global::Document.fArrivedGoodsReport(dtpBegDate.Value, dtpEndDate.Value, conStr,
							globalSettings.Enterprise, globalSettings.Warehouse, globalSettings.ManufactureType,
							"Syrie.xml",0);
						frm.ShowDialog();

					}
				}
			}
			else
				if (vidDoc == 2)
			{
				if (cbPrintMode.SelectedIndex == 0)
				{
					int intCurrRowInd=cmDocCaption.Position ;

					DataRow drowDoc = ((DataRowView)cmDocCaption.Current).Row;
					global::Document.frmBeforePrintingInvoice frm = new global::Document.frmBeforePrintingInvoice( globalSettings.Warehouse, conStr, globalSettings.Enterprise,
						globalSettings.EnterpriseName, drowDoc );
					frm.ShowDialog();
				}
				else
				{
					if (cbPrintMode.SelectedIndex == 1)
					{
						int intCurrRowInd=cmDocCaption.Position ;
						DataRow drowDoc = ((DataRowView)cmDocCaption.Current).Row;
						global::Document.frmBeforePrintingInvTr frm = new global::Document.frmBeforePrintingInvTr(conStr, drowDoc,ht);
						frm.ShowDialog();
					}
				}

			}
		}

		/// <summary>
		/// Reloads with the current filter values.
		/// </summary>
		private void Apply()
		{
			this.dsDocumentPrepare( dtpBegDate.Value.Date
				, dtpEndDate.Value.Date
				, globalSettings.Warehouse
				, VidDoc
				, Convert.ToInt16(((_data)cbGrOperation.SelectedItem).Value) );
		}

		/// <summary>
		/// Creates a header and fills its defaults through drNewSet. The position is saved first
		/// and restored after, then the edit is committed. The line manager is fetched here because
		/// it stays null when the last load found no headers.
		/// </summary>
		private void Add()
		{	// Создаем новый заголовок документа
			cmDocCaption.AddNew();
			cmDocString = (CurrencyManager) this.BindingContext[dsDocument1,"dbo_selDocCaption.dbo_selDocCaptiondbo_selDocString"];
			// Указываем новой записи номер склада
			dr = ((dsDocument.dbo_selDocCaptionRow)((DataRowView)cmDocCaption.Current).Row);

			int iTemp = cmDocCaption.Position;
			this.drNewSet(dr);

			cmDocCaption.Position = iTemp;
			// .NET ends the current edit on that assignment, Mono does not: commit the header here.
			cmDocCaption.EndCurrentEdit();

			// Clearing the sort keeps the new row at the end, so MoveLast selects it.
			grCaption.RootTable.SortKeys.Clear();

			grCaption.MoveLast();
			grCaption.Focus();
			enableAddRawMaterial(true);

			// While the new document is unsaved, Add and Save are disabled and the group is
			// locked. Save is enabled again by adding raw material or editing a header cell, and
			// Save and Delete unlock the group.
			addMode = true;
			this.ibAdd.Enabled = false;
			this.ibSave.Enabled = false;
			cbGrOperation.Enabled = false;

			// Отключаем возможность добавлять и удалять сырье
			this.ibDeleteRawMaterial.Enabled = false;
		}

		/// <summary>
		/// The number comes from GetNumDocOtch for this warehouse and kind with the report flag
		/// off. IdPredpr -1 matches the blank enterprise entry, so Save refuses the header until an
		/// enterprise is chosen.
		/// </summary>
		private void drNewSet(DataRow dr)
		{
			dr["KodSkl"] = this.globalSettings.Warehouse;
			dr["NumDoc"] = this.GetNumDocOtch(globalSettings.Warehouse, VidDoc, false);
			dr["IdGrOper"] = ((_data) cbGrOperation.SelectedItem).Value;
			dr["DateDoc"] = System.DateTime.Now.Date.ToShortTimeString();
			dr["IdPredpr"] = -1;
			dr["VidDoc"] = VidDoc;
		}

		private void Delete()
		{
			// Only an OK answer deletes.
			if( MessageBox.Show("Вы действительно хотите удалить этот документ?","Удаление документа",MessageBoxButtons.OKCancel) == DialogResult.OK )
			{
				// These controls are unlocked before the deletion is tried, so they stay unlocked
				// even when it fails.
				ibAdd.Enabled = true;
				cbGrOperation.Enabled = true;
				try
				{
					((DataRowView)cmDocCaption.Current).Delete();
					// GetChanges returns a copy holding the deleted row. The copy is sent to the
					// server, then the original table is accepted and both tables are refilled
					// with the adapters' last parameters.
					System.Data.DataTable changedDoc = dsDocument1.dbo_selDocCaption.GetChanges();
					if( changedDoc != null )
					{
						daDocCaption.Update( changedDoc );
						dsDocument1.dbo_selDocCaption.AcceptChanges();
						dsDocument1.dbo_selDocString.Clear();
						dsDocument1.dbo_selDocCaption.Clear();
						daDocCaption.Fill(dsDocument1,"dbo_selDocCaption");
						daDocString.Fill(dsDocument1,"dbo_selDocString");	
					}
					// Puts the date column back to a drop-down list, undoing the NoEdit set when
					// raw material is added.
					grCaption.RootTable.Columns["colDateDoc"].EditType = Janus.Windows.GridEX.EditType.DropDownList;
				}
				catch(Exception _Exception)
				{
					System.Windows.Forms.MessageBox.Show("Удаление невозможно!!!	\n Message: " 
						+ _Exception.Message);
					// On failure the pending edit is cancelled and RejectChanges brings the
					// deleted header back.
					cmDocCaption.CancelCurrentEdit();
					dsDocument1.dbo_selDocCaption.RejectChanges();
				}
			}
		}

		private void CalcTotalStr(int _IdDoc)
		{
            cmdCalcTotalStr = new SqlCommand();

			cmdCalcTotalStr.CommandText = "dbo.[calcTotalStr]";
			cmdCalcTotalStr.CommandType = CommandType.StoredProcedure;
            cmdCalcTotalStr.Connection = this.con;

			cmdCalcTotalStr.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			cmdCalcTotalStr.Parameters.Add(new SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4));
			cmdCalcTotalStr.Parameters.Add(new SqlParameter("@MODE", System.Data.SqlDbType.Int, 4));
			cmdCalcTotalStr.Parameters["@IdDoc"].Value = _IdDoc;
			cmdCalcTotalStr.Parameters["@MODE"].Value = 0;
            cmdCalcTotalStr.Connection.Open();
			try
			{
				cmdCalcTotalStr.ExecuteNonQuery();
			}
			catch
			{
				System.Windows.Forms.MessageBox.Show("Произошла ошибка!");	
			}
            cmdCalcTotalStr.Connection.Close();
		}

		private int IdDoc
		{
			get
			{
				// Meaningful only after the header adapter has run an insert, since it reads that
				// command's return value.
				return (int) daDocCaption.InsertCommand.Parameters["@Return_Value"].Value;
			}
		}

		/// <summary>
		/// The stored procedure's result arrives in the return value parameter. ExecuteScalar only
		/// runs the command, and its own result is ignored. The connection is opened and closed
		/// through _support around the call.
		/// </summary>
		private int GetNumDocOtch(int _KodSkl, Int16 _VidDoc, Boolean _DocOtch)
		{
            SqlCommand cmdNumDocOtch = new SqlCommand();
            cmdNumDocOtch.Parameters.Add("@KodSkl", System.Data.SqlDbType.Int);
			cmdNumDocOtch.Parameters.Add("@VidDoc", System.Data.SqlDbType.SmallInt);
			cmdNumDocOtch.Parameters.Add("@DocOtch", System.Data.SqlDbType.Bit);
			cmdNumDocOtch.Parameters.Add("@Return_VALUE", System.Data.SqlDbType.Int);
			
			cmdNumDocOtch.Parameters["@KodSkl"].Direction = ParameterDirection.Input;
			cmdNumDocOtch.Parameters["@KodSkl"].Value = _KodSkl;
			
			cmdNumDocOtch.Parameters["@VidDoc"].Direction = ParameterDirection.Input;
			cmdNumDocOtch.Parameters["@VidDoc"].Value = _VidDoc;
			
			cmdNumDocOtch.Parameters["@DocOtch"].Direction = ParameterDirection.Input;
			cmdNumDocOtch.Parameters["@DocOtch"].Value = _DocOtch;
			
			cmdNumDocOtch.Parameters["@Return_VALUE"].Direction = ParameterDirection.ReturnValue;

			cmdNumDocOtch.CommandText = "dbo.[GetNumDocOtch]";
			cmdNumDocOtch.CommandType = CommandType.StoredProcedure;
            cmdNumDocOtch.Connection = this.con;
            
			_support.CheckAndOpenConnection( this.con);
			
			cmdNumDocOtch.ExecuteScalar();
			
            _support.CloseConnection(cmdNumDocOtch.Connection);
			return (int)cmdNumDocOtch.Parameters["@Return_VALUE"].Value;  
		}

		/// <summary>
		/// метод расчета себестоимости сырья и документа в целом
		/// </summary>
		/// <param name="dr">документ</param>
		/// <param name="costRawMaterial">себестоимость сырья</param>
		/// <param name="costPackage">сбестоимость тары</param>
		private void calcCostOfRawMaterial(DataRow dr, ref decimal costRawMaterial, ref decimal costPackage)
		{
			// Adds one line's cost to the running totals passed by reference, so calling it for
			// every line of a document gives that document's totals. A null numeric field counts
			// as 0, but kodgr and kodpgr must hold values because they are converted directly.
			// Only groups 0, 1 and 2 add anything.
			decimal kolf = 0, cost = 0
				,	naltr = 0, nacobp = 0
				, skidpost = 0, skidpokup = 0
				, nacobpit = 0, cenopriobr = 0
				, nds = 0;

			//получаем данные по строке документа
			if (dr["nds"] != System.DBNull.Value) {nds = (decimal) dr["nds"];}
			if (dr["kolf"] != System.DBNull.Value) {kolf = (decimal) dr["kolf"];}
			if (dr["ceno"] != System.DBNull.Value) {cost = (decimal) dr["ceno"];}
			if (dr["naltr"] != System.DBNull.Value) {naltr = (decimal) dr["naltr"];}
			if (dr["nacopt"] != System.DBNull.Value) {nacobp = (decimal) dr["nacopt"];}
			if (dr["skidpost"] != System.DBNull.Value) {skidpost = (decimal) dr["skidpost"];}
			if (dr["skidpokup"] != System.DBNull.Value) {skidpokup = (decimal) dr["skidpokup"];}
			if (dr["nacobpit"] != System.DBNull.Value) {nacobpit = (decimal) dr["nacobpit"];}
			if (dr["cenpriobr"] != System.DBNull.Value) {cenopriobr = (decimal) dr["cenpriobr"];}

			// Group 0 is plain quantity times price. Tare here is group 93 or 99, each with
			// subgroup 0. For example, kolf 10 at ceno 2.50 adds 25 to the matching total.
			if (idGrOper == 0)
			{
				if( Convert.ToInt32 (dr["kodgr"])==93 &&  Convert.ToInt32 (dr["kodpgr"])==0 
					|| Convert.ToInt32 (dr["kodgr"])==99 && Convert.ToInt32 (dr["kodpgr"])==0)
				{
					costPackage += kolf*cost;
				}
				else
				{
					costRawMaterial += kolf*cost;
				}
			}
			// For group 1, tare is group 93 with subgroup 0, or group 99 with any subgroup. The
			// line's nds is compared with two rates from ht. Convert.ToDecimal turns a missing key
			// into 0, so when a key is absent a rate of 0 matches.
			if (idGrOper == 1)
			{
				// Если ставка налогов соответствует одной или другой заданной ставке, то рассчитываем цену без НДС и умножаем на скидку
				if(Convert.ToDecimal(ht["rateTax1"]) == nds || Convert.ToDecimal(ht["rateTax2"]) == nds)
				{
					// Matching rate means cost less the supplier discount, but raw material uses
					// cenpriobr instead of ceno. For example, kolf 10, cenpriobr 4 and skidpost 5
					// give 40 - 2 = 38.
					if( Convert.ToInt32 (dr["kodgr"])==93 &&  Convert.ToInt32 (dr["kodpgr"])==0 
						|| Convert.ToInt32 (dr["kodgr"])==99)
					{
						costPackage += kolf*cost - kolf*cost*skidpost/100;
					}
					else
					{
						costRawMaterial += kolf*cenopriobr - kolf*cenopriobr*skidpost/100;
					}
				}
				else //В остальных случаях используем полную форму расчета
				{
					// Any other rate compounds the percentages. For example, kolf 10, ceno 2,
					// naltr 5, nacopt 10 and nds 20 give 20 × 1.05 × 1.10 × 1.20 = 27.72.
					if( Convert.ToInt32 (dr["kodgr"])==93 &&  Convert.ToInt32 (dr["kodpgr"])==0 
						|| Convert.ToInt32 (dr["kodgr"])==99)
					{
						costPackage += kolf*cost*(1 + naltr/100)*(1 + nacobp/100)*(1 + nds/100);
					}
					else
					{
						costRawMaterial += kolf*cost*(1 + naltr/100)*(1 + nacobp/100)*(1 + nds/100);
					}
				}
			}
			// Group 2 mirrors group 1 but uses the buyer discount skidpokup. The full formula also
			// multiplies by (1 + nacobpit/100).
			if(idGrOper == 2)
			{
				if(Convert.ToDecimal(ht["rateTax1"]) == nds || Convert.ToDecimal(ht["rateTax2"]) == nds)
				{
					if( Convert.ToInt32 (dr["kodgr"])==93 &&  Convert.ToInt32 (dr["kodpgr"])==0	
						|| Convert.ToInt32 (dr["kodgr"])==99)
					{
						costPackage += kolf*cost - kolf*cost*skidpokup/100;
					}
					else
					{
						costRawMaterial += kolf*cenopriobr - kolf*cenopriobr*skidpokup/100;
					}
				}
				else
				{
					if( Convert.ToInt32 (dr["kodgr"])==93 &&  Convert.ToInt32 (dr["kodpgr"])==0 
						|| Convert.ToInt32 (dr["kodgr"])==99)
					{
						costPackage += kolf*cost*(1 + naltr/100)*(1 + nacobp/100)*(1 + nds/100)*(1 + nacobpit/100);
					}
					else
					{
						costRawMaterial += kolf*cost*(1 + naltr/100)*(1 + nacobp/100)*(1 + nds/100)*(1 + nacobpit/100);
					}
				}
			}
		}
		
		/// <summary>
		/// Overload called directly by dsDocumentPrepare with a null sender. It refreshes only the
		/// raw material total label.
		/// </summary>
		private void grCaption_SelectionChanged(object sender)
		{
			lSumRawMaterial.Text = tbSumRawMaterial.Text;
			Int32 rowCount = dsDocument1.dbo_selDocCaption.DefaultView.Count;
		}

		private void ibDelete_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e )
		{
			this.Delete();
		}

		private void ibSave_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			this.Save();
		}

		private void nBarGroups_Click(object sender, System.EventArgs e)
		{
		
		}

		private void ibAdd_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			this.Add();
		}

		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void navBar_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			// Dispatches on the item's Tag text. The match is case-sensitive, with "Save"
			// capitalised unlike the others, and unknown tags do nothing.
			switch((string)e.Link.Item.Tag)
			{
				case("exit"):
					this.Exit();
					break;
				case("print"):
					this.Print();
					break;
				case("apply"):
					this.Apply();
					break;
				case("add"):
					this.Add();
					break;
				case("delete"):
					this.Delete();
					break;
				case("Save"):
					this.Save();
					break;
				default:
					break;
			}
		}

		private void Save()
		{
			// The position is remembered so the same header is selected again after the refill.
			int curPos = cmDocCaption.Position;
			int _IdDocNew = 0;

			// Если нет поставщика не даем сохранить
			if ((int) grCaption.GetRow().Cells[2].Value < 0)
			{
				// Cell 2 of the current header row holds the enterprise id. A value below zero,
				// such as the -1 given to new headers, stops the save before anything is written.
				System.Windows.Forms.MessageBox.Show("Пожалуйста, введите наименование предприятия.");
				return;
			}
			
			try
			{ 
				// The copy only tests whether headers changed. The whole table goes to Update,
				// which sends only rows with pending changes.
				System.Data.DataTable changes = dsDocument1.dbo_selDocCaption.GetChanges();
				if( changes != null )
				{
					daDocCaption.Update(dsDocument1.dbo_selDocCaption);
					// A new document takes its id from the insert's return value, an edited one
					// from the update's return value.
					if(addMode)
					{
						_IdDocNew = (int)daDocCaption.InsertCommand.Parameters["@RETURN_VALUE"].Value;	
					}
					else
					{
						_IdDocNew = (int)daDocCaption.UpdateCommand.Parameters["@RETURN_VALUE"].Value;	
					}
					dsDocument1.dbo_selDocCaption.AcceptChanges();
					changes.Dispose();
				}
				else
				{
					// Without header changes the id is read from Rows at the manager's position.
					// This matches the selected header only while the bound view keeps table
					// order.
					int currentPos = cmDocCaption.Position;
					_IdDocNew = (int) dsDocument1.dbo_selDocCaption.Rows[currentPos]["IdDoc"];
				}

				// Line changes are taken as a copy, and the copy is what gets the ids, dates and
				// codes and is sent to the server. The original table is accepted afterwards.
				System.Data.DataTable changedStr = dsDocument1.dbo_selDocString.GetChanges();
                decimal costOfRawMaterial = 0,costPackage = 0;
				if( changedStr != null)
				{
					// Every changed line of a new document gets the new id and is costed. For
					// group 0 it also gets the header date and the warehouse code.
					if( addMode == true )
					{
						int _IdDoc = _IdDocNew;
						int i = 0;
						foreach(System.Data.DataRow dr in changedStr.Rows)
						{
							dr["IdDoc"] = _IdDoc;
							if(idGrOper == 1 || idGrOper == 2 || idGrOper == 0)
							{
								calcCostOfRawMaterial(dr, ref costOfRawMaterial,ref costPackage);
							}
							if (idGrOper == 0)
							{
								changedStr.Rows[i]["DateDoc"] = grCaption.GetRow().Cells["colDateDoc"].Value;
								changedStr.Rows[i]["CodeWarehouse"] = this.globalSettings.Warehouse;
							}
							i++;
						}
					}
					else
					{
						int _IdDoc;
						// The first changed line identifies the document. A deleted row keeps only
						// its original version, so its id is read from there.
						DataRow row = changedStr.Rows[0];
						if (row.RowState == DataRowState.Deleted)
						{
							_IdDoc = (int)row["iddoc",DataRowVersion.Original];
						}
						else
						{
							_IdDoc = _IdDocNew;
						}
						{
							// Costing runs over all current lines of the document in the original
							// table, not only the changed ones. For example, editing one line of
							// three still totals all three. Deleted lines are not included in
							// Select's result.
							System.Data.DataRow[] allCaptionRows = dsDocument1.dbo_selDocString.Select("IdDoc = " + _IdDoc);

							int i = 0;
							foreach(System.Data.DataRow dr in allCaptionRows)
							{
								dr["IdDoc"] = _IdDoc;
								if(idGrOper == 1 || idGrOper == 2 || idGrOper == 0)
								{
									calcCostOfRawMaterial(dr, ref costOfRawMaterial,ref costPackage);
								}
								if (idGrOper == 0)
								{
									dr["DateDoc"] = grCaption.GetRow().Cells["colDateDoc"].Value;
									dr["CodeWarehouse"] = this.globalSettings.Warehouse;
									// For group 0 the date and warehouse are also written into the
									// changed copy, matched by position i rather than by row
									// identity, skipping deleted rows and stopping at the copy's
									// end.
									if (i < changedStr.Rows.Count && changedStr.Rows[i].RowState != DataRowState.Deleted)
									{
										changedStr.Rows[i]["DateDoc"] = grCaption.GetRow().Cells["colDateDoc"].Value;
										changedStr.Rows[i]["CodeWarehouse"] = this.globalSettings.Warehouse;
									}
								}
								i++;
							}
						}
					}

					addMode = false;
					cbGrOperation.Enabled = true;
					// Group and warehouse are set on both commands just before the update, so each
					// inserted or updated line carries them.
					daDocString.InsertCommand.Parameters["@IdGrOper"].Value = this.cbGrOperation.SelectedValue;
					daDocString.InsertCommand.Parameters["@CODE_WAREHOUSE"].Value = this.globalSettings.Warehouse;
					daDocString.UpdateCommand.Parameters["@IdGrOper"].Value = this.cbGrOperation.SelectedValue;
					daDocString.UpdateCommand.Parameters["@CODE_WAREHOUSE"].Value = this.globalSettings.Warehouse;
					daDocString.Update(changedStr);

					dr = ((dsDocument.dbo_selDocCaptionRow)((DataRowView)cmDocCaption.Current).Row);
					// Groups 0 to 2 store the client-side totals. Other groups leave the
					// calculation to calcTotalStr on the server. Either runs only when lines
					// changed.
					if(idGrOper == 1 || idGrOper == 2 || idGrOper == 0)
					{
						updCostRawMaterial(_IdDocNew, costOfRawMaterial, costPackage);
					}
					else
					{
						this.CalcTotalStr(_IdDocNew);
					}

					dsDocument1.dbo_selDocString.AcceptChanges();
					changedStr.Dispose();
				}

				// Both tables are refilled with the adapters' last parameters, which also brings
				// in server-computed totals and new ids.
				dsDocument1.dbo_selDocString.Clear();
				dsDocument1.dbo_selDocCaption.Clear();
				daDocCaption.Fill(dsDocument1, "dbo_selDocCaption");
				daDocString.Fill(dsDocument1, "dbo_selDocString");
			
				cmDocCaption.Position = curPos;
				this.addMode = false;
				this.cbGrOperation.Enabled = true;
				
				this.ibAdd.Enabled = true;
				this.ibSave.Enabled = false;
				grCaption.RootTable.Columns["colDateDoc"].EditType = Janus.Windows.GridEX.EditType.DropDownList;
				lSumRawMaterial.Text = tbSumRawMaterial.Text;
				// Reset so that the next line edit captures a fresh prior quantity.
				oldKolfValue = 0;
			}
			catch (SqlException ex)
			{
				oldKolfValue = 0;
				System.Windows.Forms.MessageBox.Show("Не могу сохранить даные. Обратитесь к разработчику программы. !" + ex.Message);
			}
			
			// Runs after success or a caught SQL error: the dataset locale is switched and the
			// thread culture captured in the constructor is restored.
			dsDocument1.Locale = new CultureInfo("ru-RU");
			System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;
		}

		/// <summary>
		/// Stores a document's raw material and tare costs through updCostRawMaterial. The decimal
		/// totals are passed into Float parameters, and the shared Technolog connection is opened
		/// and closed around the call.
		/// </summary>
		private void updCostRawMaterial(int iddoc,decimal costOfRawMaterial, decimal costPackage)
		{
            SqlCommand cmdCostOfRawMaterial = new SqlCommand(); 
            cmdCostOfRawMaterial.CommandText = "dbo.updCostRawMaterial";
				cmdCostOfRawMaterial.CommandType = CommandType.StoredProcedure;
			cmdCostOfRawMaterial.Connection = globalSettings.SqlConTechnolog;
			cmdCostOfRawMaterial.Parameters.Add(new SqlParameter("@ID_DOC", System.Data.SqlDbType.Int, 4));
			cmdCostOfRawMaterial.Parameters.Add(new SqlParameter("@COST_RAW_MATERIAL", System.Data.SqlDbType.Float, 8));
			cmdCostOfRawMaterial.Parameters.Add(new SqlParameter("@COST_PACKAGE", System.Data.SqlDbType.Float, 8));
			cmdCostOfRawMaterial.Parameters["@ID_DOC"].Value = iddoc;
			cmdCostOfRawMaterial.Parameters["@COST_RAW_MATERIAL"].Value = costOfRawMaterial;
			cmdCostOfRawMaterial.Parameters["@COST_PACKAGE"].Value = costPackage;
			cmdCostOfRawMaterial.Connection.Open();
				cmdCostOfRawMaterial.ExecuteNonQuery();
			cmdCostOfRawMaterial.Connection.Close();
		}

		/// <summary>
		/// Sends price, remains, date and warehouse code to saveRemainsAvrPrice on the Technolog
		/// connection; only the date part of dt is passed.
		/// </summary>
		private void saveRemainsAvrPrice(int pnt, decimal price, decimal remains, DateTime dt)
		{
            SqlCommand cmdSaveRemainsAvrPrice = new SqlCommand(); 
            cmdSaveRemainsAvrPrice.CommandText = "dbo.saveRemainsAvrPrice";
				cmdSaveRemainsAvrPrice.CommandType = CommandType.StoredProcedure;
			cmdSaveRemainsAvrPrice.Connection = globalSettings.SqlConTechnolog;
			cmdSaveRemainsAvrPrice.Parameters.Add(new SqlParameter("@PNT_AS_KEY", System.Data.SqlDbType.Int, 4));
			cmdSaveRemainsAvrPrice.Parameters.Add(new SqlParameter("@PRISE", System.Data.SqlDbType.Decimal));
			cmdSaveRemainsAvrPrice.Parameters.Add(new SqlParameter("@REMAINS", System.Data.SqlDbType.Decimal));
			cmdSaveRemainsAvrPrice.Parameters.Add(new SqlParameter("@ENDDATE", System.Data.SqlDbType.DateTime, 8));
			cmdSaveRemainsAvrPrice.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));
			cmdSaveRemainsAvrPrice.Parameters["@PRISE"].Value = price;
			cmdSaveRemainsAvrPrice.Parameters["@REMAINS"].Value = remains;
			cmdSaveRemainsAvrPrice.Parameters["@ENDDATE"].Value = dt.Date;
			cmdSaveRemainsAvrPrice.Parameters["@CODE_WAREHOUSE"].Value = this.globalSettings.Warehouse;
			cmdSaveRemainsAvrPrice.Connection.Open();
				cmdSaveRemainsAvrPrice.ExecuteNonQuery();
			cmdSaveRemainsAvrPrice.Connection.Close();
		}

		/// <summary>
		/// Attached to the header grid. The bound text boxes follow the current header, so the
		/// labels show that header's three totals.
		/// </summary>
		private void grCaption_SelectionChanged(object sender, System.EventArgs e)
		{
			lSumRawMaterial.Text = tbSumRawMaterial.Text;
			lSumAvgRawMaterial.Text = tbSumAvgRawMaterial.Text;
			lSumContainer.Text = tbSumContainer.Text;
		}

		/// <summary>
		/// Picker callback for the ellipsis button. Each chosen row overwrites the current line
		/// rather than adding one, so with several rows the last one remains. Constraint checking
		/// is switched off first so that the line can be changed field by field.
		/// </summary>
		private void changeSyrie(DataRowView[] _drvaStr, int idGrOper)
		{
			dsDocument1.EnforceConstraints = false;

			dr = ((dsDocument.dbo_selDocCaptionRow)((DataRowView)cmDocCaption.Current).Row);
			
			foreach(DataRowView _drvStr in _drvaStr)
			{
				drStr = ((dsDocument.dbo_selDocStringRow)((DataRowView)cmDocString.Current).Row);
				drStr["PNT"] = _drvStr["PNT"];
				drStr["NameSyrie"] = this.GetNameSyrie((int)_drvStr["PNT"]);
				drStr["CenO"] = _drvStr["CenO"];
				drStr["cenpriobr"] = _drvStr["cenpriobr"];
				drStr["Sertif"] = _drvStr["Sertif"];
				drStr["KodGr"] = _drvStr ["KodGr"];
				// The subgroup tells tare (group 93, subgroup 0) from raw material in the costing.
				drStr["KodPGr"] = _drvStr ["KodPGr"];
				drStr["NDS"] = _drvStr ["NDS"];
				drStr["NalTr"] = _drvStr ["NalTr"];
				drStr["NacPosr"] = _drvStr ["NacPosr"];
				drStr["SkidPost"] = _drvStr ["SkidPost"];
				drStr["NacObpit"] = _drvStr ["NacObpit"];
				drStr["SkidPokup"] = _drvStr ["SkidPokup"];
				
				_data data = (_data)this.cbGrOperation.SelectedItem;

				string st = "";
				st = printPriceRemains(drStr, _drvStr);
				IXTEREN.WareHouse.Common.InputBox inb = new IXTEREN.WareHouse.Common.InputBox("Ввод кол-ва сырья", st, "0");
				// The prompt repeats until a nonzero quantity is accepted or the dialog is
				// cancelled. Cancel discards the line edit. A valid 0 simply shows the prompt
				// again.
				while(true)
				{
					if (inb.ShowDialog() == DialogResult.OK)
					{
						try
						{
							// The text passes through changeDecimalSeparator and is then parsed by
							// Convert.ToDecimal with the thread culture.
							string strValue = TypeConversions.changeDecimalSeparator(inb._Text.ToString());
							decimal dValue = Convert.ToDecimal(strValue);
							if (checkRemains(dValue,_drvStr))
							{
								drStr["KolF"] = dValue;
							}
							else
							{
								// Converting "s" always fails, so a quantity above remains goes to
								// the catch below: error message, quantity 0, and another prompt.
								drStr["KolF"] = Convert.ToDecimal("s");
							}
						}
						catch
						{
							System.Windows.Forms.MessageBox.Show("Некорректно введено кол-во!","Ошибка!");
							drStr["KolF"] = 0;
							inb._Text = "0";
						}
					}
					else
					{
						this.cmDocString.CancelCurrentEdit();
						break;
					}

					if (Convert.ToDecimal(drStr["KolF"]) != 0)
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Limits the entered quantity only when the remains setting is on and the group is 2 or 4.
		/// For example, with Ostatok 5, entering 5 passes and 6 fails. Ostatok must not be null in
		/// these cases.
		/// </summary>
		private bool checkRemains(decimal enteredRemains, DataRowView _drvStr)
		{
			bool flag = true;
			if (this.globalSettings.ChbCheckRemains)
			{
				if ((idGrOper == 2) || (idGrOper == 4))
				{
					if (enteredRemains > (decimal)_drvStr["Ostatok"])
					{
						flag = false;
					}
				}	
			}
			return flag;
		}

		/// <summary>
		/// Builds the quantity prompt from the name plus price or remains, depending on the group.
		/// Amounts use en-US format with two decimals and a space as group separator, so 1234.5
		/// becomes "1 234.50". Groups 2 and 4 also copy Ostatok into the line's Remains column.
		/// </summary>
		private string printPriceRemains(DataRow dr, DataRowView _drvStr)
		{
			string strPris = "";
			
			System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US",false).NumberFormat;
			nfi.NumberDecimalDigits = 2;
			nfi.NumberGroupSeparator = " ";
			
			strPris = dr["NameSyrie"].ToString();
			if ((idGrOper == 1)||(idGrOper == 0))
			{
				// This tests the field drStr; both callers pass drStr as dr, so it is the same
				// row.
				if (drStr["CenO"] != System.DBNull.Value)
				{
					string strCenO = " Цена: " + ((decimal)dr["CenO"]).ToString("N",nfi);
					strPris = strPris + strCenO;
				}
			}
			if (idGrOper == 2)
			{
				if (dr["CenO"] != System.DBNull.Value)
				{
					strPris = strPris + " Цена: " + ((decimal)dr["CenO"]).ToString("N",nfi);
				}
				if (_drvStr["Ostatok"] != System.DBNull.Value)
				{
					dr["Remains"] = _drvStr["Ostatok"];
					strPris = strPris + " Остаток: " + TypeConversions.changeDecimalSeparator(((decimal)dr["Remains"]).ToString("N",nfi));
				}
			}
			if (idGrOper == 4)
			{
				if (_drvStr["Ostatok"] != System.DBNull.Value)
				{
					dr["Remains"] = _drvStr["Ostatok"];
					strPris = strPris + " Остаток: " + TypeConversions.changeDecimalSeparator(((decimal)dr["Remains"]).ToString("N",nfi));
				}
			}
			return strPris;
		}

		/// <summary>
		/// Adds one line per chosen row. Each previous edit is ended before AddNew, and the new
		/// line is committed after its prompt. A line whose IdDoc is zero or below takes the
		/// header's IdDoc.
		/// </summary>
		private void AddSyrie(DataRowView[] _drvaStr, int idGrOper)
		{
			System.Threading.Thread.CurrentThread.CurrentCulture = currentCulture;
			dsDocument1.EnforceConstraints = false;
			
			dr = ((dsDocument.dbo_selDocCaptionRow)((DataRowView)cmDocCaption.Current).Row);
			foreach(DataRowView _drvStr in _drvaStr)
			{
				cmDocString.EndCurrentEdit();
				cmDocString.AddNew();
				int currPos = cmDocString.Position;
				drStr = ((dsDocument.dbo_selDocStringRow)((DataRowView)cmDocString.Current).Row);
				if (((int)drStr["IdDoc"]) <= 0)
				{
					drStr["IdDoc"] = dr["IdDoc"];
				}
				drStr["PNT"] = _drvStr["PNT"];
				drStr["NameSyrie"] = this.GetNameSyrie((int)_drvStr["PNT"]);
				drStr["CenO"] = _drvStr["CenO"];
				drStr["cenpriobr"] = _drvStr["cenpriobr"];
				drStr["Sertif"] = _drvStr["Sertif"];
				drStr["KodGr"] = _drvStr ["KodGr"];
				// The subgroup tells tare (group 93, subgroup 0) from raw material in the costing.
				drStr["KodPGr"] = _drvStr ["KodPGr"];
				drStr["NDS"] = _drvStr ["NDS"];
				drStr["NalTr"] = _drvStr ["NalTr"];
				drStr["NacPosr"] = _drvStr ["NacPosr"];
				drStr["SkidPost"] = _drvStr ["SkidPost"];
				drStr["NacObpit"] = _drvStr ["NacObpit"];
				drStr["SkidPokup"] = _drvStr ["SkidPokup"];

				_data data = (_data)this.cbGrOperation.SelectedItem;
				string st = "";
				st = printPriceRemains(drStr, _drvStr);
				string operation = data.Name;

				IXTEREN.WareHouse.Common.InputBox inb = new IXTEREN.WareHouse.Common.InputBox("Ввод кол-ва сырья", st, "0");
				while(true)
				{
					if (inb.ShowDialog() == DialogResult.OK)
					{
						System.Threading.Thread.CurrentThread.CurrentCulture = this.currentCulture;
						try
						{
							string strValue = TypeConversions.changeDecimalSeparator(inb._Text.ToString());
							decimal dValue = Convert.ToDecimal(strValue);
							// A quantity above remains raises an exception on purpose, so it goes
							// through the same catch as unreadable input.
							if ((this.globalSettings.ChbCheckRemains) && (!checkRemains(dValue,_drvStr)))
							{
								throw new ArgumentNullException();
							}
							drStr["KolF"] = dValue;
						}
						catch
						{
							System.Windows.Forms.MessageBox.Show("Некорректно введено кол-во!","Ошибка!");
							drStr["KolF"] = 0;
							inb._Text = "0";
						}
					}
					else
					{
						// Cancel discards the new line, so a cancelled row adds nothing.
						this.cmDocString.CancelCurrentEdit();
						break;
					}

					if (Convert.ToDecimal(drStr["KolF"]) != 0)
					{
						break;
					}
				}
				// The line's position is restored before the commit, so EndCurrentEdit applies to
				// this line.
				cmDocString.Position = currPos;
				cmDocString.EndCurrentEdit();
			}
		}


		/// <summary>
		/// Looks the name up on the main database connection, opened per call and closed in
		/// finally. If no row comes back or the query fails, a message is shown and the name stays
		/// empty.
		/// </summary>
		private string GetNameSyrie(int _PNT)
		{
			string _NameSyrie = "";
			cmdGetNameSyrie.Parameters["@PNT"].Value = _PNT;
			cmdGetNameSyrie.Connection = globalSettings.SqlConMainDB;
			cmdGetNameSyrie.Connection.Open();
			SqlDataReader myReader = null;
			try
			{
				myReader = cmdGetNameSyrie.ExecuteReader();
				myReader.Read();
				_NameSyrie = myReader["NameSyrie"].ToString();
			}
			catch(Exception ex)
			{
				MessageBox.Show("Произошла ошибка!!!\t\n Message:"+ex.Message);
			}
			finally
			{
				if (myReader != null)
				{
					myReader.Close();
				}
				_support.CloseConnection(cmdGetNameSyrie.Connection);
			}
			return _NameSyrie;		
		}

		private void _Document_Leave(object sender, System.EventArgs e)
		{
		
		}


		private void grString_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// Cell 1 of the current header row is its date, which the picker receives. It must
			// hold a value for the cast to work.
			System.DateTime date = (System.DateTime)grCaption.GetRow().Cells[1].Value;
			IXTEREN.WareHouse.Produce.frmRawMaterial  frm = 
				new IXTEREN.WareHouse.Produce.frmRawMaterial(new IXTEREN.WareHouse.Produce._Syrie.Callback2(this.changeSyrie),true,true,(int)cbGrOperation.SelectedValue,date,this.VidDoc);
			frm.AlHide = this.alHide;
			frm.DateVal = date;
			frm.ShowDialog();		
		}

		/// <summary>
		/// Besides reporting whether a header exists, it loads the current header into the shared
		/// dr field.
		/// </summary>
		private bool getDocCaptionRow()
		{
			if (cmDocCaption.Count > 0)
			{
				DataRowView _drv = (DataRowView)cmDocCaption.Current;
				dr = _drv.Row;
				return true;
			}
			return false;
		}

		private void ibAddRawMaterial_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			// Lines need an existing header; without one the user is asked to create a document
			// first.
			if (getDocCaptionRow())
			{
				System.DateTime date = (System.DateTime)grCaption.GetRow().Cells[1].Value;
				IXTEREN.WareHouse.Produce.frmRawMaterial frm = new IXTEREN.WareHouse.Produce.frmRawMaterial(new IXTEREN.WareHouse.Produce._Syrie.Callback2(this.AddSyrie),true,true,(int)cbGrOperation.SelectedValue,date,this.VidDoc);
				frm.AlHide = this.alHide;
				frm.DateVal = date;
				frm.ShowDialog();
				// After the picker closes, Save and line deletion are enabled, and the header date
				// becomes read-only until Save or Delete sets it back to a drop-down list.
				ibSave.Enabled = true;
				ibDeleteRawMaterial.Enabled = true;
				grString.Focus();
				grCaption.RootTable.Columns["colDateDoc"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Пожалуйста, создайте вначале документ.");
			}
		}

		private void ibDeleteRawMaterial_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			try
			{
				DataRowView _drv = (DataRowView) cmDocString.Current;
				// Marks the current line for deletion, or removes it outright if it was never
				// saved; Save sends the deletion.
				_drv.Row.Delete();

				int count = grString.RowCount;
				// Save stays available only while the grid still shows lines.
				if (grString.RowCount == 0)
				{
					ibSave.Enabled = false;
				}
				else
				{
					ibSave.Enabled = true;
				}
			}
			catch(Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Удаление невозможно!!!	\n Message: " 
					+ ex.Message);
				cmDocString.CancelCurrentEdit();
				// On failure all pending line changes are rejected, not just this deletion.
				dsDocument1.dbo_selDocString.RejectChanges();
			}
		}

		private void ibPrint_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			this.Print();
		}

		private void grString_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// Sum is shown as quantity times price. For example, 3 × 2.50 = 7.50. A new line has
			// no quantity until it is entered.
			if (e.Row.RowType == Janus.Windows.GridEX.RowType.Record && e.Row.Cells["Kolf"].Value != DBNull.Value)
				e.Row.Cells["Sum"].Value = (decimal)e.Row.Cells["Kolf"].Value * (decimal)e.Row.Cells["Prise"].Value;
		}

		/// <summary>
		/// The four actions are switched together; dsDocumentPrepare turns them on only when
		/// headers exist.
		/// </summary>
		private void enableAddRawMaterial(bool enableFlag)
		{
			ibAddRawMaterial.Enabled = enableFlag;
			ibDeleteRawMaterial.Enabled = enableFlag;
			ibSave.Enabled = enableFlag;
			ibPrint.Enabled = enableFlag;
		}

		/// <summary>
		/// Any header edit makes the form savable.
		/// </summary>
		private void grCaption_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			ibSave.Enabled = true;
		}

		/// <summary>
		/// For groups 4 and 2 the current stock is fetched from the server, and the quantity the
		/// line had before the edit is added back. For example, with 8 in stock and an old quantity
		/// of 2, up to 10 is accepted. 11, 0 or less restores the old quantity, shows a message and
		/// disables Save. Other groups just enable Save.
		/// </summary>
		private void grString_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			if (!this.globalSettings.ChbCheckRemains) { return; }
			decimal remains = 0;
			DataRow dr = ((dsDocument.dbo_selDocStringRow)((DataRowView)cmDocString.Current).Row);
			int pnt = (int)dr["pnt"];
			
			if (idGrOper == 4)
			{
				remains = dataBaseConnect.checkRemains_ExistingRawMaterial(this.globalSettings.Warehouse, pnt, pnt, System.DateTime.Now, this.globalSettings.ConStr + "Technolog");
			}
			if (idGrOper == 2)
			{
				remains = dataBaseConnect.checkRemains_ReturnToManufacturer(this.globalSettings.Warehouse, pnt, pnt, System.DateTime.Now, this.globalSettings.ConStr + "Technolog");
			}
			if ((idGrOper == 2) || (idGrOper == 4))
			{
				remains = remains + oldKolfValue;
				if ((decimal)(grString.GetRow().Cells["Kolf"].Value) <= remains && (decimal)(grString.GetRow().Cells["Kolf"].Value) > 0)
				{
					ibSave.Enabled = true;
				}
				else
				{
					grString.GetRow().Cells["Kolf"].Value = oldKolfValue;
					System.Windows.Forms.MessageBox.Show("На складе не имеется столько сырья в наличии!", "Ошибка!");
					ibSave.Enabled = false;
				}
			}
			else
			{
				ibSave.Enabled = true;
			}
		}

		private void _Document_Activated(object sender, System.EventArgs e)
		{
			// The handlers are removed and then added again, so each is attached exactly once.
			// Attaching them when the form is shown (after Load; Mono activates an MDI child
			// before its Load) means the date assignments in Load do not trigger reloads.
			this.cbGrOperation.SelectedValueChanged -= new System.EventHandler(this.cbGrOperation_SelectedValueChanged);
			this.dtpBegDate.ValueChanged -=new EventHandler(dtpBegDate_ValueChanged);
			dtpEndDate.ValueChanged -=new EventHandler(dtpEndDate_ValueChanged);
			this.cbGrOperation.SelectedValueChanged += new System.EventHandler(this.cbGrOperation_SelectedValueChanged);
			this.dtpBegDate.ValueChanged +=new EventHandler(dtpBegDate_ValueChanged);
			dtpEndDate.ValueChanged +=new EventHandler(dtpEndDate_ValueChanged);
		}

		/// <summary>
		/// Remembers the line's saved quantity, or for a line not yet saved its quantity before the
		/// edit. Repeated edits of the same line keep that value until Save resets it to 0 or
		/// another line is edited.
		/// </summary>
		private void grString_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
			// Only groups 2 and 4 check remains, so only they record the prior quantity.
			if ((idGrOper == 2) || (idGrOper == 4))
			{
				DataRow row = ((DataRowView)cmDocString.Current).Row;
				if (oldKolfValue == 0 || row != oldKolfRow)
				{
					oldKolfValue = row.HasVersion(DataRowVersion.Original)
						? (decimal)row["KolF", DataRowVersion.Original]
						: (decimal)grString.GetRow().Cells["Kolf"].Value;
					oldKolfRow = row;
				}
			}
		}
	}
}
