/*
 * Fills a goods table with each item's stock and stored price as of endDate, then recomputes every
 * item's weighted average price and remainder. Nothing is written back, because the base is built
 * with saving off. startCalc clears the caller's table, loads it through getGoods and
 * fillTableWithGoods, and builds a fresh movement table. For each item it then runs the chosen
 * movement procedure and getPrise, seeding getPrise with the row's loaded price and amount. Items
 * whose movement procedure returns no rows keep their loaded values.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using WareHouse.Reports;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Settings;

namespace WareHouse.CalcAvrPrice
{
    /// <summary>
    /// Класс расчета средневзвешенной цены
    /// Используется в отчетах и в функциях подсчетов 
    /// </summary>
    public class CalcAvrPriseForReport : CalcAvrPriseAbstract
    {
        /// <summary>
        /// Name of the movement procedure handed to getChildDataForItem. It is fixed at
        /// construction.
        /// </summary>
        private string storedProcedure;
        private int mode;

        public CalcAvrPriseForReport(DateTime endDate, int mode)
            :base(endDate, mode, false)
        {
            // mode is kept for getGoods, which sends it as @MODE. Here, 0 selects the first
            // movement procedure and any other value selects the other one.
            this.mode = mode;
            //Выбираем алгоритм вычисления остатков
            if (mode == 0)
                this.storedProcedure = "dbo.[countWeightedAveragePrice]";
            else
                this.storedProcedure = "dbo.[countWeightedAveragePrice1]";
        }
        /// <summary>
        /// Запускаем расчет средневзвешенной цены для табл. tbGoods
        /// </summary>
        /// <param name="_tbGoods">Таблица товаров</param>
        /// <returns>Таблица товаров с расчитанными ценами</returns>
        public DataTable startCalc(DataTable _tbGoods)
        {
            // The caller's table is reused and returned, and it is emptied here. It must already
            // have every column that fillTableWithGoods writes, UNIT and IS_IT_PACKAGE included.
            this.tbGoods = _tbGoods;
            this.tbGoods.Clear();
            this.getGoods();
            // A new movement table is made on each run, so createChildTable adds its columns
            // exactly once.
            this.tbChildGoods = new DataTable("tbChildGoods");
            this.createChildTable();
            int idstr;
            decimal arrived, remains;
            decimal prise;
            foreach (DataRow row in this.tbGoods.Rows)
            {
                // "pnt_as_key" matches the PNT_AS_KEY column case-insensitively. The row's DATE
                // becomes @CALC_DATE. The loaded AVR_PRICE and AMOUNT act as the saved state that
                // getPrise starts from when the procedure's first row has no positive REMAINS.
                if (getChildDataForItem((int)row["pnt_as_key"], (DateTime)row["DATE"], 
                  this.storedProcedure))
                {
                    prise = this.getPrise(out idstr, out arrived, out remains, 
                        (decimal)row["AVR_PRICE"], (decimal)row["AMOUNT"]);
                    // The loaded price and amount are replaced by the computed ones; the arrived
                    // and idstr outputs are not kept.
                    row["AVR_PRICE"] = prise;
                    row["AMOUNT"] = remains;
                }
            }
            return this.tbGoods;
        }

        private void getGoods()
        {
            // Loads tbGoods with one row per reader row from the remains procedure for endDate's
            // day, mode and warehouse. It uses its own connection, built from conStr with a suffix
            // appended, rather than the shared sqlCon.
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.getRemainsOfGoods";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(this.conStr + "Technolog");
            // Return_Value
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue,
              false, ((Byte)(0)), ((Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime));
            cmd.Parameters.Add(new SqlParameter("@MODE", SqlDbType.Int));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int));
            //Filling parameters
            cmd.Parameters["@END_DATE"].Value = this.endDate.Date;
            cmd.Parameters["@MODE"].Value = mode;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            cmd.Connection.Open();
            // The reader is closed in finally even when filling fails, and closing it also closes
            // its connection.
            SqlDataReader sqlReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            try
            {
                this.fillTableWithGoods(sqlReader);
            }
            finally
            {
                sqlReader.Close();
                cmd.Connection.Close();
            }
        }
        /// <summary>
        /// Создаем таблицу для расчетов CalcAvrPrise
        /// </summary>
        public override void createTableWithGoods()
        {
            // Replaces tbGoods with a new table of eight columns. startCalc does not call this
            // method and uses the caller's table instead.
            this.tbGoods = new DataTable("tbGoods");
            DataColumn column;

            column = new DataColumn();
            column.DataType = Type.GetType("System.Int16");
            column.ColumnName = "CODE_GR";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Int16");
            column.ColumnName = "CODE_SUBGR";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Int16");
            column.ColumnName = "CODE_ASSORTMENT";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Int32");
            column.ColumnName = "PNT_AS_KEY";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.String");
            column.ColumnName = "NAME";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "AMOUNT";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.Decimal");
            column.ColumnName = "AVR_PRICE";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);

            column = new DataColumn();
            column.DataType = Type.GetType("System.DateTime");
            column.ColumnName = "DATE";
            column.ReadOnly = false;
            column.Unique = false;

            this.tbGoods.Columns.Add(column);
        }
        /// <summary>
        /// Заполняем таблицу расчетом остатков, чтобы на основании них посчитать средневзвешенные цены
        /// </summary>
        /// <param name="sqlReader"></param>
        public override void fillTableWithGoods(SqlDataReader sqlReader)
        {
            // Adds one row per reader row. name, price and remains are read without null checks,
            // so the procedure has to return them non-null. A null unit leaves UNIT unset.
            DataRow rowGood;
            int icode_gr = sqlReader.GetOrdinal("code_gr");
            int icode_subgr = sqlReader.GetOrdinal("code_subgr");
            int icode_assortment = sqlReader.GetOrdinal("code_assortment");
            int ipnt_as_key = sqlReader.GetOrdinal("pnt_as_key");
            int iname = sqlReader.GetOrdinal("name");
            int iunit = sqlReader.GetOrdinal("unit");
            int iprice = sqlReader.GetOrdinal("price");
            int iremains = sqlReader.GetOrdinal("remains");
            int iDate = sqlReader.GetOrdinal("accountDateGoods");
            int iPackageBool = sqlReader.GetOrdinal("package_bool");
            while (sqlReader.Read())
            {
                rowGood = this.tbGoods.NewRow();
                // The group codes are copied as raw values, and the Int16 columns convert them.
                rowGood["CODE_GR"] = sqlReader.GetValue(icode_gr);
                rowGood["CODE_SUBGR"] = sqlReader.GetValue(icode_subgr);
                rowGood["CODE_ASSORTMENT"] = sqlReader.GetValue(icode_assortment);
                rowGood["PNT_AS_KEY"] = sqlReader.GetInt32(ipnt_as_key);
                rowGood["NAME"] = sqlReader.GetString(iname);
                if (!sqlReader.IsDBNull(iunit))
                {
                    rowGood["UNIT"] = sqlReader.GetString(iunit);
                }
                rowGood["AVR_PRICE"] = sqlReader.GetDecimal(iprice);
                rowGood["AMOUNT"] = sqlReader.GetDecimal(iremains);
                if (!sqlReader.IsDBNull(iDate))
                {
                    rowGood["DATE"] = sqlReader.GetDateTime(iDate);
                }
                else
                {
                    // A missing date becomes 1 January 1900, which startCalc then passes on as the
                    // calculation date.
                    rowGood["DATE"] = new DateTime(1900, 1, 1).Date;
                }

                rowGood["IS_IT_PACKAGE"] = sqlReader.GetInt32(iPackageBool);
                this.tbGoods.Rows.Add(rowGood);
            }
        }
    }
}
