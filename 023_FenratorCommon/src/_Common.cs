/*
 * Shared WinForms helpers: a ListView sorter that compares one column, error text looked up in a
 * resource file and shown in message boxes, typed settings kept in StoreRoom.xml, combo-box
 * loaders, and values parsed out of a connection string. Every settings property, GoodsReflection
 * flag and ConnectionInfo value goes through _support.ReadXmlNodeValue or WriteXmlNodeValue. So
 * each read loads the whole file again and each write saves the whole file; nothing is cached
 * between calls. Error boxes fetch their text from a strings resource by key, and each key
 * constant in _Message equals its own name. The combo loaders build a query and pass it to
 * _support.SqlFillCLBox, which binds the rows and then closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Windows.Forms;

namespace Fenrator.Common
{
    /// <summary>
    /// Orders ListView rows by the text of one subitem, ascending, using String.Compare, which is
    /// culture-sensitive and case-sensitive. Both arguments must be ListViewItems that have at
    /// least col+1 subitems, or the cast or the index throws.
    /// </summary>
    public class ListViewItemComparer : IComparer{
        /// <summary>
        /// Subitem index to compare on; index 0 is the item's own text, so the default constructor
        /// sorts by the first column.
        /// </summary>
        private int col;
        public ListViewItemComparer()
        {
            col = 0;
        }
        public ListViewItemComparer(int column)
        {
            col = column;
        }
        public int Compare(object x, object y)
        {
            return String.Compare(((ListViewItem)x).SubItems[col].Text,
                ((ListViewItem)y).SubItems[col].Text);
        }
    }

    public class _Message
    {
        #region String resource

        ///<summary> Query Delete </summary>
        public const String QUERY_DELETE            = "QUERY_DELETE";
        ///<summary> Message Connect Error</summary>
        public const String MESSAGE_CONNECT_ERROR   = "MESSAGE_CONNECT_ERROR";
        ///<summary> Message Delete Error </summary>
        public const String MESSAGE_DELETE_ERROR    = "MESSAGE_DELETE_ERROR";
        ///<summary> Message Insert Error </summary>
        public const String MESSAGE_INSERT_ERROR    = "MESSAGE_INSERT_ERROR";
        ///<summary> Message Update Error </summary>
        public const String MESSAGE_UPDATE_ERROR    = "MESSAGE_UPDATE_ERROR";

        ///<summary> Message Caption Error </summary>
        public const String CAPTION_ERROR           = "CAPTION_ERROR";
        ///<summary> Message Caption Delete </summary>
        public const String CAPTION_DELETE          = "CAPTION_DELETE";
        ///<summary> Message Caption Insert </summary>
        public const String CAPTION_INSERT          = "CAPTION_INSERT";
        ///<summary> Message Caption Update </summary>
        public const String CAPTION_UPDATE          = "CAPTION_UPDATE";
        #endregion

        #region Methods
        /// <summary>
        /// Builds a new file-based ResourceManager on every call, looking for a strings.resources
        /// file relative to the current directory because the resource directory is empty, and
        /// returns the entry for the key. A key that is not in the file gives null, which
        /// concatenates as empty text in the message boxes below.
        /// </summary>
        public static string String(string String)
        {

            System.Resources.ResourceManager rmService = System.Resources.ResourceManager.CreateFileBasedResourceManager("strings", "", null);
            return (rmService.GetString(String));
        }
        #endregion
    }

    public class _MessageBox
    {
        #region Methods

        public static void UpdateError(String sSqlMessage)
        {
            // The body is the resource text, then a tab and a line break, then the SQL error text.
            // For example, a resource text "Update failed" with the message "timeout" shows
            // "Update failed\t\n Message: timeout".
            MessageBox.Show( _Message.String("MESSAGE_UPDATE_ERROR") + "\t\n" + " Message: " + sSqlMessage,_Message.String("CAPTION_ERROR"),MessageBoxButtons.OK);
        }

        public static void InsertError(String sSqlMessage)
        {
            MessageBox.Show(_Message.String("MESSAGE_INSERT_ERROR") + "\t\n" + " Message: " + sSqlMessage, _Message.String("CAPTION_ERROR"), MessageBoxButtons.OK);
        }

        public static void DeleteError(String sSqlMessage)
        {
            MessageBox.Show(_Message.String("MESSAGE_DELETE_ERROR") + "\t\n" + " Message: " + sSqlMessage, _Message.String("CAPTION_ERROR"), MessageBoxButtons.OK);
        }
        public static void MessageError(String sMessage)
        {
            // The text is shown exactly as passed in; only the caption comes from the resource
            // file.
            MessageBox.Show(sMessage, _Message.String("CAPTION_ERROR"), MessageBoxButtons.OK);
        }
        #endregion
    }

    public class _Common
    {
        public static String Path
        {
            get
            {
                // A relative file name, so every read and write resolves it against the process's
                // current directory.
                return "StoreRoom.xml";
            }
        }

        public static Int32 IdEnterprise
        {
            get
            {
                // Each get reloads the file. It throws if Settings/Enterprise is missing, or if
                // its text is not an integer; Convert.ToInt32 on empty text throws
                // FormatException.
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "Enterprise"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "Enterprise");
            }
        }

        public static Int32 IdEdRasch
        {
            get
            {
                // Same pattern as IdEnterprise, using the Settings/EdRasch element.
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "EdRasch"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "EdRasch");
            }
        }

        public static Int32 IdPredpr
        {
            get
            {
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "Predpr"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "Predpr");
            }
        }

        public static Int32 IdStock
        {
            get
            {
                // Same pattern as IdEnterprise, using the Settings/Stock element; a set rewrites
                // the whole file.
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "Stock"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "Stock");
            }
        }

        public static Double BaseJirn
        {
            get
            {
                return Convert.ToDouble(_support.ReadXmlNodeValue(Path, "Settings", "BaseJirn"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "BaseJirn");
            }
        }

        public static Double BaseVlajn
        {
            get
            {
                // Same culture-dependent round trip as BaseJirn.
                return Convert.ToDouble(_support.ReadXmlNodeValue(Path, "Settings", "BaseVlajn"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "BaseVlajn");
            }
        }

        public static Int32 MetodOcenki
        {
            get
            {
                // Stored and parsed as a plain integer, so any value written through the setter
                // reads back unchanged.
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "MetodOcenki"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "MetodOcenki");
            }
        }

        public static Int32 CalcEd
        {
            get
            {
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "CalcEd"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "CalcEd");
            }
        }

        public static Int32 ValueCalcEd
        {
            get
            {
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "ValueCalcEd"));
            }
            set
            {
                _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "ValueCalcEd");
            }
        }

        /// <summary>
        /// Uses the caller's connection. SqlFillCLBox opens it if needed and closes it in its
        /// finally block, so the caller gets it back closed even if it was open before. EdIzID
        /// becomes each entry's value and EdIz its text; the two flags add the leading 0 and -1
        /// entries.
        /// </summary>
        public static void FillcbEdIz(SqlConnection Connection, ListControl Control, bool bInsertChoose, bool bEmpty)
        {
            String sCommand = "SELECT EdIzID,EdIz FROM MainDataBase.dbo.SprEdIz";
            _support.SqlFillCLBox(Connection,sCommand,Control, bInsertChoose, bEmpty);
        }

        public static void FillcbStock(ComboBox _cbStock)
        {
          // The connection string is the text from dataBaseConnect with the database name
          // appended. This connection is opened here and is closed again by SqlFillCLBox.
          String strConnect = dataBaseConnect.getConnectionString() + "MainDatabase";
          SqlConnection connect = new SqlConnection(strConnect);
          if (connect.State != ConnectionState.Open) { connect.Open(); }
          // Lists only enterprises whose group name equals the fixed literal, with IdPredpr as the
          // value and namePredprShort as the text.
          _support.SqlFillCLBox(connect, " SELECT Pr.IdPredpr, Pr.namePredprShort "+
                      "FROM tbPredpr Pr "+
                      "INNER JOIN tbGrPredpr GrPr "+" ON "+ 
                      " Pr.IdGrPredpr = GrPr.IdGrPredpr "+
                      "WHERE (GrPr.NameGrPredpr = 'Склад сырья')",
                      _cbStock, false, false);
        }

        public static void FillcbGrOper(ComboBox _cbGrOper, short _VidDoc)
        {
          String strConnect = dataBaseConnect.getConnectionString() + "MainDatabase";
          SqlConnection connect = new SqlConnection(strConnect);
          if (connect.State != ConnectionState.Open) { connect.Open(); }
          // The short is appended as text; for example, 3 gives "exec MainDataBase.dbo.selGrOper
          // 3". The procedure's first two result columns become the value and the text.
          _support.SqlFillCLBox(connect, " exec MainDataBase.dbo.selGrOper "+ _VidDoc,
                      _cbGrOper, false, false);
        }

        public static void FillcbPredpr(ComboBox _cbPredpr)
        {
          String strConnect = dataBaseConnect.getConnectionString() + "MainDatabase";
          SqlConnection connect = new SqlConnection(strConnect);
          if (connect.State != ConnectionState.Open) { connect.Open(); }
          // Lists only enterprises with a NULL KodMFO, sorted by short name.
          _support.SqlFillCLBox(connect, "SELECT IdPredpr, namePredprShort "+
                                          " FROM MainDataBase.dbo.tbPredpr "+
                                          " where KodMFO Is NULL "+
                                          " order by namePredprShort " ,
                      _cbPredpr, false, false);
        }
    }

    /// <summary>
    /// Write-only flags under the GoodsReflection element. Each set loads and saves the whole file,
    /// and a Boolean is stored as "True" or "False".
    /// </summary>
    public class GoodsReflection
    {
      public static Boolean Art
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "Art");
        }
      }
      public static Boolean Sertif
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "Sertif");
        }
      }
      public static Boolean SrokGodn
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "SrokGodn");
        }
      }
      public static Boolean PredprIzg
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "PredprIzg");
        }
      }
      public static Boolean Country
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "Country");
        }
      }
      public static Boolean VidUp
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "VidUp");
        }
      }
      public static Boolean MinUp
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "MinUp");
        }
      }
      public static Boolean Fasov
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "Fasov");
        }
      }
      public static Boolean Tar1
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "Tar1");
        }
      }
      public static Boolean Tar2
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "Tar2");
        }
      }
      public static Boolean VlajnJirn
      {
        set
        {
          _support.WriteXmlNodeValue(_Common.Path, value.ToString(), "GoodsReflection", "VlajnJirn");
        }
      }
    }

    /// <summary>
    /// Reads the connection string from Connection/String and pulls single keys out of it with
    /// regular expressions. Every property re-reads the file, and an absent key makes
    /// Matches(...)[0] throw ArgumentOutOfRangeException.
    /// </summary>
    public class ConnectionInfo
    {
      public  static String String
      {
        get
        {
          return _support.ReadXmlNodeValue(_Common.Path, "Connection", "String");
        }
      }
      public static String Server
      {
        get
        {
          System.Text.RegularExpressions.Match result;
          // Takes the value after "Server=" case-insensitively, up to the next ';' or whitespace,
          // so "Server=host\inst" yields "host\inst". Throws if the key is absent.
          result = System.Text.RegularExpressions.Regex.Matches(String, @"(?i:(?<=(Server)\s*=\s*)[^;\s]+)")[0];
          return result.Value;
        }
      }

      public static String Database
      {
        get
        {
          System.Text.RegularExpressions.Match result;
          // \w+ stops at the first character that is not a word character, so "Database=Main-DB"
          // yields "Main". The lookbehind allows spaces on either side of '='.
          result = System.Text.RegularExpressions.Regex.Matches(String, @"(?i:(?<=(Database)\s*=\s*)\w+)")[0];
          return result.Value;
        }
      }

      public static String UserID
      {
        get
        {
          System.Text.RegularExpressions.Match result;
          // Matches only the key UID, case-insensitively, and takes the word characters that
          // follow it.
          result = System.Text.RegularExpressions.Regex.Matches(String, @"(?i:(?<=(UID)\s*=\s*)\w+)")[0];
          return result.Value;
        }
      }

      public static String Password
      {
        get
        {
          System.Text.RegularExpressions.Match result;
          // The value up to the next ';' is returned.
          result = System.Text.RegularExpressions.Regex.Matches(String, @"(?i:(?<=(PWD)\s*=\s*)[^;]+)")[0];
          return result.Value;
        }
      }
    }
}
