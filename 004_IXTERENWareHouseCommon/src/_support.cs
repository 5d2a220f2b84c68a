/*
 * Static helpers for WinForms screens backed by SQL Server. They run a query on a caller-supplied
 * SqlConnection, read rows through a SqlDataReader and turn each row into list entries, tree nodes
 * or ListView rows, with column 0 as the key and column 1 as the display text. The fill methods
 * open the connection when it is not open and close it again in finally, so the connection is
 * closed on return even if it was open on entry. Trees load lazily: FillTreeNode picks a query by
 * node depth, using group filters read from an XML settings file, and SqlFillTreeNode adds
 * placeholder children so that unexpanded nodes show an expander. The remaining members produce
 * GUID text, round numbers by mode, read and write XML values, and open connections with error
 * dialogs.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;
using System.IO;
using System.Runtime.InteropServices;


namespace IXTEREN.WareHouse.Common
{
	public class _support
	{
		[DllImport("user32.dll", EntryPoint = "MessageBeep")]
		private static extern int _MessageBeep(int Value);

		[DllImport("ole32.dll", EntryPoint = "CoCreateGuid")]
		private static extern void CoCreateGuid(ref GUID guid);

		/// <summary>
		/// Mirrors the native GUID layout field for field, so CoCreateGuid can fill it by
		/// reference, and GetGUID reads the fields back in declaration order.
		/// </summary>
		public struct GUID
		{
			public uint Data1;
			public ushort Data2;
			public ushort Data3;
			public byte c1;
			public byte c2;
			public byte c3;
			public byte c4;
			public byte c5;
			public byte c6;
			public byte c7;
			public byte c8;
		}

		/// <summary>
		/// Перегруженный метод	
		/// Заполнение Combobox, ListBox, CheckedListBox данными
		/// </summary>
		/// <param name="Control">Принимаемый контрол</param>
		/// <returns>true в случае счешного завершения, false в противном случае</returns>
		public static bool SqlFillCLBox(SqlConnection Connection, string sCommand, System.Windows.Forms.ListControl Control,bool bInsertChoose)
		{
			// Only these three control types are filled; any other ListControl returns false
			// without touching the connection.
			if (Control is ListBox || Control is ComboBox || Control is CheckedListBox)
			{
				SqlCommand Command = null;
				SqlDataReader Reader = null;
				try
				{
					Command = new SqlCommand(sCommand, Connection);
					if (Connection.State != System.Data.ConnectionState.Open) Connection.Open();
					Reader = Command.ExecuteReader();

					System.Collections.ArrayList alr=new System.Collections.ArrayList();
					// With bInsertChoose, the list starts with a prompt entry whose value is 0,
					// placed before all query rows.
					if (bInsertChoose) alr.Add(new _data(0,"Выбрать"));

					while (Reader.Read())	alr.Add(new _data(Convert.ToInt32(Reader[0]),Reader[1].ToString()));

					// DataSource is set to null before Items.Clear because WinForms does not allow
					// Items to be modified while a data source is bound; assigning the list
					// afterwards rebinds the control.
					System.Windows.Forms.ListControl LBox = null;
					if (Control is ListBox)
					{
						LBox = Control as System.Windows.Forms.ListBox;
						LBox.DataSource = null;
						(LBox as ListBox).Items.Clear();
					}

					if (Control is ComboBox)
					{
						LBox = Control as System.Windows.Forms.ComboBox;
						LBox.DataSource = null;
						(LBox as ComboBox).Items.Clear();
					}

					if (Control is CheckedListBox)
					{
						LBox = Control as System.Windows.Forms.CheckedListBox;
						LBox.DataSource = null;
						(LBox as CheckedListBox).Items.Clear();
					}
					
					// When the query returns no rows and no prompt was requested, the control is
					// left empty and unbound.
					if (alr.Count > 0)
					{
					LBox.DataSource = alr;
					LBox.DisplayMember = "Name";
					LBox.ValueMember = "Value";
					}
				}
				finally
				{
					// Closes the connection whenever it is open, including a connection the caller
					// had already opened.
					if (Connection.State == System.Data.ConnectionState.Open) Connection.Close();
					if (Reader != null) Reader.Close();
				}
				// True only means the control type was accepted; query errors propagate as
				// exceptions rather than producing false.
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Перегруженный метод	
		/// Заполнение Combobox, ListBox, CheckedListBox данными
		/// </summary>
		/// <param name="Control">Принимаемый контрол</param>
		/// <returns>true в случае счешного завершения, false в противном случае</returns>
		public static bool SqlFillCLBox(SqlConnection Connection, string sCommand, System.Windows.Forms.ListControl Control,bool bInsertChoose,bool bEmpty)
		{
			if (Control is ListBox || Control is ComboBox || Control is CheckedListBox)
			{
				SqlCommand Command = null;
				SqlDataReader Reader = null;
				try
				{
					Command = new SqlCommand(sCommand, Connection);
					if (Connection.State != System.Data.ConnectionState.Open) Connection.Open();
					Reader = Command.ExecuteReader();

					System.Collections.ArrayList alr=new System.Collections.ArrayList();
					if (bInsertChoose) alr.Add(new _data(0,"Выбрать"));
					// A blank entry with value -1 follows the prompt, if any, and precedes the
					// rows, so both flags give the prompt with 0, the blank with -1, then the
					// query rows.
					if (bEmpty) alr.Add(new _data(-1,""));

					while (Reader.Read())	alr.Add(new _data(Convert.ToInt32(Reader[0]),Reader[1].ToString()));

					System.Windows.Forms.ListControl LBox = null;
					if (Control is ListBox)
					{
						LBox = Control as System.Windows.Forms.ListBox;
						LBox.DataSource = null;
						(LBox as ListBox).Items.Clear();
					}

					if (Control is ComboBox)
					{
						LBox = Control as System.Windows.Forms.ComboBox;
						LBox.DataSource = null;
						(LBox as ComboBox).Items.Clear();
					}

					if (Control is CheckedListBox)
					{
						LBox = Control as System.Windows.Forms.CheckedListBox;
						LBox.DataSource = null;
						(LBox as CheckedListBox).Items.Clear();
					}
					
					// Unlike the first overload, this one binds even an empty list.
					LBox.DataSource = alr;
					LBox.DisplayMember = "Name";
					LBox.ValueMember = "Value";
				}
				catch(ArgumentException ex)
				{
					// Only ArgumentException is shown to the user, and the method still returns
					// true afterwards; other exceptions propagate.
					System.Windows.Forms.MessageBox.Show(ex.Message);					
				}
				finally
				{
					if (Connection.State == System.Data.ConnectionState.Open) Connection.Close();
					if (Reader != null) Reader.Close();
				}
				return true;
			}
			else
				return false;
		}

	
		/// <summary>
		/// Appends one child per row under Node without clearing it first; column 0 becomes an int
		/// Tag and column 1 becomes the text with trailing spaces trimmed.
		/// </summary>
		public static void SqlFillTreeNode(SqlConnection Connection, string sCommand, TreeNode Node, bool bNeedChild)
		{
			SqlDataReader Reader = null;
			SqlCommand Command = null;
			try
			{
				Command = new SqlCommand(sCommand, Connection);
				if (Connection.State != System.Data.ConnectionState.Open) Connection.Open();
				Reader = Command.ExecuteReader();
				while (Reader.Read())
				{
					TreeNode Node1 = new TreeNode();
					Node1.Text = Reader[1].ToString().TrimEnd();
					Node1.Tag = Convert.ToInt32(Reader[0]);
					Node.Nodes.Add(Node1);
					// The empty placeholder child makes the node expandable before its real
					// children are loaded; FillTreeNode clears it when the node is filled.
					if (bNeedChild) Node1.Nodes.Add("");
				}
			}
			finally
			{
				if (Connection.State == System.Data.ConnectionState.Open) Connection.Close();
				if (Reader != null) Reader.Close();
			}
		}

		/// <summary>
		/// Uses the same row mapping as SqlFillTreeNode, but adds top-level nodes to the TreeView
		/// and keeps trailing spaces in the text.
		/// </summary>
		public static void SqlFillTreeView(SqlConnection Connection, string sCommand, TreeView tree, bool bNeedChild)
		{
			SqlDataReader Reader = null;
			SqlCommand Command = null;
			try
			{
				Command = new SqlCommand(sCommand, Connection);
				if (Connection.State != System.Data.ConnectionState.Open) Connection.Open();
				Reader = Command.ExecuteReader();
				while (Reader.Read())
				{
					TreeNode Node1 = new TreeNode();
					Node1.Text = Reader[1].ToString();
					Node1.Tag = Convert.ToInt32(Reader[0]);
					tree.Nodes.Add(Node1);
					if (bNeedChild) Node1.Nodes.Add("");
				}
			}
			finally
			{
				if (Connection.State == System.Data.ConnectionState.Open) Connection.Close();
				if (Reader != null) Reader.Close();
			}
		}

		public static void SqlFillListView(SqlConnection Connection, string sCommand, ListView listView)
		{
			SqlCommand Command = null;
			SqlDataReader Reader = null;
			// The view is cleared before the query runs, so a failed query leaves it empty.
			listView.Items.Clear();
			try
			{
				Command = new SqlCommand(sCommand, Connection);
				if (Connection.State != System.Data.ConnectionState.Open) Connection.Open();
				Reader = Command.ExecuteReader();
				while (Reader.Read())
				{
					ListViewItem item=new ListViewItem();
					// Column 0 is kept as a string key in Tag, and column 1 becomes the first
					// visible column.
					item.Tag=Reader[0].ToString();

					// DateTime values are shown as short dates in the current culture; everything
					// else uses ToString, so DBNull appears as an empty string.
					if(Reader[1].GetType().ToString()=="System.DateTime")
						item.Text=Convert.ToDateTime(Reader[1]).ToShortDateString();
					else
						item.Text=Reader[1].ToString();
					
					for(int i=2; i<Reader.FieldCount; i++)
					{
						string s;
						if(Reader[i].GetType().ToString()=="System.DateTime")
						{
							// The assignment expression evaluates to the string, so SubItems.Add
							// receives the text itself; the new sub-item object only holds the
							// assignment.
							item.SubItems.Add(new ListViewItem.ListViewSubItem().Text = s= Convert.ToDateTime(Reader[i]).ToShortDateString());
						}
						else
						{
							item.SubItems.Add(new ListViewItem.ListViewSubItem().Text = s = Reader[i].ToString());
						}
					
					}
					listView.Items.Add(item);
				}
				// Selects the first row when any rows were loaded; an empty result leaves nothing
				// selected.
				if (listView.Items.Count > 0) listView.Items[0].Selected = true;
			}
			finally
			{
				if (Connection.State == System.Data.ConnectionState.Open) Connection.Close();
				if (Reader != null) Reader.Close();
			}
		}


		/// <summary>
		/// Counts ancestors: a root node is 0, its child 1 and a grandchild 2; null also yields 0.
		/// </summary>
		public static int GetNodeLevel(TreeNode node)
		{
			int level=0;
			if (node == null)
				return 0;
			TreeNode tnode = node.Parent;
			while ( tnode != null)
			{
				level++;
				tnode = tnode.Parent;
			}
			return level;
		}

		public static void MessageBeep(int Value)
		{
			_MessageBeep(Value);
		}

		/// <summary>
		/// Zeroes the struct, lets CoCreateGuid fill it, and formats it as braced registry-style
		/// text of 38 characters.
		/// </summary>
		public static string GetGUID()
		{
			GUID g=new GUID();
			g.Data1=0;
			g.Data2=0;
			g.Data3=0;
			g.c1=0;
			g.c2=0;
			g.c3=0;
			g.c4=0;
			g.c5=0;
			g.c6=0;
			g.c7=0;
			g.c8=0;
			CoCreateGuid(ref g);
			// Each part is zero-padded hex, so the text is fixed-length: Data2 = 0x00AB gives
			// "00AB", and byte 0x05 gives "05".
			return ("{"+g.Data1.ToString("X8")+"-"+g.Data2.ToString("X4")+"-"+g.Data3.ToString("X4")+"-"+g.c1.ToString("X2")+
				g.c2.ToString("X2")+"-"+g.c3.ToString("X2")+g.c4.ToString("X2")+g.c5.ToString("X2")+g.c6.ToString("X2")+g.c7.ToString("X2")+g.c8.ToString("X2")+"}");
		}

		public static string DecimalSeparator()
		{

			// Always reads the ru-RU culture with user overrides disabled, so the result ignores
			// both the thread culture and the machine's regional settings.
			System.Globalization.CultureInfo Culture = new System.Globalization.CultureInfo("ru-RU", false);
			System.Globalization.NumberFormatInfo NumberFormat = Culture.NumberFormat;
			return NumberFormat.NumberDecimalSeparator;
		}

		/// <summary>
		/// Linear search for the first item whose _data Value equals Value, returning -1 if none
		/// matches; every item must be a _data, as SqlFillCLBox produces, or the cast throws.
		/// </summary>
		public static int CBGetIndexOfValue(ComboBox Control, int Value)
		{
			for (int i = 0; i < Control.Items.Count; i++)
				if (((_data)Control.Items[i]).Value == Value)
					return i;
			return -1;

		}

		/// <summary>
		/// Walks the names as a path below the document element, so ("db","server") reads
		/// root/db/server. If any step is missing, the null node throws inside try and "" is
		/// returned; load failures and an empty nodes array throw to the caller.
		/// </summary>
		public static string ReadXmlNodeValue(string filename,params string[] nodes)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load (filename);

			XmlElement root=doc.DocumentElement;
			XmlNode node=root.SelectSingleNode(nodes[0]);
			try
			{
				for(int i=1;i<nodes.GetLength(0);i++)
					node=node.SelectSingleNode(nodes[i]);
				return node.InnerText;
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Walks the same path as ReadXmlNodeValue but has no catch: a missing node throws before
		/// anything is saved, and otherwise the whole document is written back to the same file.
		/// </summary>
		public static void WriteXmlNodeValue(string filename,string _value,params string[] nodes)
		{
			XmlDocument doc=new XmlDocument();
			doc.Load (filename);

			XmlElement root=doc.DocumentElement;
			XmlNode node=root.SelectSingleNode(nodes[0]);
			for(int i=1;i<nodes.GetLength(0);i++)
				node=node.SelectSingleNode(nodes[i]);
			node.InnerText=_value;
			doc.Save (filename);

		}

		/// <summary>
		/// Replaces the file's contents with the given string.
		/// </summary>
		private void WriteStringToFile(string file,string _string)
		{
			StreamWriter sw=new StreamWriter(file);
			sw.Write (_string);
			sw.Flush ();
			sw.Close ();

		}
		/// <summary>
		/// Установка соединения
		/// </summary>
		public static bool CheckAndOpenConnection(SqlConnection Connection)
		{ 
			bool Result = false;
			// Only Closed and Broken trigger Open; Open and transitional states such as Connecting
			// are reported as success without any action.
			if (Connection.State == System.Data.ConnectionState.Closed || Connection.State == System.Data.ConnectionState.Broken)
			{
				try
				{
					Connection.Open();
					Result = true;
				}
				catch(SqlException e)
				{
					// SqlException is caught first so it gets a database-specific message; any
					// other failure falls to the general handler, and both leave Result false.
					_MessageBox.MessageError("Произошла ошибка соединения с базой данных !!!\t\n Message: " + e.Message);
				}
				catch(Exception e)
				{
					_MessageBox.MessageError("Произошла ошибка !!!\t\n Message: " + e.Message);
				}
			}
			else
				Result = true;
			
			return Result;
		}

		public static void CloseConnection(SqlConnection Connection)
		{
			if (Connection.State == System.Data.ConnectionState.Open)
				Connection.Close();
		}

		/// <summary>
		/// Looks up the element named "_" plus the id under the root, so id 3 gives "_3", and
		/// returns the NamespaceURI of each child. A missing element yields an empty list, and a
		/// load error shows a message before returning.
		/// </summary>
		public static System.Collections.ArrayList GetGroups(string XmlFileName,int enterpriseId)
		{
			XmlDocument doc=new XmlDocument();
			System.Collections.ArrayList array=new System.Collections.ArrayList();
			try
			{
				doc.Load (XmlFileName);
				XmlNode enterprise=doc.DocumentElement;
				enterprise=enterprise.SelectSingleNode("_"+enterpriseId.ToString());
				if(enterprise!=null)
				{
					for(int i=0;i<enterprise.ChildNodes.Count;i++)
					{
						XmlNode node=enterprise.ChildNodes[i];						
						array.Add(node.NamespaceURI);				
					}
				}
			}
			catch
			{
				MessageBox.Show("Произошла ошибка во время загрузки файла ");
			}
			return array;
		}

		public static System.Collections.ArrayList GetGroups(string XmlFileName)
		{
			XmlDocument doc=new XmlDocument();
			System.Collections.ArrayList array=new System.Collections.ArrayList();
			try
			{
				doc.Load (XmlFileName);
				XmlNode enterprise=doc.DocumentElement;
				// Takes the enterprise id from _Common and has no null check, so a missing element
				// throws into the catch, which shows a setup message and returns an empty list.
				enterprise=enterprise.SelectSingleNode("_"+_Common.IdEnterprise.ToString());

				for(int i=0;i<enterprise.ChildNodes.Count;i++)
				{
					XmlNode node=enterprise.ChildNodes[i];						
					array.Add(node.NamespaceURI);				
				}
			}
			catch
			{		
				_MessageBox.MessageError("Для корректной работы необходимо произвести настройку групп");
			}
			return array;
		}

		/// <summary>
		/// Builds a WHERE clause that ORs together the group codes of the children of element "_"
		/// plus manufactureType; a missing element returns "", meaning no filter.
		/// </summary>
		public static string GetGroupCondition(string XmlFileName,int manufactureType)
		{
			XmlDocument doc=new XmlDocument();
			string condition="";
			try
			{
				doc.Load (XmlFileName);
				XmlNode enterprise=doc.DocumentElement;
				enterprise=enterprise.SelectSingleNode("_"+manufactureType.ToString());
				if(enterprise!=null)
				{
					condition=" WHERE ";
					for(int i=0;i<enterprise.ChildNodes.Count;i++)
					{
						XmlNode node=enterprise.ChildNodes[i];						
						condition+="KodGr = "+GroupCode(node)+" OR ";				
					}
					// Removes the last " OR" but keeps the final space, so children "5" and "7"
					// give " WHERE KodGr = 5 OR KodGr = 7 ".
					condition=condition.Remove(condition.Length-4,3);
				}
			}
			catch
			{
				_MessageBox.MessageError("Произошла ошибка во время загрузки файла "+XmlFileName+" !!!\t\nБудет загружено полное дерево групп...\t\nДля продолжения корректной работы рекомендуется произвести настройку групп...");
			}
			return condition;
		}
		/// <summary>
		/// Works like the overload above, but takes the enterprise id from _Common and has no null
		/// check, so a missing element goes to the catch.
		/// </summary>
		public static string GetGroupCondition(string XmlFileName)
		{
			XmlDocument doc=new XmlDocument();
			string condition="";
			try
			{
				doc.Load (XmlFileName);
				XmlNode enterprise=doc.DocumentElement;
				enterprise=enterprise.SelectSingleNode("_"+_Common.IdEnterprise.ToString());

				condition=" WHERE ";
				for(int i=0;i<enterprise.ChildNodes.Count;i++)
				{
					XmlNode node=enterprise.ChildNodes[i];						
					condition+="KodGr = "+GroupCode(node)+" OR ";				
				}
				condition=condition.Remove(condition.Length-4,3);
			}
			catch
			{
				_MessageBox.MessageError("Произошла ошибка во время загрузки файла "+XmlFileName+" !!!\t\nБудет загружено полное дерево групп...\t\nДля продолжения корректной работы рекомендуется произвести настройку групп...");
			}
			return condition;
		}

		private static string GroupCode(XmlNode node)
		{
			// Parsing and reformatting the text as an invariant integer means only digits and an
			// optional sign reach the SQL text; non-numeric text throws FormatException into the
			// caller's catch.
			int code = int.Parse(node.NamespaceURI, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
			return code.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Reloads the node's children with a query chosen by its depth: groups, then subgroups by
		/// the node's tag, then kinds by the parent and node tags, then product names. Tags must be
		/// ints, as SqlFillTreeNode sets them.
		/// </summary>
		public static void FillTreeNode(TreeNode node, SqlConnection Connection, string XmlFileName, short LevelTree, string sForProduce ,int manufatureType)
		{
			bool NeedChild = true;
			string Command="";

			node.Nodes.Clear();
			int Level=GetNodeLevel(node);
			switch(Level)
			{
				case 0:
					Command = "SELECT KodGr, NameGr FROM MainDataBase.dbo.SprGrup"+GetGroupCondition(XmlFileName,manufatureType);
					// LevelTree caps the tree: when the node's depth equals it, the loaded
					// children get no placeholder and cannot expand, so LevelTree 1 makes the
					// level-2 nodes leaves.
					NeedChild = LevelTree == Level ? false : true;
					break;
				case 1:
					Command = string.Format("SELECT KodPGr, NamePGr FROM MainDataBase.dbo.SprPGrup WHERE KodGr = {0}", (int)node.Tag);
					NeedChild = LevelTree == Level ? false : true;
					break;
				case 2:
					Command = string.Format("SELECT KodVid, NameVid FROM MainDataBase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1} order by NameVid ", (int)node.Parent.Tag, (int)node.Tag);
					NeedChild = LevelTree == Level ? false : true;
					break;
				case 3:
					// sForProduce is inserted between the table alias and WHERE, so when it is not
					// empty it needs its own trailing space.
					Command = "SELECT DISTINCT 0,NameT FROM MainDataBase.dbo.SprTovar t " + sForProduce +
							"WHERE KodGr = {0} AND KodPGr = {1} AND KodVid = {2}";
					Command = string.Format(Command, (int)node.Parent.Parent.Tag, (int)node .Parent.Tag , (int)node.Tag, manufatureType);
					// Product rows all carry Tag 0 from the constant first column and are always
					// leaves.
					NeedChild = false;
					break;
			}
			SqlFillTreeNode(Connection, Command, node, NeedChild);
		}	
		public static void FillTreeNode(TreeNode node, SqlConnection Connection, string XmlFileName, short LevelTree, string sForProduce)
		{
			bool NeedChild = true;
			string Command="";

			node.Nodes.Clear();
			int Level=GetNodeLevel(node);
			switch(Level)
			{
				case 0:
					Command = "SELECT KodGr, NameGr FROM MainDataBase.dbo.SprGrup"+ GetGroupCondition(XmlFileName);
					NeedChild = LevelTree == Level ? false : true;
					break;
				case 1:
					Command = string.Format("SELECT KodPGr, NamePGr FROM MainDataBase.dbo.SprPGrup WHERE KodGr = {0}", (int)node.Tag);
					NeedChild = LevelTree == Level ? false : true;
					break;
				case 2:
					Command = string.Format("SELECT KodVid, NameVid FROM MainDataBase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1} order by NameVid ", (int)node.Parent.Tag, (int)node.Tag);
					NeedChild = LevelTree == Level ? false : true;
					break;
				case 3:
					Command = "SELECT DISTINCT 0,NameT FROM MainDataBase.dbo.SprTovar t " + sForProduce +
							"WHERE KodGr = {0} AND KodPGr = {1} AND KodVid = {2} AND IdEnterprise = {3} ";
					// This overload also filters products by _Common.IdEnterprise.
					Command = string.Format(Command, (int)node.Parent.Parent.Tag, (int)node.Parent.Tag, (int)node.Tag,_Common.IdEnterprise);
					NeedChild = false;
					break;
			}
			SqlFillTreeNode(Connection, Command, node, NeedChild);
		}	
		/// <summary>
		/// Modes 1 to 3 divide, round to int with Convert.ToInt32 and multiply back.
		/// Convert.ToInt32 rounds halves to even, so 2500 in mode 1 gives 2.5, then 2, then 2000,
		/// while 3500 gives 4000. It throws OverflowException when the scaled value leaves the int
		/// range. Unknown modes return Val unchanged.
		/// </summary>
		public static double Round(double Val,int RoundMode)
		{
			double ret = Val;
			switch (RoundMode)
			{
				case 0://без округления
				  ret = Val;
					break;
				case 1://до тысячи
				   ret= Convert.ToDouble(Convert.ToInt32(Val / 1000) * 1000); 
					break;
				case 2://до сотни
					ret= Convert.ToDouble(Convert.ToInt32(Val / 100) * 100); 
					break;
				case 3://до десятка
					ret= Convert.ToDouble(Convert.ToInt32(Val / 10) * 10); 
					break;
				case 4://до целого
					 ret= Math.Round(Val, 0);			  
					break;
				case 5://до 1 знака после запятой
					ret= Math.Round(Val, 1);
					break;
				case 6://до 2 знаков после запятой
					ret= Math.Round(Val, 2);
					break;
				case 7://до 3 знаков после запятой
					 ret= Math.Round(Val, 3);			   
					break;
				case 8://до 4 знаков после запятой
					ret= Math.Round(Val, 4);			 
					break;
				case 9:// до десятка
					 // Rounds to tens like mode 3 but stays in double, so it has no int range
					 // limit; Math.Round also rounds halves to even by default, so 25 gives 20.
					 ret = System.Math.Round(Val/10, 0)*10;				 
					break;
			}
			return ret;
		}
	}
}
