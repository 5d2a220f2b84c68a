/*
 * Computes a weighted average price for one stock item at a time from the per-day movement rows
 * that a stored procedure returns, and can write each day's price and remainder back. A derived
 * class calls createChildTable once, then for each item calls getChildDataForItem, which runs the
 * named procedure and reloads tbChildGoods, and then getPrise, which walks those rows in order and
 * folds each external receipt or issue into the running price. Connections, the warehouse code and
 * the connection string come from the settings singleton. tbChildGoods is the state the two calls
 * share, so getPrise should only follow a call that returned true, since a false return leaves the
 * earlier rows in place.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Settings;
using WareHouse.Reports;
using System.Windows.Forms;

namespace WareHouse.CalcAvrPrice
{
    /// <summary>
    /// Description of CalcAvrPriseAbstract.
    /// </summary>
    public abstract class CalcAvrPriseAbstract
    {
        /// <summary>
        /// Connection for every stored procedure call in this class. getChildDataForItem and
        /// updateDBWithWeightAvrPrise each open and close it themselves, so it has to be closed
        /// between calls.
        /// </summary>
        protected SqlConnection sqlCon;
        protected SqlConnection sqlConMDB;
        /// <summary>
        /// Item list that derived classes build and fill through the two abstract methods; this
        /// class itself never reads it.
        /// </summary>
        protected DataTable tbGoods;
        /// <summary>
        /// Per-item movement rows: the columns come from createChildTable, the rows from
        /// getChildDataForItem, and getPrise reads them in the order they were added.
        /// </summary>
        protected DataTable tbChildGoods;
        
        protected int warehouseId;
        protected string conStr;
        
        protected DateTime endDate = DateTime.Now;
        protected DateTime startDate = DateTime.Now;

        protected getSettings globalSettings;
        /// <summary>
        /// When true, getPrise writes each finished day through updateDBWithWeightAvrPrise. It is
        /// set only in the constructor.
        /// </summary>
        private bool saveAvrPrice;

        /// <summary>
        /// Derived classes define the columns of tbGoods and load its rows from a reader; nothing
        /// in this class calls these two methods.
        /// </summary>
        public abstract void createTableWithGoods();
        public abstract void fillTableWithGoods(SqlDataReader sqlReader);

        /// <summary>
        /// Takes the connection string, the warehouse code and both connections from the settings
        /// singleton. No connection is opened here.
        /// </summary>
        protected CalcAvrPriseAbstract(bool saveAvrPrice)
        {
            globalSettings = getSettings.GetInstance();
            conStr = globalSettings.ConStr;
            warehouseId = globalSettings.Warehouse;
            this.saveAvrPrice = saveAvrPrice;
            
            // Формируем подключение к БД
            sqlCon = globalSettings.SqlConTechnolog;
            sqlConMDB = globalSettings.SqlConMainDB;
        }
        /// <summary>
        /// Chains to the settings constructor first, so conStr, the connections and warehouseId are
        /// already set when the dates are assigned.
        /// </summary>
        protected CalcAvrPriseAbstract(DateTime endDate, int mode, bool saveAvrPrice)
            :this(saveAvrPrice)
        {
            // в первый день месяца у нас начинают тянуться только остатки, 
            // поэтому сдвинем остлежку более ранних датавременных параметров
            startDate = new DateTime(2000, 01, 01);
            this.endDate = endDate;
            this.warehouseId = warehouseId;
        }

        private void getGoods()
        {
        }
        /// <summary>
        /// Основная процедура, вычисляюая средневзвешенную цену
        /// </summary>
        /// <param name="pntAsKey"></param>
        /// <param name="calcDate"></param>
        /// <param name="storedProcedure"></param>
        /// <returns></returns>
        protected bool getChildDataForItem(int pntAsKey, DateTime calcDate, string storedProcedure)
        {
            // Runs the given movement procedure for one item and replaces tbChildGoods with its
            // rows. It returns false when the procedure yields no rows, and then tbChildGoods
            // keeps its old content. The whole window from startDate to endDate is sent, and
            // calcDate is cut to its day so that no time of day reaches @CALC_DATE.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = storedProcedure;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = this.sqlCon;
            // Return_Value
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue,
              false, ((Byte)(0)), ((Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@DATEDOC", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlParameter("@PNT_AS_KEY", SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@STARTDATE", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlParameter("@CALC_DATE", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int));
            //Filling parameters
            cmd.Parameters["@DATEDOC"].Value = this.endDate;
            cmd.Parameters["@PNT_AS_KEY"].Value = pntAsKey;
            cmd.Parameters["@STARTDATE"].Value = this.startDate;
            cmd.Parameters["@CALC_DATE"].Value = calcDate.Date;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;

            SqlDataReader sqlReader = null;
            try
            {
                // Only a closed connection is opened, so an already open one is reused.
                // CommandBehavior.CloseConnection then closes the connection together with the
                // reader.
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                sqlReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                // No rows: close now and report false, so the caller skips getPrise for this item.
                if (!sqlReader.HasRows)
                {
                    sqlReader.Close();
                    cmd.Connection.Close();
                    return false;
                }

                if (sqlReader == null || sqlReader.IsClosed)
                {
                    return false;
                }

                // The table is cleared only after rows are known to exist. Ordinals are looked up
                // once so the loop can read by index.
                this.tbChildGoods.Clear();
                DataRow rowGood;
                int iDateDoc = sqlReader.GetOrdinal("datedoc");
                int iPntAsKey = sqlReader.GetOrdinal("pnt_as_key");
                int iARRIVED_SUM_OUTSIDE = sqlReader.GetOrdinal("ARRIVED_SUM_OUTSIDE");
                int iLEFT_SUM_OUTSIDE = sqlReader.GetOrdinal("LEFT_SUM_OUTSIDE");
                int iARRIVED_OUTSIDE = sqlReader.GetOrdinal("ARRIVED_OUTSIDE");
                int iLEFT_OUTSIDE = sqlReader.GetOrdinal("LEFT_OUTSIDE");
                int iARRIVED_INSIDE = sqlReader.GetOrdinal("ARRIVED_INSIDE");
                int iLEFT_INSIDE = sqlReader.GetOrdinal("LEFT_INSIDE");
                int iREMAINS = sqlReader.GetOrdinal("REMAINS");
                int iREMAINS_PRISE = sqlReader.GetOrdinal("REMAINS_PRISE");
                int iIDSTR = sqlReader.GetOrdinal("idstr");
                // Each null quantity or sum becomes 0, and a null IDSTR becomes 0, because
                // getPrise unboxes these columns without null checks and would fail on DBNull.
                while (sqlReader.Read())
                {

                    rowGood = tbChildGoods.NewRow();
                    // pnt_as_key is read without a null check, so the procedure has to return it
                    // non-null.
                    rowGood["PNTASKEY"] = sqlReader.GetInt32(iPntAsKey);
                    // A null datedoc takes the day of the saved state the rows start from, as
                    // getPrise casts this field to DateTime for every row.
                    if (sqlReader.IsDBNull(iDateDoc))
                    {
                        rowGood["datedoc"] = calcDate.Date;
                    }
                    else
                    {
                        rowGood["datedoc"] = sqlReader.GetDateTime(iDateDoc);
                    }
                    if (sqlReader.IsDBNull(iARRIVED_SUM_OUTSIDE))
                    {
                        rowGood["ARRIVED_SUM_OUTSIDE"] = 0;
                    }
                    else
                    {
                        rowGood["ARRIVED_SUM_OUTSIDE"] = sqlReader.GetDecimal(iARRIVED_SUM_OUTSIDE);
                    }
                    if (sqlReader.IsDBNull(iLEFT_SUM_OUTSIDE))
                    {
                        rowGood["LEFT_SUM_OUTSIDE"] = 0;
                    }
                    else
                    {
                        rowGood["LEFT_SUM_OUTSIDE"] = sqlReader.GetDecimal(iLEFT_SUM_OUTSIDE);
                    }
                    if (sqlReader.IsDBNull(iARRIVED_OUTSIDE))
                    {
                        rowGood["ARRIVED_OUTSIDE"] = 0;
                    }
                    else
                    {
                        rowGood["ARRIVED_OUTSIDE"] = sqlReader.GetDecimal(iARRIVED_OUTSIDE);
                    }
                    if (sqlReader.IsDBNull(iLEFT_OUTSIDE))
                    {
                        rowGood["LEFT_OUTSIDE"] = 0;
                    }
                    else
                    {
                        rowGood["LEFT_OUTSIDE"] = sqlReader.GetDecimal(iLEFT_OUTSIDE);
                    }
                    if (sqlReader.IsDBNull(iARRIVED_INSIDE))
                    {
                        rowGood["ARRIVED_INSIDE"] = 0;
                    }
                    else
                    {
                        rowGood["ARRIVED_INSIDE"] = sqlReader.GetDecimal(iARRIVED_INSIDE);
                    }
                    if (sqlReader.IsDBNull(iLEFT_INSIDE))
                    {
                        rowGood["LEFT_INSIDE"] = 0;
                    }
                    else
                    {
                        rowGood["LEFT_INSIDE"] = sqlReader.GetDecimal(iLEFT_INSIDE);
                    }
                    if (sqlReader.IsDBNull(iREMAINS))
                    {
                        rowGood["REMAINS"] = 0;
                    }
                    else
                    {
                        rowGood["REMAINS"] = sqlReader.GetDecimal(iREMAINS);
                    }
                    if (sqlReader.IsDBNull(iREMAINS_PRISE))
                    {
                        rowGood["REMAINS_PRISE"] = 0;
                    }
                    else
                    {
                        rowGood["REMAINS_PRISE"] = sqlReader.GetDecimal(iREMAINS_PRISE);
                    }
                    if (sqlReader.IsDBNull(iIDSTR))
                    {
                        rowGood["IDSTR"] = 0;
                    }
                    else
                    {
                        rowGood["IDSTR"] = sqlReader.GetInt32(iIDSTR);
                    }

                    tbChildGoods.Rows.Add(rowGood);
                }
            }
            catch (SqlException e)
            {
                // A database error is shown to the user and not rethrown. The finally block below
                // still closes the reader and the connection.
                MessageBox.Show("Проблема с базой данных. Обратитесь к вашему администратору. " + e.Message);
            }
            finally
            {
                if (sqlReader != null)
                {
                    sqlReader.Close();
                }
                // Closing again is harmless after CloseConnection. It also covers the case where
                // ExecuteReader threw while the connection was open.
                cmd.Connection.Close();
            }
            return true;
        }
        /// <summary>
        /// Создаем таблицу для расчетов CalcAvrPrise
        /// </summary>
        protected void createChildTable()
        {
            // Adds the eleven columns that getChildDataForItem writes and getPrise reads. Call it
            // once on an empty table, because adding a column name twice throws
            // DuplicateNameException. DataRow's indexer matches names case-insensitively, so
            // "datedoc" and "pntaskey" used elsewhere find these columns.
            DataColumn column;

            column = new DataColumn();
            column.DataType = Type.GetType("System.DateTime");
            column.ColumnName = "DATEDOC";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Int32");
            column.ColumnName = "PNTASKEY";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "ARRIVED_SUM_OUTSIDE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "LEFT_SUM_OUTSIDE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "ARRIVED_OUTSIDE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "LEFT_OUTSIDE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "ARRIVED_INSIDE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "LEFT_INSIDE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "REMAINS";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "REMAINS_PRISE";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Int32");
            column.ColumnName = "IDSTR";
            column.ReadOnly = true;
            column.Unique = false;

            this.tbChildGoods.Columns.Add(column);
        }
        /// <summary>
        /// Процедура расчета цены
        /// </summary>
        /// <returns></returns>
        protected decimal getPrise(out int idStr, out decimal arrived, out decimal remains,
            decimal saved_avr_price, decimal saved_remains)
        {
            // Walks tbChildGoods once. The first row seeds the running remainder and price: from
            // REMAINS and REMAINS_PRISE when REMAINS is positive, else from the saved values
            // passed in when either is positive, else from that row's own net movement. Every
            // later row updates the price from external movements and the remainder from all
            // movements. arrived sums every row's ARRIVED_OUTSIDE plus the seed remainder, remains
            // returns the final remainder, and idStr returns the last row's IDSTR. With no rows,
            // all results are 0 and nothing is written.
            decimal ArrivedOutside; decimal ArrivedSumOutside; decimal LeftOutside; 
            decimal LeftSumOutside; decimal ArrivedInside; decimal LeftInside;

            decimal remForAvr = 0; decimal avrPrice = 0; 
            decimal ArrivedInside_forCalculation = 0; decimal LeftInside_forCalculation = 0;
            int iCalc = 0;

            idStr = 0;
            arrived = 0;
            remains = 0;

            // Sentinel date. Together with wRow being null, it keeps the first row from triggering
            // a save.
            DateTime datedoc = new DateTime(1900, 01, 01);
            DataRow wRow = null;
            int pntAsKey = 0;
            try
            {
                foreach (DataRow row in this.tbChildGoods.Rows)
                {
                    // When saving, a change of datedoc means the previous day is complete. Its
                    // price, remainder, item and IDSTR are written before this row overwrites
                    // them, so a day whose rows come together gets one write holding its last
                    // state.
                    if (saveAvrPrice && datedoc != (DateTime)row["dateDoc"] && wRow != null)
                    {
                        this.updateDBWithWeightAvrPrise(avrPrice, remForAvr,
                          pntAsKey, idStr, datedoc);
                    }
                    datedoc = (DateTime)row["dateDoc"];
                    pntAsKey = (int)row["pntaskey"];
                    wRow = row;
                    idStr = (int)row["IDSTR"];
                    ArrivedSumOutside = (decimal)row["ARRIVED_SUM_OUTSIDE"];
                    LeftSumOutside = (decimal)row["LEFT_SUM_OUTSIDE"];
                    ArrivedOutside = (decimal)row["ARRIVED_OUTSIDE"];
                    LeftOutside = (decimal)row["LEFT_OUTSIDE"];
                    ArrivedInside = (decimal)row["ARRIVED_INSIDE"];
                    LeftInside = (decimal)row["LEFT_INSIDE"];
                    arrived += ArrivedOutside; // Всего приходов, чтобы записать в соответствующее поле ItemPrice
                    if (iCalc == 0)
                    {
                        // A positive REMAINS on the first row is taken as the opening stock at
                        // REMAINS_PRISE. The rest of that row is not folded in; only its
                        // ARRIVED_OUTSIDE, already added above, counts.
                        if ((decimal)row["REMAINS"] > 0)
                        {
                            remForAvr = (decimal)row["REMAINS"];
                            avrPrice = (decimal)row["REMAINS_PRISE"];
                            arrived += remForAvr; // Всего приходов, чтобы записать в соответствующее поле ItemPrice
                            
                            iCalc = 1;
                            continue;
                        }
                        // The caller's stored price and amount become the opening state. A zero
                        // price with a positive amount still takes this branch.
                        if (saved_avr_price > 0 || saved_remains > 0)
                        {
                            // берем сохраненный остаток и цену по нему
                            remForAvr = saved_remains;
                            avrPrice = saved_avr_price;
                            arrived += remForAvr; // Всего приходов, чтобы записать в соответствующее поле ItemPrice
                            iCalc = 1;
                        }
                        else
                        {
                            // Without opening stock, the first row's net movement, internal moves
                            // included, becomes the remainder, while only external flows set the
                            // price.
                            remForAvr = ArrivedOutside - LeftOutside + ArrivedInside - LeftInside;
                            ArrivedInside_forCalculation += ArrivedInside;
                            LeftInside_forCalculation += LeftInside;
                            // The divisor is receipts minus issues.
                            // With 10 in for 100 and 2 out for 20 the price is 80 / 8 = 10.
                            // When the net quantity is not positive the price is 0.
                            if (ArrivedOutside - LeftOutside > 0)
                            {
                                avrPrice = (ArrivedSumOutside - LeftSumOutside) / (ArrivedOutside - LeftOutside); // Цена за единицу определяется по приходам
                            }
                            else
                            {
                                avrPrice = 0;
                            }
                            
                            iCalc = 1;
                            continue;
                        }
                    }
                    else
                    {
                        // Only external movements change the price; internal movements change the
                        // quantity alone. When remForAvr + ArrivedOutside - LeftOutside is 0 the
                        // price stays as it was and the remaining rows are still processed.
                        if (remForAvr + ArrivedOutside - LeftOutside != 0)
                        {
                            avrPrice = (remForAvr * avrPrice + (ArrivedSumOutside - LeftSumOutside))
                                / (remForAvr + ArrivedOutside - LeftOutside);
                        }
                        // The remainder takes internal moves as well. Worked through: 8 on hand at
                        // 10, then a row with 2 in for 30 and 1 moved out internally, gives a
                        // price of (8*10 + 30) / (8 + 2) = 11 and a remainder of 8 + 2 - 1 = 9.
                        remForAvr = remForAvr + ArrivedOutside - LeftOutside + ArrivedInside - LeftInside;
                    }
                }
            }
            catch (System.DivideByZeroException)
            {
                avrPrice = 0;
            }
            // The final state is saved after the loop, as long as at least one row was read. Both
            // divisions above are guarded, so the catch no longer meets a zero divisor.
            if (saveAvrPrice && wRow != null)
            {
                this.updateDBWithWeightAvrPrise(avrPrice, remForAvr,
                    pntAsKey, idStr, datedoc);
            }
            // This is the remainder after the last row, or the seed when only one row was read.
            remains = remForAvr;

            return avrPrice;
        }
        /// <summary>
        /// Процедура сохранения расчированной цены в БД
        /// </summary>
        /// <param name="WeightAvrPrise">Средневзвешенная цена позиции</param>
        /// <param name="remains">Остаток на день endDate</param>
        /// <param name="pnt_as_key">Код позиции</param>
        /// <param name="idstr">Код строчки в таблице позиций для даты datedoc</param>
        /// <param name="dt">Дата остатка</param>
        private void updateDBWithWeightAvrPrise(decimal WeightAvrPrise, decimal remains, int pnt_as_key, int idstr, DateTime dt)
        {
            // Writes one day's price and remainder for an item, with @CLOSE_MONTH set to 1, on the
            // shared connection, which it opens itself. The connection must be closed on entry.
            // That holds when getPrise calls this, because getChildDataForItem closes the
            // connection before it returns. A SqlException is shown in a message box, and getPrise
            // goes on with its loop.
            SqlCommand cmd = new SqlCommand();

            cmd.CommandText = "dbo.[writeWeightedAveragePrice]";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = this.sqlCon;
            // Return_Value
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue,
              false, ((Byte)(0)), ((Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@PNT_AS_KEY", SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@PRISE", SqlDbType.Decimal));
            cmd.Parameters.Add(new SqlParameter("@REMAINS", SqlDbType.Decimal));
            cmd.Parameters.Add(new SqlParameter("@IDSTR", SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@ENDDATE", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@CLOSE_MONTH", SqlDbType.Bit));
            //Filling parameters
            try
            {
                cmd.Parameters["@PNT_AS_KEY"].Value = pnt_as_key;
                cmd.Parameters["@PRISE"].Value = WeightAvrPrise;
                cmd.Parameters["@REMAINS"].Value = remains;
                cmd.Parameters["@IDSTR"].Value = idstr;
                cmd.Parameters["@ENDDATE"].Value = dt.Date;
                cmd.Parameters["@CODE_WAREHOUSE"].Value = this.warehouseId;
                cmd.Parameters["@CLOSE_MONTH"].Value = 1;
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            catch (SqlException e)
            {
                MessageBox.Show("Проблема записи средневзвешенной цены. " + e.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
        }
    }
}
