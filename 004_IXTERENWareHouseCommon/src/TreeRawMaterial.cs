using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;

namespace WareHouseTree.TreeRawMaterial
{
	/// <summary>
	/// A node of the raw-material tree with the codes of its place: a group node has only CodeGr,
	/// a subgroup node also CodeSubGr, a kind node all three. Unused codes are 0.
	/// </summary>
	public class TreeNodeDescription : TreeNode
	{
		private int codeGr;
		private int codeSubGr;
		private int codeAssortment;

		public TreeNodeDescription(string text, int codeGr, int codeSubGr, int codeAssortment)
			: base(text)
		{
			this.codeGr = codeGr;
			this.codeSubGr = codeSubGr;
			this.codeAssortment = codeAssortment;
		}

		public int CodeGr { get { return codeGr; } }
		public int CodeSubGr { get { return codeSubGr; } }
		public int CodeAssortment { get { return codeAssortment; } }
	}

	/// <summary>
	/// Builds the group tree of raw materials: a root node (level 0), the groups chosen for the
	/// production type in the XML file (level 1), their subgroups (level 2) and kinds (level 3).
	/// Subgroups and kinds are read when their parent is first expanded.
	/// </summary>
	public abstract class buildTreeAbstarct
	{
		public delegate void getGoods(int codeGr, int codeSubGr, int codeAssortment);

		protected string xmlFile;
		protected TreeView tree;
		protected DataTable tbGoods;
		protected DateTime startDate;
		protected DateTime endDate;
		protected TreeNodeDescription root;

		protected buildTreeAbstarct(string xmlFile, TreeView tree, DataTable tbGoods, DateTime startDate, DateTime endDate)
		{
			this.xmlFile = xmlFile;
			this.tree = tree;
			this.tbGoods = tbGoods;
			this.startDate = startDate;
			this.endDate = endDate;
		}

		protected void buildTree()
		{
			root = new TreeNodeDescription("Сырьё", 0, 0, 0);
			string sql = "SELECT KodGr, NameGr FROM MainDataBase.dbo.SprGrup" +
				_support.GetGroupCondition(xmlFile, _Common.IdEnterprise) + " ORDER BY NameGr";
			SqlCommand cmd = new SqlCommand(sql);
			fillNodes(root, cmd, 1);
			tree.Nodes.Add(root);
			root.Expand();
			tree.BeforeExpand += new TreeViewCancelEventHandler(tree_BeforeExpand);
		}

		/// <summary>
		/// The query gives code and name; level is the depth of the new nodes. Nodes above level 3
		/// get an empty child so that they show an expand mark.
		/// </summary>
		private void fillNodes(TreeNodeDescription parent, SqlCommand cmd, int level)
		{
			cmd.Connection = new SqlConnection(dataBaseConnect.getConnectionString() + "MainDataBase");
			parent.Nodes.Clear();
			try
			{
				cmd.Connection.Open();
				SqlDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					int code = Convert.ToInt32(dr[0]);
					string name = dr[1].ToString().TrimEnd();
					TreeNodeDescription node;
					if (level == 1)
						node = new TreeNodeDescription(name, code, 0, 0);
					else if (level == 2)
						node = new TreeNodeDescription(name, parent.CodeGr, code, 0);
					else
						node = new TreeNodeDescription(name, parent.CodeGr, parent.CodeSubGr, code);
					if (level < 3)
						node.Nodes.Add(new TreeNodeDescription("", 0, 0, 0));
					parent.Nodes.Add(node);
				}
				dr.Close();
			}
			catch (SqlException ex)
			{
				_MessageBox.MessageError(ex.Message);
			}
			finally
			{
				cmd.Connection.Close();
			}
		}

