/*
 * Reads and writes application settings stored as XML, and loads the units-of-measure list from
 * SQL Server. A settings file beside the executable holds the enterprise id and the connection
 * string. Every Calculation.xml property first reads that enterprise id, which picks the "ID_<n>"
 * section the property uses. Each getter and setter opens its file anew, so changes take effect on
 * the next access with no cached state. ConnectionInfo reads the same settings file and pulls
 * single keys out of the connection string with regular expressions.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using CrystalDecisions.Windows.Forms;

namespace IXTEREN.WareHouse.Common
{
	#region Card File Types
	/// <summary>
	/// Pairs an integer value with a display name; the constructor takes the value first and the
	/// name second.
	/// </summary>
	public class _data
	{
		private string _name;
		private int _value;

		public _data (int Value, string Name)
		{
			_name = Name;
			_value = Value;
		}
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
    #endregion

    public class _Common
    {
        #region Настройки приложения
        /// <summary>
        /// Built on every access by cutting the last three characters off the executable path and
        /// adding "xml", so "C:\App\Wh.exe" becomes "C:\App\Wh.xml"; this assumes a three-letter
        /// extension.
        /// </summary>
        public static string Path
        {
            get
            {
                string Path = System.Windows.Forms.Application.ExecutablePath; Path = Path.Remove(Path.Length - 3, 3) + "xml";
                return Path;
            }
        }
        /// <summary>
        /// Every Calculation.xml property below reads this on each access, so each of them also
        /// reads the settings file. Convert.ToInt32 throws FormatException if the stored text is
        /// not numeric.
        /// </summary>
        public static int IdEnterprise
        {
            get
            {
                return Convert.ToInt32(_support.ReadXmlNodeValue(Path, "Settings", "Enterprise"));
            }
            set { _support.WriteXmlNodeValue(Path, value.ToString(), "Settings", "Enterprise"); }
        }
        #endregion

        #region == НАСТРОЙКИ ПРИЛОЖЕНИЯ ==

        #region Выбор из справочника - ЕДИНИЦЫ ИЗМЕРЕНИЙ ==
        /// <summary>
        /// Every int and double setting here follows one pattern: a fresh XMLini over
        /// Calculation.xml, a section named "ID_" plus the enterprise id, and 0 passed as the
        /// fallback. With enterprise 5, this reads key IdEdRasch in section "ID_5". A setter writes
        /// the value and then calls Commit to persist it.
        /// </summary>
        public static int IdEdRasch
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "IdEdRasch", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "IdEdRasch", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Stored id of the chosen unit of measure, kept under the current enterprise's section
        /// next to its name in EdIz.
        /// </summary>
        public static int EdIzId
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "EdIzId", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "EdIzId", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Unlike the numeric settings, ReadString gets no fallback argument, so what comes back
        /// for a missing key depends on XMLini.
        /// </summary>
        public static string EdIz
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                string s;
                s = ini.ReadString("ID_" + IdEnterprise.ToString(), "EdIz");
                return s;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteString("ID_" + IdEnterprise.ToString(), "EdIz", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Loads unit ids and names in that column order and hands them to SqlFillCLBox.
        /// bInsertChoose is passed through unchanged. The database name is fixed in the query text,
        /// so it does not follow ConnectionInfo.Database.
        /// </summary>
        public static void FillEdIz(SqlConnection Connection, ListControl Control, bool bInsertChoose)
        {
                string StrQuery = @"SELECT EdIzId,EdIz FROM MainDatabase.dbo.SprEdIz";
                _support.SqlFillCLBox(Connection, StrQuery, Control, bInsertChoose);
        }
        #endregion

        #region Выбор из справочника - ПРЕДПРИЯТИЯ/СКЛАДЫ ==
        /// <summary>
        /// Enterprise chosen from the directory; the enterprise id that selects the section comes
        /// from the other settings file.
        /// </summary>
        public static int IdPredpr
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "IdPredpr", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "IdPredpr", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Default stock id, stored per enterprise section with 0 as the fallback.
        /// </summary>
        public static int IdStock
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "IdStock", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "IdStock", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// A second stock id kept apart from IdStock under its own key, so the two can differ.
        /// </summary>
        public static int IdStockProduction
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "IdStockProduction", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "IdStockProduction", value);
                ini.Commit();
            }
        }
        #endregion

        #region Расчет учетной цены ==
        /// <summary>
        /// Read through ReadDouble, so fractional values survive a round trip; a missing key gives
        /// 0.
        /// </summary>
        public static double BaseJirn
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                double k;
                ini.ReadDouble("ID_" + IdEnterprise.ToString(), "BaseJirn", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteDouble("ID_" + IdEnterprise.ToString(), "BaseJirn", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Same double pattern as BaseJirn, under key BaseVlajn.
        /// </summary>
        public static double BaseVlajn
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                double k;
                ini.ReadDouble("ID_" + IdEnterprise.ToString(), "BaseVlajn", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteDouble("ID_" + IdEnterprise.ToString(), "BaseVlajn", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Stored as an integer code; this code gives no meaning to the numbers.
        /// </summary>
        public static int MetodOcenki
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "MetodOcenki", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "MetodOcenki", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Integer setting under key CalcEd in the current enterprise's section.
        /// </summary>
        public static int CalcEd
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "CalcEd", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "CalcEd", value);
                ini.Commit();
            }
        }
        /// <summary>
        /// Integer setting stored separately from CalcEd under its own key, with the same 0
        /// fallback.
        /// </summary>
        public static int ValueCalcEd
        {
            get
            {
                XMLini ini = new XMLini("Calculation.xml");
                int k;
                ini.ReadInteger("ID_" + IdEnterprise.ToString(), "ValueCalcEd", out k, 0);
                return k;
            }
            set
            {
                XMLini ini = new XMLini("Calculation.xml");
                ini.WriteInteger("ID_" + IdEnterprise.ToString(), "ValueCalcEd", value);
                ini.Commit();
            }
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Splits the stored connection string into its parts; each property re-reads the settings file
    /// and re-runs its pattern.
    /// </summary>
    public class ConnectionInfo
    {
        /// <summary>
        /// Read from the Connection/String node on every access, and the source for every other
        /// property here.
        /// </summary>
        public static string String
        {
            get
            {
                string _String;
                _String = _support.ReadXmlNodeValue(_Common.Path, "Connection", "String");
                return _String;
            }
        }
        public static string Server
        {
            get
            {
                string _String;
                // The case-insensitive lookbehind returns the value after "Server=" up to the next
                // semicolon or whitespace. Indexing [0] throws
                // ArgumentOutOfRangeException when the key is absent.
                _String = System.Text.RegularExpressions.Regex.Matches
                (ConnectionInfo.String, @"(?i:(?<=(Server)\s*=\s*)[^;\s]+)")[0].Value;
                return _String;
            }
        }
        public static string Database
        {
            get
            {
                string _String;
                // The value is cut at the first non-word character, so a database
                // name containing a dot or hyphen comes back shortened.
                _String = System.Text.RegularExpressions.Regex.Matches
                (ConnectionInfo.String, @"(?i:(?<=(Database)\s*=\s*)\w+)")[0].Value;
                return _String;
            }
        }
        /// <summary>
        /// Only the "UID" key is matched, and \w+ stops at the first non-word character, so
        /// "UID=sa;" gives "sa". Like the other parts, a missing key makes [0] throw.
        /// </summary>
        public static string UserID
        {
            get
            {
                string _String;
                _String = System.Text.RegularExpressions.Regex.Matches
                (ConnectionInfo.String, @"(?i:(?<=(UID)\s*=\s*)\w+)")[0].Value;
                return _String;
            }
        }
        public static string Password
        {
            get
            {
                string _String;
                // Only "PWD" is recognised, and the value runs up to the next semicolon.
                // So "PWD=ab-c" yields "ab-c".
                _String = System.Text.RegularExpressions.Regex.Matches
                (ConnectionInfo.String, @"(?i:(?<=(PWD)\s*=\s*)[^;]+)")[0].Value;
                return _String;
            }
        }
    }
}
