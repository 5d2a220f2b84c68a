/*
 * Recalculates the weighted average price of each warehouse item over a period and writes it back
 * to the accounting data. The constructor builds tbGoods once. startCalc clears it and reloads it
 * through getGoods and fillTableWithGoods from the getGoodsWeightAvrPrise procedure. For each item
 * it then asks the inherited getChildDataForItem for movements, using the procedure name given to
 * the constructor. Items with movements get a weighted price and quantity from getPrise, a
 * composed display name and an IDSTR, and updateWeightedAveragePriceForAccounting saves the price
 * immediately; items without movements stay as loaded.
 */
using System;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Data;
using WareHouse.Base;
using IXTEREN;
using GeneralLibrary.SystemStructure;

namespace WareHouse.CalcAvrPrice
{
    /// <summary>
    /// The class for calculating weight average price of goods
    /// </summary>  
    public class calcWeightAvrPrise : WareHouse.CalcAvrPrice.CalcAvrPriseAbstract    
    {
        private string storedProcedure; 
        /// <summary>
        /// Keeps a copy of the flag that is also handed to the base constructor.
        /// </summary>
        private bool closeMonth;
        // Constructor
        public calcWeightAvrPrise(string storedProcedure, bool closeMonth) : base(closeMonth) 
        {          
            this.closeMonth = closeMonth;
            this.closeMonth = closeMonth;
            // Procedure name passed to getChildDataForItem for each item in startCalc.
            this.storedProcedure = storedProcedure;
            // The table is built once here, so startCalc only clears it and repeated runs keep the
            // same columns.
            this.createTableWithGoods();
        }
        /// <summary>
        /// Write-only setters into the inherited dates used by getGoods and the per-item price
        /// update.
        /// </summary>
        public DateTime EndDate
        {
          set { endDate = value; }
        }
        public DateTime StartDate
        {
            set { startDate = value; }
        }
        /// <summary>
        /// Calculate weight average price       
        /// </summary>
        /// <returns>the table of goods with recalculated weight of <remains> and <weight average price</returns>
        public DataTable startCalc()
        {
            // Carry out cleaning of receipt of consignment note
            this.tbGoods.Clear();
            // selection of goods: order-by-need of user's choice            
            this.getGoods();           
            // The creation of the table with movements of each item goods
            tbChildGoods = new DataTable("tbChildGoods");       
            // A fresh child table per run, assigned before createChildTable is called.
            this.createChildTable();             
            int idStr;
            decimal allVal, remains;

            StringBuilder sbNAMET = new StringBuilder();
            foreach (DataRow rowGoods in tbGoods.Rows)
            {
                // Rows without movements keep the loaded name, price and remains, get no IDSTR,
                // and are not written back.
                if (getChildDataForItem((int)rowGoods["pntaskey"], (DateTime)rowGoods["DATE"], storedProcedure))
                {
                    // getPrise receives the loaded CENA and OSTATOK and returns the weighted
                    // price; its allVal output replaces OSTATOK, idStr goes to IDSTR, and remains
                    // is not used.
                    decimal weightedPrice = 
                        getPrise(out idStr, out remains,
                                out allVal, (decimal)rowGoods["CENA"], (decimal)rowGoods["OSTATOK"]);
                    // The builder is reused across rows, so it is emptied first.
                    sbNAMET.Remove(0, sbNAMET.Length);
                    // A null NAMET becomes an empty string here, because DBNull converts to empty
                    // text.
                    sbNAMET.Append(rowGoods["NAMET"].ToString().TrimEnd());
                    // set sort,vlajn,jirn itp.
                    if (((string)rowGoods["SORT"]) != "")
                    {
                        // Parts are joined with two spaces, so "Board" with sort "A", VLAJN 12 and
                        // JIRN 0 becomes "Board  A  12"; an empty sort or a non-positive VLAJN or
                        // JIRN adds nothing. The SORT cast relies on fillTableWithGoods always
                        // storing a string there.
                        sbNAMET.Append("  ");                        
                        sbNAMET.Append(rowGoods["sort"]);
                    }
                    if (((decimal)rowGoods["VLAJN"]) > 0)
                    {
                        sbNAMET.Append("  ");
                        sbNAMET.Append(System.Convert.ToString(rowGoods["VLAJN"]));
                    }
                    if (((decimal)rowGoods["JIRN"]) > 0)
                    {
                        sbNAMET.Append("  ");
                        sbNAMET.Append(System.Convert.ToString(rowGoods["JIRN"]));
                    }
                    rowGoods["NAMET"] = sbNAMET.ToString();
                    // The same weightedPrice is then written to the database for this item before
                    // the next row, so an exception part way through leaves the earlier items
                    // already updated.
                    rowGoods["CENA"] = weightedPrice;
                    rowGoods["IDSTR"] = idStr;
                    // actual rests
                    rowGoods["OSTATOK"] = allVal;
                    // Update the value of the WeightAveragePrice in the AccountingOfGoods table
                    this.updateWeightedAveragePriceForAccounting((int)rowGoods["pntaskey"], weightedPrice);
                }
            }
            // return the table with goods for the report
            return tbGoods;
        }
        /// <summary>
        /// Sends one item's weighted price for the current warehouse and period to the
        /// updateWeightedAveragePriceForAccounting procedure.
        /// </summary>
        private void updateWeightedAveragePriceForAccounting(int pnt_as_key, decimal price)
        {
            SqlCommand sqlSCmd = new SqlCommand();
            sqlSCmd.CommandText = "dbo.[updateWeightedAveragePriceForAccounting]";
            sqlSCmd.CommandType = CommandType.StoredProcedure;
            sqlSCmd.Connection = sqlCon;
            sqlSCmd.Parameters.Add(new SqlParameter("@PNT_AS_KEY", SqlDbType.Int, 4));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));
            sqlSCmd.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            sqlSCmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            // @PRICE is a Float, so the decimal price is sent as a double.
            sqlSCmd.Parameters.Add(new SqlParameter("@PRICE", SqlDbType.Float, 10));
            sqlSCmd.Parameters["@PNT_AS_KEY"].Value = pnt_as_key;
            sqlSCmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            sqlSCmd.Parameters["@START_DATE"].Value = startDate;
            sqlSCmd.Parameters["@END_DATE"].Value = endDate;
            sqlSCmd.Parameters["@PRICE"].Value = price;
            // Opens the connection only if it is closed and closes it after the single execution.
            if (sqlSCmd.Connection.State == ConnectionState.Closed)
                sqlSCmd.Connection.Open();
            sqlSCmd.ExecuteNonQuery();
            sqlSCmd.Connection.Close();
        } 
        /// <summary>
        /// Create the table with goods participating in price average calculation
        /// </summary>
        public override void createTableWithGoods()
        {
            // SORT, VLAJN and JIRN are read-only and the other columns are writable; startCalc
            // rewrites NAMET, CENA, IDSTR and OSTATOK.
            tbGoods = new DataTable("tbGoods");
            DataColumn dcData = new DataColumn();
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
            // key of goods
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Int32");
            dcData.ColumnName = "IDSTR";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "CENA";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "OSTATOK";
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
            dcData.ColumnName = "ITOGO_ARRIVED";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
            dcData = new DataColumn();
            dcData.DataType = System.Type.GetType("System.Decimal");
            dcData.ColumnName = "ITOGO_LEFT";
            dcData.ReadOnly = false;
            dcData.Unique = false;
            tbGoods.Columns.Add(dcData);
        }     
        /// <summary>
        /// Get the info about goods for calculation
        /// </summary>
        private void getGoods()
        {
            // Loads goods for the period and warehouse only; unlike the remains report, it takes
            // no group or goods code filters.
            SqlCommand sqlSCmd = new SqlCommand();
            sqlSCmd.CommandText = "dbo.[getGoodsWeightAvrPrise]";
            sqlSCmd.CommandType = CommandType.StoredProcedure;
            sqlSCmd.Connection = sqlCon;
            sqlSCmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4,
                                    ParameterDirection.ReturnValue, false, ((System.Byte)(0)),
                                    ((System.Byte)(0)), "", DataRowVersion.Current, null));
            sqlSCmd.Parameters.Add(new SqlParameter("@STARTDATE", SqlDbType.DateTime, 8));
            sqlSCmd.Parameters.Add(new SqlParameter("@ENDDATE", SqlDbType.DateTime, 8));
            sqlSCmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));
            sqlSCmd.Parameters["@ENDDATE"].Value = endDate;
            sqlSCmd.Parameters["@STARTDATE"].Value = startDate;
            sqlSCmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            if (sqlSCmd.Connection.State == ConnectionState.Closed)
                sqlSCmd.Connection.Open();
            // Through CommandBehavior.CloseConnection, closing the reader also closes the
            // connection, and the finally block closes both even when filling throws.
            SqlDataReader sqlReader = sqlSCmd.ExecuteReader(CommandBehavior.CloseConnection);
            try
            {
                // fill the table from DataReader
                this.fillTableWithGoods(sqlReader);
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
            // GetOrdinal throws if the procedure's result lacks any of these columns.
            int ordinalPntAsKey = sqlReader.GetOrdinal("pnt_as_key");
            int ordinalNamet = sqlReader.GetOrdinal("namet");
            int ordinalSort = sqlReader.GetOrdinal("sort");
            int ordinalVlajn = sqlReader.GetOrdinal("vlajn");
            int ordinalJirn = sqlReader.GetOrdinal("jirn");
            int ordinalPrise = sqlReader.GetOrdinal("price");
            int ordinalRemains = sqlReader.GetOrdinal("remains");
            int ordinalColumnAccountDateGoods = sqlReader.GetOrdinal("accountDateGoods");
            while (sqlReader.Read())
            {
                drSr = tbGoods.NewRow();
                drSr["PNTASKEY"] = sqlReader.GetInt32(ordinalPntAsKey);
                // A null name leaves NAMET as DBNull rather than an empty string.
                if (!sqlReader.IsDBNull(ordinalNamet))
                    drSr["namet"] = sqlReader.GetString(ordinalNamet);
                // Unlike the remains report, sort, vlajn and jirn go to their own columns, with
                // nulls mapped to "" or 0; startCalc composes the name from them later.
                if (sqlReader.IsDBNull(ordinalSort))
                    drSr["SORT"] = "";
                else
                    drSr["SORT"] = sqlReader.GetString(ordinalSort);
                if (sqlReader.IsDBNull(ordinalVlajn))
                    drSr["VLAJN"] = 0;
                else
                    drSr["VLAJN"] = sqlReader.GetDecimal(ordinalVlajn);
                if (sqlReader.IsDBNull(ordinalJirn))
                    drSr["JIRN"] = 0;
                else
                    drSr["JIRN"] = sqlReader.GetDecimal(ordinalJirn);
                if (sqlReader.IsDBNull(ordinalJirn))
                    drSr["JIRN"] = 0;
                else
                    drSr["JIRN"] = sqlReader.GetDecimal(ordinalJirn);
                // Price and remains have no null check, so a null in either makes GetDecimal
                // throw.
                drSr["CENA"] = sqlReader.GetDecimal(ordinalPrise);
                drSr["OSTATOK"] = sqlReader.GetDecimal(ordinalRemains);
                // A missing accounting date becomes 1900-01-01 and is passed as such to
                // getChildDataForItem.
                if (!sqlReader.IsDBNull(ordinalColumnAccountDateGoods))
                    drSr["DATE"] = sqlReader.GetDateTime(ordinalColumnAccountDateGoods);
                else
                    drSr["DATE"] = new DateTime(1900, 1, 1).Date;
                tbGoods.Rows.Add(drSr);
            }
        }
     }
}
