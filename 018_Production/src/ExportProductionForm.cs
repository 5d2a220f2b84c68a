/*
 * Builds a finished-products list for the current enterprise from a goods catalogue. The upper
 * grid shows SprTovar goods whose PriznSyria is null, optionally limited to the groups listed in
 * Produce.xml. The lower grid shows that enterprise's tbProd rows. The left tree loads group,
 * subgroup, kind and product-name levels each time a node expands, and selecting a node applies
 * one filter to both tables. Adding copies checked or current goods into tbProd, and deleting
 * removes the current target row; both write to the database at once through daProduction. Load
 * must run first, because it finishes both select texts and fills the tables that the tree, search
 * and edit handlers read.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using System.Configuration;
using System.Xml;
using DevExpress.XtraNavBar;
using IXTEREN.WareHouse.Common;

namespace Production
{
	public class ExportProductionForm : System.Windows.Forms.Form
	{
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
		private DevExpress.XtraNavBar.NavBarGroup ContainerGroup;
		private DevExpress.XtraNavBar.NavBarGroup FindGroup;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer2;
		private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraNavBar.NavBarItem AddTargetItem;
		private DevExpress.XtraNavBar.NavBarItem DeleteTargetItem;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panelGrids;
		private System.Windows.Forms.Panel panelSource;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelTarget;
		private Janus.Windows.GridEX.GridEX gridTarget;
		private DevExpress.XtraNavBar.NavBarItem FindInTreeItem;
		/// <summary>
		/// Every adapter command and the tree queries share this connection; its string comes from
		/// the "Connection.ConnectionString" application setting.
		/// </summary>
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        /// <summary>
        /// Only its select command is used here: it fills ds.SprTovar for the upper grid, and Load
        /// appends the group restriction to its text.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter daSprTovar;

		/// <summary>
		/// Holds both tables: grid is bound to SprTovar and gridTarget to tbProd, so row filters
		/// set on these tables drive what the grids show.
		/// </summary>
		private dsExport ds;
		private Janus.Windows.GridEX.GridEX grid;
		/// <summary>
		/// Reads tbProd joined to the goods catalogue for display columns. Its insert stores only
		/// PNT and IdEnterprise, then selects the joined row back. Its delete matches on the
		/// original PNT and IdEnterprise values.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter daProduction;
		private System.Data.SqlClient.SqlCommand sqlCommand1;
		private System.Data.SqlClient.SqlCommand sqlCommand2;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnFindPrior;
		private System.Windows.Forms.TextBox tbFind;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelGridTarget;
		private System.Windows.Forms.Panel panelGridSource;


		#region Конструктор и Dispose

		public ExportProductionForm() { InitializeComponent(); }

		protected override void Dispose( bool disposing )
		{
			if (disposing) {if (components != null)	{components.Dispose();}}
            base.Dispose(disposing);
		}
		#endregion

		private System.ComponentModel.IContainer components;

		#region Веб-форма Конструктора решетки

		/// <summary>
		/// Требуемый метод для поддержки конструктора, не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExportProductionForm));
			Janus.Windows.GridEX.GridEXLayout gridTarget_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.AddTargetItem = new DevExpress.XtraNavBar.NavBarItem();
			this.DeleteTargetItem = new DevExpress.XtraNavBar.NavBarItem();
			this.FindInTreeItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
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
			this.ds = new dsExport();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelSource = new System.Windows.Forms.Panel();
			this.panelGridSource = new System.Windows.Forms.Panel();
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daSprTovar = new System.Data.SqlClient.SqlDataAdapter();
			this.daProduction = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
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
			this.navBar.TabIndex = 0;
			this.navBar.Text = "navBarControl1";
			this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
			// 
			// ActionsGroup
			// 
			this.ActionsGroup.Caption = "Действия";
			this.ActionsGroup.Expanded = true;
			this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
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
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Silver;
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
			this.tbFind.Text = "";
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
			this.treeView.ImageList = this.imageList;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				 new System.Windows.Forms.TreeNode("Продукция", 0, 1, new System.Windows.Forms.TreeNode[] {
																																											  new System.Windows.Forms.TreeNode("Node1", 0, 1)})});
			this.treeView.SelectedImageIndex = 1;
			this.treeView.Size = new System.Drawing.Size(218, 229);
			this.treeView.TabIndex = 1;
			this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
			this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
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
			this.splitter.TabIndex = 1;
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
			this.panelGrids.Size = new System.Drawing.Size(485, 437);
			this.panelGrids.TabIndex = 2;
			// 
			// panelTarget
			// 
			this.panelTarget.Controls.Add(this.panelGridTarget);
			this.panelTarget.Controls.Add(this.panel2);
			this.panelTarget.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTarget.Location = new System.Drawing.Point(0, 227);
			this.panelTarget.Name = "panelTarget";
			this.panelTarget.Size = new System.Drawing.Size(485, 210);
			this.panelTarget.TabIndex = 2;
			// 
			// panelGridTarget
			// 
			this.panelGridTarget.Controls.Add(this.gridTarget);
			this.panelGridTarget.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGridTarget.Location = new System.Drawing.Point(0, 18);
			this.panelGridTarget.Name = "panelGridTarget";
			this.panelGridTarget.Size = new System.Drawing.Size(485, 192);
			this.panelGridTarget.TabIndex = 3;
			// 
			// gridTarget
			// 
			this.gridTarget.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			gridTarget_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Caption>tbProd</Caption><Columns Collection=""true""><Column0 ID=""NameT""><Caption>Наименование</Caption><DataMember>NameT</DataMember><EditType>NoEdit</EditType><Key>NameT</Key><Position>0</Position><Width>324</Width></Column0><Column1 ID=""NameSort""><Caption>Сорт</Caption><DataMember>NameSort</DataMember><EditType>NoEdit</EditType><Key>NameSort</Key><Position>1</Position><TextAlignment>Center</TextAlignment><Width>47</Width></Column1><Column2 ID=""EdIz""><Caption>Ед.из.</Caption><DataMember>EdIz</DataMember><EditType>NoEdit</EditType><Key>EdIz</Key><Position>2</Position><TextAlignment>Center</TextAlignment><Width>47</Width></Column2><Column3 ID=""CenO""><Caption>Цена</Caption><DataMember>CenO</DataMember><EditType>NoEdit</EditType><Key>CenO</Key><Position>3</Position><TextAlignment>Far</TextAlignment><Width>98</Width></Column3><Column4 ID=""NamePriznNac""><Caption>Признак наценки</Caption><DataMember>NamePriznNac</DataMember><EditType>NoEdit</EditType><Key>NamePriznNac</Key><Position>4</Position><Width>114</Width></Column4><Column5 ID=""PNT""><Caption>PNT</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>PNT</DataMember><Key>PNT</Key><Position>5</Position><Visible>False</Visible></Column5><Column6 ID=""KodGr""><Caption>KodGr</Caption><DataMember>KodGr</DataMember><Key>KodGr</Key><Position>6</Position><Visible>False</Visible></Column6><Column7 ID=""KodPGr""><Caption>KodPGr</Caption><DataMember>KodPGr</DataMember><Key>KodPGr</Key><Position>7</Position><Visible>False</Visible></Column7><Column8 ID=""KodVid""><Caption>KodVid</Caption><DataMember>KodVid</DataMember><Key>KodVid</Key><Position>8</Position><Visible>False</Visible></Column8><Column9 ID=""KodR1""><Caption>KodR1</Caption><DataMember>KodR1</DataMember><Key>KodR1</Key><Position>9</Position><Visible>False</Visible></Column9><Column10 ID=""KodR2""><Caption>KodR2</Caption><DataMember>KodR2</DataMember><Key>KodR2</Key><Position>10</Position><Visible>False</Visible></Column10><Column11 ID=""IdEnterprise""><Caption>IdEnterprise</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdEnterprise</DataMember><Key>IdEnterprise</Key><Position>11</Position><Visible>False</Visible></Column11></Columns><GroupCondition ID="""" /><Key>tbProd</Key><RowHeaderWidth>16</RowHeaderWidth><RowHeight>18</RowHeight><HeaderFormatStyle><FontBold>True</FontBold><TextAlignment>Center</TextAlignment></HeaderFormatStyle></RootTable></GridEXLayoutData>";
			this.gridTarget.DesignTimeLayout = gridTarget_DesignTimeLayout;
			this.gridTarget.DataSource = this.ds.tbProd;
			this.gridTarget.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridTarget.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.gridTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.gridTarget.GridLineColor = System.Drawing.SystemColors.Control;
			this.gridTarget.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Flat3D;
			this.gridTarget.GroupByBoxVisible = false;
			this.gridTarget.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.gridTarget.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.StartsWith;
			this.gridTarget.Location = new System.Drawing.Point(0, 0);
			this.gridTarget.Name = "gridTarget";
			this.gridTarget.RecordNavigator = true;
			this.gridTarget.RecordNavigatorText = "Запись:|из";
			this.gridTarget.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.gridTarget.Size = new System.Drawing.Size(485, 192);
			this.gridTarget.TabIndex = 0;
			this.gridTarget.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridTarget_KeyUp);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsExport";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(485, 18);
			this.panel2.TabIndex = 2;
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(485, 18);
			this.label2.TabIndex = 0;
			this.label2.Text = "Справочник готовой продукции";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 224);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(485, 3);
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
			this.panelSource.Size = new System.Drawing.Size(485, 224);
			this.panelSource.TabIndex = 0;
			// 
			// panelGridSource
			// 
			this.panelGridSource.Controls.Add(this.grid);
			this.panelGridSource.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGridSource.Location = new System.Drawing.Point(0, 18);
			this.panelGridSource.Name = "panelGridSource";
			this.panelGridSource.Size = new System.Drawing.Size(485, 206);
			this.panelGridSource.TabIndex = 2;
			// 
			// grid
			// 
			grid_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Caption>SprTovar</Caption><Columns Collection=""true""><Column0 ID=""Sel""><Key>Sel</Key><Position>0</Position><Width>26</Width><ActAsSelector>True</ActAsSelector></Column0><Column1 ID=""NameT""><Caption>Наименование</Caption><DataMember>NameT</DataMember><EditType>NoEdit</EditType><Key>NameT</Key><Position>1</Position><Width>320</Width></Column1><Column2 ID=""NameSort""><Caption>Сорт</Caption><DataMember>NameSort</DataMember><EditType>NoEdit</EditType><Key>NameSort</Key><Position>2</Position><TextAlignment>Center</TextAlignment><Width>45</Width></Column2><Column3 ID=""EdIz""><Caption>Ед.из.</Caption><DataMember>EdIz</DataMember><EditType>NoEdit</EditType><Key>EdIz</Key><Position>3</Position><TextAlignment>Center</TextAlignment><Width>48</Width></Column3><Column4 ID=""CenO""><Caption>Цена</Caption><DataMember>CenO</DataMember><EditType>NoEdit</EditType><Key>CenO</Key><Position>4</Position><TextAlignment>Far</TextAlignment><Width>88</Width></Column4><Column5 ID=""NamePriznNac""><Caption>Признак наценки</Caption><DataMember>NamePriznNac</DataMember><EditType>NoEdit</EditType><Key>NamePriznNac</Key><Position>5</Position><Width>113</Width></Column5><Column6 ID=""PNT""><Caption>PNT</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>PNT</DataMember><EditType>NoEdit</EditType><Key>PNT</Key><Position>6</Position><Visible>False</Visible></Column6><Column7 ID=""KodGr""><Caption>KodGr</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>KodGr</DataMember><Key>KodGr</Key><Position>7</Position><Visible>False</Visible></Column7><Column8 ID=""KodPGr""><Caption>KodPGr</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>KodPGr</DataMember><Key>KodPGr</Key><Position>8</Position><Visible>False</Visible></Column8><Column9 ID=""KodVid""><Caption>KodVid</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>KodVid</DataMember><Key>KodVid</Key><Position>9</Position><Visible>False</Visible></Column9><Column10 ID=""KodR1""><Caption>KodR1</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>KodR1</DataMember><Key>KodR1</Key><Position>10</Position><Visible>False</Visible></Column10><Column11 ID=""KodR2""><Caption>KodR2</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>KodR2</DataMember><Key>KodR2</Key><Position>11</Position><Visible>False</Visible></Column11><Column12 ID=""EdIzID""><Caption>EdIzID</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>EdIzID</DataMember><Key>EdIzID</Key><Position>12</Position><Visible>False</Visible></Column12><Column13 ID=""IdSort""><Caption>IdSort</Caption><DataMember>IdSort</DataMember><Key>IdSort</Key><Position>13</Position><Visible>False</Visible></Column13></Columns><GroupCondition ID="""" /><Key>SprTovar</Key><RowHeaderWidth>16</RowHeaderWidth><RowHeight>18</RowHeight><HeaderFormatStyle><FontBold>True</FontBold><TextAlignment>Center</TextAlignment></HeaderFormatStyle></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.DataSource = this.ds.SprTovar;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.GridLineColor = System.Drawing.SystemColors.Control;
			this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Flat3D;
			this.grid.GroupByBoxVisible = false;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
			this.grid.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.StartsWith;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.RecordNavigator = true;
			this.grid.RecordNavigatorText = "Запись:|из";
			this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grid.Size = new System.Drawing.Size(485, 206);
			this.grid.TabIndex = 0;
			this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(485, 18);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(485, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Справочник товаров";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = @"SELECT st.PNT, st.KodGr, st.KodPGr, st.KodVid, st.KodR1, st.KodR2, st.NameT, st.EdIzID, st.IdSort, st.CenO, ss.NameSort, ei.EdIz, spn.NamePriznNac FROM MainDataBase.dbo.SprTovar st LEFT OUTER JOIN MainDataBase.dbo.SprEdIz ei ON ei.EdIzID = st.EdIzID LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON ss.IdSort = st.IdSort LEFT OUTER JOIN MainDataBase.dbo.tbPriznNac spn ON spn.IdPriznNac = st.IdPriznNac WHERE (st.PriznSyria IS NULL)";
			this.sqlSelectCommand1.Connection = this.Connection;
			// 
			// daSprTovar
			// 
			this.daSprTovar.DeleteCommand = this.sqlDeleteCommand1;
			this.daSprTovar.InsertCommand = this.sqlInsertCommand1;
			this.daSprTovar.SelectCommand = this.sqlSelectCommand1;
			this.daSprTovar.UpdateCommand = this.sqlUpdateCommand1;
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
			this.sqlCommand1.CommandText = @"DELETE FROM tbProd WHERE (PNT = @Original_PNT) AND (IdEnterprise = @Original_IdEnterprise)";
			this.sqlCommand1.Connection = this.Connection;
			this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null));
			this.sqlCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null));
			// 
			// sqlCommand2
			// 
			this.sqlCommand2.CommandText = @"INSERT INTO tbProd (PNT, IdEnterprise) VALUES (@PNT, @IdEnterprise); SELECT tp.PNT, tp.IdEnterprise, st.NameT, st.CenO, ei.EdIz, ss.NameSort, pn.NamePriznNac FROM tbProd tp LEFT OUTER JOIN MainDataBase.dbo.SprTovar st ON tp.PNT = st.PNT LEFT OUTER JOIN MainDataBase.dbo.SprEdIz ei ON st.EdIzID = ei.EdIzID LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON ss.IdSort = st.IdSort LEFT OUTER JOIN MainDataBase.dbo.tbPriznNac pn ON pn.IdPriznNac = st.IdPriznNac WHERE (tp.PNT = @PNT) AND (tp.IdEnterprise = @IdEnterprise)";
			this.sqlCommand2.Connection = this.Connection;
			this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
			this.sqlCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = @"SELECT tp.PNT, st.KodGr, st.KodPGr, st.KodVid, st.KodR1, st.KodR2, tp.IdEnterprise, st.NameT, st.CenO, ei.EdIz, ss.NameSort, pn.NamePriznNac FROM tbProd tp LEFT OUTER JOIN MainDataBase.dbo.SprTovar st ON tp.PNT = st.PNT LEFT OUTER JOIN MainDataBase.dbo.SprEdIz ei ON st.EdIzID = ei.EdIzID LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON ss.IdSort = st.IdSort LEFT OUTER JOIN MainDataBase.dbo.tbPriznNac pn ON pn.IdPriznNac = st.IdPriznNac";
			this.sqlSelectCommand2.Connection = this.Connection;
			// 
			// ExportProductionForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 437);
			this.Controls.Add(this.panelGrids);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.navBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ExportProductionForm";
			this.Text = "Формирование справочника готовой продукции";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.ExportProductionForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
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
		#region Обработчик GridLoad

		/// <summary>
		/// The select texts are extended here rather than in the designer because the enterprise id
		/// and group list are known only at run time. The enterprise WHERE must be appended before
		/// the group AND clause, or daProduction's text would start its filter with AND.
		/// </summary>
		private void ExportProductionForm_Load(object sender, System.EventArgs e)
		{
            // An empty list, which GetGroups returns after any XML failure, leaves both queries
            // without a group restriction.
            System.Collections.ArrayList gr = GetGroups("Produce.xml");

            daProduction.SelectCommand.CommandText += " WHERE (tp.IdEnterprise = " + _Common.IdEnterprise.ToString() + ")";

			if (gr.Count != 0)
			{
				string sgr = " AND (";
				for (int i = 0; i < gr.Count; i++)
					sgr += string.Format("st.KodGr = {0} OR ", Convert.ToInt32(gr[i]));

				// Example with groups 3 and 7: sgr is " AND (st.KodGr = 3 OR st.KodGr = 7 OR ".
				// Remove(Length-4, 3) drops " OR" and keeps the last space, so the clause becomes
				// " AND (st.KodGr = 3 OR st.KodGr = 7 )". AND is valid because the SprTovar query
				// already has a WHERE.
				daSprTovar.SelectCommand.CommandText += sgr.Remove(sgr.Length - 4, 3) + ")";
				daProduction.SelectCommand.CommandText += sgr.Remove(sgr.Length - 4, 3) + ")";
			}

			// Filling happens only after both command texts are complete.
			daSprTovar.Fill(ds.SprTovar);
			daProduction.Fill(ds.tbProd);

            //Сортировка таблиц
            grid.RootTable.SortKeys.Clear();
            // Both grids sort by name and then by price, and start on their first row.
            grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["NameT"]));
            grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["CenO"]));
            grid.MoveFirst();

            gridTarget.RootTable.SortKeys.Clear();
            gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["NameT"]));
            gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["CenO"]));
            gridTarget.MoveFirst();
        }

        //Загрузка групп разделов дерева из XML-файла
        protected ArrayList GetGroups(string XmlFileName)
        { 
            // Looks for the child element named "_" plus the enterprise id under the XML root and
            // returns each of its children's NamespaceURI. A missing file, or a missing element
            // (SelectSingleNode then returns null and ChildNodes throws), is caught: the user sees
            // an information message and gets an empty list.
            XmlDocument xmlDoc = new XmlDocument();
            ArrayList arrayGroup = new ArrayList();

            try
            {
                xmlDoc.Load(XmlFileName);
                XmlNode xmlRoot = xmlDoc.DocumentElement;
                xmlRoot = xmlRoot.SelectSingleNode("_" + _Common.IdEnterprise.ToString());

                for (int i = 0; i < xmlRoot.ChildNodes.Count; i++)
                {
                    XmlNode xmlNode = xmlRoot.ChildNodes[i];
                    // Load passes each value to Convert.ToInt32 outside this try, so each stored
                    // value must be integer text.
                    arrayGroup.Add(xmlNode.NamespaceURI);
                }

            }
            catch (Exception)
            {
                MessageBox.Show(this, "Для продолжения корректной работы необходимо произвести настройку групп.", "АРМ Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return arrayGroup;
        }
        
        #endregion

		#region Процедуры TreeView 

		/// <summary>
		/// Rebuilds a node's children from a query chosen by the node's depth. Each Tag holds a
		/// numeric code, so deeper queries read the codes from the node and its ancestors. The root
		/// lists groups, a group lists subgroups, a subgroup lists kinds, and a kind lists product
		/// names.
		/// </summary>
		private void FillTreeNode(TreeNode node)
		{
			bool IsValue = true;
			string sqlStr = "";
			
			// Clearing first means every expand reloads the children, which also replaces the
			// designer's placeholder child of the root.
			node.Nodes.Clear();

			switch (_support.GetNodeLevel(node))
			{
				case 0 :
				{
                    // GetGroupCondition returns either "" or a WHERE clause such as " WHERE KodGr
                    // = 3 OR KodGr = 7 ", so the group list honours the same XML settings as the
                    // grids.
                    sqlStr = @"SELECT KodGr, NameGr FROM MainDatabase.dbo.SprGrup" + GetGroupCondition("Produce.xml") + " ORDER BY NameGr";
					break;
				}
				case 1 :
				{
					sqlStr = string.Format(@"SELECT KodPGr, NamePGr FROM MainDatabase.dbo.SprPGrup WHERE KodGr = {0}", (int)node.Tag) + " ORDER BY NamePGr";
					break;
				}
				case 2 :
				{
					sqlStr = string.Format(@"SELECT KodVid, NameVid FROM MainDatabase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1}", (int)node.Parent.Tag, (int)node.Tag) + " ORDER BY NameVid";
					break;
				}
				case 3 :
				{
					// Names come only from goods already in tbProd, and the constant 0 fills the
					// code column. IsValue is set to false for this level alone.
					sqlStr = string.Format(@"SELECT DISTINCT 0, NameT FROM MainDatabase.dbo.SprTovar t  JOIN dbo.tbProd p ON t.PNT = p.PNT WHERE KodGr = {0} AND KodPGr = {1} AND KodVid = {2}", (int)node.Parent.Parent.Tag, (int)node.Parent.Tag, (int)node.Tag) + " ORDER BY t.NameT";
					IsValue = false;
					break;
				}
			}

			this.Cursor = Cursors.WaitCursor;
			_support.SqlFillTreeNode(Connection,sqlStr,node,IsValue);
			this.Cursor = Cursors.Default;
		}

        /// <summary>
        /// Builds the group WHERE clause for the tree from the same XML element as GetGroups.
        /// Example with children 3 and 7: " WHERE KodGr = 3 OR KodGr = 7 OR " becomes " WHERE KodGr
        /// = 3 OR KodGr = 7 ". Here the integer conversion runs inside the try, so a bad value or a
        /// missing file or element yields "" after an error message, and the full group list loads.
        /// </summary>
        protected string GetGroupCondition(string XmlFileName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            string sgr = "";

            try
            {
                xmlDoc.Load(XmlFileName);
                XmlNode xmlRoot = xmlDoc.DocumentElement;
                xmlRoot = xmlRoot.SelectSingleNode("_" + _Common.IdEnterprise.ToString());

                sgr = " WHERE ";
                for (int i = 0; i < xmlRoot.ChildNodes.Count; i++)
                {
                    XmlNode xmlNode = xmlRoot.ChildNodes[i];
                    sgr = sgr + "KodGr = " + Convert.ToInt32(xmlNode.NamespaceURI) + " OR ";
                }
                
                sgr = sgr.Remove(sgr.Length - 4,3);

            }
            catch (Exception)
            {
                sgr = "";
                _MessageBox.MessageError("Будет загружено полное дерево групп.\t\nДля продолжения корректной работы рекомендуется произвести настройку групп.");
            }

            return sgr;
        }

		/// <summary>
		/// Returns the kind's caption when a kind node or one of its product leaves is selected,
		/// and "" for any other level.
		/// </summary>
		public string GetVidName()
		{
			TreeNode node = treeView.SelectedNode;
			string vid = "";
			switch (_support.GetNodeLevel(node))
			{
				case 3:
				{
					vid = node.Text;
					break;
				}
				case 4:
				{
					vid = node.Parent.Text;
					break;
				}
			}
			return vid;
		}

		/// <summary>
		/// Runs before the selection changes. It remembers the current PNT in both grids and sets
		/// the same RowFilter on both tables' default views. It then moves each grid back to the
		/// remembered product if that product is still visible. Example: a subgroup node with tag
		/// 12 under a group with tag 5 gives "KodGr = 5 AND KodPGr = 12".
		/// </summary>
		private void treeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			int nodeLevel = _support.GetNodeLevel(e.Node);
            // -1 marks an empty grid; because the later checks require PNT > 0, an empty grid is
            // simply moved to its first row.
            int intProduct = ((grid.RecordCount > 0) ? Convert.ToInt32(grid.GetValue("PNT")) : -1);
            int targetPNT = ((gridTarget.RecordCount > 0) ? Convert.ToInt32(gridTarget.GetValue("PNT")) : -1);

			string s;
			switch (nodeLevel)
			{
				case 0:
				{
					// The root clears the filter, so both grids show every loaded row.
					ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = s = "";
					break;
				}
				case 1:
				{
					ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = s = "KodGr = " + (int)e.Node.Tag;
					break;
				}
				case 2:
				{
					ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = s = "KodGr = " + (int)e.Node.Parent.Tag + " AND KodPGr = " + (int)e.Node.Tag;
					break;
				}
				case 3:
				{
					ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = s = "KodGr = " + (int)e.Node.Parent.Parent.Tag + " AND KodPGr = " + (int)e.Node.Parent.Tag + " AND KodVid = " + (int)e.Node.Tag;
					break;
				}
				case 4:
				{
					// Leaf text must match the whole of NameT; single quotes are doubled so the
					// name cannot break the filter expression.
					ds.SprTovar.DefaultView.RowFilter = ds.tbProd.DefaultView.RowFilter = s = "KodGr = " + (int)e.Node.Parent.Parent.Parent.Tag + " AND KodPGr = " + (int)e.Node.Parent.Parent.Tag + " AND KodVid = " + (int)e.Node.Parent.Tag + " AND TRIM(NameT) = '" + e.Node.Text.Trim().Replace("'", "''") + "'";
					break;
				}
			}

            if (intProduct > 0)
            {
                // Indices refer to the newly filtered view. If the remembered product was filtered
                // out, no row matches and the grid keeps the row it was left on.
                for (int i = 0; i < grid.RecordCount; i++)
                {
                    if (Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value) == intProduct)
                    {
                        grid.MoveTo(i);
                        break;
                    }
                }
            }
            else
                grid.MoveFirst();

            if (targetPNT > 0)
            {
                for (int i = 0; i < gridTarget.RecordCount; i++)
                {
                    if (Convert.ToInt32(gridTarget.GetRow(i).Cells["PNT"].Value) == targetPNT)
                    {
                        gridTarget.MoveTo(i);
                        break;
                    }
                }
            }
            else
                gridTarget.MoveFirst();
        }

		/// <summary>
		/// Loading on each expand keeps the product-name level current after goods are added to or
		/// deleted from tbProd.
		/// </summary>
		private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			FillTreeNode(e.Node);
			this.Cursor = Cursors.Default;
		}

		#endregion

		#region Обработчики событий NavBar

		/// <summary>
		/// Stretches only the Groups panel to fill the form height after fixed space is taken: 234
		/// pixels when Actions is expanded, 164 otherwise. Example: a form height of 700 gives 466
		/// or 536.
		/// </summary>
		private void ContainerGroup_CalcGroupClientHeight(object sender, DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventArgs e)
		{
			if (((NavBarGroupEventArgs)e).Group.Name == "ContainerGroup")
			{
				if (this.ActionsGroup.Expanded)
					e.Height = this.Height - 234;
				else
					e.Height = this.Height - 164;
			}
		}
		#endregion

		#region Дополнительные процедуры и обновление данных

		/// <summary>
		/// Reveals the current upper-grid product in the tree. It expands and selects the matching
		/// group, subgroup and kind nodes by their tag codes, then a leaf whose text equals the
		/// trimmed NameT. Each Expand loads children through BeforeExpand, and each selection
		/// refilters the grids through BeforeSelect.
		/// </summary>
		private void FindInTree()
		{
			if (grid.RecordCount == 0)
				return;

			TreeNode node;
			TreeNode snode = treeView.SelectedNode;
			int PNT = Convert.ToInt32(grid.GetValue("PNT"));
			int KodGr = Convert.ToInt32(grid.GetValue("KodGr"));
			int KodPGr = Convert.ToInt32(grid.GetValue("KodPGr"));
			int KodVid = Convert.ToInt32(grid.GetValue("KodVid"));
			int KodR1 = Convert.ToInt32(grid.GetValue("KodR1"));
			int KodR2 = Convert.ToInt32(grid.GetValue("KodR2"));
			string NameT = Convert.ToString(grid.GetValue("NameT")).Trim();

			// The root must be expanded before its children are counted, because expanding is what
			// loads them.
			treeView.Nodes[0].Expand();
			node = treeView.Nodes[0];
			int n = node.GetNodeCount(false);
			bool IsExist = false;
			
			for (int i = 0; i < n; i++)
			{
				if ((int)node.Nodes[i].Tag == KodGr)
				{
					treeView.SelectedNode = node.Nodes[i];
					treeView.SelectedNode.Expand();
					TreeNode nd1 = node.Nodes[i];
					int n1 = nd1.GetNodeCount(false);
					if (n1 > 0)
						for (int j = 0; j < n1; j++)
							if ((int)nd1.Nodes[j].Tag == KodPGr)
							{
								treeView.SelectedNode = nd1.Nodes[j];
								treeView.SelectedNode.Expand();
								TreeNode nd2 = nd1.Nodes[j];
								int n2 = nd2.GetNodeCount(false);
								if (n2 > 0)
									for (int k = 0; k < n2; k++)
									{
										if ((int)nd2.Nodes[k].Tag == KodVid)
										{
											treeView.SelectedNode = nd2.Nodes[k];
											treeView.SelectedNode.Expand();
											TreeNode nd3 = nd2.Nodes[k];
											int n3 = nd3.GetNodeCount(true);
											if (n3 > 0)
												for (int l = 0; l < n3; l++)
													if (nd3.Nodes[l].Text == NameT)
													{
														treeView.SelectedNode = nd3.Nodes[l];
														IsExist = true;
														break;
													}
										}
										if (IsExist) break;
									}
									if (IsExist) break;
							}
				}
				if (IsExist) break;
			}

			treeView.Focus();
			// The selections above changed the grid's filter and row order, so the remembered PNT
			// is searched again in the new view.
			for (int i = 0; i < grid.RecordCount; i++)
				if (Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value) == PNT)
				{
					grid.MoveTo(i);
					break;
				}
		}

		private void FindInTreeItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			FindInTree();
		}

		/// <summary>
		/// Writes pending tbProd changes only when GetChanges reports some. On failure,
		/// RejectChanges undoes every pending change in the table, so failed additions vanish and
		/// failed deletions reappear. The target grid is re-sorted after a successful update
		/// because inserted rows arrive at the end.
		/// </summary>
		private void ApplyChanges()
		{
			DataTable dtChanges = ds.tbProd.GetChanges();
			if (dtChanges != null && dtChanges.Rows.Count > 0)
			{
				this.Cursor = Cursors.WaitCursor;
				try
				{
					daProduction.Update(ds.tbProd);
                    //Переупорядочивание гридов
                    gridTarget.RootTable.SortKeys.Clear();
                    gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["NameT"]));
                    gridTarget.RootTable.SortKeys.Add(new GridEXSortKey(gridTarget.RootTable.Columns["CenO"]));
				}
				catch(System.Exception exc)
				{
					ds.tbProd.RejectChanges();
					
					MessageBox.Show("Ошибка записи данных tbProd:\n\r"+
						exc.Message + 
						"\n\r\nСтрока с ошибкой выделена красным.", 
						"GridEX Tutorial", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Exclamation);
					this.Cursor = Cursors.Default;
				}
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Takes the checked rows from the selector column, or the current row when none is
		/// checked. It skips any PNT already present anywhere in tbProd, ignoring the current
		/// filter, then saves and moves the target grid to the last product added. Example: with
		/// checked PNT 10 (present) and 25 (new), only 25 is added, and the cursor lands on 25.
		/// </summary>
		private void AddItems()
		{
			bool Found = false;
			int id;
			int NewPNT = 0;
			int IdEnterprise = _Common.IdEnterprise;

			GridEXRow[] rows = grid.GetCheckedRows();
			if (rows.Length > 0)
			{
				foreach(GridEXRow row in rows)
				{
					DataRowView rView = (DataRowView)row.DataRow;
					id = Convert.ToInt32(rView["PNT"]);
					
					Found = false;
					for (int i = 0; i < ds.tbProd.Rows.Count; i++)
						if (Convert.ToInt32(ds.tbProd.Rows[i]["PNT"]) == id)
						{
							Found = true;
							break;
						}
					
					if (!Found)
					{
						// The code columns go through Convert.ToByte, so a code outside 0 to 255
						// throws OverflowException, and a null code throws before the row is
						// added.
						this.ds.tbProd.AddtbProdRow(id, Convert.ToByte(rView["KodGr"]), 
							Convert.ToByte(rView["KodPGr"]), Convert.ToByte(rView["KodVid"]), 
							Convert.ToByte(rView["KodR1"]), Convert.ToByte(rView["KodR2"]), 
							IdEnterprise, Convert.ToString(rView["NameT"]), Convert.ToDecimal(rView["CenO"]), 
                            Convert.ToString(rView["EdIz"]), Convert.ToString(rView["NameSort"]), Convert.ToString(rView["NamePriznNac"]));
						NewPNT = id;
					}
				}
			}
			else
			{
				if (grid.RecordCount > 0)
				{
					DataRowView rView = (DataRowView)grid.GetRow().DataRow;
					id = Convert.ToInt32(rView["PNT"]);

					Found = false;
					for (int i = 0; i < ds.tbProd.Rows.Count; i++)
						if (Convert.ToInt32(ds.tbProd.Rows[i]["PNT"]) == id)
						{
							Found = true;
							break;
						}
					
					if (!Found)
					{
						this.ds.tbProd.AddtbProdRow(id, Convert.ToByte(rView["KodGr"]), 
							Convert.ToByte(rView["KodPGr"]), Convert.ToByte(rView["KodVid"]), 
							Convert.ToByte(rView["KodR1"]), Convert.ToByte(rView["KodR2"]), 
							IdEnterprise, Convert.ToString(rView["NameT"]), Convert.ToDecimal(rView["CenO"]), 
                            Convert.ToString(rView["EdIz"]), Convert.ToString(rView["NameSort"]), Convert.ToString(rView["NamePriznNac"]));
						NewPNT = id;
					}
				}
			}
			// Called even when nothing was added; ApplyChanges then finds no changes and returns.
			ApplyChanges();
			// When no new row was added, the target grid stays where it was.
			if (NewPNT == 0) return;
			for (int i = 0; i < gridTarget.RecordCount; i++)
			{
				if (Convert.ToInt32(gridTarget.GetRow(i).Cells["PNT"].Value) == NewPNT)
				{
					gridTarget.MoveTo(i);
					break;
				}
			}
		}

		/// <summary>
		/// The target grid is designed to forbid deletion, so deleting is allowed only for this one
		/// confirmed Delete call. The removal is saved immediately, and deletion is forbidden again
		/// afterwards.
		/// </summary>
		private void DeleteItem()
		{
			if (gridTarget.RecordCount == 0)
				return;

			if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'", MessageBoxButtons.YesNo, MessageBoxIcon.Question) 
				== DialogResult.No)
				return;

			gridTarget.AllowDelete = InheritableBoolean.True;
			gridTarget.Delete();
			ApplyChanges();
			gridTarget.AllowDelete = InheritableBoolean.False;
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

		/// <summary>
		/// Only Ctrl+Delete deletes. A plain Delete is marked handled and does nothing.
		/// </summary>
		private void gridTarget_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode) 
			{
				case Keys.Delete:
                {
                    e.Handled = true;
                    if (e.Control && DeleteTargetItem.Enabled) DeleteItem();
                    break;
				}
			}
		}

		/// <summary>
		/// F5 in the source grid adds checked or current goods, the same as the Add action.
		/// </summary>
		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode) 
			{
				case Keys.F5:
				{
					e.Handled = true;
					if (AddTargetItem.Enabled) AddItems();
					break;
				}
			}
		}
		#endregion

		#region Процедуры поиска

		/// <summary>
		/// Searches upward from the row above the current one, matching a substring of the current
		/// column's text; NameT is used when no column is current. The search text is trimmed, and
		/// both sides are upper-cased when case is ignored. Empty text returns silently, and the
		/// first row or an empty grid only reports that the search is finished. Example: at row 5,
		/// rows 4 down to 0 are checked.
		/// </summary>
		private void FindPrior(string Str, bool CaseSensitive)
		{
			string comStr = "";
			string sVal;
			if (grid.CurrentColumn == null)
				grid.CurrentColumn = grid.RootTable.Columns["NameT"];
			
			sVal = CaseSensitive ? Str.Trim() : Str.Trim().ToUpper();
			if (sVal.Length == 0) return;
			
			if (grid.RecordCount == 0 || grid.Row == 0)
			{
				MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			for (int i = grid.Row - 1 ; i >= 0 ; i--)
			{
				comStr = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive) comStr = comStr.ToUpper();
				if (comStr.IndexOf(sVal) >= 0)
				{
					grid.MoveTo(i);
					return;
				}
			}

			MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		//--------------------------------------------------
		private void FindNext(string Str, bool CaseSensitive)
		{
			string comStr = "";
			string sVal;
			if (grid.CurrentColumn == null)
				grid.CurrentColumn = grid.RootTable.Columns["NameT"];
	
			sVal = CaseSensitive ? Str.Trim() : Str.Trim().ToUpper();
			if (sVal.Length == 0) return;
			if (grid.RecordCount == 0 || grid.Row == (grid.RecordCount - 1))
			{
				MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK,MessageBoxIcon.Information);
				return;
			}

			for (int i = grid.Row + 1 ; i < grid.RowCount ; i++)
			{
				comStr = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive) comStr = comStr.ToUpper();
				if (comStr.IndexOf(sVal) >= 0)
				{
					grid.MoveTo(i);
					return;
				}
			}
			MessageBox.Show(this, "Поиск завершен.", "Результат поиска", MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Both buttons search without regard to case.
		/// </summary>
		private void btnFindPrior_Click(object sender, System.EventArgs e)
		{
			FindPrior(tbFind.Text, false);
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			FindNext(tbFind.Text, false);
		}

		/// <summary>
		/// Enter searches forward, then focuses the grid so the found row shows as selected.
		/// </summary>
		private void tbFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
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
