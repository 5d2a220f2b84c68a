/*
 * Static helpers for working with SQL Server. A connection string is read from a local text file.
 * Some methods run a query and return a reader, a DataTable or a single name. Others build
 * SqlDataAdapter objects whose select, insert, update and delete commands call stored procedures
 * or plain SQL for documents, reports, raw materials and reference tables. The adapter factories
 * take the caller's SqlConnection and leave most parameter values unset, so the caller sets the
 * select parameters, calls Fill, edits the DataTable and calls Update, after calling
 * set_Transaction first when the writes must share a transaction. Several lookups append
 * "Maindatabase" to the string they receive, and reader-based methods copy rows by column
 * position, so result column order must match the target table.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Fenrator.Common
{
    /// <summary>
    /// Stateless class with no fields and only static methods. Each call creates its own SqlCommand
    /// objects, and the only resources shared between calls are the connection a caller passes in
    /// or the connection built from a connection-string argument.
    /// </summary>
    public class dataBaseConnect
    {
        /// <summary>
        /// Nothing to set up here, since instances carry no state and every operation is reached
        /// through the static members.
        /// </summary>
        public dataBaseConnect()
        {
        }

        /// <summary>
        /// Returns the first line of connectionInfo.txt. If the file is missing, the result is an
        /// empty string. If the file exists but is empty, the result is null, because ReadLine
        /// returns null at end of stream. Appending "Maindatabase" to either result leaves just
        /// that word, because string concatenation treats null as empty.
        /// </summary>
        public static string getConnectionString()
        {
            // A bare file name resolves against the process's current directory, which can differ
            // from the folder that holds the executable.
            string fileName = "connectionInfo.txt";
            string conStr = "";
            if (File.Exists(fileName))
            {
                // Only the first line is read and any further lines are ignored. The using block
                // closes the file even when reading throws.
                using (StreamReader stream = File.OpenText(fileName))
                {
                    conStr = stream.ReadLine();
                }
            }

            return conStr;
        }

        /// <summary>
        /// Puts the same transaction on the update, insert and delete commands so that a following
        /// Update runs all its writes inside it; the select command is left as it was. All three
        /// commands must be non-null, so calling this on an adapter from createDA_Remains or one of
        /// the select-only factories throws NullReferenceException. Each command's Connection must
        /// be the transaction's connection, or SqlClient throws when the command executes. The
        /// transaction is passed by ref but is not reassigned here.
        /// </summary>
        public static void set_Transaction(SqlDataAdapter da, ref SqlTransaction tran)
        {
            da.UpdateCommand.Transaction = tran;
            da.InsertCommand.Transaction = tran;
            da.DeleteCommand.Transaction = tran;
        }


        /// <summary>
        /// Turns a reader's schema table, which has one row per result column, into an empty
        /// DataTable with one DataColumn per row, copying the column name, CLR type and uniqueness
        /// flag. Columns are created in schema order, which is the order GetValues later fills, so
        /// the object arrays added as rows line up by position.
        /// </summary>
        private static DataTable buildDataTable(DataTable schemaTable)
        {
            DataTable dt = new DataTable();
            DataColumn dc;
            foreach (DataRow column in schemaTable.Rows)
            {
                dc = new DataColumn();

                dc.ColumnName = column["ColumnName"].ToString();
                dc.DataType = (Type)column["DataType"];
                // A column flagged as unique gets a UniqueConstraint, so a result set holding two
                // equal values in that column makes Rows.Add throw ConstraintException while the
                // table is being filled.
                dc.Unique = (bool)column["IsUnique"];
                // ReadOnly does not stop Rows.Add from inserting a value array, but any later
                // change to a cell throws ReadOnlyException, so tables built here can be read but
                // not edited.
                dc.ReadOnly = true;
                dt.Columns.Add(dc);
            }


            return dt;

        }

        /// <summary>
        /// Runs the named stored procedure on the caller's connection and copies its whole first
        /// result set into a new DataTable shaped by buildDataTable. The result stays null when
        /// GetSchemaTable returns null, which happens when the command produced no result set, so
        /// callers must check for null before using the table.
        /// </summary>
        public static DataTable createDataTable(string runSP, SqlConnection con)
        {
            DataTable dt = null;
            SqlCommand runCmd = new SqlCommand();
            runCmd.CommandText = runSP;
            runCmd.CommandType = CommandType.StoredProcedure;
            runCmd.Connection = con;
            // The ReturnValue parameter receives the integer from the procedure's RETURN
            // statement, and, like any output value, it is filled only after the reader has been
            // closed.
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime, 8));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
            
            // Open is called only when the connection is Closed, so a caller may pass a connection
            // that is already open. Any other state skips Open and goes straight to ExecuteReader.
            if (runCmd.Connection.State == ConnectionState.Closed)
            {
                runCmd.Connection.Open();
            }

            // CloseConnection ties the connection to the reader, so closing the reader in the
            // finally block already closes the connection, and the explicit Close after it finds
            // nothing left to do. Either way the caller's connection ends up closed, even if it
            // was open on entry.
            SqlDataReader runReader = runCmd.ExecuteReader(CommandBehavior.CloseConnection);

            try
            {
                DataTable schemaTable = runReader.GetSchemaTable();
                 if (schemaTable != null)
                  {
                       dt = buildDataTable(schemaTable);
                       
                       // One buffer is reused for every row. This works because Rows.Add copies
                       // the values into a new DataRow instead of keeping a reference to the
                       // array.
                       object[] values = new object[dt.Columns.Count];
                       while (runReader.Read())
                       {
                            // GetValues fills the buffer in column order, and the buffer length
                            // equals the schema column count, so every field of each row is
                            // copied.
                            runReader.GetValues(values);
                            dt.Rows.Add(values);
                       }
                  }
                
            }
            finally
            {
                // Always call Close when done reading.
                runReader.Close();
                runCmd.Connection.Close();
            }
            return dt;
        }

        public static SqlDataReader SelGrOperTechnolog(int doc, string conStr)
        {
            SqlCommand runCmd = new SqlCommand();
            runCmd.CommandText = "dbo.SelGrOperTechnolog"; 
            runCmd.CommandType = CommandType.StoredProcedure;
            runCmd.Connection = new SqlConnection(conStr); 

            // @VidDoc is declared Int here, so any int argument is sent unchanged.
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.Int, 4));
                                                                            
            runCmd.Parameters["@VidDoc"].Value = doc;

            
            runCmd.Connection.Open();
            return runCmd.ExecuteReader(CommandBehavior.CloseConnection);
            
        }

        /// <summary>
        /// выбирает список складов
        /// </summary>
        public static SqlDataReader selectWarehouses(string conStr)
        {
            // No parameters are sent. The reader comes back open on a connection made for this
            // call, and the caller releases that connection by closing the reader.
            SqlCommand runCmd = new SqlCommand();
            runCmd.CommandText = "dbo.SelectWarehouses"; 
            runCmd.CommandType = CommandType.StoredProcedure;
            runCmd.Connection = new SqlConnection(conStr); 
            runCmd.Connection.Open();
            return runCmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// выбирает данные по отчетам
        /// </summary>
        public static SqlDataReader selectAccounts(string conStr)
        {
            // Uses the same pattern as selectWarehouses: a new connection for each call, handed to
            // the caller inside the returned reader, which must be closed to release it.
            SqlCommand runCmd = new SqlCommand();
            runCmd.CommandText = "dbo.SelectAccounts";
            runCmd.CommandType = CommandType.StoredProcedure;
            runCmd.Connection = new SqlConnection(conStr);
            runCmd.Connection.Open();
            return runCmd.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// Appends the rows of dbo.GetGoodsForReportTree to the caller's tbGoods, filtered by
        /// group, subgroup, assortment, warehouse and a date range. Rows are appended and the table
        /// is never cleared, so a caller that refills the same table must clear it first. The
        /// connection is opened without checking its state, so it must be closed on entry or Open
        /// throws InvalidOperationException, and it is closed again on exit.
        /// </summary>
        public static void getGoodsForReportTree(SqlConnection con, int codeGroup, int codeSubGroup, int codeAssortment, DateTime startDate, DateTime endDate, DataTable tbGoods, int code_warehouse)
        {
            SqlCommand runCmd = new SqlCommand();
            runCmd.CommandText = "dbo.GetGoodsForReportTree";
            runCmd.CommandType = CommandType.StoredProcedure;
            runCmd.Connection = con;
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_GROUP", System.Data.SqlDbType.Int, 4));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_SUBGROUP", System.Data.SqlDbType.Int, 4));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_ASSORTMENT", System.Data.SqlDbType.Int, 4));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime, 8));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
            runCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

            runCmd.Parameters["@CODE_GROUP"].Value = codeGroup;
            runCmd.Parameters["@CODE_SUBGROUP"].Value = codeSubGroup;
            runCmd.Parameters["@CODE_ASSORTMENT"].Value = codeAssortment;
            // .Date drops the time of day. A start value of 14:30 on some day is sent as midnight
            // of that day, and the end value is likewise sent as midnight at the beginning of its
            // day.
            runCmd.Parameters["@START_DATE"].Value = startDate.Date;
            runCmd.Parameters["@END_DATE"].Value = endDate.Date;
            runCmd.Parameters["@CODE_WAREHOUSE"].Value = code_warehouse;

            runCmd.Connection.Open();
            // CloseConnection together with the Close calls in finally leaves the connection
            // closed even when reading throws part way through.
            SqlDataReader runReader = runCmd.ExecuteReader(CommandBehavior.CloseConnection);

            try
            {
                DataTable schemaTable = runReader.GetSchemaTable();
                if (schemaTable != null)
                {
                    // The buffer is sized by tbGoods, not by the result set. GetValues copies only
                    // as many fields as fit, so extra result columns are dropped, while extra
                    // table columns stay null and Rows.Add gives them the column's default value.
                    // Values are matched to columns by position, never by name.
                    object[] values = new object[tbGoods.Columns.Count];
                    while (runReader.Read())
                    {
                        runReader.GetValues(values);
                        tbGoods.Rows.Add(values);
                    }
                }
            }
            finally
            {
                // Always call Close when done reading.
                runReader.Close();
                runCmd.Connection.Close();
            }
        }

        public static SqlDataAdapter createDA_DocCaption(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "dbo.[selDocCaption]";
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            // TinyInt holds 0 to 255 and SmallInt holds -32768 to 32767. A value outside the
            // declared type fails when the command executes, not when it is assigned.
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.TinyInt, 1));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BegDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8));
            
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            insertCmd.CommandText = "dbo.[inssDocCaption]";
            insertCmd.CommandType = CommandType.StoredProcedure;
            insertCmd.Connection = con;
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // In this four-argument form, the last argument is the DataTable column the value
            // comes from, read from the row's Current version. The table passed to Update needs
            // columns with these exact names, or Update fails on the missing one.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.TinyInt, 1, "VidDoc"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, "KodSkl"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2, "IdGrOper"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, "NumOtch"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));

            da.InsertCommand = insertCmd;

            SqlCommand deleteCmd = new SqlCommand();
            deleteCmd.CommandText = "dbo.[delDocCaption]";
            deleteCmd.CommandType = CommandType.StoredProcedure;
            deleteCmd.Connection = con;
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // The delete reads IdDoc from the row's Original version, so a row whose IdDoc was
            // edited before it was deleted still removes the record that was originally loaded.
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdDoc", System.Data.DataRowVersion.Original, null));

            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.CommandText = "dbo.[updDocCaption]";
            updateCmd.CommandType = CommandType.StoredProcedure;
            updateCmd.Connection = con;
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // The update sends DateDoc, NumDoc, IdPredpr, IdGrOper and IdDoc only. Edits to
            // VidDoc, KodSkl, NumOtch or DateOtch in the DataTable are not passed to the database
            // by this command.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.SmallInt, 2, "IdPredpr"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2, "IdGrOper"));
            // IdDoc is read from the Current version here, so the value sent is whatever the row
            // holds at the time Update runs.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));

            da.UpdateCommand = updateCmd;

            return da;

        }
    
        public static SqlDataAdapter createDA_DocString(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "dbo.[selDocString]";
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidDoc", System.Data.SqlDbType.TinyInt, 1));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BegDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8));
            
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            insertCmd.CommandText = "dbo.[insDocString]";
            insertCmd.CommandType = CommandType.StoredProcedure;
            insertCmd.Connection = con;
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KolF", System.Data.SqlDbType.Float, 8, "KolF"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Float, 8, "CenO"));
            // @CenAvg takes its value from the CenRoz column. Because the parameter and column
            // names differ, renaming either one means updating this mapping as well.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenAvg", System.Data.SqlDbType.Float, 8, "CenRoz"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdGrOper", System.Data.SqlDbType.SmallInt, 2));

            da.InsertCommand = insertCmd;
            
            SqlCommand deleteCmd = new SqlCommand();
            deleteCmd.CommandText = "dbo.[delDocString]";
            deleteCmd.CommandType = CommandType.StoredProcedure;
            deleteCmd.Connection = con;
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // Each line is deleted by its Original IdStr, which still points at the stored record
            // even if IdStr was changed in the row before deletion.
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStr", System.Data.DataRowVersion.Original, null));
            
            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.CommandText = "dbo.[updDocString]";
            updateCmd.CommandType = CommandType.StoredProcedure;
            updateCmd.Connection = con;
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenAvg", System.Data.SqlDbType.Float, 8, "CenRoz"));
            // KolF goes as Float, as on insert, so a fractional quantity reaches the procedure
            // unchanged.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KolF", System.Data.SqlDbType.Float, 8, "KolF"));
            // The update sends CenAvg, KolF, IdStr, KodSkl and PNT, with IdStr and PNT taken from
            // the row's current values. IdDoc, CenO and IdGrOper are not sent, so edits to those
            // columns stay in the DataTable only.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStr", System.Data.SqlDbType.Int, 4, "IdStr"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));

            da.UpdateCommand = updateCmd;

            return da;
        }

        public static SqlDataAdapter createDA_Remains(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "dbo.[selRemainsSyrie]";
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ToDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PrOper", System.Data.SqlDbType.Bit, 1));
            // @Groups is a single string. A value longer than the declared 5000 characters is cut
            // to that size by SqlClient before it is sent.
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groups", System.Data.SqlDbType.VarChar, 5000));
                       
            da.SelectCommand = selectCmd;

            return da;
        }


        public static SqlDataAdapter createDA_Inventory(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            da.InsertCommand = insertCmd;

            SqlCommand deleteCmd = new SqlCommand();
            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            da.UpdateCommand = updateCmd;

            return da;
        }

        /// <summary>
        /// Builds the adapter for reports: the select filters by date range and warehouse, and
        /// delete and update go through stored procedures. The delete sends both NumOtch and KodSkl
        /// from the Original version, so a stored report is identified by that pair, not by its
        /// number alone.
        /// </summary>
        public static SqlDataAdapter createDA_Account(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "dbo.[selAccount]";
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BegDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();

            da.InsertCommand = insertCmd;
            
            SqlCommand deleteCmd = new SqlCommand();
            deleteCmd.CommandText = "dbo.[delAccount]";
            deleteCmd.CommandType = CommandType.StoredProcedure;
            deleteCmd.Connection = con;
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumOtch", System.Data.DataRowVersion.Original, null));
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KodSkl", System.Data.DataRowVersion.Original, null));
            
            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.CommandText = "dbo.[updAccount]";
            updateCmd.CommandType = CommandType.StoredProcedure;
            updateCmd.Connection = con;
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtchNew", System.Data.SqlDbType.Int, 4, "NumOtch"));
            // The old and new report numbers are sent together so that the number itself can be
            // changed. For example, a row loaded with NumOtch 5 and edited to 7 sends @NumOtchNew
            // = 7 and @NumOtchOld = 5.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtchOld", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "NumOtch", System.Data.DataRowVersion.Original, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
            // KodSkl is taken from the Current version here but from the Original version in the
            // delete command, so the update sends the warehouse value that is in the row when
            // Update runs.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, "KodSkl"));
            
            da.UpdateCommand = updateCmd;

            return da;
        }

        /// <summary>
        /// Builds the adapter that links documents to reports. Added rows and modified rows both
        /// call dbo.InsUpdDocOfAccount with the same four parameters, so a change to one parameter
        /// list should be made to the other as well.
        /// </summary>
        public static SqlDataAdapter createDA_AccountDoc(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "dbo.[selDocOfAccount]";
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@BegDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EndDate", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            insertCmd.CommandText = "dbo.[InsUpdDocOfAccount]";
            insertCmd.CommandType = CommandType.StoredProcedure;
            insertCmd.Connection = con;
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, "NumOtch"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));

            da.InsertCommand = insertCmd;
            
            SqlCommand deleteCmd = new SqlCommand();
            // The delete passes IdDoc alone. NumOtch, DateOtch and TabN are not sent.
            deleteCmd.CommandText = "dbo.[delDocumentFromAccount]";
            deleteCmd.CommandType = CommandType.StoredProcedure;
            deleteCmd.Connection = con;
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
              
            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.CommandText = "dbo.[InsUpdDocOfAccount]";
            updateCmd.CommandType = CommandType.StoredProcedure;
            updateCmd.Connection = con;
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdDoc", System.Data.SqlDbType.Int, 4, "IdDoc"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumOtch", System.Data.SqlDbType.Int, 4, "NumOtch"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateOtch", System.Data.SqlDbType.DateTime, 8, "DateOtch"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
            
            da.UpdateCommand = updateCmd;

            return da;
        }

        public static SqlDataAdapter createDA_RawMaterial(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "dbo.[SelectSyrie]";
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ValueOut", System.Data.SqlDbType.Int, 4));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Groups", System.Data.SqlDbType.VarChar, 5000));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Oper", System.Data.SqlDbType.Int, 4));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8));
            
            // Index 0 is @ValueOut only because it was added first. Adding another parameter ahead
            // of it would make this line switch the wrong parameter to Output.
            selectCmd.Parameters[0].Direction = ParameterDirection.Output;
            
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            insertCmd.CommandText = "dbo.[insSyrie]";
            insertCmd.CommandType = CommandType.StoredProcedure;
            insertCmd.Connection = con;
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // KodGr, KodPGr, KodVid, KodR1, KodR2 and IdSort are TinyInt, so each value must lie
            // between 0 and 255.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.TinyInt, 1, "KodGr"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.TinyInt, 1, "KodPGr"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodVid", System.Data.SqlDbType.TinyInt, 1, "KodVid"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.TinyInt, 1, "KodR1"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.TinyInt, 1, "KodR2"));
            // Text parameters are cut to their declared size. For example, a 40-character NameTov
            // is sent as its first 30 characters, and NameT is cut at 90.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameT", System.Data.SqlDbType.VarChar, 90, "NameT"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznSyria", System.Data.SqlDbType.VarChar, 50, "PriznSyria"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            // A precision of 7 with a scale of 3 allows values up to 9999.999 for MinUp and Fasov.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(3)), "MinUp", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(3)), "Fasov", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            // A precision of 5 with a scale of 2 caps Vlajn, Jirn and NDS at 999.99.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "Vlajn", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "Jirn", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.SmallInt, 2, "IdCountry"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            // Ves uses a precision of 7 with a scale of 2, which allows up to 99999.99.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(2)), "Ves", System.Data.DataRowVersion.Current, null));
            // CenO, with a precision of 18 and a scale of 3, is sent only on insert. The update
            // command has no @CenO, so a later price change in the row is not written by Update.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(18)), ((System.Byte)(3)), "CenO", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "NDS", System.Data.DataRowVersion.Current, null));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.TinyInt, 1, "IdPriznNac"));
            // @IdEnterprise has no source column. The caller sets one value on insertCmd, and
            // again on updateCmd, before Update, and every row in the batch receives that value.
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));

            da.InsertCommand = insertCmd;
            
            SqlCommand deleteCmd = new SqlCommand();
            deleteCmd.CommandText = "dbo.[delSyrie]";
            deleteCmd.CommandType = CommandType.StoredProcedure;
            deleteCmd.Connection = con;
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // A row is deleted by its Original PNT and IdEnterprise. The DataTable therefore needs
            // an IdEnterprise column for deletes, even though insert and update take that value
            // from the parameter.
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null));
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null));

            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.CommandText = "dbo.[updSyrie]";
            updateCmd.CommandType = CommandType.StoredProcedure;
            updateCmd.Connection = con;
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            // The update does not send KodGr, KodPGr, KodVid or NameT, so those columns of an
            // existing item are not changed by Update. The item is located by its current PNT
            // further down.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR1", System.Data.SqlDbType.TinyInt, 1, "KodR1"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodR2", System.Data.SqlDbType.TinyInt, 1, "KodR2"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznSyria", System.Data.SqlDbType.VarChar, 50, "PriznSyria"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DatePrih", System.Data.SqlDbType.DateTime, 8, "DatePrih"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@SrokGodn", System.Data.SqlDbType.VarChar, 16, "SrokGodn"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@VidUp", System.Data.SqlDbType.VarChar, 5, "VidUp"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MinUp", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(3)), "MinUp", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(3)), "Fasov", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vlajn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "Vlajn", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Jirn", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "Jirn", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdCountry", System.Data.SqlDbType.SmallInt, 2, "IdCountry"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar1", System.Data.SqlDbType.Int, 4, "PNTTar1"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNTTar2", System.Data.SqlDbType.Int, 4, "PNTTar2"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(2)), "Ves", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "NDS", System.Data.DataRowVersion.Current, null));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.TinyInt, 1, "IdPriznNac"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));

            da.UpdateCommand = updateCmd;

            return da;
        }
        
        /// <summary>
        /// Builds an adapter on dbo.SprPriznSyria using inline SQL instead of procedures. Every
        /// command leaves CommandType at its default, Text, and runs against con. The insert takes
        /// IdPriznSyria from the row itself, and because its batch ends in a SELECT, the adapter
        /// copies the first returned row back into the DataRow after each insert.
        /// </summary>
        public static SqlDataAdapter createDA_PriznSyria(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT IDPriznSyria, NamePriznSyria,ordnumber FROM dbo.SprPriznSyria";
            selectCmd.Connection = con;
            
            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            insertCmd.CommandText = "INSERT INTO dbo.SprPriznSyria(IdPriznSyria,NamePriznSyria,ordnumber) VALUES (@IdPriznSyria,@NamePriznSyria,@ordnumber); SELECT IDPriznSyria, NamePriznSyria,ordnumber FROM dbo.SprPriznSyria WHERE (IDPriznSyria = @@IDENTITY)";
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, "IdPriznSyria"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NamePriznSyria", System.Data.SqlDbType.VarChar, 30, "NamePriznSyria"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ordnumber", System.Data.SqlDbType.TinyInt, 1, "ordnumber"));
            insertCmd.Connection = con;

            da.InsertCommand = insertCmd;

            SqlCommand deleteCmd = new SqlCommand();
            deleteCmd.CommandText = "DELETE FROM dbo.SprPriznSyria WHERE (IDPriznSyria = @Original_IDPriznSyria)";
            // The delete matches on the Original value of the IDPriznSyria column, so a row whose
            // ID was edited before deletion still removes the record that was loaded.
            deleteCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IDPriznSyria", System.Data.DataRowVersion.Original, null));
            deleteCmd.Connection = con;

            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NamePriznSyria", System.Data.SqlDbType.VarChar, 30, "NamePriznSyria"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IDPriznSyria", System.Data.DataRowVersion.Original, null));
            // For example, a row loaded with ID 4 and edited to 6 runs SET IDPriznSyria = 6 ...
            // WHERE IDPriznSyria = 4, then re-reads the row by 6.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, "IDPriznSyria"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ordnumber", System.Data.SqlDbType.TinyInt, 1, "ordnumber"));
            // The row is found by its original ID and takes the new ID. The re-read returns only
            // two columns, so ordnumber in the DataRow keeps the client's value.
            updateCmd.CommandText = "UPDATE dbo.SprPriznSyria SET IDPriznSyria = @IDPriznSyria,NamePriznSyria = @NamePriznSyria,ordnumber = @ordnumber WHERE (IDPriznSyria = @Original_IDPriznSyria); SELECT IDPriznSyria, NamePriznSyria FROM dbo.SprPriznSyria WHERE (IDPriznSyria = @IDPriznSyria)";
            updateCmd.Connection = con;

            da.UpdateCommand = updateCmd;

            return da;
        }
        
        /// <summary>
        /// Builds an adapter on dbo.SprEdIz using inline SQL. The select returns four columns, and
        /// insert and update map to them by the same names. The insert writes the row's own EdIzID
        /// and does not re-read the row.
        /// </summary>
        public static SqlDataAdapter createDA_EdIz(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT EdIzID, EdIz, NameEdIzm, ShortNameEdIzm FROM dbo.SprEdIz";
            selectCmd.Connection = con;

            da.SelectCommand = selectCmd;

            SqlCommand insertCmd = new SqlCommand();
            insertCmd.CommandText = "INSERT INTO dbo.SprEdIz(EdIzID, EdIz, NameEdIzm, ShortNameEdIzm) VALUES (@EdIzID, @EdIz, @NameEdIzm, @ShortNameEdIzm)";
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIz", System.Data.SqlDbType.VarChar, 15, "EdIz"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameEdIzm", System.Data.SqlDbType.VarChar, 35, "NameEdIzm"));
            insertCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShortNameEdIzm", System.Data.SqlDbType.VarChar, 9, "ShortNameEdIzm"));
            insertCmd.Connection = con;

            da.InsertCommand = insertCmd;

            SqlCommand deleteCmd = new SqlCommand();

            da.DeleteCommand = deleteCmd;

            SqlCommand updateCmd = new SqlCommand();
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.SmallInt, 2, "EdIzID"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIz", System.Data.SqlDbType.VarChar, 15, "EdIz"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameEdIzm", System.Data.SqlDbType.VarChar, 35, "NameEdIzm"));
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ShortNameEdIzm", System.Data.SqlDbType.VarChar, 9, "ShortNameEdIzm"));
            // The Original EdIzID locates the record and the Current EdIzID is written, so the key
            // itself can change. For example, a row loaded as 3 and edited to 4 produces SET
            // EdIzID = 4 WHERE EdIzID = 3.
            updateCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EdIzID", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EdIzID", System.Data.DataRowVersion.Original, null));
            updateCmd.CommandText = "UPDATE dbo.SprEdIz SET EdIzID = @EdIzID, EdIz = @EdIz, NameEdIzm = @NameEdIzm, ShortNameEdIzm = @ShortNameEdIzm WHERE (EdIzID = @Original_EdIzID)";
            updateCmd.Connection = con;

            da.UpdateCommand = updateCmd;

            return da;
        }
        
        /// <summary>
        /// The place lookups form a chain of parent keys: tbCountry here, tbObl rows carrying
        /// idCountry, tbRaion rows carrying idObl, and tbTown rows carrying idRaion in
        /// createDA_City. Each of these adapters has only a select command, so they are filled but
        /// not saved through Update.
        /// </summary>
        public static SqlDataAdapter createDA_Country(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT IdCountry, nameCountry FROM tbCountry";
            selectCmd.Connection = con;

            da.SelectCommand = selectCmd;

            return da;
        }
        
        /// <summary>
        /// Each tbObl row carries idCountry, the key that links it back to the rows from
        /// createDA_Country.
        /// </summary>
        public static SqlDataAdapter createDA_Area(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT idCountry, idObl, nameObl FROM tbObl";
            selectCmd.Connection = con;

            da.SelectCommand = selectCmd;

            return da;
        }
        
        /// <summary>
        /// Each tbRaion row keeps idObl, linking it to the tbObl rows from createDA_Area.
        /// </summary>
        public static SqlDataAdapter createDA_Region(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT idObl, idRaion, nameRaion FROM tbRaion";
            selectCmd.Connection = con;

            da.SelectCommand = selectCmd;

            return da;
        }
        
        /// <summary>
        /// Builds a select-only adapter on tbPredpr with a fixed IdGrPredpr filter, sorted by
        /// namePredpr. The filter value is part of the SQL text, so a different group needs a
        /// different command. The IdCountry, IdObl, IdRaion and IdTown columns match the keys
        /// returned by the place lookup adapters.
        /// </summary>
        public static SqlDataAdapter createDA_Enterprise(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT IdPredpr, namePredpr, namePredprShort, ZipCode, IdCountry, IdObl, IdRaion, IdTown FROM tbPredpr WHERE IdGrPredpr = 27 ORDER BY namePredpr";
            selectCmd.Connection = con;

            da.SelectCommand = selectCmd;

            return da;
        }
        
        /// <summary>
        /// Builds a select-only adapter for dbo.CreateListArrivedGoodsReport. The caller sets four
        /// filter strings, the date range and the warehouse before Fill. Each filter string is
        /// declared VarChar(200), so SqlClient truncates a longer value to 200 characters.
        /// </summary>
        public static SqlDataAdapter createDA_listArrivedGoods(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.CommandText = "dbo.CreateListArrivedGoodsReport";
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_GROUPS", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_SUBGR", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_ASSORTMENT", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_GOODS", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

            da.SelectCommand = selectCmd;

            return da;
        }

        /// <summary>
        /// Uses the same parameter list as createDA_listArrivedGoods but calls
        /// dbo.CreateListGoodsReport, so one set of filter values can be copied between the two
        /// select commands unchanged.
        /// </summary>
        public static SqlDataAdapter createDA_listArrivedAvrPrise(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandType = CommandType.StoredProcedure;
            selectCmd.Connection = con;
            selectCmd.CommandText = "dbo.CreateListGoodsReport";
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_GROUPS", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_SUBGR", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_ASSORTMENT", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODES_GOODS", System.Data.SqlDbType.VarChar, 200));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@START_DATE", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@END_DATE", System.Data.SqlDbType.DateTime, 8));
            selectCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CODE_WAREHOUSE", System.Data.SqlDbType.Int, 4));

            da.SelectCommand = selectCmd;

            return da;
        }
        
        /// <summary>
        /// Town rows keep idRaion, the key they share with the tbRaion rows from createDA_Region.
        /// </summary>
        public static SqlDataAdapter createDA_City(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();

            SqlCommand selectCmd = new SqlCommand();
            selectCmd.CommandText = "SELECT idRaion, idTown, nameTown FROM tbTown";
            selectCmd.Connection = con;

            da.SelectCommand = selectCmd;

            return da;
        }
        
        /// <summary>
        /// Looks up the namePredpr of one tbPredpr row on a new connection to conStr +
        /// "Maindatabase" and returns it through enterprise. ExecuteScalar returns the first column
        /// of the first row. When no row matches, the result is null, which replaces the empty
        /// string set at the start. A NULL name in the table comes back as DBNull, and the cast to
        /// string throws InvalidCastException.
        /// </summary>
        public static void getEnterprise(int enterpriseId, out string enterprise, string conStr)
        {
            enterprise = "";

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = "select namePredpr from tbpredpr where idpredpr = " + Convert.ToString(enterpriseId) ;
            cmd.Connection = new SqlConnection(conStr + "Maindatabase");

            cmd.Connection.Open();
            enterprise = (string)cmd.ExecuteScalar();
            cmd.Connection.Close();
        }

        /// <summary>
        /// Returns namePredprShort for one tbPredpr id, but only when that row's IdGrPredpr also
        /// appears in tbGrPredpr, because the inner join needs a matching group row. Otherwise the
        /// out value becomes null.
        /// </summary>
        public static void getWarehouse(int warehouseId, out string warehouse, string conStr)
        {
            warehouse = "";
            
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(conStr + "Maindatabase");
            cmd.CommandText = "SELECT Pr.namePredprShort FROM tbPredpr Pr INNER JOIN tbGrPredpr GrPr ON Pr.IdGrPredpr = GrPr.IdGrPredpr AND Pr.IdPredpr = " + Convert.ToString(warehouseId);
          
            cmd.Connection.Open();
            warehouse = (string)cmd.ExecuteScalar();
            cmd.Connection.Close();
        }

        /// <summary>
        /// Reads every tbPredpr row whose KodMFO is NULL into a new read-only DataTable named
        /// tbEnterprise, sorted by short name. The query uses the full name
        /// MainDataBase.dbo.tbPredpr, so it reads that database whichever database the connection
        /// opens. The method returns null when the reader gives no schema.
        /// </summary>
        public static DataTable getEnterprises(string conStr)
        {
            SqlDataReader runReader = null;
            SqlCommand runCmd = null;
            DataTable schemaTable = null;

            string commandSQL = @"SELECT IdPredpr, namePredprShort FROM MainDataBase.dbo.tbPredpr WHERE KodMFO IS NULL ORDER BY namePredprShort";
            
            try
            {
                runCmd = new SqlCommand(commandSQL, new SqlConnection(conStr + "Maindatabase"));
                runCmd.Connection.Open();

                runReader = runCmd.ExecuteReader(CommandBehavior.CloseConnection);
                DataTable tblSchema = runReader.GetSchemaTable();

                if (tblSchema != null)
                {
                    schemaTable = buildDataTable(tblSchema);
                    // The table name is set so the table can be added to a DataSet and found there
                    // under tbEnterprise.
                    schemaTable.TableName = "tbEnterprise";
                    // Uses the same buffer pattern as createDataTable: the buffer is sized from
                    // the schema and reused for each row.
                    object[] values = new object[schemaTable.Columns.Count];
                    while (runReader.Read())
                    {
                        runReader.GetValues(values);
                        schemaTable.Rows.Add(values);
                    }
                }
            }
            finally
            {
                runCmd.Connection.Close();

                // The null check covers a failure before ExecuteReader returned, when no reader
                // exists yet.
                if (runReader != null)
                    runReader.Close();
            }

            return schemaTable;
        }

        /// <summary>
        /// Looks up NameEnterprise in Technolog.dbo.tbEnterprise by id. The connection opens the
        /// database named by conStr + "Maindatabase", and the three-part table name reaches into
        /// Technolog from there, so the login needs access to both databases. Null and cast behave
        /// the same way as in getEnterprise.
        /// </summary>
        public static void getManufactureType(int manufactureTypeId, out string manufactureType, string conStr)
        {
            manufactureType = "";
            
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = new SqlConnection(conStr + "Maindatabase");
            cmd.CommandText = "SELECT NameEnterprise FROM Technolog.dbo.tbEnterprise WHERE IdEnterprise = " + Convert.ToString(manufactureTypeId);
          
            cmd.Connection.Open();
            manufactureType = (string)cmd.ExecuteScalar();
            cmd.Connection.Close();
        }


        public static void selectGroups(string conStr, string groups, DataTable tbGroups)
        {
            SqlDataReader dataReader; 
            SqlCommand runCmd = new SqlCommand();
            string[] codes = (groups ?? "").Split(',');
            string[] paramNames = new string[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                paramNames[i] = "@gr" + i;
                // AddWithValue infers the SQL type from the .NET string, so each trimmed code is
                // sent as Unicode text and compared with kodgr under SQL Server's usual conversion
                // rules.
                runCmd.Parameters.AddWithValue(paramNames[i], codes[i].Trim());
            }
            // Only the parameter names are joined into the SQL text. The codes themselves travel
            // as parameter values.
            runCmd.CommandText = "select kodgr,namegr from maindatabase.dbo.sprgrup where kodgr in ( " + string.Join(", ", paramNames) + ")"; 
            runCmd.Connection = new SqlConnection(conStr+ "Maindatabase"); 
            runCmd.Connection.Open();
            // This reader is opened without CloseConnection, so the connection is closed
            // explicitly in the finally block.
            dataReader = runCmd.ExecuteReader();

            try
            {
                // The table is cleared only after the query has run. If the query fails, the
                // previous rows stay in place, and if reading fails part way, the rows added so
                // far remain.
                tbGroups.Clear();
                DataRow newRow;

                // Ordinals are looked up once by name, so the select can change its column order
                // without touching the loop.
                int kodFld = dataReader.GetOrdinal("kodgr");
                int namFld = dataReader.GetOrdinal("namegr");

                while (dataReader.Read())
                {
                    newRow = tbGroups.NewRow();
                    // The target table must have CODE_GR and NAME_GR columns. kodgr is copied as
                    // whatever type the reader returns, while namegr must be a non-null string or
                    // GetString throws and stops the fill.
                    newRow["CODE_GR"] = dataReader.GetValue(kodFld);
                    newRow["NAME_GR"] = dataReader.GetString(namFld);
                    tbGroups.Rows.Add(newRow);
                }
            }
            finally
            {
                // Always call Close when done reading.
                dataReader.Close();
                runCmd.Connection.Close();
            }
        }

    }
}
