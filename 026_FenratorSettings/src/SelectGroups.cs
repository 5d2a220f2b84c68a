/*
 * A modal dialog that loads top-level product groups from SprGrup into a checkbox tree, pre-checks
 * those already listed for the given enterprise id in the groups XML file, and lets the user
 * browse subgroups and kinds loaded on expand. Only top-level nodes can be checked. On OK, the
 * element for that id is rebuilt from the checked groups and saved, and the dialog closes with OK.
 * The connection, id and file name come only from the three-argument constructor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;

using IXTEREN.WareHouse.Common;

namespace Fenrator.Settings
{
	/// <summary>
	/// Выбор групп товаров (SprGrup, с подгруппами SprPGrup и видами SprVid для просмотра) для
	/// типа производства. Отмеченные группы записываются в файл групп ("Syrie.xml" - сырье и
	/// материалы, "Produce.xml" - готовая продукция) в элемент "_&lt;тип производства&gt;": один
	/// дочерний элемент на группу, код группы KodGr - его NamespaceURI. Так их читает
	/// _support.GetGroups.
	/// </summary>
	public class SelectGroups : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tvGroups;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private SqlConnection Connection;
		private int IdEnterprise;
		private string XmlFileName;

		public SelectGroups()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public SelectGroups(SqlConnection conn, int IdEnterprise, string XmlFileName) : this()
		{
			Connection = conn;
			this.IdEnterprise = IdEnterprise;
			this.XmlFileName = XmlFileName;

			// Only the exact name "Produce.xml" gets the finished-product title; any other name,
			// including a full path, gets the raw-materials title.
			if (XmlFileName == "Produce.xml")
				this.Text = "Выбор групп для готовой продукции";
			else
				this.Text = "Выбор групп для сырья и материалов";

			// FillGroups reads Connection, IdEnterprise and XmlFileName, so it must run after they
			// are set.
			FillGroups();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.tvGroups = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(376, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Отметьте группы, с которыми работает тип производства";
			// 
			// tvGroups
			// 
			this.tvGroups.CheckBoxes = true;
			this.tvGroups.HideSelection = false;
			this.tvGroups.Location = new System.Drawing.Point(8, 28);
			this.tvGroups.Name = "tvGroups";
			this.tvGroups.Size = new System.Drawing.Size(376, 300);
			this.tvGroups.TabIndex = 1;
			this.tvGroups.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvGroups_BeforeCheck);
			this.tvGroups.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvGroups_BeforeExpand);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(228, 336);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(309, 336);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Отмена";
			// 
			// SelectGroups
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 367);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tvGroups);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectGroups";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Выбор групп";
			this.ResumeLayout(false);

		}
		#endregion

		#region FillGroups
		/// <summary>
		/// Группы верхнего уровня; отмечены те, что уже записаны в файле для этого типа
		/// производства.
		/// </summary>
		private void FillGroups()
		{
			ArrayList groups = _support.GetGroups(XmlFileName, IdEnterprise);

			TreeNode root = new TreeNode();
			_support.SqlFillTreeNode(Connection, 
				"SELECT KodGr, NameGr FROM MainDataBase.dbo.SprGrup ORDER BY NameGr", root, true);
			// Nodes are moved one at a time out of the temporary root, because a TreeNode cannot
			// be added to tvGroups while it is still in another collection.
			while (root.Nodes.Count > 0)
			{
				TreeNode node = root.Nodes[0];
				root.Nodes.RemoveAt(0);
				// The stored code is compared with the node's int Tag; for example, stored "12"
				// becomes 12 and checks the node whose Tag is 12.
				for (int i = 0; i < groups.Count; i++)
					if (Convert.ToInt32(groups[i]) == (int)node.Tag)
						node.Checked = true;
				tvGroups.Nodes.Add(node);
			}
		}
		#endregion

		#region tvGroups_BeforeExpand
		private void tvGroups_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			// Подгруппы и виды показываются для просмотра; выбираются только группы.
			e.Node.Nodes.Clear();
			// Level 0 is a group, so its subgroups are loaded by KodGr. A subgroup needs its
			// parent group's code and its own code to load kinds.
			if (e.Node.Level == 0)
				_support.SqlFillTreeNode(Connection, string.Format(
					"SELECT KodPGr, NamePGr FROM MainDataBase.dbo.SprPGrup WHERE KodGr = {0} ORDER BY NamePGr", 
					(int)e.Node.Tag), e.Node, true);
			else
				_support.SqlFillTreeNode(Connection, string.Format(
					"SELECT KodVid, NameVid FROM MainDataBase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1} ORDER BY NameVid", 
					(int)e.Node.Parent.Tag, (int)e.Node.Tag), e.Node, false);
		}
		#endregion

		#region tvGroups_BeforeCheck
		private void tvGroups_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			// Cancelling keeps subgroup and kind nodes unchecked, so only groups reach the file.
			if (e.Node.Level > 0)
				e.Cancel = true;
		}
		#endregion

		#region btnOK_Click
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			XmlDocument doc = new XmlDocument();
			// A missing or unreadable file is replaced by an empty Groups document, so the save
			// below creates it.
			try
			{
				doc.Load(XmlFileName);
			}
			catch
			{
				doc.LoadXml("<?xml version='1.0' encoding='windows-1251'?><Groups/>");
			}

			// The "_" prefix keeps the name valid, since XML names cannot start with a digit; for
			// example, id 5 gives "_5".
			XmlNode enterprise = doc.DocumentElement.SelectSingleNode("_" + IdEnterprise.ToString());
			if (enterprise == null)
				enterprise = doc.DocumentElement.AppendChild(doc.CreateElement("_" + IdEnterprise.ToString()));
			// RemoveAll drops the old groups, so the element holds exactly the current selection.
			enterprise.RemoveAll();

			foreach (TreeNode node in tvGroups.Nodes)
				if (node.Checked)
				{
					// Code 12 gives a Group element whose namespace URI is "12" and whose text is
					// the group name.
					XmlElement group = doc.CreateElement("Group", Convert.ToString((int)node.Tag));
					group.InnerText = node.Text;
					enterprise.AppendChild(group);
				}

			doc.Save(XmlFileName);

			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion
	}
}
