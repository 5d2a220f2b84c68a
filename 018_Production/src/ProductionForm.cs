/*
 * Implements a Windows Forms directory of finished products, shown in a Janus grid beside a lazily
 * loaded tree of group, subgroup, kind and product name. Selecting a tree node sets a RowFilter on
 * the SprTovar table so the grid shows only the matching products, and expanding a node queries
 * the database for its children. Add, edit and delete go through the ChangeSyrie dialog and
 * ApplyChanges, which saves and then reloads the whole table. Depending on the constructor, the
 * form works as a plain editor or as a picker that hands one row or several rows to a caller's
 * delegate. It can also search the grid, locate the current row in the tree and export the visible
 * columns to Excel.
 */
namespace Production
{
using System;
using System.Drawing;
using System.Text;
using System.Drawing.Printing;
using System.Data;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using Janus.Windows.GridEX;
using IXTEREN.WareHouse.Common;
using dsProduction = IXTEREN.WareHouse.Produce.dsSyrie;
using DevExpress.XtraNavBar;
using Excel=Microsoft.Office.Interop.Excel;

public class ProductionForm : Form
{
	private DevExpress.XtraNavBar.NavBarControl navBar;
	private DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
	private System.Windows.Forms.Splitter splitter;
	private System.Windows.Forms.Panel panel;
	private DevExpress.XtraNavBar.NavBarGroup ContainerGroup;
	private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
	private System.Windows.Forms.TreeView treeView;
	private System.Data.SqlClient.SqlConnection Connection;
	public delegate void Callback(DataRowView drv);
	public delegate void CallbackMulti(DataRowView[] drvs);
	/// <summary>
	/// Non-null only when the single-selection constructor was used; HandleSelection, the
	/// double-click handler and the Enter key all check it to decide between picking and editing.
	/// </summary>
	private ProductionForm.Callback callback = null;
	/// <summary>
	/// Non-null only when the multi-selection constructor was used; SelectItem_LinkClicked tests
	/// callback first, so at most one of the two modes is active.
	/// </summary>
	private ProductionForm.CallbackMulti callbackMulti = null;
	private System.ComponentModel.IContainer components;
	/// <summary>
	/// Holds SprTovar, which is the grid's data, and the lookup tables filled in
	/// ProductionForm_Load, plus SprRaz1/SprRaz2, which are refilled for each edit.
	/// </summary>
	private dsProduction ds;
	private DevExpress.XtraNavBar.NavBarItem AddItem;
	private DevExpress.XtraNavBar.NavBarItem EditItem;
	private DevExpress.XtraNavBar.NavBarItem DeleteItem;
	private DevExpress.XtraNavBar.NavBarItem SelectItem;
	private Janus.Windows.GridEX.GridEX grid;
	private System.Windows.Forms.ImageList imageList;
	private DevExpress.XtraNavBar.NavBarItem PrintItem;
	private DevExpress.XtraNavBar.NavBarGroup FindGroup;
	private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
	private System.Windows.Forms.TextBox tbFind;
	private System.Windows.Forms.Button btnFindPrior;
	private System.Windows.Forms.Button btnFindNext;
	private System.Data.SqlClient.SqlDataAdapter daSort;
	private System.Data.SqlClient.SqlCommand sqlCommand1;
	private System.Data.SqlClient.SqlDataAdapter daEdIz;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
	private System.Data.SqlClient.SqlDataAdapter daPriznNac;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
	private System.Data.SqlClient.SqlDataAdapter daRazn1;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand5;
	private System.Data.SqlClient.SqlDataAdapter daRazn2;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand6;
	private System.Data.SqlClient.SqlDataAdapter daCountry;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand8;
	private System.Data.SqlClient.SqlDataAdapter daPredpr;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand9;
	private System.Data.SqlClient.SqlDataAdapter daPriznSyria;
	private System.Data.SqlClient.SqlCommand sqlSelectCommand7;
	private DevExpress.XtraNavBar.NavBarItem FindInTreeItem;
	private XMLini AppProduction;
	private DevExpress.XtraNavBar.NavBarItem ExportItem;
	private dsExport dsExport1;
	private System.Data.SqlClient.SqlDataAdapter daProduction;
	
	public string ConStr
	{
		set
		{
			conStr = value;
		}
	}
	
	// For direct editing
	public ProductionForm(bool officeEnglish)
	{
		// Replaces the current thread's culture before the controls are built; the change stays in
		// effect on this thread after the form closes.
		if(officeEnglish)
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
		
		// Windows Form Designer support
		InitializeComponent();
		
		// The designer-built Connection reads its string from the application settings key
		// "Connection.ConnectionString", and the product adapter and the Excel export reuse that
		// string.
		ConnectionString = Connection.ConnectionString;
		daProduction = dataBaseConnect.createDA_Production(new System.Data.SqlClient.SqlConnection(ConnectionString));
		
		int idEnt = _Common.IdEnterprise;
		daProduction.SelectCommand.Parameters["@IdEnterprise"].Value  = idEnt;
		AppProduction = new XMLini("ProductionReflection.xml");
		bool Value;
		// A stored true in ProductionReflection.xml hides the column, because Visible takes the
		// negated value; if the key is missing, ReadBoolean returns false and the column keeps its
		// designer visibility.
		if (AppProduction.ReadBoolean("ID_"+idEnt.ToString(),"Sertif",out Value))
			grid.RootTable.Columns["Sertif"].Visible = !Value;
		if (AppProduction.ReadBoolean("ID_"+idEnt.ToString(),"Fasov",out Value))
			grid.RootTable.Columns["Fasov"].Visible = !Value;
	}
	
