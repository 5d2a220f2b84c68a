/*
 * Builds a report table of goods remains for one warehouse and period, and recalculates price and
 * quantity per item with a weighted average. startCalc rebuilds tbGoods with createTableWithGoods.
 * It fills the table through getGoods, which runs a stored procedure filtered by the group,
 * subgroup, assortment and goods code lists and hands the reader to fillTableWithGoods. It then
 * walks every row: the inherited getChildDataForItem loads the item's movements with the procedure
 * named in storedProcedure, and where movements exist getPrise supplies the weighted price and
 * quantity; otherwise the loaded price and remains are kept. StartDate, EndDate and the inherited
 * warehouseId are read when the queries run.
 */
using System;
using System.Text;

namespace WareHouse.CalcAvrPrice
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using IXTEREN;
    using WareHouse.Base;
    using GeneralLibrary.SystemStructure;
    /// <summary>
    /// Passes false to the base constructor, whereas calcWeightAvrPrise forwards its own closeMonth
    /// flag.
    /// </summary>
    public class CalcAvrPriseOfRemains : WareHouse.CalcAvrPrice.CalcAvrPriseAbstract
    {
        // the codes of the groups for which it is necessary to build the report on goods
        private string codesGroups;
        // the coder of subGroups for which it is necessary to build the report on goods
        private string codesSubGroups;
        //the coder of assorts for which it is necessary to build the report on goods
        private string codesAssortments;
        //the codes of the goods for which it is necessary to build the report on goods
        private string codesGoods;        
        // building of the report according to goods
        private bool dataForReport = false;
        /// <summary>
        /// Name of the movements procedure handed to getChildDataForItem for every item; the
        /// constructor fixes it to the weighted-average procedure.
        /// </summary>
        private string storedProcedure = "";
        /// <summary>
        /// The four code lists are stored unchanged and later sent as VarChar(200) parameters of
        /// the goods query; nothing here validates or splits them.
        /// </summary>
        public CalcAvrPriseOfRemains( string codesGroups,  string codesSubGroups,
                                      string codesAssortments, string codesGoods) : base(false)
        {
            this.codesGroups = codesGroups;
            this.codesSubGroups = codesSubGroups;
            this.codesAssortments = codesAssortments;
            this.codesGoods = codesGoods;
            warehouseId = warehouseId;
            storedProcedure = "dbo.[countWeightedAveragePrice]";
        }
        /// <summary>
        /// Set data flag to build report flag for the end date of 
        /// </summary>
        public bool DataForReport
        {
            set { dataForReport = value; }
        }
        /// <summary>
        /// Set data for the end date of 
        /// </summary>
        public DateTime EndDate
        {
            // Write-only; the value goes to the inherited endDate, which getGoods sends as
            // @END_DATE and updateDBWithWeightAvrPrise as @ENDDATE.
            set { endDate = value; }
        }
        /// <summary>
        /// Set the beginning data  
        /// </summary>
        public DateTime StartDate
        {
            // Write-only; the inherited startDate is sent as @START_DATE by getGoods.
            set { startDate = value; }
        }

        /// <summary>
        /// Calculate the weighted average price of       
        /// </summary>
        /// <returns>table of goods with re-calculated value of <remains> and <weighted average price</returns>
        public DataTable startCalc()
        {
            // The table is recreated on every call, so columns and rows from an earlier run are
            // discarded before the clear and reload below.
            createTableWithGoods();
            // Carry out cleaning of receipt of consignment note
            tbGoods.Clear();
            // selection of goods: order-by-need of user's choice            
            getGoods();        
            // the create of the table with movements of each item goods
            tbChildGoods = new DataTable("tbChildGoods");
            // A fresh child table is assigned before createChildTable, so a run starts without
            // movements left over from the previous one.
            createChildTable();             
            int idStr;
            decimal allVal;
            decimal remains;
            // Rows are changed in place while iterating; only cell values change, not the set of
            // rows, so the enumeration stays valid.
            foreach (DataRow rowGoods in tbGoods.Rows)
            {
                // The lower-case key name still finds the PNTASKEY column because DataTable column
                // lookup ignores case. DATE holds the item's accounting date, or 1900-01-01 when
                // the query returned none.
                if (!getChildDataForItem((int)rowGoods["pntaskey"], (DateTime)rowGoods["DATE"], storedProcedure))
                {
                    // calculation of <total> for None-accounting goods
                    rowGoods["TOTAL"] = (decimal)rowGoods["CENO"] * (decimal)rowGoods["KOLF"];
                }
                else
                {
                    // getPrise receives the row's loaded price and remains and returns the
                    // weighted price; its allVal output becomes the new quantity, while idStr and
                    // remains are not used here.
                    decimal weightedPrice = 
                        getPrise(out idStr, out remains, out allVal, 
                                    (decimal)rowGoods["CENO"], (decimal)rowGoods["KOLF"]);                
                    rowGoods["CENO"] = weightedPrice;
                    rowGoods["KOLF"] = allVal;
                    // TOTAL follows the recalculated values; for example, a weighted price of
                    // 12.50 with allVal 4 gives 50.00. Without movements, the same product is
                    // formed from the loaded CENO and KOLF.
                    rowGoods["TOTAL"] = weightedPrice * allVal;
                }                
            }
            // return the table with goods for the report
           return tbGoods;
        }
        /// <summary>
        /// Get the info about various goods participating in generation of the report
        /// </summary>
        private void getGoods()
        {
            // Each call builds its own command on the shared inherited sqlCon.
            SqlCommand sqlSCmd = new SqlCommand();
            sqlSCmd.CommandText = "dbo.CreateListGoodsReport";
            sqlSCmd.CommandType = CommandType.StoredProcedure;
            sqlSCmd.Connection = this.sqlCon;
            sqlSCmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4,
                                    ParameterDirection.ReturnValue, false, ((System.Byte)(0)),
                                    ((System.Byte)(0)), "", DataRowVersion.Current, null));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODES_GROUPS", SqlDbType.VarChar, 200));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODES_SUBGR", SqlDbType.VarChar, 200));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODES_ASSORTMENT", SqlDbType.VarChar, 200));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODES_GOODS", SqlDbType.VarChar, 200));            
            sqlSCmd.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            sqlSCmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));
            sqlSCmd.Parameters["@CODES_GROUPS"].Value = codesGroups;
            sqlSCmd.Parameters["@CODES_SUBGR"].Value = codesSubGroups;
            sqlSCmd.Parameters["@CODES_ASSORTMENT"].Value = codesAssortments;
            sqlSCmd.Parameters["@CODES_GOODS"].Value = codesGoods;
            sqlSCmd.Parameters["@END_DATE"].Value = endDate;
            sqlSCmd.Parameters["@START_DATE"].Value = startDate;
            sqlSCmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            // The connection is opened only when it is closed, so one already open is reused.
            if (sqlSCmd.Connection.State == ConnectionState.Closed)
                sqlSCmd.Connection.Open();
            // CommandBehavior.CloseConnection makes closing the reader close sqlCon too; the
            // finally block closes both, so the connection ends closed even when filling the table
            // throws.
            SqlDataReader sqlReader = sqlSCmd.ExecuteReader(CommandBehavior.CloseConnection);
            try
            {
                // put the data into the table 
                fillTableWithGoods(sqlReader);
            }
            finally
            {
                sqlReader.Close();
                sqlSCmd.Connection.Close();
            }
        }
        /// <summary>
        /// Fill the table of goods with the data from DataReader
        /// </summary>
        /// <param name="sqlReader">DataReader with goods class, item goods and its quantity</param>
        public override void fillTableWithGoods(SqlDataReader sqlReader)
        {
            DataRow drSr;
            // Ordinals are looked up once before the loop; GetOrdinal throws if the result set
            // lacks any of these columns, so the procedure's column names must match.
            int ordinalNamegr = sqlReader.GetOrdinal("namegr");
            int ordinalPntAsKey = sqlReader.GetOrdinal("pnt_as_key");
            int ordinalNamet = sqlReader.GetOrdinal("namet");
            int ordinalSort = sqlReader.GetOrdinal("sort");
            int ordinalVlajn = sqlReader.GetOrdinal("vlajn");
            int ordinalJirn = sqlReader.GetOrdinal("jirn");
            int ordinalEdiz = sqlReader.GetOrdinal("ediz");            
            int ordinalPrise = sqlReader.GetOrdinal("price");
            int ordinalRemains = sqlReader.GetOrdinal("remains");
            int ordinalColumnAccountDateGoods = sqlReader.GetOrdinal("accountDateGoods");
            while (sqlReader.Read())
            {
                drSr = tbGoods.NewRow();
                // The display name starts as namet with trailing spaces cut and then grows by
                // sort, vlajn and jirn, each after a single space. A non-null sort is only
                // appended to the name and leaves SORT unset; a null sort sets SORT to an empty
                // string.
                drSr["namet"] = sqlReader.GetString(ordinalNamet).TrimEnd();
                drSr["pntaskey"] = sqlReader.GetInt32(ordinalPntAsKey);
                // set sort,vlajn,jirn itp.
                if (sqlReader.IsDBNull(ordinalSort))
                    drSr["SORT"] = "";
                else
                    drSr["namet"] = drSr["namet"] + " " + sqlReader.GetString(ordinalSort);
                // A null vlajn stores 0 in VLAJN. A positive one is appended to the name and VLAJN
                // stays unset; for example, "Board" with sort "A" and vlajn 12 becomes "Board A
                // 12". Zero or negative values are dropped.
                if (sqlReader.IsDBNull(ordinalVlajn))
                    drSr["VLAJN"] = 0;
                else
                    if (sqlReader.GetDecimal(ordinalVlajn) > 0)
                        drSr["namet"] = drSr["namet"] + " " + System.Convert.ToString(sqlReader.GetDecimal(ordinalVlajn));
                // Jirn follows the same rule as vlajn: 0 in JIRN when null, appended to the name
                // only when positive.
                if (sqlReader.IsDBNull(ordinalJirn))
                    drSr["JIRN"] = 0;
                else
                    if (sqlReader.GetDecimal(ordinalJirn) > 0)
                        drSr["namet"] = drSr["namet"] + " " + System.Convert.ToString(sqlReader.GetDecimal(ordinalJirn));
                if (sqlReader.IsDBNull(ordinalNamegr))
                    drSr["NAMEGR"] = "";
                else
                    drSr["NAMEGR"] = sqlReader.GetString(ordinalNamegr);
                if (sqlReader.IsDBNull(ordinalEdiz))
                    drSr["EDIZ"] = "";
                else
                    drSr["EDIZ"] = sqlReader.GetString(ordinalEdiz);
                // Price and remains are read without a null check, so a null in either makes
                // GetDecimal throw.
                drSr["CENO"] = sqlReader.GetDecimal(ordinalPrise);
                drSr["KOLF"] = sqlReader.GetDecimal(ordinalRemains);
                // A missing accounting date falls back to 1900-01-01, and startCalc passes that
                // date on to getChildDataForItem.
                if (!sqlReader.IsDBNull(ordinalColumnAccountDateGoods))
                    drSr["DATE"] = sqlReader.GetDateTime(ordinalColumnAccountDateGoods);
                else
                    drSr["DATE"] = new DateTime(1900, 1, 1).Date;
                tbGoods.Rows.Add(drSr);
            }
        }
        /// <summary>
        /// write the data with calculated weighted averade price into the DB
        /// </summary>
        /// <param name="tbData">the calculation data of item goods</param>
        private void updateDBWithWeightAvrPrise(DataTable tbData)
        {
            // For each row of tbData, one command on sqlCon is reused with new values: CENA and
            // IDSTR come from the row, and the end date and warehouse come from the instance.
            SqlCommand sqlSCmd = new SqlCommand();
            sqlSCmd.CommandText = "dbo.[writeWeightedAveragePrice]";
            sqlSCmd.CommandType = CommandType.StoredProcedure;
            sqlSCmd.Connection = sqlCon;
            sqlSCmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4,
                                    ParameterDirection.ReturnValue, false, ((System.Byte)(0)),
                                    ((System.Byte)(0)), "", DataRowVersion.Current, null));
            // @PRISE is a Decimal with precision 5 and scale 2, so it holds values up to 999.99.
            sqlSCmd.Parameters.Add(new SqlParameter("@PRISE", SqlDbType.Decimal, 9,
                                    ParameterDirection.Input, false, ((System.Byte)(5)),
                                    ((System.Byte)(2)), "", DataRowVersion.Current, null));
            sqlSCmd.Parameters.Add(new SqlParameter("@IDSTR", System.Data.SqlDbType.Int, 4));
            sqlSCmd.Parameters.Add(new SqlParameter("@ENDDATE", System.Data.SqlDbType.DateTime, 8));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

       
            // Carry out changing of table data
            foreach (DataRow rowResult in tbData.Rows)
            {
                sqlSCmd.Parameters["@NAMET"].Value = rowResult["NAMET"];
                sqlSCmd.Parameters["@SORT"].Value = rowResult["SORT"];
                sqlSCmd.Parameters["@VLAJN"].Value = rowResult["VLAJN"];
                sqlSCmd.Parameters["@JIRN"].Value = rowResult["JIRN"];
                sqlSCmd.Parameters["@PRISE"].Value = rowResult["CENA"];
                sqlSCmd.Parameters["@IDSTR"].Value = rowResult["IDSTR"];
                sqlSCmd.Parameters["@ENDDATE"].Value = endDate;
                sqlSCmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
                // The connection is opened and closed around each single execution, once per row.
                sqlSCmd.Connection.Open();
                // Carry out execution of the command
                sqlSCmd.ExecuteNonQuery();
                sqlSCmd.Connection.Close();
              }
        }
        /// <summary>
        /// Create the table with goods involved in calculating average price
        /// </summary>
        public override void createTableWithGoods()
        {
            // Columns are all non-unique. NAMEGR, SORT, VLAJN, JIRN and EDIZ are marked read-only,
            // while PNTASKEY, NAMET, KOLF, CENO, DATE and TOTAL are writable; startCalc rewrites
            // CENO, KOLF and TOTAL.
            tbGoods = new DataTable("tbGoods");
            DataColumn dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.String");
            dcData.ColumnName = "NAMEGR";
            dcData.ReadOnly = true;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Int32");
            dcData.ColumnName = "PNTASKEY";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.String");
            dcData.ColumnName = "NAMET";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.String");
            dcData.ColumnName = "SORT";
            dcData.ReadOnly = true;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "VLAJN";
            dcData.ReadOnly = true;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "JIRN";
            dcData.ReadOnly = true;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.String");
            dcData.ColumnName = "EDIZ";
            dcData.ReadOnly = true;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "KOLF";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "CENO";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.DateTime");
            dcData.ColumnName = "DATE";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "TOTAL";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
        }
   }
}
