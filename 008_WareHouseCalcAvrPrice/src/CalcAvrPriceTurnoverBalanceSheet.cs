/*
 * Builds a turnover balance sheet for one warehouse. It loads the warehouse's goods into the
 * shared tbGoods table through stored procedures, then fills each goods row with prices, balances
 * and turnover columns. startCalcPriceStart loads the goods and rewrites each row's CENA and
 * OSTATOK from movement rows that getPrise prices; startCalcPriceEnd does the same over the report
 * period into CENA_END and OSTATOK_END. startCalc then sends both prices to the database to fill
 * COL2 to COL7, so it has to follow startCalcPriceEnd. Each query opens the one shared sqlCon and
 * closes it again, mostly through readers that close the connection with themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using IXTEREN;
using Reports;

namespace WareHouse.CalcAvrPrice
{
    /// <summary>
    /// Uses members it does not declare itself: the connection sqlCon, the tables tbGoods and
    /// tbChildGoods, warehouseId, startDate, endDate, createChildTable and getPrise. This class
    /// runs the queries and writes their results into those tables.
    /// </summary>
    public class CalcAvrPriceTurnoverBalanceSheet : CalcAvrPriseAbstract
    {
        private string storedProcedure;
        private bool update;

        /// <summary>
        /// Keeps the caller's goods table as tbGoods. The loaders below append rows through NewRow
        /// and never clear it, so the table must already have every column fillTableWithGoods
        /// writes.
        /// </summary>
        public CalcAvrPriceTurnoverBalanceSheet(int warehouseID, bool update, string storedProcedure, DataTable tbGoods, DateTime startDate, DateTime endDate)
            : base(false)
        {
            this.tbGoods = tbGoods;
            this.update = update;
            this.storedProcedure = storedProcedure;
            this.warehouseId = warehouseID;
            this.startDate = startDate;
            this.endDate = endDate;
        }

        /// <summary>
        /// Reads the dated movements of one item over the given range into tbChildGoods, one row
        /// per result row. getPrise later works from these rows. Returns false when the procedure
        /// yields no rows and true once the table has been refilled.
        /// </summary>
        private bool getChildDataForItem(int pntAsKey, DateTime startDate, DateTime endDate)
        {
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = "dbo.countWeightedAveragePriceTurn";
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Connection = sqlCon;

            myCommand.Parameters.Add(new SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@PNT_AS_KEY", System.Data.SqlDbType.Int, 4));
            myCommand.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

            myCommand.Parameters["@START_DATE"].Value = startDate;
            myCommand.Parameters["@END_DATE"].Value = endDate;
            myCommand.Parameters["@PNT_AS_KEY"].Value = pntAsKey;
            myCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;

            // Open is unconditional, so sqlCon must be closed on entry; every other method closes
            // it before returning.
            myCommand.Connection.Open();

            // CloseConnection ties the shared connection to this reader, so closing the reader
            // also closes sqlCon.
            SqlDataReader mySqlDataReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
            // With no rows, tbChildGoods keeps whatever the previous item left in it. Callers only
            // run getPrise after a true result, so those rows are not priced again for the wrong
            // item.
            if (!mySqlDataReader.HasRows)
            {
                mySqlDataReader.Close();
                myCommand.Connection.Close();
                return false;
            }

            // Создаем таблицу с данными для дочерних таблиц отчета.
            tbChildGoods.Clear();

            try
            {
                DataRow newRow;
                // Ordinals are resolved once before the loop rather than by name for every row.
                int datedoc = mySqlDataReader.GetOrdinal("datedoc");
                int pnt_as_key = mySqlDataReader.GetOrdinal("pnt_as_key");
                int arrived_sum_outside = mySqlDataReader.GetOrdinal("ARRIVED_SUM_OUTSIDE");
                int left_sum_outside = mySqlDataReader.GetOrdinal("LEFT_SUM_OUTSIDE");
                int arrived_outside = mySqlDataReader.GetOrdinal("ARRIVED_OUTSIDE");
                int left_outside = mySqlDataReader.GetOrdinal("LEFT_OUTSIDE");
                int arrived_inside = mySqlDataReader.GetOrdinal("ARRIVED_INSIDE");
                int left_inside = mySqlDataReader.GetOrdinal("LEFT_INSIDE");
                int remains = mySqlDataReader.GetOrdinal("REMAINS");
                int remains_prise = mySqlDataReader.GetOrdinal("REMAINS_PRISE");
                int idstr = mySqlDataReader.GetOrdinal("idstr");

                while (mySqlDataReader.Read())
                {
                    newRow = tbChildGoods.NewRow();

                    // Every numeric field is read with a typed getter, so a NULL in any of them
                    // throws; only datedoc has a NULL branch.
                    newRow["PNTASKEY"] = mySqlDataReader.GetInt32(pnt_as_key);
                    if (mySqlDataReader.IsDBNull(datedoc))
                    {
                        // A missing document date takes the day the rows start from, as getPrise
                        // casts this field to DateTime for every row.
                        newRow["datedoc"] = startDate;
                    }
                    else { newRow["datedoc"] = mySqlDataReader.GetDateTime(datedoc); }
                    newRow["ARRIVED_SUM_OUTSIDE"] = mySqlDataReader.GetDecimal(arrived_sum_outside);
                    newRow["LEFT_SUM_OUTSIDE"] = mySqlDataReader.GetDecimal(left_sum_outside);
                    newRow["ARRIVED_OUTSIDE"] = mySqlDataReader.GetDecimal(arrived_outside);
                    newRow["LEFT_OUTSIDE"] = mySqlDataReader.GetDecimal(left_outside);
                    newRow["ARRIVED_INSIDE"] = mySqlDataReader.GetDecimal(arrived_inside);
                    newRow["LEFT_INSIDE"] = mySqlDataReader.GetDecimal(left_inside);
                    newRow["REMAINS"] = mySqlDataReader.GetDecimal(remains);
                    newRow["REMAINS_PRISE"] = mySqlDataReader.GetDecimal(remains_prise);
                    newRow["IDSTR"] = mySqlDataReader.GetInt32(idstr);
                    tbChildGoods.Rows.Add(newRow);
                }

            }
            finally
            {
                // Runs even when a getter throws partway, so the connection is back to closed
                // before the next query opens it.
                mySqlDataReader.Close();
                myCommand.Connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Fills COL2 to COL7 of every goods row from two calcBalanceSheet queries per item. The
        /// first runs from a fixed early start date up to a day derived from startDate and gives
        /// the opening balance. The second covers startDate to endDate and gives the turnover.
        /// Results live only in tbGoods; the method itself returns null.
        /// </summary>
        public DataTable startCalcPrice_Test()
        {
            // Создаем таблицу, где хранятся товары, которые войдут в отчет.
            getGoodsForReport();
            // A fresh child table replaces any earlier one, and createChildTable then gives it its
            // columns.
            tbChildGoods = new DataTable("tbChildGoods");
            createChildTable();

            SqlDataReader _SqlReader = null;

            foreach (DataRow dRow in tbGoods.Rows)
            {

                // Zeroed first because addCalculatedData adds each result row onto the current
                // cell values.
                dRow["COL2"] = 0;
                dRow["COL3"] = 0;
                dRow["COL4"] = 0;
                dRow["COL5"] = 0;
                dRow["COL6"] = 0;
                dRow["COL7"] = 0;

                // На начало отчетного периода.
                DateTime startDatePeriod = new DateTime(2000, 1, 1);

                // The end of the opening-balance range comes from DateFunctions.changeDate,
                // applied to startDate with a step of -1 "DAY".
                DateTime endDatePeriod = DateFunctions.DateFunctions.changeDate(startDate, "DAY", -1, false);

                _SqlReader = calcData_BalanceSheet(startDatePeriod, endDatePeriod, warehouseId, (int)dRow["PNTASKEY"]);

                addCalculatedData(_SqlReader, dRow, 0);

                // Must close before the next calcData_BalanceSheet call, since that call opens
                // sqlCon unconditionally and the reader holds it open until closed.
                _SqlReader.Close();

                // За отчетный период.
                _SqlReader = calcData_BalanceSheet(startDate, endDate, warehouseId, (int)dRow["PNTASKEY"]);
                addCalculatedData(_SqlReader, dRow, 1);

                _SqlReader.Close();
            }

            return null;
        }

        /// <summary>
        /// Sums every row of the reader into one goods row. Mode 0 adds net quantity and net sum
        /// into COL2 and COL3. Mode 1 adds arrivals into COL4 and COL5 and departures into COL6 and
        /// COL7. For example, mode 0 over rows of arrived 10 / left 4 and arrived 5 / left 0 gives
        /// COL2 = 0 + 6 + 5 = 11. Any other mode reads the rows and changes nothing.
        /// </summary>
        private void addCalculatedData(SqlDataReader sqlReader, DataRow myRow, int mode)
        {
            while (sqlReader.Read())
            {
                switch (mode)
                {
                    case 0:
                        myRow["COL2"] = (decimal)sqlReader["arrived_goods"] - (decimal)sqlReader["left_goods"] + (decimal)myRow["COL2"];
                        myRow["COL3"] = (decimal)sqlReader["arrived_sum"] - (decimal)sqlReader["left_sum"] + (decimal)myRow["COL3"];
                        break;
                    case 1:
                        myRow["COL4"] = (decimal)sqlReader["arrived_goods"] + (decimal)myRow["COL4"];
                        myRow["COL5"] = (decimal)sqlReader["arrived_sum"] + (decimal)myRow["COL5"];
                        myRow["COL6"] = (decimal)sqlReader["left_goods"] + (decimal)myRow["COL6"];
                        myRow["COL7"] = (decimal)sqlReader["left_sum"] + (decimal)myRow["COL7"];
                        break;
                }
            }
        }

        /// <summary>
        /// Runs calcBalanceSheet for one item and warehouse and returns the open reader, which
        /// closes sqlCon when it is closed. After a SqlException the message is shown to the user
        /// and null is returned.
        /// </summary>
        private SqlDataReader calcData_BalanceSheet(DateTime startDate, DateTime endDate, int codeWarehouse, int pnt)
        {
            SqlDataReader _sqlReader = null;

            // Вычисляем данные, по которым считаем средневзвещенную стоимость.
            SqlCommand sqlCommand = new SqlCommand();
            sqlCommand.CommandText = "dbo.[calcBalanceSheet]";
            sqlCommand.CommandType = CommandType.StoredProcedure;
            sqlCommand.Connection = sqlCon;

            // The dates are sent as SqlDbType.SmallDateTime, which holds less range and precision
            // than the DateTime used by the other queries.
            sqlCommand.Parameters.Add(new SqlParameter("@START_DATE", System.Data.SqlDbType.SmallDateTime, 4));
            sqlCommand.Parameters.Add(new SqlParameter("@END_DATE", System.Data.SqlDbType.SmallDateTime, 4));
            sqlCommand.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));
            sqlCommand.Parameters.Add(new SqlParameter("@PNT_AS_KEY", System.Data.SqlDbType.Int, 4));

            sqlCommand.Parameters["@START_DATE"].Value = startDate;
            sqlCommand.Parameters["@END_DATE"].Value = endDate;
            sqlCommand.Parameters["@CODE_WAREHOUSE"].Value = codeWarehouse;
            sqlCommand.Parameters["@PNT_AS_KEY"].Value = pnt;
            try
            {
                sqlCommand.Connection.Open();
                _sqlReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (SqlException sqlE)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка чтения данных из базы. " + sqlE.Message);
            }

            return _sqlReader;
        }

        /// <summary>
        /// Runs selCalculatedData_BalanceSheet for one item and warehouse over startDate to endDate
        /// and hands back the open reader, which closes sqlCon when closed. A SqlException from
        /// ExecuteReader is shown to the user and yields null. A failure in Open, which is outside
        /// the try, propagates to the caller.
        /// </summary>
        private SqlDataReader selCalculatedData_BalanceSheet(DateTime startDate, DateTime endDate, DateTime splitDate, int codeWarehouse, int pnt)
        {
            SqlCommand myCommand = new SqlCommand();

            myCommand.CommandText = "dbo.[selCalculatedData_BalanceSheet]";
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Connection = sqlCon;

            myCommand.Parameters.Add(new SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));
            myCommand.Parameters.Add(new SqlParameter("@PNT_AS_KEY", System.Data.SqlDbType.Int, 4));
            myCommand.Parameters.Add(new SqlParameter("@AVR_PRICE", System.Data.SqlDbType.Float, 10));

            myCommand.Parameters["@START_DATE"].Value = startDate;
            myCommand.Parameters["@END_DATE"].Value = endDate;
            myCommand.Parameters["@CODE_WAREHOUSE"].Value = codeWarehouse;
            myCommand.Parameters["@PNT_AS_KEY"].Value = pnt;

            myCommand.Connection.Open();
            SqlDataReader sqlReader = null;

            try
            {
                sqlReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (SqlException sqlE)
            {
                System.Windows.Forms.MessageBox.Show("Проблема с доступом к базе данных. Обратитесь к вашему администратору. Ошибка: " + sqlE.Message);
            }
            return sqlReader;
        }

        private decimal calcCurrentMonth()
        {
            decimal sum = 0;

            return sum;

        }

        /// <summary>
        /// Loads the goods, then for each item with movements between its own DATE and the day
        /// before startDate, replaces CENA and OSTATOK with getPrise's results. Items without such
        /// movements keep the values read from the database.
        /// </summary>
        public DataTable startCalcPriceStart()
        {
            // Создаем таблицу, где хранятся товары, которые войдут в отчет.
            getGoodsForReport();
            tbChildGoods = new DataTable("tbChildGoods");
            createChildTable();

            foreach (DataRow dRow in tbGoods.Rows)
            {
                // The range starts at the row's DATE and ends at the later of that date and the
                // day before startDate. With startDate on day 20 and DATE on day 12, days 12 to 19
                // are read. With DATE on day 25, only day 25 is read. A NULL DATE becomes
                // fillTableWithGoods' fixed default date, so the range reaches back to it.
                DateTime lastDate = (DateTime)dRow["DATE"];
                DateTime prevDate = startDate.AddDays(-1).Date;
                if (DateTime.Compare(lastDate, prevDate) > 0)
                {
                    prevDate = lastDate;
                }

                if (getChildDataForItem((int)dRow["pntaskey"], lastDate.Date, prevDate.Date))
                {
                    // Высчитываем цену на конец периода.
                    int resultFunction;
                    decimal resultPrise, avrBalanceSheetCost;
                    // getPrise takes the row's current CENA and OSTATOK and works over the rows
                    // just read into tbChildGoods. Its return value becomes the new CENA and its
                    // third out value the new OSTATOK, so startCalcPriceEnd later starts from
                    // these figures.
                    dRow["CENA"] = getPrise(out resultFunction, out resultPrise, out avrBalanceSheetCost,
                        (decimal)dRow["CENA"], (decimal)dRow["OSTATOK"]);
                    dRow["OSTATOK"] = avrBalanceSheetCost;
                }
            }

            return tbGoods;
        }

        /// <summary>
        /// Appends the goods of the warehouse, selected by endDate, to tbGoods. A SqlException is
        /// shown to the user, and tbGoods keeps any rows added before the failure. The finally
        /// block closes the reader, and sqlCon, on every path.
        /// </summary>
        private void getGoodsForReport()
        {
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = "dbo.[getGoodsForTurnroundDoc]";
            myCommand.CommandType = CommandType.StoredProcedure;

            myCommand.Connection = sqlCon;
            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@ENDDATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

            myCommand.Parameters["@ENDDATE"].Value = endDate;
            myCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;

            // Opens only a closed connection, unlike the item queries, which call Open
            // unconditionally.
            if (myCommand.Connection.State == ConnectionState.Closed)
            {
                myCommand.Connection.Open();
            }

            SqlDataReader mySqlDataReader = null;

            try
            {
                mySqlDataReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                fillTableWithGoods(mySqlDataReader);

            }
            catch (SqlException sqlE)
            {
                System.Windows.Forms.MessageBox.Show("Проблема с доступом к базе данных. Обратитесь к вашему администратору. Ошибка: " + sqlE.Message);
            }
            finally
            {
                if (mySqlDataReader != null)
                {
                    mySqlDataReader.Close();
                }
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Works on the rows already in tbGoods and loads nothing itself. For each item with
        /// movements between startDate and endDate, getPrise, given the CENA and OSTATOK that
        /// startCalcPriceStart left, yields the closing price and balance in CENA_END and
        /// OSTATOK_END. Items without movements keep their previous CENA_END and OSTATOK_END.
        /// </summary>
        public DataTable startCalcPriceEnd()
        {
            int resultFunction;
            decimal resultPrice, balanceSheetEnd, currentPrice;
            foreach (DataRow dRow in tbGoods.Rows)
            {
                if (getChildDataForItem((int)dRow["pntaskey"], startDate, endDate.Date))
                {
                    // Высчитываем цену на конец периода.
                    currentPrice = getPrise(out resultFunction, out resultPrice, out balanceSheetEnd,
                        (decimal)dRow["CENA"], (decimal)dRow["OSTATOK"]);
                    dRow["CENA_END"] = currentPrice;
                    dRow["OSTATOK_END"] = balanceSheetEnd;
                }
            }

            return tbGoods;
        }

        /// <summary>
        /// For each goods row that countWeightAvrTurnoverBalanceSheet returns data for, fills COL2
        /// to COL7 and extends NAMET for display. Rows without data keep their name unchanged.
        /// </summary>
        public DataTable startCalc()
        {
           StringBuilder sBuilder = new StringBuilder();
            foreach (DataRow item in tbGoods.Rows)
            {
                if (getChildDataTurnover(item))
                {
                    // The builder is reused across rows, so it is emptied before each name is
                    // built.
                    sBuilder.Remove(0, sBuilder.Length);
                    sBuilder.Append(System.Convert.ToString(item["NAMET"]).TrimEnd(new char[] { }));

                    // Parts are joined with two spaces. A name "Flour" with SORT "1", VLAJN 14.5
                    // and JIRN 0 becomes "Flour  1  14.5". Convert.ToString formats the decimals
                    // in the current culture.
                    if ((string)item["SORT"] != "")
                    {
                        sBuilder.Append("  ");
                        sBuilder.Append(item["SORT"]);
                    }

                    if ((decimal)item["VLAJN"] > 0)
                    {
                        sBuilder.Append("  ");
                        sBuilder.Append(System.Convert.ToString(item["VLAJN"]));
                    }

                    if ((decimal)item["JIRN"] > 0)
                    {
                        sBuilder.Append("  ");
                        sBuilder.Append(System.Convert.ToString(item["JIRN"]));
                    }
                    item["NAMET"] = sBuilder.ToString();
                }
            }

            return tbGoods;
        }

        /// <summary>
        /// Sends an item's key, the report dates, the warehouse and both average prices, CENA and
        /// CENA_END, to countWeightAvrTurnoverBalanceSheet. It writes the returned col2 to col7
        /// into the row. Returns false, leaving the row untouched, when no rows come back.
        /// </summary>
        private bool getChildDataTurnover(DataRow myRow)
        {
            SqlCommand myCommand = new SqlCommand();
            myCommand.CommandText = "dbo.[countWeightAvrTurnoverBalanceSheet]";
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Connection = sqlCon;

            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@PNT_AS_KEY", System.Data.SqlDbType.Int, 4));
            myCommand.Parameters.Add(new SqlParameter("@STARTDATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@ENDDATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@START_AVR_PRICE", System.Data.SqlDbType.Decimal, 9));
            myCommand.Parameters.Add(new SqlParameter("@END_AVR_PRICE", System.Data.SqlDbType.Decimal, 9));
            myCommand.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));


            myCommand.Parameters["@PNT_AS_KEY"].Value = (int)myRow["pntaskey"];
            myCommand.Parameters["@STARTDATE"].Value = startDate;
            myCommand.Parameters["@ENDDATE"].Value = endDate;
            myCommand.Parameters["@START_AVR_PRICE"].Value = (decimal)myRow["CENA"];
            myCommand.Parameters["@END_AVR_PRICE"].Value = (decimal)myRow["CENA_END"];
            myCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;

            // Open is unconditional, so sqlCon must already be closed here, as the other methods
            // leave it.
            myCommand.Connection.Open();

            SqlDataReader mySqlDataReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
            if (!mySqlDataReader.HasRows)
            {
                mySqlDataReader.Close();
                myCommand.Connection.Close();
                return false;
            }


            try
            {
                int col2 = mySqlDataReader.GetOrdinal("col2");
                int col3 = mySqlDataReader.GetOrdinal("col3");
                int col4 = mySqlDataReader.GetOrdinal("col4");
                int col5 = mySqlDataReader.GetOrdinal("col5");
                int col6 = mySqlDataReader.GetOrdinal("col6");
                int col7 = mySqlDataReader.GetOrdinal("col7");

                // Each result row overwrites the previous one's values, so with several rows only
                // the last one remains in the goods row.
                while (mySqlDataReader.Read())
                {
                    myRow["COL2"] = mySqlDataReader.GetDecimal(col2);
                    myRow["COL3"] = mySqlDataReader.GetDecimal(col3);
                    myRow["COL4"] = mySqlDataReader.GetDecimal(col4);
                    myRow["COL5"] = mySqlDataReader.GetDecimal(col5);
                    myRow["COL6"] = mySqlDataReader.GetDecimal(col6);
                    myRow["COL7"] = mySqlDataReader.GetDecimal(col7);
                }

            }
            finally
            {
                mySqlDataReader.Close();
                myCommand.Connection.Close();
            }

            return true;
        }

        /// <summary>
        /// Left empty: this class adds rows to the goods table passed to its constructor instead of
        /// building one.
        /// </summary>
        public override void createTableWithGoods()
        {
        }

        /// <summary>
        /// Like getGoodsForReport, but selects goods by both startDate and endDate through
        /// getGoodsForTurnroundDocForMentionedPeriod. It has no catch, so a SqlException reaches
        /// the caller.
        /// </summary>
        private void getGoods()
        {

            SqlCommand myCommand = new SqlCommand();

            myCommand.CommandText = "dbo.[getGoodsForTurnroundDocForMentionedPeriod]";
            myCommand.CommandType = CommandType.StoredProcedure;
            myCommand.Connection = sqlCon;

            myCommand.Parameters.Add(new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            myCommand.Parameters.Add(new SqlParameter("@STARTDATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@ENDDATE", System.Data.SqlDbType.DateTime, 8));
            myCommand.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

            myCommand.Parameters["@ENDDATE"].Value = endDate;
            myCommand.Parameters["@STARTDATE"].Value = startDate;
            myCommand.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;

            if (myCommand.Connection.State == ConnectionState.Closed)
            {
                myCommand.Connection.Open();
            }

            SqlDataReader mySqlDataReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
            try
            {
                fillTableWithGoods(mySqlDataReader);

            }
            finally
            {
                mySqlDataReader.Close();
                myCommand.Connection.Close();
            }
        }

        /// <summary>
        /// Turns each result row into a new tbGoods row. Item codes are copied as they come, and
        /// numeric fields are read with typed getters. Text quality fields are parsed, and NULL
        /// dates are replaced by a fixed default date.
        /// </summary>
        public override void fillTableWithGoods(System.Data.SqlClient.SqlDataReader sqlReader)
        {
            DataRow newRow;

            int code_gr = sqlReader.GetOrdinal("code_gr");
            int code_subgr = sqlReader.GetOrdinal("code_subgr");
            int code_assortment = sqlReader.GetOrdinal("code_assortment");
            int pnt = sqlReader.GetOrdinal("pnt_as_key");
            int namet = sqlReader.GetOrdinal("namet");
            int sort = sqlReader.GetOrdinal("sort");
            int vlajn = sqlReader.GetOrdinal("vlajn");
            int jirn = sqlReader.GetOrdinal("jirn");
            int price = sqlReader.GetOrdinal("price");
            int remains = sqlReader.GetOrdinal("remains");
            int date = sqlReader.GetOrdinal("accountDateGoods");
            int lastDate = sqlReader.GetOrdinal("last_date");
            int arrived_amount = sqlReader.GetOrdinal("arrived_amount");
            int arrived_sum = sqlReader.GetOrdinal("arrived_sum");
            int left_amount = sqlReader.GetOrdinal("left_amount");
            int left_sum = sqlReader.GetOrdinal("left_sum");
            int idgroper = sqlReader.GetOrdinal("idgroper");

            while (sqlReader.Read())
            {
                newRow = tbGoods.NewRow();

                newRow["CODE_GR"] = sqlReader.GetValue(code_gr);
                newRow["CODE_SUBGR"] = sqlReader.GetValue(code_subgr);
                newRow["CODE_ASSORTMENT"] = sqlReader.GetValue(code_assortment);
                newRow["PNTASKEY"] = sqlReader.GetInt32(pnt);
                // NAMET holds the name alone (an empty trim-character array trims trailing
                // whitespace): startCalc adds the sort, VLAJN and JIRN to it.
                newRow["NAMET"] = sqlReader.GetString(namet).TrimEnd(new char[] { });
                newRow["SORT"] = sqlReader.GetString(sort);
                // VLAJN and JIRN arrive as text and are parsed only when not blank. Invariant
                // culture means "14.5" reads as 14.5 whatever the machine's settings. A blank
                // value leaves the column at its default.
                if (sqlReader.GetString(vlajn).Trim() != "")
                    newRow["VLAJN"] = decimal.Parse(sqlReader.GetString(vlajn), System.Globalization.CultureInfo.InvariantCulture);
                if (sqlReader.GetString(jirn).Trim() != "")
                    newRow["JIRN"] = decimal.Parse(sqlReader.GetString(jirn), System.Globalization.CultureInfo.InvariantCulture);
                newRow["CENA"] = sqlReader.GetDecimal(price);
                newRow["OSTATOK"] = sqlReader.GetDecimal(remains);
                newRow["ARRIVED_AMOUNT"] = sqlReader.GetDecimal(arrived_amount);
                newRow["ARRIVED_SUM"] = sqlReader.GetDecimal(arrived_sum);
                newRow["LEFT_AMOUNT"] = sqlReader.GetDecimal(left_amount);
                newRow["LEFT_SUM"] = sqlReader.GetDecimal(left_sum);

                // A NULL accounting date becomes a fixed default, so startCalcPriceStart can
                // always cast DATE to DateTime.
                if (!sqlReader.IsDBNull(date))
                {
                    newRow["DATE"] = sqlReader.GetDateTime(date);
                }
                else newRow["DATE"] = (new DateTime(1900, 1, 1)).Date;

                // A NULL last arrival date gets the same fixed default.
                if (!sqlReader.IsDBNull(lastDate))
                {
                    newRow["ARRIVED_LAST_DATE"] = sqlReader.GetDateTime(lastDate);
                }
                else newRow["ARRIVED_LAST_DATE"] = (new DateTime(1900, 1, 1)).Date;

                newRow["ID_GR_OPER"] = sqlReader.GetInt32(idgroper);

                tbGoods.Rows.Add(newRow);
            }
        }

    }
}