	// As callback and individual selection
	public ProductionForm(ProductionForm.Callback _callback, bool officeEnglish) : this(officeEnglish)
	{
		callback = _callback;
		// SelectItem is hidden by the designer and is shown only in the two picker modes.
		this.SelectItem.Visible = true;
		this.Text += " (Выбор)";
	}
	// As callback and multi-selection
	public ProductionForm(ProductionForm.CallbackMulti _callback, bool officeEnglish) : this(officeEnglish)
	{
		callbackMulti = _callback;
		this.SelectItem.Visible = true;
		// Every column is made non-selectable except Selector, and AllowEdit is turned on, so the
		// only cell the user can change in this mode is the row check box read by GetCheckedRows.
		for(int i=0; i<grid.RootTable.Columns.Count; i++)
			grid.RootTable.Columns[i].Selectable = false;
		grid.RootTable.Columns["Selector"].Selectable = true;
		grid.RootTable.Columns["Selector"].Visible = true;
		grid.AllowEdit = InheritableBoolean.True;
		this.Text += " (Выбор)";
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
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Node1", 0, 1);
      System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Продукция", 0, 1, new System.Windows.Forms.TreeNode[] {
																																	   treeNode2});
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionForm));
      Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
      System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
      this.navBar = new DevExpress.XtraNavBar.NavBarControl();
      this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
      this.AddItem = new DevExpress.XtraNavBar.NavBarItem();
      this.EditItem = new DevExpress.XtraNavBar.NavBarItem();
      this.DeleteItem = new DevExpress.XtraNavBar.NavBarItem();
      this.FindInTreeItem = new DevExpress.XtraNavBar.NavBarItem();
      this.SelectItem = new DevExpress.XtraNavBar.NavBarItem();
      this.ExportItem = new DevExpress.XtraNavBar.NavBarItem();
      this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
      this.treeView = new System.Windows.Forms.TreeView();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
      this.btnFindNext = new System.Windows.Forms.Button();
      this.btnFindPrior = new System.Windows.Forms.Button();
      this.tbFind = new System.Windows.Forms.TextBox();
      this.ContainerGroup = new DevExpress.XtraNavBar.NavBarGroup();
      this.FindGroup = new DevExpress.XtraNavBar.NavBarGroup();
      this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
      this.splitter = new System.Windows.Forms.Splitter();
      this.panel = new System.Windows.Forms.Panel();
      this.grid = new Janus.Windows.GridEX.GridEX();
      this.ds = new dsProduction();
      this.Connection = new System.Data.SqlClient.SqlConnection();
      this.daSort = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
      this.daEdIz = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
      this.daPriznNac = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
      this.daRazn1 = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand5 = new System.Data.SqlClient.SqlCommand();
      this.daRazn2 = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand6 = new System.Data.SqlClient.SqlCommand();
      this.daCountry = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand8 = new System.Data.SqlClient.SqlCommand();
      this.daPredpr = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand9 = new System.Data.SqlClient.SqlCommand();
      this.daPriznSyria = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlSelectCommand7 = new System.Data.SqlClient.SqlCommand();
      this.dsExport1 = new dsExport();
      ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
      this.navBar.SuspendLayout();
      this.navBarGroupControlContainer1.SuspendLayout();
      this.navBarGroupControlContainer2.SuspendLayout();
      this.panel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsExport1)).BeginInit();
      this.SuspendLayout();
      // 
      // navBar
      // 
      this.navBar.ActiveGroup = this.ActionsGroup;
      this.navBar.AllowDrop = true;
      this.navBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HideFrame;
      this.navBar.Controls.Add(this.navBarGroupControlContainer1);
      this.navBar.Controls.Add(this.navBarGroupControlContainer2);
      this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
      this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
                                                                              this.ActionsGroup,
                                                                              this.ContainerGroup,
                                                                              this.FindGroup});
      this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
                                                                           this.AddItem,
                                                                           this.EditItem,
                                                                           this.DeleteItem,
                                                                           this.SelectItem,
                                                                           this.PrintItem,
                                                                           this.FindInTreeItem,
                                                                           this.ExportItem});
      this.navBar.LargeImages = this.imageList;
      this.navBar.Location = new System.Drawing.Point(0, 0);
      this.navBar.Name = "navBar";
      this.navBar.Size = new System.Drawing.Size(240, 405);
      this.navBar.SmallImages = this.imageList;
      this.navBar.TabIndex = 0;
      this.navBar.Text = "navBarControl1";
      this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
      this.navBar.Resize += new System.EventHandler(this.navBar_Resize);
      this.navBar.Click += new System.EventHandler(this.navBar_Click);
      // 
      // ActionsGroup
      // 
      this.ActionsGroup.Caption = "Действие";
      this.ActionsGroup.Expanded = true;
      this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
      this.ActionsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																						  new DevExpress.XtraNavBar.NavBarItemLink(this.AddItem),
																						  new DevExpress.XtraNavBar.NavBarItemLink(this.EditItem),
																						  new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteItem),
																						  new DevExpress.XtraNavBar.NavBarItemLink(this.FindInTreeItem),
																						  new DevExpress.XtraNavBar.NavBarItemLink(this.SelectItem),
																						  new DevExpress.XtraNavBar.NavBarItemLink(this.ExportItem)});
      this.ActionsGroup.Name = "ActionsGroup";
      // 
      // AddItem
      // 
      this.AddItem.Caption = "Добавить";
      this.AddItem.Enabled = false;
      this.AddItem.LargeImageIndex = 2;
      this.AddItem.Name = "AddItem";
      this.AddItem.SmallImageIndex = 2;
      this.AddItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.AddItem_LinkClicked);
      // 
      // EditItem
      // 
      this.EditItem.Caption = "Редактировать";
      this.EditItem.LargeImageIndex = 3;
      this.EditItem.Name = "EditItem";
      this.EditItem.SmallImageIndex = 3;
      this.EditItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.EditItem_LinkClicked);
      // 
      // DeleteItem
      // 
      this.DeleteItem.Caption = "Удалить";
      this.DeleteItem.LargeImageIndex = 5;
      this.DeleteItem.Name = "DeleteItem";
      this.DeleteItem.SmallImageIndex = 5;
      this.DeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteItem_LinkClicked);
      // 
      // FindInTreeItem
      // 
      this.FindInTreeItem.Caption = "Найти в дереве";
      this.FindInTreeItem.Hint = "Найти в дереве групп (F5)";
      this.FindInTreeItem.Name = "FindInTreeItem";
      this.FindInTreeItem.SmallImageIndex = 0;
      this.FindInTreeItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.FindInTreeItem_LinkClicked);
      // 
      // SelectItem
      // 
      this.SelectItem.Caption = "Выбрать";
      this.SelectItem.LargeImageIndex = 6;
      this.SelectItem.Name = "SelectItem";
      this.SelectItem.SmallImageIndex = 6;
      this.SelectItem.Visible = false;
      this.SelectItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.SelectItem_LinkClicked);
      // 
      // ExportItem
      // 
      this.ExportItem.Caption = "Печать";
      this.ExportItem.Name = "ExportItem";
      this.ExportItem.SmallImageIndex = 7;
      this.ExportItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.ExportItem_LinkClicked);
      // 
      // navBarGroupControlContainer1
      // 
      this.navBarGroupControlContainer1.Controls.Add(this.treeView);
      this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
      this.navBarGroupControlContainer1.Size = new System.Drawing.Size(216, 157);
      this.navBarGroupControlContainer1.TabIndex = 0;
      // 
      // treeView
      // 
      this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeView.ImageIndex = 0;
      this.treeView.ImageList = this.imageList;
      this.treeView.Location = new System.Drawing.Point(0, 0);
      this.treeView.Name = "treeView";
      treeNode2.ImageIndex = 0;
      treeNode2.Name = "";
      treeNode2.SelectedImageIndex = 1;
      treeNode2.Text = "Node1";
      treeNode3.ImageIndex = 0;
      treeNode3.Name = "";
      treeNode3.SelectedImageIndex = 1;
      treeNode3.Text = "Продукция";
      this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                                                                          treeNode3});
      this.treeView.SelectedImageIndex = 1;
      this.treeView.Size = new System.Drawing.Size(216, 157);
      this.treeView.Sorted = true;
      this.treeView.TabIndex = 0;
      this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
      this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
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
      this.imageList.Images.SetKeyName(10, "");
      this.imageList.Images.SetKeyName(11, "");
      // 
      // navBarGroupControlContainer2
      // 
      this.navBarGroupControlContainer2.Controls.Add(this.btnFindNext);
      this.navBarGroupControlContainer2.Controls.Add(this.btnFindPrior);
      this.navBarGroupControlContainer2.Controls.Add(this.tbFind);
      this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
      this.navBarGroupControlContainer2.Size = new System.Drawing.Size(216, 47);
      this.navBarGroupControlContainer2.TabIndex = 1;
      // 
      // btnFindNext
      // 
      this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnFindNext.ImageIndex = 11;
      this.btnFindNext.ImageList = this.imageList;
      this.btnFindNext.Location = new System.Drawing.Point(53, 24);
      this.btnFindNext.Name = "btnFindNext";
      this.btnFindNext.Size = new System.Drawing.Size(48, 20);
      this.btnFindNext.TabIndex = 4;
      this.btnFindNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
      // 
      // btnFindPrior
      // 
      this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnFindPrior.ImageIndex = 10;
      this.btnFindPrior.ImageList = this.imageList;
      this.btnFindPrior.Location = new System.Drawing.Point(3, 24);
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
      this.tbFind.Size = new System.Drawing.Size(216, 20);
      this.tbFind.TabIndex = 2;
      this.tbFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyUp);
      // 
      // ContainerGroup
      // 
      this.ContainerGroup.Caption = "Группы";
      this.ContainerGroup.ControlContainer = this.navBarGroupControlContainer1;
      this.ContainerGroup.Expanded = true;
      this.ContainerGroup.GroupClientHeight = 158;
      this.ContainerGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
      this.ContainerGroup.Name = "ContainerGroup";
      this.ContainerGroup.CalcGroupClientHeight += new DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventHandler(this.ContainerGroup_CalcGroupClientHeight);
      // 
      // FindGroup
      // 
      this.FindGroup.Caption = "Поиск";
      this.FindGroup.ControlContainer = this.navBarGroupControlContainer2;
      this.FindGroup.Expanded = true;
      this.FindGroup.GroupClientHeight = 48;
      this.FindGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
      this.FindGroup.Name = "FindGroup";
      // 
      // PrintItem
      // 
      this.PrintItem.Caption = "Печать";
      this.PrintItem.LargeImageIndex = 7;
      this.PrintItem.Name = "PrintItem";
      this.PrintItem.SmallImageIndex = 7;
      this.PrintItem.Visible = false;
      // 
      // splitter
      // 
      this.splitter.Location = new System.Drawing.Point(240, 0);
      this.splitter.Name = "splitter";
      this.splitter.Size = new System.Drawing.Size(3, 405);
      this.splitter.TabIndex = 1;
      this.splitter.TabStop = false;
      // 
      // panel
      // 
      this.panel.Controls.Add(this.grid);
      this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel.Location = new System.Drawing.Point(243, 0);
      this.panel.Name = "panel";
      this.panel.Size = new System.Drawing.Size(509, 405);
      this.panel.TabIndex = 2;
      // 
      // grid
      // 
      this.grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
      gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
      this.grid.DesignTimeLayout = gridEXLayout1;
      this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
      this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
      this.grid.FrozenColumns = 3;
      this.grid.GridLineColor = System.Drawing.SystemColors.Control;
      this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
      this.grid.GroupByBoxVisible = false;
      this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
      this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
      this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
      this.grid.Location = new System.Drawing.Point(0, 0);
      this.grid.Name = "grid";
      this.grid.RecordNavigator = true;
      this.grid.RecordNavigatorText = "Запись:|из";
      this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
      this.grid.Size = new System.Drawing.Size(509, 405);
      this.grid.TabIndex = 0;
      this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
      this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
      // 
      // ds
      // 
      this.ds.DataSetName = "dsProduction";
      this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
      this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // Connection
      // 
      this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
      this.Connection.FireInfoMessageEventOnUserErrors = false;
      // 
      // daSort
      // 
      this.daSort.SelectCommand = this.sqlCommand1;
      this.daSort.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																					   new System.Data.Common.DataTableMapping("Table", "tbSort", new System.Data.Common.DataColumnMapping[] {
																																																 new System.Data.Common.DataColumnMapping("IdSort", "IdSort"),
																																																 new System.Data.Common.DataColumnMapping("NameSort", "NameSort")})});
      this.sqlCommand1.CommandText = "SELECT IdSort, NameSort FROM MainDataBase.dbo.tbSort";
      this.sqlCommand1.Connection = this.Connection;
      // 
      // daEdIz
      // 
      this.daEdIz.SelectCommand = this.sqlSelectCommand2;
      this.daEdIz.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																					   new System.Data.Common.DataTableMapping("Table", "SprEdIz", new System.Data.Common.DataColumnMapping[] {
																																																  new System.Data.Common.DataColumnMapping("EdIzID", "EdIzID"),
																																																  new System.Data.Common.DataColumnMapping("EdIz", "EdIz")})});
      this.sqlSelectCommand2.CommandText = "SELECT EdIzID, EdIz FROM MainDataBase.dbo.SprEdIz";
      this.sqlSelectCommand2.Connection = this.Connection;
      // 
      // daPriznNac
      // 
      this.daPriznNac.SelectCommand = this.sqlSelectCommand4;
      this.daPriznNac.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						   new System.Data.Common.DataTableMapping("Table", "tbPriznNac", new System.Data.Common.DataColumnMapping[] {
																																																	  new System.Data.Common.DataColumnMapping("IdPriznNac", "IdPriznNac"),
																																																	  new System.Data.Common.DataColumnMapping("NamePriznNac", "NamePriznNac")})});
      this.sqlSelectCommand4.CommandText = "SELECT IdPriznNac, NamePriznNac FROM MainDataBase.dbo.tbPriznNac";
      this.sqlSelectCommand4.Connection = this.Connection;
      // 
      // daRazn1
      // 
      this.daRazn1.SelectCommand = this.sqlSelectCommand5;
      this.daRazn1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						 new System.Data.Common.DataTableMapping("Table", "SprRaz1", new System.Data.Common.DataColumnMapping[] {
																																																	new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
																																																	new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
																																																	new System.Data.Common.DataColumnMapping("KodR1", "KodR1"),
																																																	new System.Data.Common.DataColumnMapping("NameR1", "NameR1")})});
      this.sqlSelectCommand5.CommandText = "SELECT KodGr, KodPGr, KodR1, NameR1 FROM MainDataBase.dbo.SprRaz1 WHERE (KodGr = " +
	"@KodGr) AND (KodPGr = @KodPGr)";
      this.sqlSelectCommand5.Connection = this.Connection;
      this.sqlSelectCommand5.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																							  new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"),
																							  new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr")});
      // 
      // daRazn2
      // 
      this.daRazn2.SelectCommand = this.sqlSelectCommand6;
      this.daRazn2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						 new System.Data.Common.DataTableMapping("Table", "SprRaz2", new System.Data.Common.DataColumnMapping[] {
																																																	new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
																																																	new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
																																																	new System.Data.Common.DataColumnMapping("KodR2", "KodR2"),
																																																	new System.Data.Common.DataColumnMapping("NameR2", "NameR2")})});
      this.sqlSelectCommand6.CommandText = "SELECT KodGr, KodPGr, KodR2, NameR2 FROM MainDataBase.dbo.SprRaz2 WHERE (KodGr = " +
	"@KodGr) AND (KodPGr = @KodPGr)";
      this.sqlSelectCommand6.Connection = this.Connection;
      this.sqlSelectCommand6.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																							  new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"),
																							  new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr")});
      // 
      // daCountry
      // 
      this.daCountry.SelectCommand = this.sqlSelectCommand8;
      this.daCountry.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						   new System.Data.Common.DataTableMapping("Table", "tbCountry", new System.Data.Common.DataColumnMapping[] {
																																																	 new System.Data.Common.DataColumnMapping("IdCountry", "IdCountry"),
																																																	 new System.Data.Common.DataColumnMapping("nameCountry", "nameCountry"),
																																																	 new System.Data.Common.DataColumnMapping("nameCountryShort", "nameCountryShort"),
																																																	 new System.Data.Common.DataColumnMapping("kodCountry", "kodCountry"),
																																																	 new System.Data.Common.DataColumnMapping("PriznZarub", "PriznZarub")})});
      this.sqlSelectCommand8.CommandText = "SELECT IdCountry, nameCountryShort, nameCountry FROM MainDataBase.dbo.tbCountry";
      this.sqlSelectCommand8.Connection = this.Connection;
      // 
      // daPredpr
      // 
      this.daPredpr.SelectCommand = this.sqlSelectCommand9;
      this.daPredpr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						  new System.Data.Common.DataTableMapping("Table", "tbPredpr", new System.Data.Common.DataColumnMapping[] {
																																																	new System.Data.Common.DataColumnMapping("IdPredpr", "IdPredpr"),
																																																	new System.Data.Common.DataColumnMapping("namePredprShort", "namePredprShort")})});
      this.sqlSelectCommand9.CommandText = resources.GetString("sqlSelectCommand9.CommandText");
      this.sqlSelectCommand9.Connection = this.Connection;
      // 
      // daPriznSyria
      // 
      this.daPriznSyria.SelectCommand = this.sqlSelectCommand7;
      this.daPriznSyria.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							 new System.Data.Common.DataTableMapping("Table", "SprPriznSyria", new System.Data.Common.DataColumnMapping[] {
																																																			   new System.Data.Common.DataColumnMapping("IDPriznSyria", "IDPriznSyria"),
																																																			   new System.Data.Common.DataColumnMapping("NamePriznSyria", "NamePriznSyria"),
																																																			   new System.Data.Common.DataColumnMapping("OrdNumber", "OrdNumber")})});
      this.sqlSelectCommand7.CommandText = "SELECT IDPriznSyria, NamePriznSyria,OrdNumber FROM MainDatabase.dbo.SprPriznSyria" +
	" ORDER BY ordnumber";
      this.sqlSelectCommand7.Connection = this.Connection;
      // 
      // dsExport1
      // 
      this.dsExport1.DataSetName = "dsExport";
      this.dsExport1.Locale = new System.Globalization.CultureInfo("ru-RU");
      this.dsExport1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
      // 
      // ProductionForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(752, 405);
      this.Controls.Add(this.panel);
      this.Controls.Add(this.splitter);
      this.Controls.Add(this.navBar);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.Name = "ProductionForm";
      this.ShowInTaskbar = false;
      this.Text = "Справочник готовой продукции";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProductionForm_KeyUp);
      this.Load += new System.EventHandler(this.ProductionForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
      this.navBar.ResumeLayout(false);
      this.navBarGroupControlContainer1.ResumeLayout(false);
      this.navBarGroupControlContainer2.ResumeLayout(false);
      this.navBarGroupControlContainer2.PerformLayout();
      this.panel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dsExport1)).EndInit();
      this.ResumeLayout(false);

	}
	#endregion
	
	#region Private Members
	private string ConnectionString = null;
	private string conStr = null;
	/// <summary>
	/// PNT of the row to place the cursor on once loading ends; values of 0 or less leave the grid
	/// on its first row.
	/// </summary>
	public int StartPNT = -1;
	/// <summary>
	/// Text of the node most recently selected in the tree, passed to the ChangeSyrie dialog when a
	/// new item is added.
	/// </summary>
	private string currentNodeText="";

	private void ProductionForm_Load(object sender, System.EventArgs e)
	{
		// Form Load Code
		ArrayList Groups = GetGroups("Produce.xml");
		if (Groups.Count!=0)
		{
			string Where=" AND ";
			for (int i =0;i< Groups.Count;i++)
				Where+=string.Format("st.KodGr = {0} OR ",Convert.ToInt32(Groups[i]));
			Where=daProduction.SelectCommand.CommandText+Where.Remove(Where.Length-4,3);
		}
		// Only the main SprTovar fill below is wrapped in a try, so a SQL error in any of these
		// lookup fills leaves Load through the exception.
		daEdIz.Fill(ds.SprEdIz);
		daPriznNac.Fill(ds.tbPriznNac);
		daSort.Fill(ds.tbSort);
		daPredpr.Fill(ds.tbPredpr);
		daCountry.Fill(ds.tbCountry);
		daPriznSyria.Fill(ds.SprPriznSyria);
		
		// Fill grid :)
		try
		{
			daProduction.Fill(ds.SprTovar);
		}
		catch (System.Data.SqlClient.SqlException)
		{
			// After a failed fill the grid is still bound, and it shows whatever SprTovar holds,
			// possibly an empty table.
			MessageBox.Show("Не могу получить данные из базы данных");
		}
		grid.DataSource = ds.Tables["SprTovar"];
		grid.RootTable.SortKeys.Clear();
		// Rows are ordered by NameT and then by CenO; ApplyChanges sets the same two keys again
		// after every reload.
		grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["NameT"]));
		grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["CenO"]));
		grid.MoveFirst();
		// Each row is scanned for the requested PNT, and the first match becomes current; if no
		// row matches, the grid stays on its first row.
		if (StartPNT>0)
		{
			for(int i=0; i<grid.RecordCount; i++)
			{
				if(Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value)==StartPNT)
				{
					grid.MoveTo(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Reads Produce.xml, finds the child element named "_" plus the enterprise id and returns the
	/// NamespaceURI of each of its child nodes. A missing file or element raises an exception
	/// inside the try, which shows a setup message and returns an empty list.
	/// </summary>
	protected ArrayList GetGroups(string XmlFileName)
	{
		XmlDocument document = new XmlDocument();
		ArrayList l_Groups = new ArrayList();
		try
		{
			document.Load(XmlFileName);
			XmlNode gropu = document.DocumentElement;
			gropu = gropu.SelectSingleNode("_"+IXTEREN.WareHouse.Common._Common.IdEnterprise.ToString());
			for(int i = 0; i< gropu.ChildNodes.Count;i++)
			{
				XmlNode temp = gropu.ChildNodes[i];
				l_Groups.Add(temp.NamespaceURI);
			}
		}
		catch
		{
			MessageBox.Show(this,"Для продолжения корректной работы необходимо произвести настройку групп.","АРМ Калькуляция",
				MessageBoxButtons.OK,MessageBoxIcon.Information);
			l_Groups.Clear();
		}
		return l_Groups;
	}

	/// <summary>
	/// Rebuilds the children of a node from a query chosen by the node's depth. The codes come from
	/// the Tag of the node and its parents, so every node from level 1 to level 3 must carry an int
	/// Tag.
	/// </summary>
	private void FillTreeNode(TreeNode node)
	{
		String selectStr = "";
		bool addLeaf = true;
		node.Nodes.Clear();
		switch(_support.GetNodeLevel(node))
		{
			case 0:
				// At the root, the group list is limited by the WHERE clause built from
				// Produce.xml; an empty condition loads every group.
				selectStr = "SELECT KodGr, NameGr FROM MainDatabase.dbo.SprGrup" + GetGroupCondition("Produce.xml") +" ORDER BY NameGr";
				break;
			case 1:
				selectStr = string.Format("SELECT KodPGr, NamePGr FROM MainDatabase.dbo.SprPGrup WHERE KodGr = {0}", (int)node.Tag)+" ORDER BY NamePGr";
				break;
			case 2:
				selectStr = string.Format("SELECT KodVid, NameVid FROM MainDatabase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1}", (int)node.Parent.Tag, (int)node.Tag)+" ORDER BY NameVid";
				break;
			case 3:
				// Product-name children are the distinct NameT values of the kind, each keyed by
				// the constant 0, and they are the only level created with addLeaf false.
				selectStr = string.Format("SELECT DISTINCT 0, NameT FROM MainDatabase.dbo.SprTovar t " + 
					" JOIN dbo.tbProd p ON t.PNT = p.PNT WHERE KodGr = {0} AND KodPGr = {1} AND KodVid = {2}", 
					(int)node.Parent.Parent.Tag, (int)node.Parent.Tag, (int)node.Tag)+" ORDER BY t.NameT";
				addLeaf = false;
				break;
		}
		this.Cursor = Cursors.WaitCursor;
		_support.SqlFillTreeNode(Connection, selectStr, node, addLeaf);
		this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Builds a WHERE clause from the group codes in Produce.xml. For children 1 and 3 the loop
	/// yields " WHERE KodGr = 1 OR KodGr = 3 OR ", and removing 3 characters at Length-4 drops "
	/// OR", leaving " WHERE KodGr = 1 OR KodGr = 3 ".
	/// </summary>
	protected string GetGroupCondition(string XmlFileName)
	{
		XmlDocument document = new XmlDocument();
		string str = "";
		// form "WHERE KodGr = 1 OR KodGr = 3 OR ..."
		try
		{
			document.Load(XmlFileName);
			XmlNode gropu = document.DocumentElement;
			gropu = gropu.SelectSingleNode("_"+_Common.IdEnterprise.ToString());
			str = " WHERE ";
			for(int i = 0; i< gropu.ChildNodes.Count;i++)
			{
				XmlNode temp = gropu.ChildNodes[i];
				str = str + "KodGr = " + Convert.ToInt32(temp.NamespaceURI) + " OR ";
			}
			str = str.Remove(str.Length-4,3);
		}
		catch
		{
			// Any failure, including a missing enterprise element whose ChildNodes access throws,
			// yields an empty string, so FillTreeNode queries every group.
			str = "";
			_MessageBox.MessageError("Будет загружено полное дерево групп.\t\n"+
				"Для продолжения корректной работы рекомендуется произвести настройку групп.");
		}
		return str;
	}

	/// <summary>
	/// Returns the kind name for the selected node: its own text at level 3, its parent's text at
	/// level 4 and an empty string at every other level.
	/// </summary>
	public string GetVidName()
	{
		TreeNode node = treeView.SelectedNode;
		string result="";
		switch(_support.GetNodeLevel(node))
		{
			case 3:
				result=node.Text;
				break;
			case 4:
				result=node.Parent.Text;
				break;
		}
		return result;
	}
	#endregion

	#region Events
	private void treeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
	{
		// Levels run from 0 for the root "Продукция" to 4 for a product name; each deeper level
		// adds one more condition to the filter.
		int level = _support.GetNodeLevel(e.Node);
		currentNodeText = e.Node.Text;
		int CurPNT;
		// The PNT of the current row is saved before the filter changes, so the same product can
		// be found again after the grid refreshes.
		if(grid.RecordCount>0)
			CurPNT=Convert.ToInt32(grid.GetValue("PNT"));
		else
			CurPNT=-1;
		switch (level)
		{
			case 0:
				ds.SprTovar.DefaultView.RowFilter = "";
				AddItem.Enabled=false;
				break;
			case 1:
				ds.SprTovar.DefaultView.RowFilter = "KodGr = " + (int)e.Node.Tag;
				AddItem.Enabled=false;
				break;
			case 2:
				ds.SprTovar.DefaultView.RowFilter = "KodGr = "+ (int)e.Node.Parent.Tag + " AND KodPGr = " + (int)e.Node.Tag;
				AddItem.Enabled=false;
				break;
			case 3:
				ds.SprTovar.DefaultView.RowFilter = "KodGr = "+ (int)e.Node.Parent.Parent.Tag + " AND KodPGr = " + (int)e.Node.Parent.Tag + " AND KodVid = " + (int)e.Node.Tag;
				// Adding is enabled only at kind level; AddNewItem fills KodGr, KodPGr and KodVid
				// from the node and its ancestors.
				AddItem.Enabled=true;
				break;
			case 4:
				// The name must match the node text; single quotes are doubled for the
				// RowFilter expression.
				ds.SprTovar.DefaultView.RowFilter = "KodGr = "+ (int)e.Node.Parent.Parent.Parent.Tag + " AND KodPGr = " + (int)e.Node.Parent.Parent.Tag + " AND KodVid = " + (int)e.Node.Parent.Tag + " AND TRIM(NameT) = '" + e.Node.Text.Trim().Replace("'", "''")+"'";
				break;
		}
		// Unlike the loop in Load, this one does not break, so if more than one row has the saved
		// PNT, the last match becomes current; if the row was filtered out, the grid keeps the
		// position the filter left it in.
		if(CurPNT>0)
		{
			for(int i=0; i<grid.RecordCount; i++)
			{
				if(Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value)==CurPNT)
				{
					grid.MoveTo(i);
				}
			}
		}
		else grid.MoveFirst();
	}

	private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
	{
		this.Cursor = Cursors.WaitCursor;
		// Children are loaded on every expand, and FillTreeNode clears them first, so collapsing
		// and expanding a node queries its level again.
		FillTreeNode(e.Node);
		this.Cursor = Cursors.Default;
	}

	private void CheckItemsState()
	{
	}

	private void SelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		if(callback != null)
			HandleSelection();
		else if(callbackMulti != null)
			HandleSelectionMulti();
	}

	#region Implementation
	private void navBar_Click(object sender, System.EventArgs e)
	{	
	}

	private void navBar_Resize(object sender, System.EventArgs e)
	{
	}

	private void ContainerGroup_CalcGroupClientHeight(object sender, DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventArgs e)
	{
		// The tree group fills the form height minus fixed space for the other groups. For a form
		// 800 high with actions expanded and SelectItem shown, the height is 800-274-20 = 506.
		if (((DevExpress.XtraNavBar.NavBarGroupEventArgs)e).Group.Name=="ContainerGroup")
		{
			if (!ActionsGroup.Expanded)
				e.Height = this.Height-164-(SelectItem.Visible?20:0);
			else
				e.Height = this.Height-274-(SelectItem.Visible?20:0);
		}
	}
	#endregion Implementation
	
	#region Callback handling
	/// <summary>
	/// Passes the current row to the caller, sets DialogResult to OK and closes; if there is no
	/// current row, nothing happens.
	/// </summary>
	public void HandleSelection()
	{
		if(callback == null || grid.GetRow() == null)
			return;
		DataRowView drw = (DataRowView)grid.GetRow().DataRow;
		callback(drw);
		DialogResult = DialogResult.OK;
		Close();
	}
	public void HandleSelectionMulti()
	{
		if(callbackMulti == null)
			return;
		Janus.Windows.GridEX.GridEXRow[] checkedRows;
		// If the tree has focus, every row the grid currently shows is returned, meaning every row
		// that passes the tree filter.
		if (treeView.Focused)
		{
			checkedRows = grid.GetRows();	
		}
		else
		{
			checkedRows= grid.GetCheckedRows();
			if (checkedRows.GetLength(0) == 0)
			{
				// If no rows are checked, only the current row is passed; this path closes the
				// form without setting DialogResult.
				if (grid.GetRow() == null) return;
				DataRowView[] selections = new DataRowView[1];
				selections[0] = (DataRowView)grid.GetRow().DataRow;
				callbackMulti(selections);
				Close();
				return;
			}
		}
		// Turn the array of selected GridEXRows into an array of DataRowViews
		DataRowView[] selections2 = new DataRowView[checkedRows.Length];
		for(int i=0; i<checkedRows.Length; i++)
			selections2[i] = (DataRowView)checkedRows[i].DataRow;
		callbackMulti(selections2);
		DialogResult = DialogResult.OK;
		Close();
	}
	private void grid_DoubleClick(object sender, System.EventArgs e)
	{
		if(callback != null)
			HandleSelection();
		else
			EditCurrentItem();
	}
	/// <summary>
	/// Enter picks the row in single mode and Shift+Enter edits it; Ctrl+Delete deletes, Insert
	/// adds, F9 adds in copy mode, F3 opens the search window and F5 locates the row in the tree.
	/// Every key except Enter and Delete needs at least one row in the grid.
	/// </summary>
	private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		switch(e.KeyCode)
		{
			case Keys.Return:
				e.Handled=true;
				if(e.Shift)
					EditCurrentItem();
				else
				if(callback != null)
					HandleSelection();
				break;
			case Keys.Delete:
				if(e.Control)
					DeleteCurrentItem();
				break;
			case Keys.Insert:
				if(grid.RowCount>0)
					AddNewItem(false);
				break;
			case Keys.F3:
				if(grid.RowCount>0)
					FindDirItem();
				break;
			case Keys.F5:
				if(grid.RowCount>0)
					FindInTree();
				break;
			case Keys.F9:
				if(grid.RowCount>0)
					AddNewItem(true);
				break;
			case Keys.F4:
				break;
		}
	}

	private void ProductionForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if(e.KeyCode == Keys.Escape && this.MdiParent==null)
			Close();
	}

	/// <summary>
	/// Adds a row to the filtered view, lets ChangeSyrie fill it and saves it. The selected node
	/// must be at kind level 3 or name level 4, and the codes are taken from it and its ancestors.
	/// At any lower level the new row is cancelled at once.
	/// </summary>
	private void AddNewItem(bool CopyMode)
	{
		bool NewItemIsSyrie;
		int KodGr = 0, KodPGr = 0, KodVid = 0, level;
		if(!CopyMode && treeView.SelectedNode==null)
			return;
		NewItemIsSyrie = _support.GetNodeLevel(treeView.SelectedNode)==3;
		level = 0;
		KodGr = 0;
		KodPGr = 0;
		KodVid = 0;
		this.Cursor = Cursors.WaitCursor;
		DataRowView drv = ds.SprTovar.DefaultView.AddNew();
			// PNT 0 is a placeholder; after ApplyChanges reloads the table, MoveToNew finds the
			// saved row by its largest PNT.
			drv["PNT"] = 0;
			drv["IdEnterprise"] = daProduction.SelectCommand.Parameters["@IdEnterprise"].Value;
			level = _support.GetNodeLevel(treeView.SelectedNode);
			if(level < 3)
			{
				drv.CancelEdit();
				this.Cursor = Cursors.Default;
				return;
			}
			switch(level)
			{
				case 3:
					KodGr = (int)treeView.SelectedNode.Parent.Parent.Tag;
					KodPGr = (int)treeView.SelectedNode.Parent.Tag;
					KodVid = (int)treeView.SelectedNode.Tag;
					break;
				case 4:
					KodGr = (int)treeView.SelectedNode.Parent.Parent.Parent.Tag;
					KodPGr = (int)treeView.SelectedNode.Parent.Parent.Tag;
					KodVid = (int)treeView.SelectedNode.Parent.Tag;
					break;
			}
			drv["KodGr"]=KodGr;
			drv["KodPGr"]=KodPGr;
			drv["KodVid"]=KodVid;
			// Loads the SprRaz1/SprRaz2 lists for this group and subgroup into the dataset before
			// the dialog opens.
			FillRazn12(KodGr,KodPGr);
		
		ChangeSyrie cs = new ChangeSyrie(ds, drv, true, NewItemIsSyrie);
		cs.IsNew=true;
		cs.NewItemMode=true;
		cbTarsPrepare(drv,cs.cbTar1,cs.cbTar2);
		cs.CurrentNodeText=currentNodeText;
		cs.ShowDialog(this);
		if(cs.DialogResult == DialogResult.OK)
		{
			// Empty KodR1/KodR2 are stored as 0, so FindInTree's Convert.ToInt32 on these columns
			// gets a number for rows added here.
			if(Convert.IsDBNull(drv["KodR1"]))
				drv["KodR1"]=0;
			if(Convert.IsDBNull(drv["KodR2"]))
				drv["KodR2"]=0;
			drv.EndEdit();
			ApplyChanges();
			MoveToNew();
		}
		else
		{
			drv.Delete();
			// RejectChanges works on the whole table, so any other change not yet saved in
			// SprTovar is discarded too.
			ds.SprTovar.RejectChanges();
		}
		this.Cursor = Cursors.Default;
		grid.Focus();
	}

	/// <summary>
	/// Sends pending SprTovar changes through daProduction and then clears and refills the table,
	/// so the grid shows values the database assigned, such as new PNT keys. Returns 0 on success
	/// or when nothing changed, and 1 after any exception.
	/// </summary>
	private int ApplyChanges()
	{
		int ret=0;
		DataTable dt = ds.SprTovar.GetChanges();
		if(dt!=null && dt.Rows.Count>0)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				int row=grid.Row;
				daProduction.Update(ds, "SprTovar");
				ds.SprTovar.Clear();
				daProduction.Fill(ds, "SprTovar");
				// The position is restored by row index, not by key, so after the reload it can
				// land on a different product.
				grid.Row=row;
				grid.RootTable.SortKeys.Clear();
				grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["NameT"]));
				grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["CenO"]));
			}
			catch (Exception)
			{
				MessageBox.Show("Данная операция не может быть выполнена. Строка с ошибкой выделена красным.",
						"АРМ 'Калькуляция'", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.Cursor = Cursors.Default;
				ret = 1;
			}
			this.Cursor = Cursors.Default;
		}
		return ret;
	}

	/// <summary>
	/// Moves to the row with the largest PNT. With PNTs 12, 40 and 7 in rows 0 to 2, row 1 becomes
	/// current; ties keep the earlier row.
	/// </summary>
	private void MoveToNew()
	{
		if(grid.RecordCount==0)
			return;
		int CurPNT=0;
		int MaxPNT=0;
		int CurRow=0;
		for(int i=0; i<grid.RecordCount; i++)
		{
			CurPNT = Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value);
			if(MaxPNT<CurPNT)
			{
				MaxPNT=CurPNT;
				CurRow=i;
			}
		}
		grid.MoveTo(CurRow);
	}

	private void FillRazn12(int KodGr, int KodPGr)
	{
		ds.SprRaz1.Clear();
		ds.SprRaz2.Clear();
		daRazn1.SelectCommand.Parameters["@KodGr"].Value=KodGr;
		daRazn1.SelectCommand.Parameters["@KodPGr"].Value=KodPGr;
		daRazn2.SelectCommand.Parameters["@KodGr"].Value=KodGr;
		daRazn2.SelectCommand.Parameters["@KodPGr"].Value=KodPGr;
		daRazn1.Fill(ds.SprRaz1);
		daRazn2.Fill(ds.SprRaz2);
	}
	/// <summary>
	/// Fills two combo boxes with products of groups 99 and 93 that have a tbSyrie row for this
	/// enterprise, showing NameT followed by CenO, and then selects the values saved in
	/// PNTTar1/PNTTar2. A DBNull value gives index -1, meaning no selection.
	/// </summary>
	private void cbTarsPrepare(DataRowView drv,ComboBox _tar1,ComboBox _tar2)
	{
		_support.SqlFillCLBox(Connection,
			" SELECT  st.PNT,st.NameT + ' ' + CAST(st.CenO AS varchar) AS Tar "+
			" FROM  MainDataBase.dbo.SprTovar st "+
			" INNER JOIN Technolog.dbo.tbSyrie syr ON st.PNT = syr.PNT "+
			" WHERE  (st.KodGr = 99)"+
			"and syr.IdEnterprise = "+Convert.ToString(IXTEREN.WareHouse.Common._Common.IdEnterprise),
			_tar1,false,true);
		int tmp;
		tmp=drv["PNTTar1"]==DBNull.Value ?
			-1 : _support.CBGetIndexOfValue(_tar1, Convert.ToInt32(drv["PNTTar1"]));
		_tar1.SelectedIndex=tmp;
		_support.SqlFillCLBox(Connection,
			" SELECT  st.PNT,st.NameT + ' ' + CAST(st.CenO AS varchar) AS Tar "+
			" FROM  MainDataBase.dbo.SprTovar st "+
			" INNER JOIN Technolog.dbo.tbSyrie syr ON st.PNT = syr.PNT "+
			" WHERE  (st.KodGr = 93)"+
			"and syr.IdEnterprise = "+Convert.ToString(IXTEREN.WareHouse.Common._Common.IdEnterprise),
			_tar2,false,true);
		tmp=drv["PNTTar2"]==DBNull.Value ?
			-1 : _support.CBGetIndexOfValue(_tar2, Convert.ToInt32(drv["PNTTar2"]));
		_tar2.SelectedIndex=tmp;		
	}
	private void EditCurrentItem()
	{
		if(grid.RowCount==0)
			return;
		DataRowView drv = (DataRowView)grid.GetRow().DataRow;
		this.Cursor = Cursors.WaitCursor;
		FillRazn12(Convert.ToInt32(drv["KodGr"]), Convert.ToInt32(drv["KodPGr"]));
		// The kind-level flag comes from the tree selection, not from the edited row.
		bool NewItemIsSyrie = _support.GetNodeLevel(treeView.SelectedNode)==3;

		ChangeSyrie cs = new ChangeSyrie(ds, drv, false, NewItemIsSyrie);
		cs.IsNew=false;
		cbTarsPrepare(drv,cs.cbTar1,cs.cbTar2);
		cs.ShowDialog(this);		
		if(cs.DialogResult == DialogResult.OK)
		{
			drv.EndEdit();
			ApplyChanges();
		}
		else
		if (cs.DialogResult == DialogResult.Retry)
		{
			DataRowView drvNew = ds.SprTovar.DefaultView.AddNew();	
			drvNew.Row.ItemArray = drv.Row.ItemArray;
			drv.CancelEdit();
			drv.Row.RejectChanges();
			drvNew.EndEdit();
			ApplyChanges();
			MoveToNew();
		}
		this.Cursor = Cursors.Default;
		grid.Focus();
	}

	private void DeleteCurrentItem()
	{
		if(MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			return;
		// Deleting is allowed only for this one call and is switched off again afterwards, so
		// users cannot delete rows through the grid directly.
		grid.AllowDelete = InheritableBoolean.True;
		int currentRow=grid.Row;
		grid.Delete();
		int result=ApplyChanges();
		// If the save fails, the deleted row is restored from the table's original values and the
		// cursor goes back to its old index.
		if(result!=0)
		{
			ds.Tables["SprTovar"].RejectChanges();
			grid.Refresh();
			grid.Row=currentRow;
		}		
		grid.AllowDelete = InheritableBoolean.False;
		grid.Focus();
	}
	
	private void FindDirItem()
	{
		FindForm ff=new FindForm(new FindForm.FindPrior(FindPrior), new FindForm.FindNext(FindNext));
		ff.Show();
	}

	private void AddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		AddNewItem(false);
	}

	private void EditItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		EditCurrentItem();
	}

	private void CopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		AddNewItem(true);
	}

	private void DeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		DeleteCurrentItem();
	}

	/// <summary>
	/// Walks backwards from the row above the current one and moves to the first row whose text in
	/// the current column contains the search string. Without case sensitivity, both sides are
	/// upper-cased. From row 5 it checks rows 4 to 0, and on row 0 it only reports that the search
	/// has ended.
	/// </summary>
	private void FindPrior(string Str, bool CaseSensitive)
	{
		string Column = "";
		string Str2;
		// If no column is current, the search runs over NameT and that column becomes current.
		if(grid.CurrentColumn==null)
			grid.CurrentColumn = grid.RootTable.Columns["NameT"];
		Str2 = CaseSensitive?Str.Trim():Str.Trim().ToUpper();
		if(Str2.Length==0)
			return;
		if(grid.RecordCount==0 || grid.Row==0)
		{
			MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		for(int i=grid.Row-1; i>=0; i--)
		{
			Column = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
			if(!CaseSensitive) Column = Column.ToUpper();
			if(Column.IndexOf(Str2)>=0)
			{
				grid.MoveTo(i);
				return;
			}
		}
		MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Information);
	}
	/// <summary>
	/// Mirrors FindPrior in the forward direction, starting at the row below the current one; on
	/// the last row it only reports that the search has ended.
	/// </summary>
	private void FindNext(string Str, bool CaseSensitive)
	{
		string Column = "";
		string Str2;
		if(grid.CurrentColumn==null)
			grid.CurrentColumn = grid.RootTable.Columns["NameT"];
		Str2 = CaseSensitive?Str.Trim():Str.Trim().ToUpper();
		if(Str2.Length==0)
			return;
		if(grid.RecordCount==0 || grid.Row==grid.RecordCount-1)
		{
			MessageBox.Show(this, "Поиск завершен.", "Результат поиска", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		for(int i=grid.Row+1; i<grid.RowCount; i++)
		{
			Column = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
			if(!CaseSensitive) Column = Column.ToUpper();
			if(Column.IndexOf(Str2)>=0)
			{
				grid.MoveTo(i);
				return;
			}
		}
		MessageBox.Show(this, "Поиск завершен.", "Результат поиска", 
			MessageBoxButtons.OK, MessageBoxIcon.Information);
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
	/// Enter in the search box searches forward, always without case sensitivity, and then moves
	/// focus to the grid.
	/// </summary>
	private void tbFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		if(e.KeyCode == Keys.Return)
		{
			e.Handled = true;
			FindNext(tbFind.Text, false);
			grid.Focus();
		}
	}

	/// <summary>
	/// Selects the tree node of the current grid row by walking down the tree by KodGr, then
	/// KodPGr, then KodVid, then an exact match on the trimmed NameT. Each Expand fires
	/// BeforeExpand, which loads the children before they are counted. Each SelectedNode assignment
	/// fires BeforeSelect and refilters the grid.
	/// </summary>
	private void FindInTree()
	{
		TreeNode node = null, frompn = null, outnode, pgrNode, vidNode;
		int maxi, i, j, k, r, 
			cPNT, cKodGr, cKodPGr, cKodVid, cKodR1, cKodR2;
		string cName;
		bool find=false;
		if(grid.RecordCount==0)
			return;
		find = false;
		frompn = treeView.SelectedNode;
		cPNT = Convert.ToInt32(grid.GetValue("PNT"));
		cKodGr = Convert.ToInt32(grid.GetValue("KodGr"));
		cKodPGr = Convert.ToInt32(grid.GetValue("KodPGr"));
		cKodVid = Convert.ToInt32(grid.GetValue("KodVid"));
		cKodR1 = Convert.ToInt32(grid.GetValue("KodR1"));
		cKodR2 = Convert.ToInt32(grid.GetValue("KodR2"));
		cName = Convert.ToString(grid.GetValue("NameT")).Trim();
		
		treeView.Nodes[0].Expand();
		node = treeView.Nodes[0];
		maxi = node.GetNodeCount(false);
		for(i=0; i<maxi; i++)
		{
			if((int)node.Nodes[i].Tag==cKodGr)
			{
				treeView.SelectedNode=node.Nodes[i];
				treeView.SelectedNode.Expand();
				outnode=node.Nodes[i];
				j = outnode.GetNodeCount(false);
				if(j>0)
					for(k=0; k<j; k++)
					{
						if((int)outnode.Nodes[k].Tag==cKodPGr)
						{
							treeView.SelectedNode=outnode.Nodes[k];
							treeView.SelectedNode.Expand();
							pgrNode=outnode.Nodes[k];
							r = pgrNode.GetNodeCount(false);
							if(r>0)
								for(int w=0; w<r; w++)
								{
									if((int)pgrNode.Nodes[w].Tag==cKodVid)
									{
										treeView.SelectedNode=pgrNode.Nodes[w];
										treeView.SelectedNode.Expand();
										vidNode=pgrNode.Nodes[w];
										int q = vidNode.GetNodeCount(true);
										// GetNodeCount(true) counts all descendants, but indexing
										// Nodes needs direct children; the two agree here because
										// name nodes are created without children.
										if(q>0)
											for(int e=0; e<q; e++)
											{
												if(vidNode.Nodes[e].Text==cName)
												{
													treeView.SelectedNode=vidNode.Nodes[e];
													treeView.SelectedNode.Expand();
													find=true;
													break;
												}
											}
									}
									if(find) break;
								}
						}
					}
			}
			if(find) break;
		}
		treeView.Focus();
		// Selecting nodes refiltered the grid, so the saved PNT is used to find the original row
		// again.
		for(int tt=0;tt<grid.RecordCount;tt++)
		{
			if(Convert.ToInt32(grid.GetRow(tt).Cells["PNT"].Value)==cPNT)
			{
				grid.MoveTo(tt);
				break;
			}
		}
	}

	private void FindInTreeItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		FindInTree();
	}
	#endregion
	#endregion

	#region Export

	/// <summary>
	/// Opens Excel through COM interop and writes the enterprise name in row 1, a title in row 2,
	/// headers in row 4 and one row per grid record from row 5. Only visible columns are written,
	/// and Excel is shown only if every write succeeds; on any failure it quits.
	/// </summary>
	private void Export()
	{
		string str;
		EnterpriseCard _ec = new EnterpriseCard(ConnectionString);
		this.Cursor=Cursors.WaitCursor;
		Microsoft.Office.Interop.Excel.Range rg;
		Microsoft.Office.Interop.Excel.Application exApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
		Microsoft.Office.Interop.Excel.Workbook exWB = exApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
		Microsoft.Office.Interop.Excel._Worksheet exWS =(Microsoft.Office.Interop.Excel._Worksheet) exWB.Worksheets[1];
		// Landscape orientation is set only when at least one printer is installed.
		if(PrinterSettings.InstalledPrinters.Count > 0)
				exWS.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
		
		try		
		{	
			int visir = 0;
		
			// Настройки страницы
			rg = exWS.get_Range("A1",missing);
			rg.ColumnWidth = 40;
	
			// Заголовки
			exWS.Cells[1,1] = _ec.EnterpriseName;

			exWS.Cells[2,1] = "СПРАВОЧНИК ГОТОВОЙ ПРОДУКЦИИ";
			// visir counts visible columns only, so hidden grid columns leave no gaps: if grid
			// columns 0, 2 and 3 are visible, they go to Excel columns 1, 2 and 3.
			for (int i = 0; i<this.grid.RootTable.Columns.Count; i++)
				if (!grid.RootTable.Columns[i].Visible) {}
				else
				{
					visir = visir+1;
					rg = exWS.get_Range(exWS.Cells[4,visir],exWS.Cells[4,visir]);
			
					rg.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
					rg.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
					rg.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
					rg.WrapText = true;
					if (this.grid.RootTable.Columns[i].Key == "Sertif")
						rg.ColumnWidth = 45;
					if (this.grid.RootTable.Columns[i].Key == "NamePriznNac")
						rg.ColumnWidth = 18;
					exWS.Cells[4,visir] = this.grid.RootTable.Columns[i].Caption;
				}
			for (int j = 0; j < this.grid.RecordCount; j++)
			{
				visir = 0;
				for (int i=0; i<this.grid.RootTable.Columns.Count; i++)
					if (!grid.RootTable.Columns[i].Visible) {}
					else
					{
						visir = visir+1;
						rg = exWS.get_Range(exWS.Cells[j+5,visir],exWS.Cells[j+5,visir]);
					
						rg.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
						if (this.grid.RootTable.Columns[i].Key == "Sertif")
						{
							// Sertif text is cut to 45 characters to match the 45 width given to
							// its header column; every other value has only its trailing
							// whitespace trimmed.
							str = this.grid.GetRow(j).Cells[i].Text;
							exWS.Cells[j+5,visir] = str.Substring(0,(str.Length > 45 ? 45 : str.Length));
						}
						else
							exWS.Cells[j+5,visir] = this.grid.GetRow(j).Cells[i].Text.TrimEnd(null);
					}
				}

				exApp.Visible = true;
			}
			catch
			{
				exApp.Quit();
			}
			this.Cursor = Cursors.Default;
	}

	/// <summary>
	/// Passed to COM methods for optional arguments that are left out, as in get_Range with a
	/// single cell.
	/// </summary>
	private static object missing = System.Reflection.Missing.Value;


	private void ExportItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
	{
		Export();
	}
	
	#endregion
}
}
