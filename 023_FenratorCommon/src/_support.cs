/*
 * Static helpers that fill WinForms list boxes, combo boxes, trees and list views from SQL
 * queries, search one Janus GridEX column, read and write nested elements of an XML file, build
 * group filters from XML, and wrap two Win32 calls. Each Sql* filler runs the query on the given
 * connection, opening it if needed. It reads column 0 as an id and column 1 as text, then closes
 * the connection in a finally block whatever its state was on entry. FillTreeNode drives lazy tree
 * loading: SqlFillTreeNode gives each new node a blank child so it can be expanded, and
 * FillTreeNode clears that child and loads the real children for the node's depth.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using Janus.Windows.GridEX;
using Fenrator.Common;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Globalization;

namespace Fenrator.Common
{
  public class _support
  {
    [DllImport("user32.dll", EntryPoint = "MessageBeep")]

    private static extern Int32 _MessageBeep(Int32 Value);

    /// <summary>
    /// The struct is passed by reference to native code, so its field order and sizes must keep the
    /// native GUID layout.
    /// </summary>
    [DllImport("ole32.dll", EntryPoint = "CoCreateGuid")]
    static extern void CoCreateGuid(ref GUID guid); //Подключение API

    public struct GUID //Обьявление стурктуры
    {
      public UInt32 Data1; //
      public UInt16 Data2; // Эти переменные
      public UInt16 Data3; // 11 штук
      public Byte c1;      // вместе образуют
      public Byte c2;      // уникальный
      public Byte c3;      // идентификатор
      public Byte c4;      // размером в 16 байт
      public Byte c5;      //
      public Byte c6;      //
      public Byte c7;      //
      public Byte c8;      //
    } //Конец обьявления

    /// <summary>
    /// Returns true once the control has been rebound, and false for any control other than
    /// ListBox, ComboBox or CheckedListBox.
    /// </summary>
    public static bool SqlFillCLBox(SqlConnection Connection,string sCommand,ListControl Control,bool bInsertChoose,bool bEmpty)
    {
        // For any other control type no query runs and the control is left untouched.
        if( (Control is ListBox) || (Control is ComboBox) || (Control is CheckedListBox) )
        {
            SqlCommand       Command = null;
            SqlDataReader    reader = null;
            try
            {
                Command     = new SqlCommand  (sCommand,Connection);
                if (Connection.State!=ConnectionState.Open) {Connection.Open();}
                reader    = Command.ExecuteReader();
                // Entries go in this order: the 0 entry, then the blank -1 entry, then the rows.
                // For example, with both flags set and one row (5,"kg"), the values are 0, -1, 5.
                ArrayList  alData = new ArrayList ();
                if(bInsertChoose)
                    alData.Add(new _data(0,"Выбрать"));

                if(bEmpty)
                    alData.Add(new _data(-1,""));

                while(reader.Read())
                  alData.Add(new _data(Convert.ToInt32(reader[0]),reader[1].ToString()));

                ListControl grid = null;
                if(Control is ListBox)
                {
                    grid = Control as ListBox;
                    // DataSource is cleared before Items.Clear, because WinForms does not allow
                    // the items of a data-bound list to be changed directly.
                    grid.DataSource = null;
                    ((ListBox)grid).Items.Clear();
                }

                if( Control is ComboBox)
                {
                    grid = Control as ComboBox;
                    grid.DataSource = null;
                    ((ComboBox)grid).Items.Clear();
                }

                if (Control is CheckedListBox)
                {
                    grid = Control as CheckedListBox;
                    grid.DataSource = null;
                    ((CheckedListBox)grid).Items.Clear();
                }

                // With no entries, the control stays unbound and empty.
                if( alData.Count > 0 )
                {
                    // DisplayMember and ValueMember name the _data properties, so SelectedValue
                    // returns the int id.
                    grid.DataSource    = alData;
                    grid.DisplayMember = "Name";
                    grid.ValueMember   = "Value";
                }

                
            }
            finally
            {
                // Closes the connection even if the caller passed it in open, and also when an
                // exception occurs; the exception still reaches the caller.
                if (Connection.State==ConnectionState.Open){Connection.Close();}
                if (reader!=null){reader.Close();}
            }
            return true;
        }
        else
        {
            return false;
        }


    }

    /// <summary>
    /// Searches upward from the row above the current one; for example, with current row 5 it
    /// checks rows 4 down to 0. It moves to the first row whose current-column text contains the
    /// trimmed search text. A case-insensitive search upper-cases both sides, and an empty search
    /// does nothing.
    /// </summary>
    public static void FindPrior(GridEX grid,String Str,Boolean CaseSensitive)
    {
        String sBuffer = "";

        if (grid.CurrentColumn == null)
        {
            // With no current column, the search falls back to the root table's NameSyrie column.
            grid.CurrentColumn = grid.RootTable.Columns["NameSyrie"];
        }

        String sFindStr    = CaseSensitive ? Str.Trim() : Str.Trim().ToUpper();
        if (sFindStr.Length == 0)
            return;

        // At row 0 there is nothing above, so the search ends at once with the same completion
        // message used when nothing matches.
        if( grid.RecordCount == 0 || grid.Row == 0 )
        {
            MessageBox.Show("Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        for (int i = grid.Row - 1; i >=0; i--)
        {
            sBuffer = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
            
            if (!CaseSensitive) 
                sBuffer = sBuffer.ToUpper();
            if (sBuffer.IndexOf(sFindStr) >= 0)
            {
                grid.MoveTo(i);
                return;
            }
        }
        MessageBox.Show("Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Mirror of FindPrior that searches downward from the row below the current one. Being on the
    /// last record ends the search immediately with the completion message.
    /// </summary>
    public static void FindNext(GridEX grid, String Str, Boolean CaseSensitive)
    {
        String sBuffer = "";
        if (grid.CurrentColumn == null)
        {
            grid.CurrentColumn = grid.RootTable.Columns["NameSyrie"];
        }
        
        String sFindStr = CaseSensitive ? Str.Trim() : Str.Trim().ToUpper();
        if (sFindStr.Length == 0)
            return;

        if (grid.RecordCount == 0 || grid.Row == grid.RecordCount - 1)
        {
            MessageBox.Show("Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }

        for (int i = grid.Row + 1; i < grid.RowCount; i++)
        {
            sBuffer = grid.GetRow(i).Cells[grid.CurrentColumn].Text;

            if (!CaseSensitive) 
                sBuffer = sBuffer.ToUpper();
            if (sBuffer.IndexOf(sFindStr) >= 0)
            {
                grid.MoveTo(i);
                return;
            }
        }
        MessageBox.Show("Поиск завершен.", "Результат поиска", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Appends one child per row under Node without clearing existing children. Column 1 is the
    /// text, and column 0, as an Int32, is the Tag that FillTreeNode later reads back as a key.
    /// </summary>
    public static void SqlFillTreeNode(SqlConnection Connection,String sCommand,TreeNode Node,Boolean bNeedChild)
    {
        SqlDataReader     dataReader = null;
        SqlCommand        Command    = null;
        try
        {
          Command     = new SqlCommand  (sCommand,Connection);
          if (Connection.State != ConnectionState.Open) {Connection.Open();}
            dataReader = Command.ExecuteReader();
            while (dataReader.Read())
            {
                TreeNode nd = new TreeNode();
                nd.Text = dataReader[1].ToString();
                nd.Tag = Convert.ToInt32(dataReader[0]);
                Node.Nodes.Add(nd);
                // An empty child gives the new node an expand sign; FillTreeNode clears it before
                // loading the real children.
                if (bNeedChild) nd.Nodes.Add("");
            }

            

        }
        finally
        {
          if (Connection.State==ConnectionState.Open){Connection.Close();}
          if (dataReader!=null){dataReader.Close();}
        }
    }

    /// <summary>
    /// Same as SqlFillTreeNode, but the rows become root nodes of the tree.
    /// </summary>
    public static void SqlFillTreeView(SqlConnection Connection,String sCommand,TreeView tree,Boolean bNeedChild)
    {
        SqlDataReader     dataReader = null;
        SqlCommand        Command    = null;
        try
        {
          Command     = new SqlCommand   (sCommand,Connection);
          if (Connection.State != ConnectionState.Open) {Connection.Open();}
            dataReader = Command.ExecuteReader();
            while (dataReader.Read())
            {
                TreeNode nd = new TreeNode();
                nd.Text = dataReader[1].ToString();
                nd.Tag = Convert.ToInt32(dataReader[0]);
                tree.Nodes.Add(nd);
                if(bNeedChild) nd.Nodes.Add("");   
            }

            

        }
        finally
        {
          if (Connection.State==ConnectionState.Open){Connection.Close();}
          if (dataReader!=null){dataReader.Close();}
        }

    }

    /// <summary>
    /// Clears the list, then adds one item per row: column 0 as a string in Tag, column 1 as the
    /// item text, and columns 2 onward as subitems. Dates are shortened with ToShortDateString
    /// under the current culture. NULL values are DBNull, not DateTime, so they print as empty
    /// text. The first item is selected afterwards.
    /// </summary>
    public static void SqlFillListView(SqlConnection Connection, String sCommand, ListView listView)
    {
      SqlCommand Command = null;
      SqlDataReader dataReader = null;
      listView.Items.Clear();
      try
      {
        Command = new SqlCommand(sCommand, Connection);
        if (Connection.State != ConnectionState.Open) { Connection.Open(); }
        dataReader = Command.ExecuteReader();
        while (dataReader.Read())
        {
          ListViewItem item = new ListViewItem();
          item.Tag = dataReader[0].ToString();
          if (dataReader[1].GetType().ToString() == "System.DateTime")
          {
            item.Text = Convert.ToDateTime(dataReader[1]).ToShortDateString();
          }
          else
          {
            item.Text = dataReader[1].ToString();
          }
          for (int i = 2; i < dataReader.FieldCount; i++)
          {
            if (dataReader[i].GetType().ToString() == "System.DateTime")
            {
              // The assignment expression evaluates to the string, so SubItems.Add receives the
              // text; the new ListViewSubItem object is not itself added.
              item.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem().Text = Convert.ToDateTime(dataReader[i]).ToShortDateString());
            }
            else
            {
              item.SubItems.Add(new System.Windows.Forms.ListViewItem.ListViewSubItem().Text = dataReader[i].ToString());
            }
          }

          listView.Items.Add(item);
        }
        if (listView.Items.Count > 0)
        {
          listView.Items[0].Selected = true;
        }
      }
      finally
      {
        if (Connection.State == ConnectionState.Open) { Connection.Close(); }
        if (dataReader != null) { dataReader.Close(); }
      }
    }

    /// <summary>
    /// Counts ancestors: a root node is 0 and its child is 1. FillTreeNode's switch depends on
    /// these numbers.
    /// </summary>
    public static int GetNodeLevel(TreeNode node)
    {

        int count=0;

        TreeNode parent = node.Parent;
        while (parent != null)
        {
            count++;
            parent = parent.Parent;
        }
       
        return count;
    }

    public static void MessageBeep(Int32 Value)
    {
      // Passes Value straight to Win32 MessageBeep and ignores the result.
      _MessageBeep(Value);
    }

    /// <summary>
    /// Builds the text from each field in zero-padded hex, so a byte of 0x05 prints as "05" and
    /// the result has the usual 38-character form.
    /// </summary>
    public static String GetGUID() //Функция возвращает GUID
    {
      GUID structGuid; //Создание переменной для структуры
      // Every field must be definitely assigned before the struct can be passed by ref, hence the
      // zero fill; CoCreateGuid then overwrites all of it.
      structGuid.Data1 = 00000000;
      structGuid.Data2 = 0000;
      structGuid.Data3 = 0000;
      structGuid.c1 = 00;
      structGuid.c2 = 00;
      structGuid.c3 = 00;
      structGuid.c4 = 00;
      structGuid.c5 = 00;
      structGuid.c6 = 00;
      structGuid.c7 = 00;
      structGuid.c8 = 00;


      CoCreateGuid(ref structGuid); //Создание GUID
      String guid;
      guid = "{" + structGuid.Data1.ToString("X8") + "-"
                   + structGuid.Data2.ToString("X4") + "-"
                   + structGuid.Data3.ToString("X4") + "-"
                   + structGuid.c1.ToString("X2") + structGuid.c2.ToString("X2") + "-" +
                   structGuid.c3.ToString("X2") + structGuid.c4.ToString("X2") + structGuid.c5.ToString("X2")+
                   structGuid.c6.ToString("X2") + structGuid.c7.ToString("X2") + structGuid.c8.ToString("X2") + "}";
      return (guid); //Возврат значения

    }

    public static String DecimalSeparator() //Функция возвращает десятичный разделитель
    {
        // Формат чисел для русской культуры
        NumberFormatInfo provider = new CultureInfo("ru-RU", false).NumberFormat;


        // The result is always the ru-RU separator with user overrides off (the false argument),
        // whatever the current thread culture is.
        return(provider.NumberDecimalSeparator); //Возврат значения

    }

    public static int CBGetIndexOfValue(ComboBox Control, Int32 Value)
    {
        // Linear scan that returns the index of the first item whose _data.Value equals Value, or
        // -1. Every item must be a _data, as SqlFillCLBox binds them, or the cast throws. For
        // example, -1 finds the blank entry when one was added.
        for (int i = 0; i < Control.Items.Count; i++)
        {
            if( ((_data)Control.Items[i]).Value == Value )
                return i;
        }
        return -1;
    }

    //****************************************************************************************
    // Чтение/запись информации в файл *.xml
    //*****

    public static String ReadXmlNodeValue(String filename, params string[] nodes)
    {

        // Load
        XmlDocument doc = new XmlDocument();
        // The file is loaded again on every call; a relative name resolves against the current
        // directory.
        doc.Load(filename);

        XmlElement root = doc.DocumentElement;


        // Walks the path from the document element; for example,
        // ("StoreRoom.xml","Settings","Enterprise") reads root/Settings/Enterprise. A missing step
        // leaves find null and the next access throws; an empty nodes array throws on nodes[0].
        XmlNode find = root.SelectSingleNode(nodes[0]);
        for (int i = 1; i < nodes.GetLength(0); i++)
        {
            find = find.SelectSingleNode(nodes[i]);
        }
        return find.InnerText;

    }

    public static ArrayList GetGroups(String XmlFileName, int enterpriseId)
    {
      XmlDocument doc = new XmlDocument();
      ArrayList list = new ArrayList();
      try
      {
        // Load
        doc.Load(XmlFileName);

        // Gets root nodes
        XmlNode node = doc.DocumentElement;
        // Selects the root's child named "_" plus the id; for example, enterpriseId 7 selects
        // element _7. Each child's NamespaceURI string is collected. A missing element gives an
        // empty list, and a load error shows a message and returns whatever was gathered so far.
        node = node.SelectSingleNode("_" + enterpriseId);
        if (node != null)
        {
          for (int i = 0; i < node.ChildNodes.Count; i++)
          {
            XmlNode groupNode = node.ChildNodes[i];
            list.Add(groupNode.NamespaceURI);
          }
        }
      }
      catch
      {
        _MessageBox.MessageError("Произошла ошибка во время загрузки файла " + XmlFileName + " !!!\t\nБудет загружено полное дерево групп...\t" +
          "\nДля продолжения корректной работы рекомендуется произвести настройку групп...");
      }
      return list;
    }

    public static String GetGroupCondition(String XmlFileName, Int32 manufactureType)
    {
      XmlDocument doc = new XmlDocument();
      String condition = "";
      try
      {
        // Load
        doc.Load(XmlFileName);

        // Gets root nodes
        XmlNode node = doc.DocumentElement;
        // Each child of element "_"+manufactureType supplies a group id, parsed from its
        // NamespaceURI as an invariant integer. With no such element, or after an error (which is
        // shown in a message), the method returns an empty string, and callers then query without
        // a filter.
        node = node.SelectSingleNode("_" + manufactureType);
        if (node != null)
        {
          String where = " WHERE ";
          for (int i = 0; i < node.ChildNodes.Count; i++)
          {
            XmlNode groupNode = node.ChildNodes[i];
            Int32 groupId = Int32.Parse(groupNode.NamespaceURI.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
            where += "KodGr = " + groupId.ToString(CultureInfo.InvariantCulture) + " OR ";
          }
          // Drops the last " OR" but keeps the trailing space. For ids 3 and 8, the text " WHERE
          // KodGr = 3 OR KodGr = 8 OR " loses three characters starting four from the end, giving
          // " WHERE KodGr = 3 OR KodGr = 8 ".
          condition = where.Remove(where.Length - 4, 3);
        }
      }
      catch
      {
        _MessageBox.MessageError("Произошла ошибка во время загрузки файла " + XmlFileName + " !!!\t\nБудет загружено полное дерево групп...\t" +
          "\nДля продолжения корректной работы рекомендуется произвести настройку групп...");

      }
      return condition;
    }



    public static void FillTreeNode(TreeNode node, SqlConnection Connection, String XmlFileName, short LevelTree,String sForProduce,Int32 manufatureType)
    {
        Boolean   bChild = true;
        String    sql    = "";

        // Clearing first removes the blank child added by the fill methods and any children from
        // an earlier load.
        node.Nodes.Clear();
        int  lev = GetNodeLevel(node);
        // By depth, a root node gets groups, a group gets subgroups, a subgroup gets kinds, and a
        // kind gets goods; the Tags of the node and its parents supply the keys. bChild is false
        // when the node's level equals LevelTree. For example, with LevelTree 2 the kind nodes get
        // no blank child, so the tree stops there.
        switch(lev)
        {
            case 0://Группа
                // GetGroupCondition's text begins with " WHERE " and is appended right after
                // SprGrup; an empty condition lists every group.
                sql = "SELECT KodGr, NameGr FROM MainDataBase.dbo.SprGrup" + GetGroupCondition(XmlFileName, manufatureType);
                bChild = (lev != LevelTree);
            break;
            case 1://Подгруппа
                sql = String.Format("SELECT KodPGr, NamePGr FROM MainDataBase.dbo.SprPGrup WHERE KodGr = {0}",(Int32)node.Tag);
                bChild = (lev != LevelTree);
            break;
            case 2://Вид
                    sql = String.Format("SELECT KodVid, NameVid FROM MainDataBase.dbo.SprVid WHERE KodGr = {0} AND KodPGr = {1} order by NameVid ",
                                        (Int32)(node.Parent).Tag, (Int32)node.Tag);
                    bChild = (lev != LevelTree);
            break;
            case 3://Товар
                    // sForProduce sits between the alias t and WHERE, so it must be empty or end
                    // with a space. Every product gets Tag 0 and no children.
                    sql = String.Format("SELECT DISTINCT 0,NameT FROM MainDataBase.dbo.SprTovar t " + sForProduce +
                        "WHERE KodGr = {0} AND KodPGr = {1} AND KodVid = {2}", 
                        (Int32)node.Parent.Parent.Tag, (Int32)node.Parent.Tag, (Int32)node.Tag,manufatureType);
                        bChild = (false);
            break;
        }

        SqlFillTreeNode(Connection, sql, node, bChild);
    }

    public static void WriteXmlNodeValue(String filename, String _value, params string[] nodes)
    {

        // Load
        XmlDocument doc = new XmlDocument();
        doc.Load(filename);

        XmlElement root = doc.DocumentElement;


        XmlNode find = root.SelectSingleNode(nodes[0]);
        for (int i = 1; i < nodes.GetLength(0); i++)
        {
            find = find.SelectSingleNode(nodes[i]);
        }

        // The value replaces the element's whole content and the entire document is saved back. A
        // missing element throws during the walk, before anything is written.
        find.InnerText = _value;
        doc.Save(filename);

    }
    //*******************************************************
    private void WriteStringToFile(String file, String _string)
    {
        StreamWriter writer = new StreamWriter(file);
        writer.Write(_string);
        writer.Flush();
        writer.Close();
    }
    //****************************************************************************************

    public static Boolean CheckAndOpenConnection(SqlConnection Connection)
    {
      bool connected = false;
      // Opens only a Closed or Broken connection; any other state counts as connected. Open
      // failures are shown in a message box and reported as false instead of being thrown.
      if ((Connection.State == ConnectionState.Closed) || (Connection.State == ConnectionState.Broken))
      {
        try
        {
          Connection.Open();
          connected = true;
        }
        catch (SqlException seExc)
        {
          _MessageBox.MessageError("Произошла ошибка соединения с базой данных !!!" + "\t\n" + " Message: " + seExc.Message);
        }
        catch (Exception excSys)
        {
          _MessageBox.MessageError("Произошла ошибка !!!" + "\t\n" + " Message: " + excSys.Message);
        }
      }
      else
      {
        connected = true;
      }
      return connected;
    }
    public static void CloseConnection(SqlConnection Connection)
    {
        //Function closes the connection

        if (Connection.State == ConnectionState.Open)
        {
            // Only an Open connection is closed; any other state is left as it is.
            Connection.Close();
        }
    }
  }
}