		private void tree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			TreeNodeDescription node = e.Node as TreeNodeDescription;
			// Only a node still holding its empty child is read.
			if (node == null || node.Nodes.Count != 1 || node.Nodes[0].Text != "")
				return;
			SqlCommand cmd;
			if (node.Level == 1)
			{
				cmd = new SqlCommand("SELECT KodPGr, NamePGr FROM MainDataBase.dbo.SprPGrup WHERE KodGr = @KodGr ORDER BY NamePGr");
				cmd.Parameters.Add("@KodGr", SqlDbType.Int).Value = node.CodeGr;
				fillNodes(node, cmd, 2);
			}
			else if (node.Level == 2)
			{
				cmd = new SqlCommand("SELECT KodVid, NameVid FROM MainDataBase.dbo.SprVid WHERE KodGr = @KodGr AND KodPGr = @KodPGr ORDER BY NameVid");
				cmd.Parameters.Add("@KodGr", SqlDbType.Int).Value = node.CodeGr;
				cmd.Parameters.Add("@KodPGr", SqlDbType.Int).Value = node.CodeSubGr;
				fillNodes(node, cmd, 3);
			}
		}
	}

	/// <summary>
	/// Selecting a group, subgroup or kind empties tbGoods and calls back to fill it with the goods
	/// of that node. A tree that is cleared and built again leaves the old builder idle.
	/// </summary>
	public class buildTreeRawMaterial : buildTreeAbstarct
	{
		private getGoods goods;

		public buildTreeRawMaterial(string xmlFile, TreeView tree, DataTable tbGoods, DateTime startDate, DateTime endDate, getGoods goods)
			: base(xmlFile, tree, tbGoods, startDate, endDate)
		{
			this.goods = goods;
			buildTree();
			tree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (root.TreeView != tree)
				return;
			TreeNodeDescription node = e.Node as TreeNodeDescription;
			if (node == null || node.Level == 0)
				return;
			tbGoods.Rows.Clear();
			goods(node.CodeGr, node.CodeSubGr, node.CodeAssortment);
		}
	}

	/// <summary>
	/// The group tree of a report over tbGoods (rows with CODE_GR, CODE_SUBGR, CODE_ASSORTMENT):
	/// selecting a node shows only its goods through tbGoods' DefaultView filter and calls back,
	/// as building does. TbGroups, TbSubGroup and TbAssortment list the groups, subgroups and kinds
	/// of the tree's groups for printing, CodeGroups their group codes ("3,7,12").
	/// </summary>
	public class buildTreeReport : buildTreeAbstarct
	{
		public delegate void Callback();

		private Callback callback;

		public DataTable TbGroups { get; private set; }
		public DataTable TbSubGroup { get; private set; }
		public DataTable TbAssortment { get; private set; }
		public string CodeGroups { get; private set; }

		public buildTreeReport(string xmlFile, TreeView tree, DataTable tbGoods, DateTime startDate, DateTime endDate, Callback callback)
			: base(xmlFile, tree, tbGoods, startDate, endDate)
		{
			this.callback = callback;
			tree.Nodes.Clear();
			buildTree();
			tree.AfterSelect += new TreeViewEventHandler(tree_AfterSelect);
			string cond = _support.GetGroupCondition(xmlFile, _Common.IdEnterprise);
			TbGroups = read("SELECT CAST(KodGr AS smallint) AS CODE_GR, NameGr AS NAME_GR FROM MainDataBase.dbo.SprGrup" + cond);
			TbSubGroup = read("SELECT CAST(KodGr AS smallint) AS CODE_GR, CAST(KodPGr AS smallint) AS CODE_SUBGR, NamePGr AS NAME_SUBGR FROM MainDataBase.dbo.SprPGrup" + cond);
			TbAssortment = read("SELECT CAST(KodGr AS smallint) AS CODE_GR, CAST(KodPGr AS smallint) AS CODE_SUBGR, CAST(KodVid AS smallint) AS CODE_ASSORTMENT, NameVid AS NAME_ASSORTMENT FROM MainDataBase.dbo.SprVid" + cond);
			CodeGroups = "";
			foreach (DataRow r in TbGroups.Rows)
				CodeGroups += (CodeGroups == "" ? "" : ",") + r["CODE_GR"];
			tbGoods.DefaultView.RowFilter = "";
			callback();
		}

		private DataTable read(string sql)
		{
			DataTable table = new DataTable();
			new SqlDataAdapter(sql, dataBaseConnect.getConnectionString() + "MainDataBase").Fill(table);
			return table;
		}

		private void tree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (root.TreeView != tree)
				return;
			TreeNodeDescription node = (TreeNodeDescription)e.Node;
			string filter = node.Level > 0 ? "CODE_GR = " + node.CodeGr : "";
			if (node.Level > 1)
				filter += " AND CODE_SUBGR = " + node.CodeSubGr;
			if (node.Level > 2)
				filter += " AND CODE_ASSORTMENT = " + node.CodeAssortment;
			tbGoods.DefaultView.RowFilter = filter;
			callback();
		}
	}
}
