/*
 * Builds a per-enterprise item list (table tbProd) by copying rows from a goods catalog (table
 * SprTovar), with both tables held in one typed dataset and shown in two grids, the source above
 * and the target below. On load, group codes read from Syrie.xml are appended to both SQL select
 * texts before the tables are filled. A tree that loads its levels on demand (group, subgroup,
 * kind, name) applies one RowFilter to both tables, so the two grids always show the same slice.
 * Adding writes the copied rows at once through ApplyChanges, and deleting first asks the database
 * whether the item is still in use. The search box moves through the source grid, and the
 * find-in-tree action walks the tree down to the current source row.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraNavBar;
using Janus.Windows.GridEX;
using Excel = Microsoft.Office.Interop.Excel;

using IXTEREN.WareHouse.Common;

namespace Production
{
	/// <summary>
	/// Uses one shared connection, one dataset and two adapters; all of the work runs in event
	/// handlers that InitializeComponent wires up.
	/// </summary>
	public class ExportRawMaterialsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Image indices used below: 0 and 1 for tree nodes (normal and selected), 2 and 5 for the
		/// Add and Delete items, 10 and 11 for the find buttons.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;

        /// <summary>
        /// Takes its connection string from the app setting Connection.ConnectionString and is
        /// shared by every adapter and command here, including the tree queries in FillTreeNode.
        /// </summary>
        private SqlConnection Connection;
        private NavBarControl navBar;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private Button btnFindNext;
        private Button btnFindPrior;
        private TextBox tbFind;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
        private System.Windows.Forms.TreeView treeView;
        private NavBarGroup ActionsGroup;
        private NavBarItem AddTargetItem;
        private NavBarItem DeleteTargetItem;
        private NavBarItem FindInTreeItem;
        private NavBarGroup ContainerGroup;
        private NavBarGroup FindGroup;
        private Splitter splitter;
        private Panel panelGrids;

        private Panel panelTarget;
        private Panel panelGridTarget;
        private GridEX gridTarget;
        private Panel panel2;
        private Label label2;
        private Splitter splitter1;
        private Panel panelSource;
        private Panel panel1;
        private Label label1;
        private Panel panelGridSource;
        private GridEX grid;

        /// <summary>
        /// Only SelectCommand gets command text and a connection in this form, so the adapter
        /// serves only to fill ds.SprTovar.
        /// </summary>
        private SqlDataAdapter daSprTovar;
        private SqlCommand sqlDeleteCommand1;
        private SqlCommand sqlInsertCommand1;
        private SqlCommand sqlSelectCommand1;
        private SqlCommand sqlUpdateCommand1;
        /// <summary>
        /// Holds SprTovar for the source grid and tbProd for the target grid; treeView_BeforeSelect
        /// gives both DefaultViews the same row filter.
        /// </summary>
        private dsExportRawMaterials ds;
        /// <summary>
        /// Deletes by original PNT and IdEnterprise and inserts PNT and IdEnterprise. No
        /// UpdateCommand is set and gridTarget disallows editing, so the pending changes it writes
        /// are added or deleted rows.
        /// </summary>
        private SqlDataAdapter daProduction;
        private SqlCommand sqlCommand1;
        private SqlCommand sqlCommand2;
        private SqlCommand sqlSelectCommand2;
        private SqlCommand cmdAllowDelete;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only builds the controls and wires the events; data is loaded by the Load handler.
		/// </summary>
		public ExportRawMaterialsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportRawMaterialsForm));
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Node1", 0, 1);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Сырье и материалы", 0, 1, new System.Windows.Forms.TreeNode[] {
            treeNode1});
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.AddTargetItem = new DevExpress.XtraNavBar.NavBarItem();
            this.DeleteTargetItem = new DevExpress.XtraNavBar.NavBarItem();
            this.FindInTreeItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnFindPrior = new System.Windows.Forms.Button();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.ContainerGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.FindGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitter = new System.Windows.Forms.Splitter();
            this.panelGrids = new System.Windows.Forms.Panel();
            this.panelTarget = new System.Windows.Forms.Panel();
            this.panelGridTarget = new System.Windows.Forms.Panel();
            this.gridTarget = new Janus.Windows.GridEX.GridEX();
            this.ds = new Production.dsExportRawMaterials();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelSource = new System.Windows.Forms.Panel();
            this.panelGridSource = new System.Windows.Forms.Panel();
            this.grid = new Janus.Windows.GridEX.GridEX();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.daSprTovar = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.daProduction = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.cmdAllowDelete = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.panelGrids.SuspendLayout();
            this.panelTarget.SuspendLayout();
            this.panelGridTarget.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTarget)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelSource.SuspendLayout();
            this.panelGridSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
            this.Connection.FireInfoMessageEventOnUserErrors = false;
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.ActionsGroup;
            this.navBar.AllowDrop = true;
            this.navBar.Controls.Add(this.navBarGroupControlContainer1);
            this.navBar.Controls.Add(this.navBarGroupControlContainer2);
            this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.ActionsGroup,
            this.ContainerGroup,
            this.FindGroup});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.AddTargetItem,
            this.DeleteTargetItem,
            this.FindInTreeItem});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(240, 437);
            this.navBar.SmallImages = this.imageList;
            this.navBar.TabIndex = 1;
            this.navBar.Text = "navBarControl1";
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // ActionsGroup
            // 
            this.ActionsGroup.Caption = "Действия";
            this.ActionsGroup.Expanded = true;
            this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
            this.ActionsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.AddTargetItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteTargetItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.FindInTreeItem)});
            this.ActionsGroup.Name = "ActionsGroup";
            // 
            // AddTargetItem
            // 
            this.AddTargetItem.Caption = "Добавить";
            this.AddTargetItem.Name = "AddTargetItem";
            this.AddTargetItem.SmallImageIndex = 2;
            this.AddTargetItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.AddTargetItem_LinkClicked);
            // 
            // DeleteTargetItem
            // 
            this.DeleteTargetItem.Caption = "Удалить";
            this.DeleteTargetItem.Name = "DeleteTargetItem";
            this.DeleteTargetItem.SmallImageIndex = 5;
            this.DeleteTargetItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteTargetItem_LinkClicked);
            // 
            // FindInTreeItem
            // 
            this.FindInTreeItem.Caption = "Найти в дереве";
            this.FindInTreeItem.Name = "FindInTreeItem";
            this.FindInTreeItem.SmallImageIndex = 0;
            this.FindInTreeItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.FindInTreeItem_LinkClicked);
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.btnFindNext);
            this.navBarGroupControlContainer1.Controls.Add(this.btnFindPrior);
            this.navBarGroupControlContainer1.Controls.Add(this.tbFind);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(218, 47);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // btnFindNext
            // 
            this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindNext.ImageIndex = 11;
            this.btnFindNext.ImageList = this.imageList;
            this.btnFindNext.Location = new System.Drawing.Point(53, 23);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(48, 20);
            this.btnFindNext.TabIndex = 7;
            this.btnFindNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // btnFindPrior
            // 
            this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindPrior.ImageIndex = 10;
            this.btnFindPrior.ImageList = this.imageList;
            this.btnFindPrior.Location = new System.Drawing.Point(3, 23);
            this.btnFindPrior.Name = "btnFindPrior";
            this.btnFindPrior.Size = new System.Drawing.Size(48, 20);
            this.btnFindPrior.TabIndex = 6;
            this.btnFindPrior.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFindPrior.Click += new System.EventHandler(this.btnFindPrior_Click);
            // 
            // tbFind
            // 
            this.tbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFind.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFind.Location = new System.Drawing.Point(0, 0);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(218, 20);
            this.tbFind.TabIndex = 5;
            this.tbFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyUp);
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.treeView);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(218, 229);
            this.navBarGroupControlContainer2.TabIndex = 1;
            // 
            // treeView
            // 
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.imageList;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "";
            treeNode1.SelectedImageIndex = 1;
            treeNode1.Text = "Node1";
            treeNode2.ImageIndex = 0;
            treeNode2.Name = "";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "Сырье и материалы";
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2});
            this.treeView.SelectedImageIndex = 1;
            this.treeView.Size = new System.Drawing.Size(218, 229);
            this.treeView.Sorted = true;
            this.treeView.TabIndex = 1;
            this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
            this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
            // 
            // ContainerGroup
            // 
            this.ContainerGroup.Caption = "Группы";
            this.ContainerGroup.ControlContainer = this.navBarGroupControlContainer2;
            this.ContainerGroup.Expanded = true;
            this.ContainerGroup.GroupClientHeight = 230;
            this.ContainerGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.ContainerGroup.Name = "ContainerGroup";
            this.ContainerGroup.CalcGroupClientHeight += new DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventHandler(this.ContainerGroup_CalcGroupClientHeight);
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
            this.splitter.Location = new System.Drawing.Point(240, 0);
            this.splitter.Name = "splitter";
            this.splitter.Size = new System.Drawing.Size(3, 437);
            this.splitter.TabIndex = 2;
            this.splitter.TabStop = false;
            // 
            // panelGrids
            // 
            this.panelGrids.Controls.Add(this.panelTarget);
            this.panelGrids.Controls.Add(this.splitter1);
            this.panelGrids.Controls.Add(this.panelSource);
            this.panelGrids.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrids.Location = new System.Drawing.Point(243, 0);
            this.panelGrids.Name = "panelGrids";
            this.panelGrids.Size = new System.Drawing.Size(525, 437);
            this.panelGrids.TabIndex = 3;
            // 
            // panelTarget
            // 
            this.panelTarget.Controls.Add(this.panelGridTarget);
            this.panelTarget.Controls.Add(this.panel2);
            this.panelTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTarget.Location = new System.Drawing.Point(0, 227);
            this.panelTarget.Name = "panelTarget";
            this.panelTarget.Size = new System.Drawing.Size(525, 210);
            this.panelTarget.TabIndex = 2;
            // 
            // panelGridTarget
            // 
            this.panelGridTarget.Controls.Add(this.gridTarget);
            this.panelGridTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridTarget.Location = new System.Drawing.Point(0, 18);
            this.panelGridTarget.Name = "panelGridTarget";
            this.panelGridTarget.Size = new System.Drawing.Size(525, 192);
            this.panelGridTarget.TabIndex = 3;
            // 
            // gridTarget
            // 
            this.gridTarget.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this.gridTarget.DataSource = this.ds.tbProd;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.gridTarget.DesignTimeLayout = gridEXLayout1;
            this.gridTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTarget.GridLineColor = System.Drawing.SystemColors.Control;
            this.gridTarget.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.gridTarget.GroupByBoxVisible = false;
            this.gridTarget.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.gridTarget.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.gridTarget.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridTarget.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.AllColumns;
            this.gridTarget.Location = new System.Drawing.Point(0, 0);
            this.gridTarget.Name = "gridTarget";
            this.gridTarget.RecordNavigator = true;
            this.gridTarget.RecordNavigatorText = "Запись:|из";
            this.gridTarget.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.gridTarget.Size = new System.Drawing.Size(525, 192);
            this.gridTarget.TabIndex = 0;
            this.gridTarget.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridTarget_KeyUp);
            // 
            // ds
            // 
            this.ds.DataSetName = "dsExportRawMaterials";
            this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(525, 18);
            this.panel2.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(525, 18);
            this.label2.TabIndex = 0;
            this.label2.Text = "Справочник сырья и материалов";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 224);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(525, 3);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panelSource
            // 
            this.panelSource.Controls.Add(this.panelGridSource);
            this.panelSource.Controls.Add(this.panel1);
            this.panelSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSource.Location = new System.Drawing.Point(0, 0);
            this.panelSource.Name = "panelSource";
            this.panelSource.Size = new System.Drawing.Size(525, 224);
            this.panelSource.TabIndex = 0;
            // 
            // panelGridSource
            // 
            this.panelGridSource.Controls.Add(this.grid);
            this.panelGridSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGridSource.Location = new System.Drawing.Point(0, 18);
            this.panelGridSource.Name = "panelGridSource";
            this.panelGridSource.Size = new System.Drawing.Size(525, 206);
            this.panelGridSource.TabIndex = 1;
            // 
            // grid
            // 
            this.grid.DataSource = this.ds.SprTovar;
            gridEXLayout2.LayoutString = resources.GetString("gridEXLayout2.LayoutString");
            this.grid.DesignTimeLayout = gridEXLayout2;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.GridLineColor = System.Drawing.SystemColors.Control;
            this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this.grid.GroupByBoxVisible = false;
            this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.grid.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.AllColumns;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RecordNavigator = true;
            this.grid.RecordNavigatorText = "Запись:|из";
            this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grid.Size = new System.Drawing.Size(525, 206);
            this.grid.TabIndex = 1;
            this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(525, 18);
            this.panel1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(525, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Справочник товаров";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // daSprTovar
            // 
            this.daSprTovar.DeleteCommand = this.sqlDeleteCommand1;
            this.daSprTovar.InsertCommand = this.sqlInsertCommand1;
            this.daSprTovar.SelectCommand = this.sqlSelectCommand1;
            this.daSprTovar.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = resources.GetString("sqlSelectCommand1.CommandText");
            this.sqlSelectCommand1.Connection = this.Connection;
            // 
            // daProduction
            // 
            this.daProduction.DeleteCommand = this.sqlCommand1;
            this.daProduction.InsertCommand = this.sqlCommand2;
            this.daProduction.SelectCommand = this.sqlSelectCommand2;
            this.daProduction.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "tbProd", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("PNT", "PNT"),
            new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
            new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
            new System.Data.Common.DataColumnMapping("KodVid", "KodVid"),
            new System.Data.Common.DataColumnMapping("KodR1", "KodR1"),
            new System.Data.Common.DataColumnMapping("KodR2", "KodR2"),
            new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
            new System.Data.Common.DataColumnMapping("NameT", "NameT"),
            new System.Data.Common.DataColumnMapping("CenO", "CenO"),
            new System.Data.Common.DataColumnMapping("EdIz", "EdIz"),
            new System.Data.Common.DataColumnMapping("NameSort", "NameSort"),
            new System.Data.Common.DataColumnMapping("NamePriznNac", "NamePriznNac")})});
            // 
            // sqlCommand1
            // 
            this.sqlCommand1.CommandText = "DELETE FROM tbSyrie WHERE (PNT = @Original_PNT) AND (IdEnterprise = @Original_IdEn" +
                "terprise)";
            this.sqlCommand1.Connection = this.Connection;
            this.sqlCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "PNT", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlCommand2
            // 
            this.sqlCommand2.CommandText = resources.GetString("sqlCommand2.CommandText");
            this.sqlCommand2.Connection = this.Connection;
            this.sqlCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"),
            new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise")});
            // 
            // sqlSelectCommand2
            // 
            this.sqlSelectCommand2.CommandText = resources.GetString("sqlSelectCommand2.CommandText");
            this.sqlSelectCommand2.Connection = this.Connection;
            // 
            // cmdAllowDelete
            // 
            this.cmdAllowDelete.CommandText = resources.GetString("cmdAllowDelete.CommandText");
            this.cmdAllowDelete.Connection = this.Connection;
            this.cmdAllowDelete.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int),
            new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int)});
            // 
            // ExportRawMaterialsForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(768, 437);
            this.Controls.Add(this.panelGrids);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.navBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportRawMaterialsForm";
            this.Text = "Формирование справочника сырья и материалов";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ExportRawMaterialsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer1.PerformLayout();
            this.navBarGroupControlContainer2.ResumeLayout(false);
            this.panelGrids.ResumeLayout(false);
            this.panelTarget.ResumeLayout(false);
            this.panelGridTarget.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTarget)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelSource.ResumeLayout(false);
            this.panelGridSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        #region EventHandlers

        #region main events
        /// <summary>
        /// The filters are written into CommandText itself, so they must be appended before the two
        /// Fill calls below.
        /// </summary>
        private void ExportRawMaterialsForm_Load(object sender, System.EventArgs e)
        {
            int IdEnterprise = _Common.IdEnterprise;
                        
            // Comes back empty when the file or the enterprise section is missing; no group filter
            // is then added and every group is loaded.
            ArrayList Groups = GetGroups("Syrie.xml");
            
            cmdAllowDelete.Parameters["@IdEnterprise"].Value = IdEnterprise;

            // Limits target rows to the current enterprise; the group fragment below is appended
            // after this WHERE.
            daProduction.SelectCommand.CommandText += " WHERE (tp.IdEnterprise = " + IdEnterprise.ToString() + ")";

            if (Groups.Count != 0)
            {
                string strGroup = " AND (";
                for (int i = 0; i < Groups.Count; i++)
	            {
		            // Each value goes through Convert.ToInt32, so only numbers reach the SQL text;
		            // non-numeric text throws FormatException, which Load does not catch.
		            strGroup += string.Format("st.KodGr = {0} OR ", Convert.ToInt32(Groups[i])); 
	            }
                // For groups 3 and 7, strGroup is " AND (st.KodGr = 3 OR st.KodGr = 7 OR ";
                // Remove(Length-4, 3) drops the last " OR" and keeps a trailing space, giving "
                // AND (st.KodGr = 3 OR st.KodGr = 7 )". Because it starts with AND, it extends a
                // condition already in the select text.
                daSprTovar.SelectCommand.CommandText += strGroup.Remove(strGroup.Length - 4, 3) + ")";
                daProduction.SelectCommand.CommandText += strGroup.Remove(strGroup.Length - 4, 3) + ")";
            }
                
            daSprTovar.Fill(ds.SprTovar);
            daProduction.Fill(ds.tbProd);

            // Both grids are sorted by NameT, then by CenO, and put on their first record.
            grid.RootTable.SortKeys.Clear();
            grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["NameT"]));
            grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["CenO"]));
            grid.MoveFirst();

            gridTarget.RootTable.SortKeys.Clear();
            gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["NameT"]));
            gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["CenO"]));
            gridTarget.MoveFirst();

        }
        #endregion
        /// <summary>
        /// Reads group codes from the root element's child named "_" plus IdEnterprise (for example
        /// "_12"), taking each of that child's nodes' NamespaceURI as one code.
        /// </summary>
        private ArrayList GetGroups(string XmlFileName)
        {
            System.Xml.XmlDocument Xml = new System.Xml.XmlDocument();
            ArrayList BufString = new ArrayList();
            
            try
            {
                Xml.Load(XmlFileName);
                System.Xml.XmlNode XmlEnterprise = Xml.DocumentElement;
                // SelectSingleNode returns null when there is no such child; the loop then throws,
                // and control goes to the catch.
                XmlEnterprise = XmlEnterprise.SelectSingleNode("_" + _Common.IdEnterprise.ToString());
                
                for (int i = 0; i < XmlEnterprise.ChildNodes.Count; i++)
                {
                    System.Xml.XmlNode XmlGroup = XmlEnterprise.ChildNodes[i];
                    BufString.Add(XmlGroup.NamespaceURI); 
                }
            }
            catch
            {
                // Any failure shows this notice and returns what was collected so far, possibly
                // nothing; the caller then continues without a group filter.
                MessageBox.Show(this, "Для продолжения корректной работы необходимо произвести настройку групп.",
                    "АРМ Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return BufString;       
        }
        /// <summary>
        /// Rebuilds a node's children from SQL chosen by its depth; the codes of the node and its
        /// ancestors are read back from their Tags as ints.
        /// </summary>
        private void FillTreeNode(TreeNode node)
        {
            bool HasChilds = true;
            string sel = "";
            // Clearing first makes each expand reload the children instead of appending
            // duplicates.
            node.Nodes.Clear();
            switch (_support.GetNodeLevel(node))
            {
                case 0://Groups
                    // Level 0 is the root; GetGroupCondition supplies either a WHERE on KodGr or
                    // nothing.
                    sel = "SELECT KodGr, NameGr FROM MainDatabase.dbo.SprGrup" + this.GetGroupCondition("Syrie.xml") + " ORDER BY NameGr";
                    break;
                case 1://PGroups
                    sel = string.Format("SELECT KodPGr, NamePGr FROM MainDatabase.dbo.SprPGrup WHERE KodGr = {0}", (int)node.Tag)
                        + " ORDER BY NamePGr";
                    break;
                case 2://Vid
                    sel = string.Format("SELECT KodVid, NameVid FROM MainDatabase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1}",
                        (int)node.Parent.Tag, (int)node.Tag) + " ORDER BY NameVid";
                    break;
                case 3://NameT
                    // The children of a level-3 node are the distinct names of items already in
                    // tbProd for that kind; the constant 0 fills the first column, and HasChilds
                    // false marks these nodes as leaves.
                    sel = string.Format("SELECT DISTINCT 0, NameT FROM MainDatabase.dbo.SprTovar t " +
                        " JOIN dbo.tbProd p ON t.PNT = p.PNT WHERE KodGr = {0} AND KodPGr = {1} AND KodVid = {2}",
                        (int)node.Parent.Parent.Tag, (int)node.Parent.Tag, (int)node.Tag) + " ORDER BY t.NameT";
                    HasChilds = false;
                    break;
            }
            //fill selected node with data from sel string
            this.Cursor = Cursors.WaitCursor;
            // Hands the query, the node and the leaf flag to _support.SqlFillTreeNode over the
            // shared connection.
            _support.SqlFillTreeNode(Connection, sel, node, HasChilds);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds the group filter for the tree. For codes 3 and 7 it gives " WHERE KodGr = 3 OR
        /// KodGr = 7 " once Remove(Length-4, 3) strips the last " OR".
        /// </summary>
        private string GetGroupCondition(string XmlFileName)
        {
            System.Xml.XmlDocument Xml = new System.Xml.XmlDocument();
            string str = "";
            
            try
            {
                Xml.Load(XmlFileName);
                System.Xml.XmlNode XmlEnterprise = Xml.DocumentElement;
                XmlEnterprise = XmlEnterprise.SelectSingleNode("_" + _Common.IdEnterprise.ToString());
                str = " WHERE ";
                for (int i = 0; i < XmlEnterprise.ChildNodes.Count; i++)
                {
                    System.Xml.XmlNode XmlGroup = XmlEnterprise.ChildNodes[i];
                    str += "KodGr = " + Convert.ToInt32(XmlGroup.NamespaceURI) + " OR "; 

                }
                str = str.Remove(str.Length - 4, 3);
            }
            catch
            {
                // Any failure, including a missing file or enterprise section, returns an empty
                // string so the full group list is queried, and tells the user so.
                str = "";
                _MessageBox.MessageError("Будет загружено полное дерево групп.\t\nДля продолжения корректной работы рекомендуется произвести настройку групп.");
            }
            return str;
        }

        /// <summary>
        /// Returns the kind name for the selected node: its own text at level 3, its parent's text
        /// at level 4, and an empty string at any other level.
        /// </summary>
        public string GetVidName()
        {
            TreeNode node = this.treeView.SelectedNode;
            string VidName = "";
            switch (_support.GetNodeLevel(node))
            {
                case 3://NameT
                    VidName = node.Text;
                    break;
                case 4://UcNames
                    VidName = node.Parent.Text;
                    break;
            }
            return VidName;
        }

        /// <summary>
        /// Runs before the selection changes. It saves each grid's current PNT, filters both tables
        /// to the newly selected node, then tries to put each grid back on its saved row.
        /// </summary>
        private void treeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            
            int Level = _support.GetNodeLevel(e.Node);
            
            int PNT;
            // -1 marks an empty grid, so the restore step below just moves to the first record.
            if (grid.RecordCount > 0)
                PNT = Convert.ToInt32(grid.GetValue("PNT"));
            else 
                PNT = -1;

            int PNTTarget;
            if (gridTarget.RecordCount > 0)
                PNTTarget = Convert.ToInt32(gridTarget.GetValue("PNT"));
            else
                PNTTarget = -1;

            string S;
            switch (Level)
            {
                case 0:
                    // The chained assignment gives both DefaultViews the same filter text, which
                    // keeps the source and target grids in step; level 0 clears the filter.
                    ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = S = "";
                    break;
                case 1:
                    ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = S = "KodGr = " + (int)e.Node.Tag;
                    break;
                case 2:
                    ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = S = "KodGr = " +
                        (int)e.Node.Parent.Tag + " AND KodPGr = " + (int)e.Node.Tag;
                    break;
                case 3:
                    ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = S = "KodGr = " +
                         (int)e.Node.Parent.Parent.Tag + " AND KodPGr = " + (int)e.Node.Parent.Tag + " AND KodVid = " + (int)e.Node.Tag;
                    break;
                // A level-4 node is a goods name under a Vid node, and its text must match the whole
                // of NameT.
                case 4:
                    // Quotes are doubled for DataView expression syntax: node text "Bar 'X' "
                    // becomes TRIM(NameT) = 'Bar ''X'''.
                    ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = S = "KodGr = " +
                         (int)e.Node.Parent.Parent.Parent.Tag + " AND KodPGr = " + (int)e.Node.Parent.Parent.Tag + " AND KodVid = " +
                        (int)e.Node.Parent.Tag + " AND TRIM(NameT) = '" + e.Node.Text.Trim().Replace("'", "''") + "'";
                    break;
            }           
          
            // The loop does not stop at the first match. If the saved PNT is no longer in the
            // filtered view, the grid keeps the position the filter left it on.
            if (PNT > 0)
            {
                for (int i = 0; i < grid.RecordCount; i++)
                {
                    if (Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value) == PNT)
                    {
                        grid.MoveTo(i);
                    }
                }   
            }
            else
                grid.MoveFirst();

            if (PNTTarget > 0)
            {
                for (int i = 0; i < gridTarget.RecordCount; i++)
                {
                    if (Convert.ToInt32(gridTarget.GetRow(i).Cells["PNT"].Value) == PNTTarget)
                    {
                        gridTarget.MoveTo(i);
                    }
                }
            }
            else
                gridTarget.MoveFirst();
        }

        /// <summary>
        /// Every expand reloads children through FillTreeNode; FindInTree depends on this when it
        /// calls Expand to get the next level.
        /// </summary>
        private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            FillTreeNode(e.Node);
            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// Sets the Groups container to the form height minus 164 when Actions is collapsed, or
        /// minus 234 when it is expanded; a 700 px form gives 536 or 466.
        /// </summary>
        private void ContainerGroup_CalcGroupClientHeight(object sender, DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventArgs e)
        {
            if (((DevExpress.XtraNavBar.NavBarGroupEventArgs)e).Group.Name == "ContainerGroup")
            {
                if (ActionsGroup.Expanded == false)
                    e.Height = this.Height - 164;
                else
                    e.Height = this.Height - 234;
            }
        }

        /// <summary>
        /// Finds the current source row in the tree. It matches Tags against KodGr, KodPGr and
        /// KodVid, then node text against the trimmed NameT, expanding each matched node so its
        /// children are loaded.
        /// </summary>
        private void FindInTree()
        {
            if (grid.RecordCount == 0)
                return;
            
            bool BufBool = false;
            TreeNode TN;
            TN = treeView.SelectedNode;

            // These are read before any selection change, because each SelectedNode assignment
            // below fires treeView_BeforeSelect and refilters the grid.
            int PNT = Convert.ToInt32(grid.GetValue("PNT"));
            int KodGr = Convert.ToInt32(grid.GetValue("KodGr"));
            int KodPGr = Convert.ToInt32(grid.GetValue("KodPGr"));
            int KodVid = Convert.ToInt32(grid.GetValue("KodVid"));
            int KodR1 = Convert.ToInt32(grid.GetValue("KodR1"));
            int KodR2 = Convert.ToInt32(grid.GetValue("KodR2"));
            string NameT = Convert.ToString(grid.GetValue("NameT")).Trim();

            treeView.Nodes[0].Expand();
            TreeNode TNGr = treeView.Nodes[0];
            int BufI = TNGr.GetNodeCount(false);
            //Search Gr
            for (int i = 0; i < BufI; i++)
            {
                if ((int)TNGr.Nodes[i].Tag == KodGr)
                {
                    treeView.SelectedNode = TNGr.Nodes[i];
                    treeView.SelectedNode.Expand();
                    TreeNode TNPGr = TNGr.Nodes[i];
                    int PGrCount = TNPGr.GetNodeCount(false);
                    if (PGrCount > 0)
                    {
                        //Search PGr
                        for (int i1 = 0; i1 < PGrCount; i1++)
                        {
                            if ((int)TNPGr.Nodes[i1].Tag == KodPGr)
                            {
                                treeView.SelectedNode = TNPGr.Nodes[i1];
                                treeView.SelectedNode.Expand();
                                TreeNode TNVid = TNPGr.Nodes[i1];
                                int VidCount = TNVid.GetNodeCount(false);
                                if (VidCount > 0)
                                {
                                    //Search Vid
                                    for (int i2 = 0; i2 < VidCount; i2++)
                                    {
                                        if ((int)TNVid.Nodes[i2].Tag == KodVid)
                                        {
                                            treeView.SelectedNode = TNVid.Nodes[i2];
                                            treeView.SelectedNode.Expand();
                                            TreeNode TNR1 = TNVid.Nodes[i2];
                                            int R1Count = TNR1.GetNodeCount(true);
                                            if (R1Count > 0)
                                            {
                                                //Search NameT
                                                for (int i3 = 0; i3 < R1Count; i3++)
                                                {
                                                    // Exact, case-sensitive comparison: the node text
                                                    // must equal the trimmed NameT.
                                                    if (TNR1.Nodes[i3].Text == NameT)
                                                    {
                                                        treeView.SelectedNode = TNR1.Nodes[i3];
                                                        BufBool = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (BufBool)
                                            break;
                                    }
                                }
                            }
                            if (BufBool)
                                break;
                        }
                    }
                }
                // BufBool leaves every loop once the name is found; if some level has no match,
                // the deepest node matched so far stays selected.
                if (BufBool)
                    break;
            }
           
            treeView.Focus();

            // The tree selection has refiltered the grid, so the saved PNT is looked up again and
            // made current; if it was filtered out, the position is left as is.
            for (int BufInt = 0; BufInt < grid.RecordCount; BufInt++)
            {

                if (Convert.ToInt32(grid.GetRow(BufInt).Cells["PNT"].Value) == PNT)
                {
                    grid.MoveTo(BufInt);
                    break;
                }
            }

        }

        private void FindInTreeItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            FindInTree();
        }

        /// <summary>
        /// Writes through daProduction only when tbProd has pending changes, then reapplies the
        /// sort keys to gridTarget.
        /// </summary>
        private void ApplyChanges()
        {
            System.Data.DataTable dt = ds.tbProd.GetChanges();
            if ((dt != null) && (dt.Rows.Count > 0))
            {
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    daProduction.Update(ds.tbProd);
                    gridTarget.RootTable.SortKeys.Clear();
                    gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["NameT"]));
                    gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["CenO"]));
                }
                catch (Exception e)
                {
                    // On failure the exception text is shown; rows the adapter had not written
                    // stay pending and are sent again on the next call.
                    MessageBox.Show("Ошибка записи данных tbSyrie:\n\r" + e.Message + "\n\r\nСтрока с ошибкой выделена красным.",
                        "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                }
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies into tbProd every checked source row, or the current row when none are checked;
        /// PNTs already in tbProd are skipped.
        /// </summary>
        private void AddItems()
        {
            bool ProdExists = false;
            int NomPrep;
            int PNTToSelect = 0;
            int IdEnterprise = _Common.IdEnterprise;

            Janus.Windows.GridEX.GridEXRow[] gr = grid.GetCheckedRows();

            if (gr.Length > 0)
            {
                foreach (Janus.Windows.GridEX.GridEXRow gr_ in gr)
                {
                    DataRowView gDR = (DataRowView)gr_.DataRow;
                    NomPrep = Convert.ToInt32(gDR["PNT"]);
                    ProdExists = false;

                    // Scans tbProd.Rows rather than the filtered view, so a duplicate is caught
                    // even when the tree filter hides it.
                    for (int i = 0; i < ds.tbProd.Rows.Count; i++)
                    {
                        if (Convert.ToInt32(ds.tbProd.Rows[i]["PNT"]) == NomPrep)
                        {
                            ProdExists = true;
                            break;
                        }
                    }

                    if (!ProdExists)
                    {
                        // Each code goes through Convert.ToByte, so it must lie in 0–255 or
                        // OverflowException is thrown; IdEnterprise comes from _Common, not from
                        // the source row.
                        ds.tbProd.AddtbProdRow
                            (
                            NomPrep,
                            Convert.ToByte(gDR["KodGr"]),
                            Convert.ToByte(gDR["KodPGr"]),
                            Convert.ToByte(gDR["KodVid"]),
                            Convert.ToByte(gDR["KodR1"]),
                            Convert.ToByte(gDR["KodR2"]),
                            IdEnterprise,
                            Convert.ToString(gDR["NameT"]),
                            Convert.ToDecimal(gDR["CenO"]),
                            Convert.ToString(gDR["EdIz"]),
                            Convert.ToString(gDR["NameSort"]),
                            Convert.ToString(gDR["NamePriznSyria"])
                            );
                        // Keeps the last added PNT; 0 means nothing new was added. A new row has
                        // the same codes and name as its source row, so it passes the filter the
                        // tree gave both tables.
                        PNTToSelect = NomPrep;
                    }
                }
            }
            else
            {
                if (grid.RecordCount > 0)
                {
                    DataRowView gDR = (DataRowView)grid.GetRow().DataRow;
                    NomPrep = Convert.ToInt32(gDR["PNT"]);
                    ProdExists = false;

                    for (int i = 0; i < ds.tbProd.Rows.Count; i++)
                    {
                        if (Convert.ToInt32(ds.tbProd.Rows[i]["PNT"]) == NomPrep)
                        {
                            ProdExists = true;
                            break;
                        }
                    }

                    if (!ProdExists)
                    {
                        ds.tbProd.AddtbProdRow
                            (
                            NomPrep,
                            Convert.ToByte(gDR["KodGr"]),
                            Convert.ToByte(gDR["KodPGr"]),
                            Convert.ToByte(gDR["KodVid"]),
                            Convert.ToByte(gDR["KodR1"]),
                            Convert.ToByte(gDR["KodR2"]),
                            IdEnterprise,
                            Convert.ToString(gDR["NameT"]),
                            Convert.ToDecimal(gDR["CenO"]),
                            Convert.ToString(gDR["EdIz"]),
                            Convert.ToString(gDR["NameSort"]),
                            Convert.ToString(gDR["NamePriznSyria"])
                            );
                        PNTToSelect = NomPrep;
                    }
                }
            }
            // Rows are written at once; there is no separate save step.
            ApplyChanges();
            // Nothing was added, so there is no row to move the target grid to.
            if (PNTToSelect == 0)
            return;
            for (int i = 0; i < gridTarget.RecordCount; i++)
            {
                if (Convert.ToInt32(gridTarget.GetRow(i).Cells["PNT"].Value) == PNTToSelect)
                {
                    gridTarget.MoveTo(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes the current target row after the user confirms, and only if cmdAllowDelete
        /// returns 0 for its PNT.
        /// </summary>
        private void DeleteItem()
        {
            int BufInt = 0;
            string MsgStr;

            if (gridTarget.RecordCount == 0)
                return;

            if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            
            if (_support.CheckAndOpenConnection(Connection) == true)
            {
                cmdAllowDelete.Parameters["@PNT"].Value = Convert.ToInt32(gridTarget.GetValue("PNT"));
                // The connection is open only for this scalar; the adapters open and close the
                // connection on their own during Fill and Update.
                BufInt = Convert.ToInt32(cmdAllowDelete.ExecuteScalar());
                Connection.Close();
            }

            if (BufInt == 0)
            {
                // gridTarget normally disallows deletion; it is enabled only around this call so
                // rows are removed only through this checked path, and ApplyChanges then sends the
                // delete.
                this.gridTarget.AllowDelete = InheritableBoolean.True;
                gridTarget.Delete();
                ApplyChanges();
                this.gridTarget.AllowDelete = InheritableBoolean.False;
            }
            else
            {
                MsgStr = "";
                // Mask 3 (bits 1 and 2) and bit 4 each add a phrase: a result of 5 adds both,
                // while 4 adds only the second, which then starts with a comma.
                if ((BufInt & 3) > 0) MsgStr = " в документах производства";
                if ((BufInt & 4) > 0) MsgStr += ", в справочнике замен";
                MsgStr += ".";

                MessageBox.Show(this, "Удаление невозможно. Сырье используется" + MsgStr,
                               "АРМ 'Калькуляция'", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            gridTarget.Focus();
        }

        private void AddTargetItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AddItems();
        }

        private void DeleteTargetItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            DeleteItem();
        }

        private void gridTarget_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Only Ctrl+Delete deletes; a plain Delete is marked handled and does nothing.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    e.Handled = true;
                    if ((e.Control && DeleteTargetItem.Enabled))
                        DeleteItem();
                    break;
            }
        }

        private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            switch (e.KeyCode)
            {
                // F5 adds the same rows that the Add link would add.
                case Keys.F5:
                    e.Handled = true;
                    if (AddTargetItem.Enabled)
                        AddItems();
                    break;
            }
        }

        /// <summary>
        /// Searches upward, starting from the row above the current one, for a substring in the
        /// current column's text (NameT when no column is current). Case is folded with ToUpper
        /// unless CaseSensitive; blank text returns silently.
        /// </summary>
        private void FindPrior(string Str, bool CaseSensitive)
        {
            string S = "";
            string buf_Str;

            if (grid.CurrentColumn == null)
                grid.CurrentColumn = grid.RootTable.Columns["NameT"];

            if (CaseSensitive)
                buf_Str = Str.Trim();
            else
                buf_Str = Str.Trim().ToUpper();
            if (buf_Str.Length == 0)
                return;

            // Row 0 or an empty grid leaves nothing above to search, so only the end notice is
            // shown.
            if (grid.RecordCount == 0 || grid.Row == 0)
            {
                MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int i = grid.Row - 1;
            while (i >= 0)
            {
                S = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
                if (!CaseSensitive)
                    S = S.ToUpper();

                if (S.IndexOf(buf_Str) >= 0)
                {
                    grid.MoveTo(i);
                    return;
                }
                i--;
            }
            MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Works like FindPrior, but downward: from row 4 it checks rows 5, 6 and on, and stops at
        /// the first one containing the text.
        /// </summary>
        private void FindNext(string Str, bool CaseSensitive)
        {
            string S = "";
            string buf_Str;

            if (grid.CurrentColumn == null)
                grid.CurrentColumn = grid.RootTable.Columns["NameT"];

            if (CaseSensitive)
                buf_Str = Str.Trim();
            else
                buf_Str = Str.Trim().ToUpper();
            if (buf_Str.Length == 0)
                return;

            // On the last row there is nothing below, so only the end notice is shown.
            if (grid.RecordCount == 0 || grid.Row == grid.RecordCount - 1)
            {
                MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            int i = grid.Row + 1;
            while (i < grid.RowCount)
            {
                S = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
                if (!CaseSensitive)
                    S = S.ToUpper();

                if (S.IndexOf(buf_Str) >= 0)
                {
                    grid.MoveTo(i);
                    return;
                }
                i++;
            }
            MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void btnFindPrior_Click(object sender, System.EventArgs e)
        {
            FindPrior(tbFind.Text, false);
        }

        private void btnFindNext_Click(object sender, System.EventArgs e)
        {
            FindNext(tbFind.Text, false);
        }

        private void tbFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter searches forward, then gives focus to the grid so the user can carry on from
            // the found row.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                FindNext(tbFind.Text, false);
                grid.Focus();
            }
        }
        #endregion     
    }
}
