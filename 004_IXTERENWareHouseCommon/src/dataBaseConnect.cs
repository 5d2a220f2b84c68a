/*
 * Gathers static SQL Server helpers for the warehouse code: reading a connection string, running
 * stored procedures and queries, and building SqlDataAdapter objects for document, account,
 * raw-material, reference and report data. Readers handed back to callers are opened with
 * CommandBehavior.CloseConnection, so closing the reader releases the connection, while methods
 * that fill a DataTable open and close the connection themselves. Adapter factories only wire up
 * commands and source-column mappings; callers set unmapped parameter values, call Fill or Update,
 * and can enlist the change commands in a transaction through set_Transaction. Several methods
 * append the text Technolog or Maindatabase to the string they receive, so that string must stay
 * valid with the suffix added.
 */
namespace IXTEREN.WareHouse.Common
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Every member is static and the constructor sets nothing, so an instance carries no state and
    /// calls go through the class name.
    /// </summary>
    public class dataBaseConnect
    {
        public dataBaseConnect()
        { }

        /// <summary>
        /// Returns the first line of connectionInfo.txt. The relative name is resolved against the
        /// process's current working directory, not necessarily the executable's folder. A missing
        /// file gives an empty string. An existing but empty file makes ReadLine return null, so
        /// the result is null. The text is not trimmed or checked, so stray spaces reach the
        /// connection constructor as written.
        /// </summary>
        public static string getConnectionString()
        {
            String file_name = "connectionInfo.txt";
            string conStr = "";

            // A missing file is not treated as an error here; the method simply falls through with
            // the empty string.
            if (File.Exists(file_name))
            {
                // The using block closes the file even if reading throws. Only the first line is
                // read, so any further lines in the file are ignored.
                using (StreamReader sr = File.OpenText(file_name))
                {
                    conStr = sr.ReadLine();
                }
            }
            return conStr;
        }

        /// <summary>
        /// Enlists the adapter's update, insert and delete commands in tran, so that a later Update
        /// on the adapter runs inside that transaction. SqlClient requires every command on a
        /// connection with a pending local transaction to carry it. The select command is left
        /// unchanged. All three change commands must exist, because each is dereferenced. The ref
        /// modifier has no effect, since tran is never reassigned.
        /// </summary>
        public static void set_Transaction(SqlDataAdapter da, ref SqlTransaction tran)
        {
            da.UpdateCommand.Transaction = tran;
            da.InsertCommand.Transaction = tran;
            da.DeleteCommand.Transaction = tran;
        }

        /// <summary>
        /// Builds an empty DataTable from a reader's schema table, copying ColumnName, DataType and
        /// IsUnique for each result column in order. Every column is ReadOnly: rows can be added
        /// from reader values, but their fields cannot be edited later. A column flagged unique
        /// gets a unique constraint, so a duplicate value makes a later Rows.Add throw. For
        /// example, a result with IdPredpr int and namePredprShort varchar yields an Int32 column
        /// and a String column.
        /// </summary>
        private static DataTable buildDataTable(DataTable schemaTable)
        {
            ArrayList primaryKeys = new ArrayList();
            DataTable returnTable = new System.Data.DataTable();
            DataColumn col;

            // Each schema row describes one result field, so exactly one DataColumn is added per
            // field, in result order.
            foreach (DataRow rowField in schemaTable.Rows)
            {
                col = new DataColumn();
                col.ColumnName = rowField["ColumnName"].ToString();
                // The cast holds because a SqlDataReader schema table stores the CLR type of each
                // field in its DataType entry.
                col.DataType = (Type)rowField["DataType"];
                col.Unique = (bool)rowField["IsUnique"];
                col.ReadOnly = true;
                returnTable.Columns.Add(col);
            }
            return returnTable;
        }

        /// <summary>
        /// Runs the stored procedure named by runSP on con and copies its first result set into a
        /// new read-only table built by buildDataTable. The connection is opened only when closed,
        /// and it is closed in every case before returning, so a caller's open connection also ends
        /// up closed. Returns null when the procedure produces no result set, because
        /// GetSchemaTable then returns null.
        /// </summary>
        public static DataTable createDataTable(string runSP, SqlConnection con)
        {
            DataTable dt = null;
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = runSP;
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = con;

            // @RETURN_VALUE receives the procedure's return code; with a reader it becomes
            // readable only after the reader is closed.
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));


            // Checking for Closed lets the method accept a connection in either state; calling
            // Open on an already open connection would throw.
            if (cmd.Connection.State == ConnectionState.Closed)
            {
                cmd.Connection.Open();
            }

            // CloseConnection ties the connection to the reader, so rdr.Close in the finally block
            // already closes it. The explicit Close afterwards does nothing on a connection that
            // is already closed.
            SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            try
            {
                DataTable schemaTable = rdr.GetSchemaTable();

                if (schemaTable != null)
                {
                    dt = buildDataTable(schemaTable);

                    // One buffer sized to the column count is reused for every row. GetValues
                    // overwrites it, and each Rows.Add builds a new DataRow from its contents, so
                    // rows do not share values.
                    object[] rowFields = new object[dt.Columns.Count];

                    while (rdr.Read())
                    {
                        rdr.GetValues(rowFields);
                        dt.Rows.Add(rowFields);
                    }


                }
            }
            finally
            {
                rdr.Close();
                cmd.Connection.Close();
            }
            return dt;
        }
        /// <summary>
        /// Runs dbo.SelGrOperTechnolog for doc, code_warehouse and id_deist on a new connection
        /// made from conStr, and returns the open reader. The caller owns the reader: closing it
        /// closes the connection, while leaving it open keeps the connection busy. Exceptions from
        /// Open or ExecuteReader reach the caller. id_deist is declared VarChar(40), so longer text
        /// is cut to its first 40 characters when sent.
        /// </summary>
        public static SqlDataReader SelGrOperTechnolog(int doc, int code_warehouse, string id_deist, string conStr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.SelGrOperTechnolog";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr);
            cmd.Parameters.Add(new SqlParameter("@VidDoc", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@ID_DEIST", SqlDbType.VarChar, 40));

            cmd.Parameters["@VidDoc"].Value = doc;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = code_warehouse;
            cmd.Parameters["@ID_DEIST"].Value = id_deist;

            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// Uses the same reader-returning pattern, but connects with conStr plus Technolog, so
        /// conStr must form a complete string once that text is added. endDate is cut to its date
        /// part, so 5 PM on a day and midnight of that day send the same value. mode and
        /// code_warehouse are passed through unchanged.
        /// </summary>
        public static SqlDataReader getRemainsOfGoods(DateTime endDate, int code_warehouse, int mode, string conStr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.getRemainsOfGoods";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr + "Technolog");
            // The return code is declared, but with a reader it can be read only after the caller
            // closes the reader.
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@MODE", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            cmd.Parameters["@END_DATE"].Value = endDate.Date;
            cmd.Parameters["@MODE"].Value = mode;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = code_warehouse;

            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// Differs from getRemainsOfGoods by running dbo.getRemainsOfGoodsWithoutAvrPrice on a
        /// caller-supplied connection. Open is called without a state check, so sqlCon must be
        /// closed on entry. Because of CloseConnection, closing the returned reader also closes
        /// sqlCon, which the caller can then open again.
        /// </summary>
        public static SqlDataReader getRemainsOfGoodsWithoutAvrPrice(DateTime endDate, int code_warehouse, int mode, SqlConnection sqlCon)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.getRemainsOfGoodsWithoutAvrPrice";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = sqlCon;
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@MODE", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            cmd.Parameters["@END_DATE"].Value = endDate.Date;
            cmd.Parameters["@MODE"].Value = mode;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = code_warehouse;

            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// Runs the parameterless dbo.SelectWarehouses on a fresh connection. The caller must close
        /// the returned reader to release that connection.
        /// </summary>
        public static SqlDataReader selectWarehouses(string conStr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.SelectWarehouses";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr);

            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// Follows the same ownership rule as selectWarehouses, here for dbo.SelectAccounts: the
        /// connection lives until the returned reader is closed.
        /// </summary>
        public static SqlDataReader selectAccounts(string conStr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.SelectAccounts";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr);

            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        /// <summary>
        /// Runs dbo.GetGoodsForReportTree for one group, subgroup, assortment and warehouse over a
        /// date range, and appends every returned row to tbGoods without clearing it first. Values
        /// are matched to tbGoods columns by position, not by name, so the table's column order
        /// must follow the procedure's result order. con is opened without a state check, so it
        /// must be closed on entry; it is closed again before returning.
        /// </summary>
        public static void getGoodsForReportTree(SqlConnection con, int codeGroup, int codeSubGroup, int codeAssortment, DateTime startDate, DateTime endDate, DataTable tbGoods, int code_warehouse)
        {

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.GetGoodsForReportTree";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = con;
            cmd.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmd.Parameters.Add(new SqlParameter("@CODE_GROUP", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@CODE_SUBGROUP", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@CODE_ASSORTMENT", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            cmd.Parameters["@CODE_GROUP"].Value = codeGroup;
            cmd.Parameters["@CODE_SUBGROUP"].Value = codeSubGroup;
            cmd.Parameters["@CODE_ASSORTMENT"].Value = codeAssortment;
            // Both dates lose their time of day before sending: an end date of 5 PM on a day goes
            // out as midnight at the start of that day.
            cmd.Parameters["@START_DATE"].Value = startDate.Date;
            cmd.Parameters["@END_DATE"].Value = endDate.Date;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = code_warehouse;

            cmd.Connection.Open();

            // CloseConnection lets rdr.Close in the finally block release con even if copying a
            // row throws.
            SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

            try
            {
                DataTable schemaTable = rdr.GetSchemaTable();

                if (schemaTable != null)
                {
                    // The buffer is sized from tbGoods, not from the reader, and GetValues copies
                    // only as many fields as the array holds. With 5 table columns and 7 result
                    // fields, the last two fields are dropped. With more table columns than
                    // fields, the extra slots stay null.
                    object[] rowFields = new object[tbGoods.Columns.Count];

                    while (rdr.Read())
                    {
                        rdr.GetValues(rowFields);
                        tbGoods.Rows.Add(rowFields);
                    }
                }
            }
            finally
            {
                rdr.Close();
                cmd.Connection.Close();
            }

        }

        public static SqlDataAdapter createDA_DocCaption(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[selDocCaption]";
            cmdSL.CommandType = System.Data.CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueOut", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            // TinyInt holds 0 to 255, so a @VidDoc value outside that range fails when the command
            // runs.
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.TinyInt, 1));
            // SmallInt limits @IdGrOper to -32768 through 32767.
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BegDate", System.Data.SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8));
            // The direction is Output, not InputOutput, so no value is sent. After Fill, the
            // procedure's value is in cmdSL.Parameters["@ValueOut"].Value.
            cmdSL.Parameters["@ValueOut"].Direction = ParameterDirection.Output;
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.[inssDocCaption]";
            cmdI.CommandType = System.Data.CommandType.StoredProcedure;
            cmdI.Connection = con;
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // The four-argument constructor binds each parameter to the Current version of the
            // named DataRow column, so the insert sends whatever the new row holds at Update time.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.TinyInt, 1, "VidDoc"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, "KodSkl"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2, "IdGrOper"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, "NumOtch"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delDocCaption]";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // The delete key uses the Original version, meaning the IdDoc the row had when it was
            // loaded or last accepted. A deleted row has no Current version to read.
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "IdDoc", System.Data.DataRowVersion.Original, null));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[updDocCaption]";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.SmallInt, 2, "IdPredpr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2, "IdGrOper"));
            // Unlike the delete, the update sends IdDoc from the Current version, so an edited
            // IdDoc is the value the procedure receives.
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            da.UpdateCommand = cmdU;


            return da;
        }

        public static SqlDataAdapter createDA_DocString(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[selDocString]";
            cmdSL.CommandType = System.Data.CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.TinyInt, 1));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BegDate", System.Data.SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8));
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.[insDocString]";
            cmdI.CommandType = System.Data.CommandType.StoredProcedure;
            cmdI.Connection = con;
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KolF", System.Data.SqlDbType.Float, 8, "KolF"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Float, 8, "CenO"));
            // The procedure parameter @CenAvg is fed from the DataRow column CenRoz, not from a
            // column named CenAvg, so the two names must be kept in step when either changes.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenAvg", System.Data.SqlDbType.Float, 8, "CenRoz"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 13, "NDS"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalTr", System.Data.SqlDbType.Decimal, 13, "NalTr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPost", System.Data.SqlDbType.Decimal, 13, "SkidPost"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacPosr", System.Data.SqlDbType.Decimal, 13, "NacPosr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacOpt", System.Data.SqlDbType.Decimal, 13, "NacOpt"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPokup", System.Data.SqlDbType.Decimal, 13, "SkidPokup"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacObpit", System.Data.SqlDbType.Decimal, 13, "NacObpit"));
            // The source column is spelled cenpriobr here, in lowercase, as it is in the update
            // command below.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenPriobr", System.Data.SqlDbType.Decimal, 13, "cenpriobr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            // @CODE_WAREHOUSE is read from each row's CodeWarehouse column, while @KodSkl is set
            // once by the caller, so the two can carry different values.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4, "CodeWarehouse"));
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delDocString]";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // Lines are deleted by the IdStr they were loaded with, read from the Original
            // version.
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "IdStr", System.Data.DataRowVersion.Original, null));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[updDocString]";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Float, 8, "CenO"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenAvg", System.Data.SqlDbType.Float, 8, "CenRoz"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KolF", System.Data.SqlDbType.Float, 8, "KolF"));
            // The update identifies the line by the Current IdStr, so an edited IdStr is sent as
            // the key.
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStr", System.Data.SqlDbType.Int, 4, "IdStr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 13, "NDS"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalTr", System.Data.SqlDbType.Decimal, 13, "NalTr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPost", System.Data.SqlDbType.Decimal, 13, "Skidpost"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacPosr", System.Data.SqlDbType.Decimal, 13, "NacPosr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacOpt", System.Data.SqlDbType.Decimal, 13, "NacOpt"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPokup", System.Data.SqlDbType.Decimal, 13, "SkidPokup"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacObpit", System.Data.SqlDbType.Decimal, 13, "NacObpit"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenPriobr", System.Data.SqlDbType.Decimal, 13, "cenpriobr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4, "CodeWarehouse"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));
            da.UpdateCommand = cmdU;

            return da;

        }

        public static SqlDataAdapter createDA_Remains(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[selRemainsSyrie]";
            cmdSL.CommandType = System.Data.CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ToDate", System.Data.SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrOper", System.Data.SqlDbType.Bit, 1));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groups", System.Data.SqlDbType.VarChar, 5000));
            da.SelectCommand = cmdSL;

            return da;

        }

        /// <summary>
        /// Returns an adapter whose four commands have no text, connection or parameters. A caller
        /// has to set these on each command before Fill or Update can run.
        /// </summary>
        public static SqlDataAdapter createDA_Inventory(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            da.UpdateCommand = cmdU;

            return da;

        }

        public static SqlDataAdapter createDA_Account(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[selAccount]";
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmdSL.Parameters.Add(new SqlParameter("@BegDate", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@EndDate", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@KodSkl", SqlDbType.Int, 4));
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delAccount]";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "NumOtch", System.Data.DataRowVersion.Original, null));
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "KodSkl", System.Data.DataRowVersion.Original, null));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[updAccount]";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // @NumOtchNew carries the edited number and @NumOtchOld the loaded one, so an update
            // can renumber a record and still identify it. For example, a row loaded with 15 and
            // edited to 16 sends 16 and 15.
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtchNew", System.Data.SqlDbType.Int, 4, "NumOtch"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtchOld", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "NumOtch", System.Data.DataRowVersion.Original, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, "KodSkl"));
            da.UpdateCommand = cmdU;

            return da;
        }

        public static SqlDataAdapter createDA_AccountDoc(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[selDocOfAccount]";
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmdSL.Parameters.Add(new SqlParameter("@BegDate", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@EndDate", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@KodSkl", SqlDbType.Int, 4));
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.[InsUpdDocOfAccount]";
            cmdI.CommandType = System.Data.CommandType.StoredProcedure;
            cmdI.Connection = con;
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, "NumOtch"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delDocumentFromAccount]";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // This delete sends IdDoc from the Current version, whereas the caption, line, account
            // and raw-material deletes read the Original version.
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[InsUpdDocOfAccount]";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, "NumOtch"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
            da.UpdateCommand = cmdU;

            return da;
        }

        public static SqlDataAdapter createDA_Production(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.selProduction";
            cmdSL.CommandType = System.Data.CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            da.SelectCommand = cmdSL;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.delProduction";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            da.DeleteCommand = cmdD;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.insProduction";
            cmdI.CommandType = System.Data.CommandType.StoredProcedure;
            cmdI.Connection = con;
            // The size argument is not used for fixed-length types such as Int, so a size of 1
            // here does not limit the values @KodGr can carry.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodVid", System.Data.SqlDbType.Int, 1, "KodVid"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.Int, 1, "KodR1"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.Int, 1, "KodR2"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameT", System.Data.SqlDbType.VarChar, 90, "NameT"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.Int, 1, "IdSort"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.Int, 2, "EdIzID"));

            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznSyria", System.Data.SqlDbType.VarChar, 50, "PriznSyria"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 5, "MinUp"));
            // Fasov is declared with precision 9 and scale 5: five decimals and at most four
            // integer digits, for example 1234.56789.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 11, System.Data.ParameterDirection.Input, false, 9, 5, "Fasov", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 5, "Vlajn"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 5, "Jirn"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.Int, 2, "IdCountry"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 5, "Ves"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Decimal, 9, "CenO"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 5, "NDS"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.Int, 1, "IdPriznNac"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrSyrja", System.Data.SqlDbType.TinyInt, 4, "PrSyrja"));
            da.InsertCommand = cmdI;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.updProduction";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodVid", System.Data.SqlDbType.Int, 1, "KodVid"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.Int, 1, "KodR1"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.Int, 1, "KodR2"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.Int, 1, "IdSort"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.Int, 2, "EdIzID"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznSyria", System.Data.SqlDbType.VarChar, 50, "PriznSyria"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 5, "MinUp"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 11, System.Data.ParameterDirection.Input, false, 9, 5, "Fasov", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 5, "Vlajn"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 5, "Jirn"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.Int, 2, "IdCountry"));
            // The insert does not send PNT at all, whereas the update sends the row's Current PNT.
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 5, "Ves"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Decimal, 9, "CenO"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 5, "NDS"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.Int, 1, "IdPriznNac"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrSyrja", System.Data.SqlDbType.TinyInt, 4, "PrSyrja"));
            da.UpdateCommand = cmdU;

            return da;
        }

        public static SqlDataAdapter createDA_RawMaterial(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.SelectSyrie";
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            // 20000 seconds is about 5 hours 33 minutes, compared with the 30-second default; a
            // value of 0 would mean no limit.
            cmdSL.CommandTimeout = 20000;
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueOut", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groups", System.Data.SqlDbType.VarChar, 5000));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Oper", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DOC_TYPE", System.Data.SqlDbType.TinyInt, 1));
            // The procedure's @ValueOut can be read from this parameter after Fill completes.
            cmdSL.Parameters["@ValueOut"].Direction = ParameterDirection.Output;
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.insSyrie";
            cmdI.CommandType = System.Data.CommandType.StoredProcedure;
            cmdI.Connection = con;
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.TinyInt, 1, "KodGr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.TinyInt, 1, "KodPGr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodVid", System.Data.SqlDbType.TinyInt, 1, "KodVid"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.TinyInt, 1, "KodR1"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.TinyInt, 1, "KodR2"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameT", System.Data.SqlDbType.VarChar, 90, "NameT"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));


            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrSyrja", System.Data.SqlDbType.TinyInt, 1, "PrSyrja"));


            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            // MinUp uses precision 7 and scale 3, allowing at most four integer digits and three
            // decimals, such as 1234.567.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 3, "MinUp", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 11, System.Data.ParameterDirection.Input, false, 9, 5, "Fasov", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            // Vlajn, and Jirn on the next line, use precision 5 and scale 2, so values go up to
            // 999.99.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Vlajn", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Jirn", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.SmallInt, 2, "IdCountry"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            // Ves uses precision 7 and scale 2, so values go up to 99999.99.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 2, "Ves", System.Data.DataRowVersion.Current, null));
            // CenO declares size 9 with precision 18 and scale 3; the precision and scale bound
            // the value, allowing up to fifteen integer digits and three decimals.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 18, 3, "CenO", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "NDS", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.TinyInt, 1, "IdPriznNac"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalTr", System.Data.SqlDbType.Decimal, 13, "NalTr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPost", System.Data.SqlDbType.Decimal, 13, "SkidPost"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacPosr", System.Data.SqlDbType.Decimal, 13, "NacPosr"));
            // CenPriobr is sent as Float, a double, so a decimal held in the row is converted to
            // binary floating point on the way.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenPriobr", System.Data.SqlDbType.Float, 13, "CenPriobr"));
            // @InsTbSyrie is a bit with no source column; the caller sets it, and the same flag
            // applies to every row inserted in one Update.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@InsTbSyrie", System.Data.SqlDbType.Bit, 1));

            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delSyrie]";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            // Delete takes the Original PNT of each row, but takes @IdEnterprise from the single
            // value the caller assigns.
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PNT", System.Data.DataRowVersion.Original, null));
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[updSyrie]";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.TinyInt, 1, "KodR1"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.TinyInt, 1, "KodR2"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrSyrja", System.Data.SqlDbType.TinyInt, 1, "PrSyrja"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 3, "MinUp", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 11, System.Data.ParameterDirection.Input, false, 9, 5, "Fasov", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Vlajn", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Jirn", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.SmallInt, 2, "IdCountry"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 2, "Ves", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "NDS", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.TinyInt, 1, "IdPriznNac"));
            // The update sends the Current PNT, so an edited PNT goes out as the key instead of
            // the value the row was loaded with.
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalTr", System.Data.SqlDbType.Decimal, 13, "NalTr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPost", System.Data.SqlDbType.Decimal, 13, "SkidPost"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacPosr", System.Data.SqlDbType.Decimal, 13, "NacPosr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenPriobr", System.Data.SqlDbType.Float, 13, "CenPriobr"));
            da.UpdateCommand = cmdU;

            return da;
        }

        public static SqlDataAdapter createDA_RawMaterial_Calc(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[tchSelectSyrie]";
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            cmdSL.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groups", System.Data.SqlDbType.VarChar, 5000));
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.[insSyrie]";
            cmdI.CommandType = System.Data.CommandType.StoredProcedure;
            cmdI.Connection = con;
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.TinyInt, 1, "KodGr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.TinyInt, 1, "KodPGr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodVid", System.Data.SqlDbType.TinyInt, 1, "KodVid"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.TinyInt, 1, "KodR1"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.TinyInt, 1, "KodR2"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameT", System.Data.SqlDbType.VarChar, 90, "NameT"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznSyria", System.Data.SqlDbType.VarChar, 50, "PriznSyria"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 3, "MinUp", System.Data.DataRowVersion.Current, null));
            // This Fasov allows three decimals and up to four integer digits, so a value like
            // 1.23456 is sent with fewer decimals than the other raw-material adapter allows.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 3, "Fasov", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Vlajn", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Jirn", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.SmallInt, 2, "IdCountry"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 2, "Ves", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 18, 3, "CenO", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "NDS", System.Data.DataRowVersion.Current, null));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.TinyInt, 1, "IdPriznNac"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalTr", System.Data.SqlDbType.Decimal, 13, "NalTr"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SkidPost", System.Data.SqlDbType.Decimal, 13, "SkidPost"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NacPosr", System.Data.SqlDbType.Decimal, 13, "NacPosr"));

            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delSyrie]";
            cmdD.CommandType = System.Data.CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PNT", System.Data.DataRowVersion.Original, null));
            // Here IdEnterprise comes from each deleted row's Original value instead of one
            // caller-set value, so rows of several enterprises can be deleted in a single Update
            // call.
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "IdEnterprise", System.Data.DataRowVersion.Original, null));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[updSyrie]";
            cmdU.CommandType = System.Data.CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.TinyInt, 1, "KodR1"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.TinyInt, 1, "KodR2"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznSyria", System.Data.SqlDbType.VarChar, 50, "PriznSyria"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 3, "MinUp", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 3, "Fasov", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Vlajn", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "Jirn", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.SmallInt, 2, "IdCountry"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 7, 2, "Ves", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, 5, 2, "NDS", System.Data.DataRowVersion.Current, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.TinyInt, 1, "IdPriznNac"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
            da.UpdateCommand = cmdU;

            return da;
        }

        /// <summary>
        /// Builds an adapter with inline SQL for SprPriznSyria, named with the maindatabase
        /// database, so the select, delete and update reach it from a connection to another
        /// database on the same server. Rows come back sorted by ordnumber. Insert sends an
        /// explicit key. Update can change the key itself, because it matches on the Original
        /// IDPriznSyria.
        /// </summary>
        public static SqlDataAdapter createDA_PriznSyria(SqlConnection con)
        {

            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT IDPriznSyria, NamePriznSyria,ordnumber FROM maindatabase.dbo.SprPriznSyria order by ordnumber";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            // After the insert, the second statement reads a row by @@IDENTITY, the last identity
            // value produced in this session on any table. The adapter's default UpdatedRowSource
            // writes any returned row's values back into the inserted DataRow.
            cmdI.CommandText = "INSERT INTO maindatabase.dbo.SprPriznSyria(IdPriznSyria,NamePriznSyria,ordnumber) VALUES (@IdPriznSyria,@NamePriznSyria,@ordnumber); SELECT IDPriznSyria, NamePriznSyria,ordnumber FROM dbo.SprPriznSyria WHERE (IDPriznSyria = @@IDENTITY)";
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, "IdPriznSyria"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NamePriznSyria", System.Data.SqlDbType.VarChar, 30, "NamePriznSyria"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ordnumber", System.Data.SqlDbType.TinyInt, 1, "ordnumber"));
            cmdI.Connection = con;
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "DELETE FROM maindatabase.dbo.SprPriznSyria WHERE (IDPriznSyria = @Original_IDPriznSyria)";
            // Deleting by the Original key means a row whose key was edited before removal still
            // deletes the stored record.
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, 0, 0, "IDPriznSyria", System.Data.DataRowVersion.Original, null));
            cmdD.Connection = con;
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            // Parameters are added before CommandText is set; with named SqlClient parameters, the
            // order of either does not matter.
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NamePriznSyria", System.Data.SqlDbType.VarChar, 30, "NamePriznSyria"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, 0, 0, "IDPriznSyria", System.Data.DataRowVersion.Original, null));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, "IDPriznSyria"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ordnumber", System.Data.SqlDbType.TinyInt, 1, "ordnumber"));
            // The row is found by the IDPriznSyria value it was loaded with (Original version) and
            // takes the new key, name and order; the trailing SELECT re-reads it by the new key.
            cmdU.CommandText = "UPDATE maindatabase.dbo.SprPriznSyria SET IDPriznSyria = @IDPriznSyria,NamePriznSyria = @NamePriznSyria,ordnumber = @ordnumber WHERE (IDPriznSyria = @Original_IDPriznSyria); SELECT IDPriznSyria, NamePriznSyria FROM maindatabase.dbo.SprPriznSyria WHERE (IDPriznSyria = @IDPriznSyria)";
            cmdU.Connection = con;
            da.UpdateCommand = cmdU;

            return da;
        }

        public static SqlDataAdapter createDA_EdIz(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT EdIzID, EdIz, NameEdIzm, ShortNameEdIzm FROM dbo.SprEdIz";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "INSERT INTO dbo.SprEdIz(EdIzID, EdIz, NameEdIzm, ShortNameEdIzm) VALUES (@EdIzID, @EdIz, @NameEdIzm, @ShortNameEdIzm)";
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            // The VarChar sizes 15, 35 and 9 cap what is sent: a 12-character ShortNameEdIzm goes
            // out as its first 9 characters.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIz", System.Data.SqlDbType.VarChar, 15, "EdIz"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameEdIzm", System.Data.SqlDbType.VarChar, 35, "NameEdIzm"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShortNameEdIzm", System.Data.SqlDbType.VarChar, 9, "ShortNameEdIzm"));
            cmdI.Connection = con;
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIz", System.Data.SqlDbType.VarChar, 15, "EdIz"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameEdIzm", System.Data.SqlDbType.VarChar, 35, "NameEdIzm"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShortNameEdIzm", System.Data.SqlDbType.VarChar, 9, "ShortNameEdIzm"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EdIzID", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, 0, 0, "EdIzID", System.Data.DataRowVersion.Original, null));
            cmdU.CommandText = "UPDATE dbo.SprEdIz SET EdIzID = @EdIzID, EdIz = @EdIz, NameEdIzm = @NameEdIzm, ShortNameEdIzm = @ShortNameEdIzm WHERE (EdIzID = @Original_EdIzID)";
            cmdU.Connection = con;
            da.UpdateCommand = cmdU;

            return da;
        }
        /// <summary>
        /// The select-only lookup adapters start here: tbCountry, then tbObl, tbRaion, tbPredpr and
        /// tbTown. Each reads an unqualified table in the connection's current database and sorts
        /// by name. Without change commands, Update on edited rows from these tables throws.
        /// </summary>
        public static SqlDataAdapter createDA_Country(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT IdCountry, nameCountry FROM tbCountry ORDER BY nameCountry";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            return da;
        }
        /// <summary>
        /// Each tbObl row carries its idCountry, so this list can be filtered by a country row
        /// taken from createDA_Country.
        /// </summary>
        public static SqlDataAdapter createDA_Area(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT idCountry, idObl, nameObl FROM tbObl ORDER BY nameObl";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            return da;
        }
        /// <summary>
        /// tbRaion rows carry idObl, which links each one to a row from createDA_Area.
        /// </summary>
        public static SqlDataAdapter createDA_Region(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT idObl, idRaion, nameRaion FROM tbRaion ORDER BY nameRaion";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            return da;
        }
        /// <summary>
        /// tbPredpr rows carry all four location ids, IdCountry through IdTown, along with ZipCode
        /// and both name forms.
        /// </summary>
        public static SqlDataAdapter createDA_Enterprise(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT IdPredpr, namePredpr, namePredprShort, ZipCode, IdCountry, IdObl, IdRaion, IdTown FROM tbPredpr ORDER BY namePredpr";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            return da;
        }

        /// <summary>
        /// Report adapter: the caller sets the four code-list texts (up to 200 characters each),
        /// the date range and the warehouse code, then calls Fill. Dates are not cut to whole days
        /// here, so any time of day the caller sets reaches the procedure.
        /// </summary>
        public static SqlDataAdapter createDA_listArrivedGoods(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.CommandText = "dbo.CreateListArrivedGoodsReport";
            cmdSL.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_GROUPS", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_SUBGR", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_ASSORTMENT", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_GOODS", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            da.SelectCommand = cmdSL;

            return da;
        }

        /// <summary>
        /// Takes the same parameter set as createDA_listArrivedGoods but runs
        /// dbo.CreateListGoodsReport, so both report adapters are filled with identical parameter
        /// code.
        /// </summary>
        public static SqlDataAdapter createDA_listArrivedAvrPrise(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            cmdSL.CommandText = "dbo.CreateListGoodsReport";
            cmdSL.Parameters.Add(new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_GROUPS", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_SUBGR", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_ASSORTMENT", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@CODES_GOODS", SqlDbType.VarChar, 200));
            cmdSL.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmdSL.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            da.SelectCommand = cmdSL;

            return da;
        }
        /// <summary>
        /// tbTown rows carry idRaion, which links each town to a row from createDA_Region.
        /// </summary>
        public static SqlDataAdapter createDA_City(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "SELECT idRaion, idTown, nameTown FROM tbTown ORDER BY nameTown";
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            return da;
        }

        /// <summary>
        /// Looks up namePredpr for one IdPredpr on a new connection to conStr plus Maindatabase.
        /// Returns true whenever the query ran, even if no row matched; ExecuteScalar then returns
        /// null, so enterprise becomes null rather than the empty string set at the start. On
        /// SqlException it shows a message box, leaves enterprise empty and returns false. Other
        /// exceptions propagate.
        /// </summary>
        public static bool getEnterprise(int enterpriseId, out string enterprise, string conStr)
        {
            bool result = false;
            enterprise = "";
            SqlCommand cmd = new SqlCommand();
            try
            {
                String query = "SELECT namePredpr FROM tbpredpr WHERE idpredpr = @idpredpr";
                cmd.CommandText = query;
                // AddWithValue infers Int from enterpriseId, and the id travels as a parameter
                // rather than being concatenated into the SQL text.
                cmd.Parameters.AddWithValue("@idpredpr", enterpriseId);
                cmd.Connection = new SqlConnection(conStr + "Maindatabase");
                cmd.Connection.Open();
                enterprise = (String)cmd.ExecuteScalar();
                result = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show("Проблема с базой. Обратитесь к разработчику." + e.Message);
            }
            finally
            {
                // Close runs on success and failure alike, and closing a connection that never
                // opened does nothing.
                cmd.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Works like getEnterprise but returns namePredprShort. The inner join keeps only an
        /// IdPredpr whose IdGrPredpr has a row in tbGrPredpr, so any other id gives a null name
        /// together with a true result.
        /// </summary>
        public static bool getWarehouse(int warehouseId, out string warehouse, string conStr)
        {
            warehouse = "";
            bool result = false;
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = new SqlConnection(conStr + "Maindatabase");
                cmd.CommandText = "SELECT Pr.namePredprShort FROM tbPredpr Pr INNER JOIN tbGrPredpr GrPr ON Pr.IdGrPredpr = GrPr.IdGrPredpr AND Pr.IdPredpr = @idpredpr";
                cmd.Parameters.AddWithValue("@idpredpr", warehouseId);
                cmd.Connection.Open();
                warehouse = (String)cmd.ExecuteScalar();
                result = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show("Проблема с базой. Обратитесь к разработчику." + e.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Reads every tbPredpr row whose KodMFO is null, sorted by namePredprShort, into a new
        /// read-only table with IdPredpr and namePredprShort columns. The query names
        /// MainDataBase.dbo explicitly. No matching rows give an empty table that still has its
        /// columns. Returns null only if the reader exposes no schema. SqlException is not caught
        /// here and reaches the caller.
        /// </summary>
        public static DataTable getEnterprises(string conStr)
        {
            SqlDataReader rdr = null;
            SqlCommand cmd = null;
            DataTable dt = null;
            string queryEnterprise = "SELECT IdPredpr, namePredprShort FROM MainDataBase.dbo.tbPredpr WHERE KodMFO IS NULL ORDER BY namePredprShort";
            try
            {
                cmd = new SqlCommand(queryEnterprise, new SqlConnection(conStr + "Maindatabase"));
                cmd.Connection.Open();
                rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                DataTable schemaTable = rdr.GetSchemaTable();
                if (schemaTable != null)
                {
                    dt = buildDataTable(schemaTable);
                    // Every call names its table tbEnterprise, and a DataSet needs distinct table
                    // names, so two results from separate calls cannot both go into one DataSet
                    // unchanged.
                    dt.TableName = "tbEnterprise";
                    object[] rowFields = new object[dt.Columns.Count];
                    while (rdr.Read())
                    {
                        rdr.GetValues(rowFields);
                        dt.Rows.Add(rowFields);
                    }
                }
            }
            finally
            {
                // The connection is closed before the reader; with CloseConnection, either close
                // on its own would release it.
                cmd.Connection.Close();
                if (rdr != null) rdr.Close();
            }
            return dt;
        }

        /// <summary>
        /// Produces the same table as the string overload but on sqlCon. sqlCon must be closed on
        /// entry, because Open is called without a state check, and it is left closed on exit.
        /// </summary>
        public static DataTable getEnterprises(SqlConnection sqlCon)
        {
            SqlDataReader rdr = null;
            SqlCommand cmd = null;
            DataTable dt = null;
            string queryEnterprise = "SELECT IdPredpr, namePredprShort FROM MainDataBase.dbo.tbPredpr WHERE KodMFO IS NULL ORDER BY namePredprShort";
            try
            {
                cmd = new SqlCommand(queryEnterprise, sqlCon);
                cmd.Connection.Open();
                rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                DataTable schemaTable = rdr.GetSchemaTable();
                if (schemaTable != null)
                {
                    dt = buildDataTable(schemaTable);
                    dt.TableName = "tbEnterprise";
                    object[] rowFields = new object[dt.Columns.Count];
                    while (rdr.Read())
                    {
                        rdr.GetValues(rowFields);
                        dt.Rows.Add(rowFields);
                    }
                }
            }
            finally
            {
                cmd.Connection.Close();
                if (rdr != null) rdr.Close();
            }
            return dt;
        }

        /// <summary>
        /// Connects with conStr plus Maindatabase but reads NameEnterprise from
        /// Technolog.dbo.tbEnterprise through a three-part name, so both databases must sit on the
        /// server that the string points to. It follows the same return rules as getEnterprise:
        /// true with a null name when no row matches, and false with an empty name after a
        /// SqlException.
        /// </summary>
        public static bool getManufactureType(int manufactureTypeId, out string manufactureType, string conStr)
        {
            manufactureType = "";
            bool result = false;
            SqlCommand cmd = new SqlCommand();
            try
            {
                cmd.Connection = new SqlConnection(conStr + "Maindatabase");
                cmd.CommandText = "SELECT NameEnterprise FROM Technolog.dbo.tbEnterprise WHERE IdEnterprise = @identerprise";
                cmd.Parameters.AddWithValue("@identerprise", manufactureTypeId);
                cmd.Connection.Open();

                manufactureType = (String)cmd.ExecuteScalar();
                result = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show("Проблема с базой. Обратитесь к разработчику." + e.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Asks dbo.CheckRemains_ExistingRawMaterial for a single decimal for code_stock, pnt and
        /// pnt_as_key at the date part of dt. A SqlException shows a message box and returns 0, the
        /// same value as a genuine zero, so a 0 alone does not show which happened. The scalar is
        /// unboxed straight to decimal, so a null or non-decimal result throws an exception that is
        /// not caught here.
        /// </summary>
        public static decimal checkRemains_ExistingRawMaterial(int code_stock, int pnt, int pnt_as_key, DateTime dt, string conStr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.CheckRemains_ExistingRawMaterial";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr);

            cmd.Parameters.Add(new SqlParameter("@CODE_STOCK", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@PNT", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@DATEDOC", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@PNT_AS_KEY", SqlDbType.Int, 4));

            cmd.Parameters["@CODE_STOCK"].Value = code_stock;
            cmd.Parameters["@PNT"].Value = pnt;
            // Only the date part is sent, so any two times on the same day give the same @DATEDOC.
            cmd.Parameters["@DATEDOC"].Value = dt.Date;
            cmd.Parameters["@PNT_AS_KEY"].Value = pnt_as_key;

            decimal result = 0;

            try
            {
                cmd.Connection.Open();
                result = (decimal)cmd.ExecuteScalar();
            }
            catch (SqlException e)
            {
                MessageBox.Show("Проблема с получением данных. Обратитесь к вашему администратору базы данных. " + e.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Uses the same pattern as checkRemains_ExistingRawMaterial, but for
        /// dbo.CheckRemains_ReturnToManufacturer. endDate is sent whole, time of day included,
        /// whereas the other check sends dt.Date. Failure handling is the same: a message box and a
        /// result of 0.
        /// </summary>
        public static decimal checkRemains_ReturnToManufacturer(int code_stock, int pnt, int pnt_as_key, DateTime endDate, string conStr)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.CheckRemains_ReturnToManufacturer";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr);

            cmd.Parameters.Add(new SqlParameter("@CODE_STOCK", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@PNT", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@PNT_AS_KEY", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@DateDoc", SqlDbType.DateTime, 8));

            cmd.Parameters["@CODE_STOCK"].Value = code_stock;
            cmd.Parameters["@PNT"].Value = pnt;
            cmd.Parameters["@PNT_AS_KEY"].Value = pnt_as_key;
            cmd.Parameters["@DateDoc"].Value = endDate;

            decimal result = 0;

            try
            {
                cmd.Connection.Open();
                result = (decimal)cmd.ExecuteScalar();
            }
            catch (SqlException e)
            {
                MessageBox.Show("Проблема с получением данных. Обратитесь к вашему администратору базы данных. " + e.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Passes a new, unopened connection built from conStr, together with sqlText and the
        /// control, to _support.SqlFillCLBox with both flags false; opening, querying and filling
        /// are left to that method. Setting con to null only drops the local reference and does not
        /// close the connection.
        /// </summary>
        public static void selectComboData(string sqlText, string conStr, ListControl cb)
        {
            SqlConnection con = new SqlConnection(conStr);
            _support.SqlFillCLBox(con, sqlText, cb, false, false);
            con = null;
        }

        /// <summary>
        /// Stores the arrived and left amounts and sums for one pnt, warehouse and endDate through
        /// dbo.writeTotalsMovingRawMaterialByName on conStr plus Technolog. Returns true only when
        /// ExecuteNonQuery reports at least one affected row. A procedure that suppresses row
        /// counts makes it report -1, so the method returns false even though the call ran. A
        /// SqlException shows a message box and also returns false.
        /// </summary>
        public static bool writeTotalsMovingRawMaterialByName(decimal arrived_amount, decimal arrived_sum, decimal left_amount, decimal left_sum,
            int pnt, DateTime endDate, int warehouseId, string conStr)
        {
            bool result = false;

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.writeTotalsMovingRawMaterialByName";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = new SqlConnection(conStr + "Technolog");

            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@PNT", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@ARRIVED_AMOUNT", SqlDbType.Float, 8));
            cmd.Parameters.Add(new SqlParameter("@ARRIVED_SUM", SqlDbType.Float, 8));
            cmd.Parameters.Add(new SqlParameter("@LEFT_AMOUNT", SqlDbType.Float, 8));
            cmd.Parameters.Add(new SqlParameter("@LEFT_SUM", SqlDbType.Float, 8));

            cmd.Parameters["@CODE_WAREHOUSE"].Value = warehouseId;
            cmd.Parameters["@PNT"].Value = pnt;
            // endDate is sent with its time of day, unlike the remains readers, which cut dates to
            // midnight.
            cmd.Parameters["@END_DATE"].Value = endDate;
            // The decimal arguments go into Float parameters and become doubles, so a value such
            // as 0.1 reaches the server as the nearest binary fraction.
            cmd.Parameters["@ARRIVED_AMOUNT"].Value = arrived_amount;
            cmd.Parameters["@ARRIVED_SUM"].Value = arrived_sum;
            cmd.Parameters["@LEFT_AMOUNT"].Value = left_amount;
            cmd.Parameters["@LEFT_SUM"].Value = left_sum;

            try
            {
                cmd.Connection.Open();
                if (cmd.ExecuteNonQuery() > 0) result = true;
            }
            catch (SqlException e)
            {
                MessageBox.Show("Не могу сохранить результаты в базе. Обратитесь к вашему администратору. Ошибка: " + e.Message);
            }
            finally
            {
                cmd.Connection.Close();
            }

            return result;
        }

        /// <summary>
        /// Replaces the rows of tbGroups with the kodgr and namegr pairs from
        /// maindatabase.dbo.sprgrup whose code appears in the comma-separated groups text. tbGroups
        /// must already have CODE_GR and NAME_GR columns. sqlCon must be closed on entry, because
        /// it is opened without a state check, and it is closed in the finally block.
        /// </summary>
        public static void selectGroups(SqlConnection sqlCon, string groups, DataTable tbGroups)
        {
            SqlDataReader rdr;

            SqlCommand cmd = new SqlCommand();
            // Each code becomes its own parameter instead of being pasted into the SQL. For
            // example, "3, 7" splits into "3" and " 7", which are trimmed into @gr0 and @gr1,
            // giving kodgr in ( @gr0,@gr1). A null groups value is treated as empty and still
            // yields one parameter.
            string[] codes = (groups ?? "").Split(',');
            string[] names = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                names[i] = "@gr" + i;
                // AddWithValue infers the type from the trimmed string, so each code is sent as
                // text rather than as a number.
                cmd.Parameters.AddWithValue(names[i], codes[i].Trim());
            }
            cmd.CommandText = "select kodgr,namegr from maindatabase.dbo.sprgrup where kodgr in ( " + string.Join(",", names) + ")";
            cmd.Connection = sqlCon;
            cmd.Connection.Open();
            // The reader is opened without CloseConnection, which is why the finally block closes
            // the connection explicitly after the reader.
            rdr = cmd.ExecuteReader();
            try
            {
                // Clearing happens only after the query has run, so a query that fails in
                // ExecuteReader leaves the previous rows in place.
                tbGroups.Clear();
                DataRow row;
                int ordCode = rdr.GetOrdinal("kodgr");
                int ordName = rdr.GetOrdinal("namegr");
                while (rdr.Read())
                {
                    row = tbGroups.NewRow();
                    row["CODE_GR"] = rdr.GetValue(ordCode);
                    // GetString throws on a NULL namegr, whereas the code is copied as whatever
                    // type the reader returns.
                    row["NAME_GR"] = rdr.GetString(ordName);
                    tbGroups.Rows.Add(row);
                }
            }
            finally
            {
                rdr.Close();
                cmd.Connection.Close();
            }
        }

        public static SqlCommand calcRawMaterialByName(SqlConnection sqlCon)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = sqlCon;
            cmd.CommandText = "dbo.calcRawMaterialByName";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = sqlCon;

            cmd.Parameters.Add(new SqlParameter("@PNT_AS_KEY", SqlDbType.Int, 4));
            cmd.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            return cmd;
        }

        /// <summary>
        /// Opens sqlCon, which must be closed on entry, and returns a reader; closing that reader
        /// also closes sqlCon. startDate and endDate are sent whole, time of day included.
        /// </summary>
        public static SqlDataReader getRawMaterialByName(SqlConnection sqlCon, DateTime startDate, DateTime endDate, int codeWarehouse)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.getRawMaterialByName";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = sqlCon;

            cmd.Parameters.Add(new SqlParameter("@START_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@END_DATE", SqlDbType.DateTime, 8));
            cmd.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));

            cmd.Parameters["@START_DATE"].Value = startDate;
            cmd.Parameters["@END_DATE"].Value = endDate;
            cmd.Parameters["@CODE_WAREHOUSE"].Value = codeWarehouse;

            cmd.Connection.Open();
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Follows the same ownership rules as getRawMaterialByName. codes_pnt is passed as one
        /// text of up to 3000 characters, and longer input is cut at that length when sent.
        /// </summary>
        public static SqlDataReader getEnterprises_RawMaterialByName(SqlConnection sqlCon, string codes_pnt)
        {
            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "dbo.getEnterprises_RawMaterialByName";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Connection = sqlCon;

            cmd.Parameters.Add(new SqlParameter("@CODES_PNT", SqlDbType.VarChar, 3000));

            cmd.Parameters["@CODES_PNT"].Value = codes_pnt;

            cmd.Connection.Open();

            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Builds the adapter for dbo.[selMol] and its insert, update and delete procedures; the
        /// select takes no parameters. The source columns are lowercase names (tabn, profes, fio,
        /// mat_otv, kodmol), so the mapping relies on the select's result using those names. Update
        /// and delete both locate a record by the Current tabn, so an edited tabn is sent as the
        /// key.
        /// </summary>
        public static SqlDataAdapter createDA_MOL(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand cmdSL = new SqlCommand();
            cmdSL.CommandText = "dbo.[selMol]";
            cmdSL.CommandType = CommandType.StoredProcedure;
            cmdSL.Connection = con;
            da.SelectCommand = cmdSL;

            SqlCommand cmdI = new SqlCommand();
            cmdI.CommandText = "dbo.[insMol]";
            cmdI.CommandType = CommandType.StoredProcedure;
            cmdI.Connection = con;
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TABN", System.Data.SqlDbType.Int, 4, "tabn"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PROF", System.Data.SqlDbType.SmallInt, 2, "profes"));
            // FIO is capped at 45 characters and KOD_MOL at 3, so longer strings are cut to those
            // lengths when sent.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FIO", System.Data.SqlDbType.VarChar, 45, "fio"));
            // mat_otv maps to a Bit parameter, so the column's value is sent as 0 or 1.
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MAT_OTV", System.Data.SqlDbType.Bit, 1, "mat_otv"));
            cmdI.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KOD_MOL", System.Data.SqlDbType.VarChar, 3, "kodmol"));
            da.InsertCommand = cmdI;

            SqlCommand cmdD = new SqlCommand();
            cmdD.CommandText = "dbo.[delMol]";
            cmdD.CommandType = CommandType.StoredProcedure;
            cmdD.Connection = con;
            cmdD.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TABN", System.Data.SqlDbType.Int, 4, "tabn"));
            da.DeleteCommand = cmdD;

            SqlCommand cmdU = new SqlCommand();
            cmdU.CommandText = "dbo.[updMol]";
            cmdU.CommandType = CommandType.StoredProcedure;
            cmdU.Connection = con;
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TABN", System.Data.SqlDbType.Int, 4, "tabn"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PROF", System.Data.SqlDbType.SmallInt, 2, "profes"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@FIO", System.Data.SqlDbType.VarChar, 45, "fio"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MAT_OTV", System.Data.SqlDbType.Bit, 1, "mat_otv"));
            cmdU.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KOD_MOL", System.Data.SqlDbType.VarChar, 3, "kodmol"));
            da.UpdateCommand = cmdU;

            return da;
        }

    }
}
