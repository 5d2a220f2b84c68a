/*
 * Shows the raw materials reference as a navigation panel with a lazily filled group tree beside a
 * grid, and can act as a picker that hands chosen grid rows back to a caller. Expanding a tree
 * node runs FillTreeNode, which builds a query for that depth over the group, subgroup and kind
 * tables and passes it with the form's connection to _support.SqlFillTreeNode. The top-level query
 * is limited to the group codes listed for the current enterprise in Produce.xml through
 * GetGroupCondition. When the form is built with a Callback, the Select link, a grid double-click
 * or Enter call HandleSelection, which wraps the chosen rows as DataRowView objects, invokes the
 * callback, sets DialogResult to OK and closes the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;

using IXTEREN;

using DevExpress.XtraNavBar;

using Janus.Windows.GridEX;

using IXTEREN.WareHouse.Common;

namespace RawMaterials
{
	/// <summary>
	/// Summary description for RawMaterialsForm.
	/// </summary>
	public class RawMaterialsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelNavBar;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panelGrid;
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private DevExpress.XtraNavBar.NavBarGroup ContainerGroup;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private DevExpress.XtraNavBar.NavBarItem SelectItem;

		private System.Windows.Forms.TreeView treeView;

		private DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
		private DevExpress.XtraNavBar.NavBarItem AddItem;
		private DevExpress.XtraNavBar.NavBarItem EditItem;
		private DevExpress.XtraNavBar.NavBarItem CopyItem;
		private DevExpress.XtraNavBar.NavBarItem DeleteItem;
		private DevExpress.XtraNavBar.NavBarItem PrintItem;

		private GridEX grid;

		/// <summary>
		/// Its connection string is read from the app setting "Connection.ConnectionString" in
		/// InitializeComponent, and FillTreeNode runs every tree query over it.
		/// </summary>
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlDataAdapter daRaw;
		private System.ComponentModel.IContainer components;

		public delegate void Callback(System.Data.DataRowView[] drvs);
		/// <summary>
		/// Stays null with the parameterless constructor; the Select link, double-click, Enter and
		/// HandleSelection all check it, so without a callback the form only browses.
		/// </summary>
		private Callback callback = null;





		public RawMaterialsForm()
		{
			InitializeComponent();

			//	выбор группы текущего предприятия
			int idEnterprise = _Common.IdEnterprise;

		}

		/// <summary>
		/// Chains to the parameterless constructor first so InitializeComponent has created
		/// SelectItem and grid before they are changed here.
		/// </summary>
		public RawMaterialsForm(Callback _callback)
			: this()
		{
			callback = _callback;
			SelectItem.Visible = true;
			// The Selector column is only looked up when the grid already has a root table.
			if (grid.RootTable != null)
				grid.RootTable.Columns["Selector"].Visible = true;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RawMaterialsForm));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.panelNavBar = new System.Windows.Forms.Panel();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelGrid = new System.Windows.Forms.Panel();
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.ContainerGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.AddItem = new DevExpress.XtraNavBar.NavBarItem();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.EditItem = new DevExpress.XtraNavBar.NavBarItem();
			this.CopyItem = new DevExpress.XtraNavBar.NavBarItem();
			this.DeleteItem = new DevExpress.XtraNavBar.NavBarItem();
			this.SelectItem = new DevExpress.XtraNavBar.NavBarItem();
			this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
			this.treeView = new System.Windows.Forms.TreeView();
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daRaw = new System.Data.SqlClient.SqlDataAdapter();
			this.panelNavBar.SuspendLayout();
			this.panelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// panelNavBar
			// 
			this.panelNavBar.Controls.Add(this.navBar);
			this.panelNavBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelNavBar.Location = new System.Drawing.Point(0, 0);
			this.panelNavBar.Name = "panelNavBar";
			this.panelNavBar.Size = new System.Drawing.Size(240, 405);
			this.panelNavBar.TabIndex = 0;
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(240, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 405);
			this.splitter.TabIndex = 1;
			this.splitter.TabStop = false;
			// 
			// panelGrid
			// 
			this.panelGrid.Controls.Add(this.grid);
			this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGrid.Location = new System.Drawing.Point(243, 0);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Size = new System.Drawing.Size(509, 405);
			this.panelGrid.TabIndex = 2;
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = this.ActionsGroup;
			this.navBar.AllowDrop = true;
			this.navBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.navBar.Controls.Add(this.navBarGroupControlContainer1);
			this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																					this.ActionsGroup,
																					this.ContainerGroup});
			this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																				  this.AddItem,
																				  this.EditItem,
																				  this.CopyItem,
																				  this.DeleteItem,
																				  this.SelectItem,
																				  this.PrintItem});
			this.navBar.Location = new System.Drawing.Point(0, 0);
			this.navBar.Name = "navBar";
			this.navBar.Size = new System.Drawing.Size(240, 405);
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
																								new DevExpress.XtraNavBar.NavBarItemLink(this.AddItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.EditItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.CopyItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.SelectItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.PrintItem)});
			this.ActionsGroup.Name = "ActionsGroup";
			// 
			// ContainerGroup
			// 
			this.ContainerGroup.Caption = "Группы";
			this.ContainerGroup.ControlContainer = this.navBarGroupControlContainer1;
			this.ContainerGroup.Expanded = true;
			this.ContainerGroup.GroupClientHeight = 232;
			this.ContainerGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.ContainerGroup.Name = "ContainerGroup";
			this.ContainerGroup.CalcGroupClientHeight += new DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventHandler(this.ContainerGroup_CalcGroupClientHeight);
			// 
			// AddItem
			// 
			this.AddItem.Caption = "Добавить";
			this.AddItem.Name = "AddItem";
			this.AddItem.SmallImageIndex = 2;
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// navBarGroupControlContainer1
			// 
			this.navBarGroupControlContainer1.Controls.Add(this.treeView);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(216, 231);
			this.navBarGroupControlContainer1.TabIndex = 0;
			// 
			// EditItem
			// 
			this.EditItem.Caption = "Редактировать";
			this.EditItem.Name = "EditItem";
			this.EditItem.SmallImageIndex = 3;
			// 
			// CopyItem
			// 
			this.CopyItem.Caption = "Копировать";
			this.CopyItem.Name = "CopyItem";
			this.CopyItem.SmallImageIndex = 4;
			// 
			// DeleteItem
			// 
			this.DeleteItem.Caption = "Удалить";
			this.DeleteItem.Name = "DeleteItem";
			this.DeleteItem.SmallImageIndex = 5;
			// 
			// SelectItem
			// 
			this.SelectItem.Caption = "Выбрать";
			this.SelectItem.Name = "SelectItem";
			this.SelectItem.SmallImageIndex = 6;
			this.SelectItem.Visible = false;
			this.SelectItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.SelectItem_LinkClicked);
			// 
			// PrintItem
			// 
			this.PrintItem.Caption = "Печать";
			this.PrintItem.Name = "PrintItem";
			this.PrintItem.SmallImageIndex = 7;
			// 
			// treeView
			// 
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.ImageList = this.imageList;
			this.treeView.Location = new System.Drawing.Point(0, 0);
			this.treeView.Name = "treeView";
			this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				 new System.Windows.Forms.TreeNode("Сырье, материалы", new System.Windows.Forms.TreeNode[] {
																																												new System.Windows.Forms.TreeNode("Node1")})});
			this.treeView.Size = new System.Drawing.Size(216, 231);
			this.treeView.TabIndex = 0;
			this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
			this.treeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeExpand);
			// 
			// grid
			// 
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.GroupByBoxVisible = false;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.RecordNavigator = true;
			this.grid.RecordNavigatorText = "Запись:|из";
			this.grid.Size = new System.Drawing.Size(509, 405);
			this.grid.TabIndex = 0;
			this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
			this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daRaw
			// 
			this.daRaw.DeleteCommand = this.sqlDeleteCommand1;
			this.daRaw.InsertCommand = this.sqlInsertCommand1;
			this.daRaw.SelectCommand = this.sqlSelectCommand1;
			this.daRaw.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// RawMaterialsForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(752, 405);
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.panelNavBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "RawMaterialsForm";
			this.Text = "Справочник сырья и материалов";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.RawMaterialsForm_Load);
			this.panelNavBar.ResumeLayout(false);
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void RawMaterialsForm_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Reads the element named "_" plus the enterprise id under the root of the XML file and
		/// collects the NamespaceURI of each of its children; on any failure it shows an error box
		/// and returns what was collected so far, possibly an empty list.
		/// </summary>
		protected ArrayList GetGroups(string XmlFileName)
		{
			XmlDocument xmlDocument = new XmlDocument();
			ArrayList arrayList= new ArrayList();
			try
			{
				xmlDocument.Load(XmlFileName);
				XmlNode node = xmlDocument.DocumentElement;
				node = node.SelectSingleNode("_" + _Common.IdEnterprise);
				for(int i = 0; i < node.ChildNodes.Count; i++)
				{
					XmlNode nodeChild = node.ChildNodes[i];
					arrayList.Add(nodeChild.NamespaceURI);
				}
			}
			catch
			{
				MessageBox.Show(this, "Произошла ошибка во время загрузки файла " + XmlFileName + " !!!\t\n" +
					"Будет загружено полное дерево групп...\t\n" +
					"Для продолжения корректной работы рекомендуется произвести настройку групп.",
					"АРМ Калькуляция",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return arrayList;
		}


		/// <summary>
		/// Chooses the query by the node's depth: groups at level 0, subgroups at level 1, kinds at
		/// level 2, and distinct product names joined to tbProd at level 3. The codes come from the
		/// int Tag of the node and its ancestors, so every expanded non-root node must carry an int
		/// Tag. Example: expanding a level-2 node with Tag 4 under a parent with Tag 12 queries
		/// SprVid WHERE KodGr = 12 AND KodPGr = 4.
		/// </summary>
		private void FillTreeNode(TreeNode node)
		{
			bool isLeave = true;

			string command = "";
			// Clearing first removes placeholder children such as the designer's Node1, which
			// gives the root its expand button, so each expansion reloads instead of appending.
			node.Nodes.Clear();

			switch (_support.GetNodeLevel(node))
			{
				case 0:
					command = "SELECT KodGr, NameGr FROM MainDatabase.dbo.SprGrup" +
						GetGroupCondition("Produce.xml") + " ORDER BY NameGr";
					break;
				case 1:
					command = "SELECT KodPGr, NamePGr FROM MainDatabase.dbo.SprPGrup WHERE KodGr = " + (int)node.Tag +
						" ORDER BY NamePGr";
					break;
				case 2:
					command = "SELECT KodVid, NameVid FROM MainDatabase.dbo.SprVid WHERE KodGr = " + (int)node.Parent.Tag + " AND KodPGr = " + (int)node.Tag +
						" ORDER BY NameVid";
					break;
				case 3:
					command = "SELECT DISTINCT 0, NameT FROM MainDatabase.dbo.SprTovar t  JOIN dbo.tbProd p ON t.PNT = p.PNT WHERE KodGr = " + (int)node.Parent.Parent.Tag + " AND KodPGr = " + (int)node.Parent.Tag + " AND KodVid = " + (int)node.Tag +
						" ORDER BY t.NameT";
					// Only the level-3 query passes false to SqlFillTreeNode; its first column is
					// the constant 0, so these rows carry no real code.
					isLeave = false;
					break;
			}
			this.Cursor = Cursors.WaitCursor;
			_support.SqlFillTreeNode(this.Connection, command, node, isLeave);
			this.Cursor = Cursors.Default;
		}


		/// <summary>
		/// Получает условие фильтрации групп, которые должны быть загружены в грид
		/// </summary>
		/// <param name="XmlFileName">Образ конфигураций групп</param>
		/// <returns>Строка-условие</returns>
		protected string GetGroupCondition(string XmlFileName)
		{
			// An exception anywhere, including a missing enterprise element, whose null makes the
			// loop throw, lands in the catch and yields an empty condition.
			XmlDocument xmlDocument = new XmlDocument();
			string str = "";
			try
			{
				xmlDocument.Load(XmlFileName);
				XmlNode node = xmlDocument.DocumentElement;
				node = node.SelectSingleNode("_" + _Common.IdEnterprise);
				str = " WHERE ";
				for (int i=0;i<node.ChildNodes.Count;i++)
				{
					XmlNode nodeChild = node.ChildNodes[i];
					// int.Parse makes a non-numeric NamespaceURI throw, which also falls into the
					// catch.
					str = str + "KodGr = " + int.Parse(nodeChild.NamespaceURI) + " OR ";
				}
				// Example: children with NamespaceURI 5 and 7 build " WHERE KodGr = 5 OR KodGr = 7
				// OR "; removing three characters from Length-4 cuts the last " OR", leaving "
				// WHERE KodGr = 5 OR KodGr = 7 ".
				str = str.Remove(str.Length - 4, 3);
			}
			catch
			{
				// With an empty condition the level-0 query reads every group in SprGrup.
				str = "";
				_MessageBox.MessageError("Произошла ошибка во время загрузки файла " + XmlFileName + " !!!\t\n" +
					"Будет загружено полное дерево групп...\t\n" +
					"Для продолжения корректной работы рекомендуется произвести настройку групп...");
			}
			return str;
		}

		/// <summary>
		/// Получает имя выбранного вида
		/// </summary>
		/// <returns>Строка-название вида</returns>
		/// <remarks>Если выбрана не группа вид, то возвращает основание родителя</remarks>
		public string GetVidName()
		{
			// Returns the node text at level 3, the parent's text at level 4, and an empty string
			// at any other level.
			TreeNode node = treeView.SelectedNode;
			string str ="";

			switch (_support.GetNodeLevel(node))
			{
				case 3:
					//Выбранная нода - вид
					str = node.Text;
					break;
				case 4:
					//Выбранная нода - основание
					str = node.Parent.Text;
					break;
			}
			return str;
		}

		#region event

		private void treeView_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{

		}

		private void treeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			// Expansion is the only place the tree is filled, since the Load handler does nothing.
			FillTreeNode(e.Node);
			this.Cursor = Cursors.Default;
		}

		private void ContainerGroup_CalcGroupClientHeight(object sender, DevExpress.XtraNavBar.NavBarCalcGroupClientHeightEventArgs e)
		{
			// Example with Height 600 and SelectItem visible: actions expanded gives 600-200-20 =
			// 380, actions collapsed gives 600-90-20 = 490.
			if (((NavBarGroupEventArgs)e).Group.Name == "ContainerGroup")
			{
				// если группа действия свернута, то группа с деревом будет иметь высоту = расстоянию
				// от верхней границы контрола навигации до нижней
				if (!ActionsGroup.Expanded) e.Height = Height - 90 - (SelectItem.Visible? 20: 0);
					// если группа действия развернута, то группа с деревом будет иметь высоту = расстоянию
					// от верхней границы контрола навигации до нижней - высота группы действия
				else e.Height = Height - 200 - (SelectItem.Visible? 20: 0);
			}
		}

		// выбор элемента из дерева
		private void SelectItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			if (e.Link.Item.Name == "SelectItem" && callback != null)
				HandleSelection();
		}

		// выбор отмеченных элементов и вызов делегата callback (возвращает выбранные элементы дерева или грида)
		public void HandleSelection()
		{
			if (callback == null) return;

			GridEXRow[] rows;

			// выбрать из грида
			if (treeView.Focused)
			{
				// With the tree focused, every grid row is returned whether checked or not.
				rows = grid.GetRows();
			}
			else
			{
				// выбрать отмеченные стрoки из грида
				rows = grid.GetCheckedRows();
				// With no checked rows the current row alone is returned; if there is no current
				// row the method returns without invoking the callback and the form stays open.
				if (rows.GetLength(0) == 0) 
				{
					GridEXRow currentRow = grid.GetRow();
					if (currentRow == null) return;
					DataRowView[] drvs = new DataRowView[1];
					drvs[0] = (DataRowView)currentRow.DataRow;
					callback.Invoke(drvs);
					// DialogResult is set before Close so a caller using ShowDialog receives OK.
					this.DialogResult = DialogResult.OK;
					Close();
					return;
				}
			}

			// Each grid row's DataRow is cast to DataRowView, so the grid must be bound to a
			// DataView-backed source.
			DataRowView[] drvs2 = new DataRowView[rows.Length];
			for (int i = 0; i < rows.Length; i++)
				drvs2[i] = (DataRowView)rows[i].DataRow;

			callback.Invoke(drvs2);
			this.DialogResult = DialogResult.OK;
			Close();
		}

		// aктивация режима выбора при двойном щелчке по строке грида
		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
			if (callback != null)
				HandleSelection();
		}

		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Only Enter is handled; every other key is ignored.
			switch (e.KeyCode)
			{
				case Keys.Enter:
				{
					if (callback != null)
						HandleSelection();
					break;
				}
			}
		}



		#endregion	
	}
}
