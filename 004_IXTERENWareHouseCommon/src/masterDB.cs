/*
 * Static factories build SqlDataAdapter objects whose select, insert, update and delete commands
 * call stored procedures for shifts, production tasks and their caption rows. Two reader methods
 * load shift and Mol lists into DataTables. Each adapter parameter binds to a DataTable column by
 * source-column name, so the table given to Update must use those column names. getShifts and
 * getMol open the given connection themselves, build the result table's columns from the reader's
 * schema through buildDataTable, and then copy every row in.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace IXTEREN.WareHouse.Common
{
    /// <summary>
    /// Holds only static members; the empty constructor sets no state.
    /// </summary>
    public class masterDB
    {
        public masterDB()
        {

        }

        /// <summary>
        /// Builds an adapter for the shift list whose insert, update and delete commands call
        /// stored procedures. Each command binds to DataTable columns by source-column name, so the
        /// table passed to Update must use the names id_shift, name_shift, start_working_time and
        /// end_working_time.
        /// </summary>
        public static SqlDataAdapter createDA_Shifts(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlCommand cmdSel = new SqlCommand();

            cmdSel.CommandText = "dbo.[selShifts]";
            cmdSel.CommandType = CommandType.StoredProcedure;
            cmdSel.Connection = con;
            da.SelectCommand = cmdSel;

            SqlCommand cmdIns = new SqlCommand();

            cmdIns.CommandText = "dbo.[insShift]";
            cmdIns.CommandType = CommandType.StoredProcedure;
            cmdIns.Connection = con;
            cmdIns.Parameters.Add(new SqlParameter("@ID_SHIFT", SqlDbType.TinyInt, 1, "id_shift"));
            cmdIns.Parameters.Add(new SqlParameter("@NAME_SHIFT", SqlDbType.NVarChar, 50, "name_shift"));
            cmdIns.Parameters.Add(new SqlParameter("@START_WORKING_TIME", SqlDbType.SmallDateTime, 4, "start_working_time"));
            cmdIns.Parameters.Add(new SqlParameter("@END_WORKING_TIME", SqlDbType.SmallDateTime, 4, "end_working_time"));

            da.InsertCommand = cmdIns;

            // cmdUpd
            SqlCommand cmdUpd = new SqlCommand();
            cmdUpd.CommandText = "dbo.[updShift]";
            cmdUpd.CommandType = CommandType.StoredProcedure;
            cmdUpd.Connection = con;
            // The old key comes from the Original row version while @NEW_ID_SHIFT below takes the
            // Current version of the same column, so the procedure can find the row by its old key
            // while changing it; a row loaded with id_shift 2 and edited to 3 sends @ID_SHIFT = 2
            // and @NEW_ID_SHIFT = 3.
            cmdUpd.Parameters.Add(new SqlParameter("@ID_SHIFT", 
                                                   SqlDbType.TinyInt,
                                                   1, ParameterDirection.Input, 
                                                   false,
                                                   ((System.Byte)(0)),
                                                   ((System.Byte)(0)), 
                                                   "id_shift", 
                                                   DataRowVersion.Original, 
                                                   null));

            cmdUpd.Parameters.Add(new SqlParameter("@NEW_ID_SHIFT", 
                                                   SqlDbType.TinyInt,
                                                   1,
                                                   ParameterDirection.Input, 
                                                   false,
                                                   ((System.Byte)(0)),
                                                   ((System.Byte)(0)), 
                                                   "id_shift", 
                                                   DataRowVersion.Current, 
                                                   null));

            cmdUpd.Parameters.Add(new SqlParameter("@NAME_SHIFT", SqlDbType.NVarChar, 50, "name_shift"));
            cmdUpd.Parameters.Add(new SqlParameter("@START_WORKING_TIME", SqlDbType.SmallDateTime, 4, "start_working_time"));
            cmdUpd.Parameters.Add(new SqlParameter("@END_WORKING_TIME", SqlDbType.SmallDateTime, 4, "end_working_time"));


            da.UpdateCommand = cmdUpd;
            // cmdDel
            SqlCommand cmdDel = new SqlCommand();
            cmdDel.CommandText = "dbo.[delShift]";
            cmdDel.CommandType = CommandType.StoredProcedure;
            cmdDel.Connection = con;
            cmdDel.Parameters.Add(new SqlParameter("@ID_SHIFT", SqlDbType.TinyInt, 1, "id_shift"));

            da.DeleteCommand = cmdDel;
            return da;
        }

        /// <summary>
        /// Builds the production task adapter; its procedures live in the usertechnolog schema, and
        /// its columns are lower case with no underscores, unlike the shift adapter.
        /// </summary>
        public static SqlDataAdapter createDA_productionTask(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlCommand cmdSel = new SqlCommand();

            cmdSel.CommandText = "usertechnolog.[selProizvZadan]";
            cmdSel.CommandType = CommandType.StoredProcedure;
            cmdSel.Connection = con;
            da.SelectCommand = cmdSel;

            SqlCommand cmdIns = new SqlCommand();

            cmdIns.CommandText = "usertechnolog.[insProizvZadan]";
            cmdIns.CommandType = CommandType.StoredProcedure;
            cmdIns.Connection = con;
            // The insert passes idproizvzadan from the row along with the other six columns, so
            // the caller supplies the key value.
            cmdIns.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN", SqlDbType.Int, 4, "idproizvzadan"));
            cmdIns.Parameters.Add(new SqlParameter("@NUM_PROIZV_ZADAN", SqlDbType.Int, 4, "numproizvzadan"));
            cmdIns.Parameters.Add(new SqlParameter("@DATE_PROIZV_ZADAN", SqlDbType.SmallDateTime, 4, "dateproizvzadan"));
            cmdIns.Parameters.Add(new SqlParameter("@ID_SHIFT", SqlDbType.TinyInt, 1, "idshift"));
            cmdIns.Parameters.Add(new SqlParameter("@ID_ENTERPRISE", SqlDbType.Int, 4, "identerprise"));
            cmdIns.Parameters.Add(new SqlParameter("@ID_PREDPR", SqlDbType.Int, 4, "idpredpr"));
            cmdIns.Parameters.Add(new SqlParameter("@TABN", SqlDbType.Int, 4, "tabn"));
            

            da.InsertCommand = cmdIns;

            // cmdUpd
            SqlCommand cmdUpd = new SqlCommand();
            cmdUpd.CommandText = "usertechnolog.[updProizvZadan]";
            cmdUpd.CommandType = CommandType.StoredProcedure;
            cmdUpd.Connection = con;
            // Unlike createDA_Shifts, the update sends only the Current version of idproizvzadan,
            // so the procedure gets no separate original key and a key edited in the row arrives
            // as the lookup value.
            cmdUpd.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN", SqlDbType.Int, 4, "idproizvzadan"));
            cmdUpd.Parameters.Add(new SqlParameter("@NUM_PROIZV_ZADAN", SqlDbType.Int, 4, "numproizvzadan"));
            cmdUpd.Parameters.Add(new SqlParameter("@DATE_PROIZV_ZADAN", SqlDbType.SmallDateTime, 4, "dateproizvzadan"));
            cmdUpd.Parameters.Add(new SqlParameter("@ID_SHIFT", SqlDbType.TinyInt, 1, "idshift"));
            cmdUpd.Parameters.Add(new SqlParameter("@ID_ENTERPRISE", SqlDbType.Int, 4, "identerprise"));
            cmdUpd.Parameters.Add(new SqlParameter("@ID_PREDPR", SqlDbType.Int, 4, "idpredpr"));
            cmdUpd.Parameters.Add(new SqlParameter("@TABN", SqlDbType.Int, 4, "tabn"));

            da.UpdateCommand = cmdUpd;
            // cmdDel
            SqlCommand cmdDel = new SqlCommand();
            cmdDel.CommandText = "usertechnolog.[delProizvZadan]";
            cmdDel.CommandType = CommandType.StoredProcedure;
            cmdDel.Connection = con;
            // Only the key is sent on delete; the other columns of the deleted row are not passed.
            cmdDel.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN", SqlDbType.Int, 4, "idproizvzadan"));

            da.DeleteCommand = cmdDel;
            return da;
        }

        #region SpravProductionCaption

        /// <summary>
        /// Builds the adapter for caption rows of a production task; each row links idproizvzadan
        /// to idfactrec with a quantity in kolich.
        /// </summary>
        public static SqlDataAdapter createDA_productionCaption(SqlConnection con)
        {
            SqlDataAdapter da = new SqlDataAdapter();
            SqlCommand cmdSel = new SqlCommand();

            cmdSel.CommandText = "usertechnolog.[selProizvZadanCaption]";
            cmdSel.CommandType = CommandType.StoredProcedure;
            cmdSel.Connection = con;
            da.SelectCommand = cmdSel;

            SqlCommand cmdIns = new SqlCommand();

            cmdIns.CommandText = "usertechnolog.[insProizvZadanCaption]";
            cmdIns.CommandType = CommandType.StoredProcedure;
            cmdIns.Connection = con;
            // The insert sends no idproizvzadancaption, while update and delete find the row by
            // that column.
            cmdIns.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN", SqlDbType.Int, 4, "idproizvzadan"));
            cmdIns.Parameters.Add(new SqlParameter("@ID_FACTREC", SqlDbType.Int, 4, "idfactrec"));
            // The insert types @KOLICH as Decimal but the update below types it as Float with size
            // 14, so the same kolich value reaches the two procedures as different SQL types.
            cmdIns.Parameters.Add(new SqlParameter("@KOLICH", SqlDbType.Decimal, 4, "kolich"));
            
            
            da.InsertCommand = cmdIns;

            // cmdUpd
            SqlCommand cmdUpd = new SqlCommand();
            cmdUpd.CommandText = "usertechnolog.[updProizvZadanCaption]";
            cmdUpd.CommandType = CommandType.StoredProcedure;
            cmdUpd.Connection = con;
            cmdUpd.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN_CAPTION", SqlDbType.Int, 4, "idproizvzadancaption"));
            cmdUpd.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN", SqlDbType.Int, 4, "idproizvzadan"));
            cmdUpd.Parameters.Add(new SqlParameter("@ID_FACTREC", SqlDbType.Int, 4, "idfactrec"));
            cmdUpd.Parameters.Add(new SqlParameter("@KOLICH", SqlDbType.Float, 14, "kolich"));

            da.UpdateCommand = cmdUpd;

            SqlCommand cmdDel = new SqlCommand();
            cmdDel.CommandText = "usertechnolog.[delProizvZadanCaption]";
            cmdDel.CommandType = CommandType.StoredProcedure;
            cmdDel.Connection = con;
            cmdDel.Parameters.Add(new SqlParameter("@ID_PROIZV_ZADAN_CAPTION", SqlDbType.Int, 4, "idproizvzadancaption"));

            da.DeleteCommand = cmdDel;
            return da;
        }

        #endregion
        /// <summary>
        /// Возвращает таблицу smen
        /// </summary>
        /// <param name="sqlCon">Объект Тип SqlConnection</param>
        /// <returns>Возвращает таблицу smen(Тип DataTable)</returns>
        public static DataTable getShifts(SqlConnection sqlCon)
        {
            // These start as null so the finally block can test the reader before closing it.
            SqlDataReader myReader = null;
            SqlCommand myCommand = null;
            DataTable retShifts = null;
            
            try
            {
                myCommand = new SqlCommand("usertechnolog.[selShifts]", sqlCon);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The connection is opened here explicitly; if it is already open, Open throws
                // InvalidOperationException before any rows are read.
                myCommand.Connection.Open();
                // CloseConnection makes closing the reader close the connection as well.
                myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                //находим модель таблицы
                DataTable schemaTable = myReader.GetSchemaTable();

                // When no schema is available, retShifts stays null and the method returns null
                // rather than an empty table.
                if (schemaTable != null)
                {
                    //создаем пустую таблицу
                    retShifts = buildDataTable(schemaTable);
                    retShifts.TableName = "tbShifts";

                    //заполняем таблицу
                    object[] row_values = new object[retShifts.Columns.Count];
                    while (myReader.Read())
                    {
                        // GetValues fills the one reused buffer for each row; Rows.Add copies the
                        // values into a new row, so later reads do not change rows already added.
                        myReader.GetValues(row_values);
                        // Adding a new row is allowed even though buildDataTable marks every
                        // column ReadOnly, but a repeated value in a column marked Unique throws
                        // ConstraintException here.
                        retShifts.Rows.Add(row_values);
                    }
                }

            }
            finally
            {
                // Runs whether reading succeeds or throws, so the connection is not left open;
                // Close on an already closed connection does nothing.
                myCommand.Connection.Close();

                if (myReader != null)
                    myReader.Close();
            }
            return retShifts;
        }

        /// <summary>
        /// Возвращает таблицу finance.mol
        /// </summary>
        /// <param name="sqlCon">Объект Тип SqlConnection</param>
        /// <returns>Возвращает таблицу Finance.Mol(Тип DataTable)</returns>
        public static DataTable getMol(SqlConnection sqlCon)
        {
            SqlDataReader myReader = null;
            SqlCommand myCommand = null;
            DataTable retTable = null;

            try
            {
                // Same pattern as getShifts, but runs selMol and names the result table tbMol.
                myCommand = new SqlCommand("usertechnolog.[selMol]", sqlCon);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Connection.Open();
                myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                //находим модель таблицы
                DataTable schemaTable = myReader.GetSchemaTable();

                if (schemaTable != null)
                {
                    //создаем пустую таблицу
                    retTable = buildDataTable(schemaTable);
                    // The table name is set after the build, since buildDataTable returns an
                    // unnamed table.
                    retTable.TableName = "tbMol";

                    //заполняем таблицу
                    object[] row_values = new object[retTable.Columns.Count];
                    while (myReader.Read())
                    {
                        myReader.GetValues(row_values);
                        retTable.Rows.Add(row_values);
                    }
                }

            }
            finally
            {
                // The connection is closed here even when the reader was never created, for
                // example when Open or ExecuteReader throws.
                myCommand.Connection.Close();

                if (myReader != null)
                    myReader.Close();
            }
            return retTable;
        }

        #region buildDataTable function
        /// <summary>
        /// Turns each row of a reader schema table into one DataColumn with that row's ColumnName,
        /// DataType and IsUnique, in reader column order, so GetValues arrays line up with the
        /// columns; for a result with columns id and name it yields a two-column empty table.
        /// </summary>
        private static DataTable buildDataTable(DataTable schemaTable)
        {
            System.Collections.ArrayList myKeys = new System.Collections.ArrayList();
            DataTable myTableStruc = new DataTable();

            foreach (DataRow myDataRow in schemaTable.Rows)
            {
                DataColumn myNewDataColumn = new DataColumn();

                myNewDataColumn.ColumnName = myDataRow["ColumnName"].ToString();
                myNewDataColumn.DataType = (Type)myDataRow["DataType"];
                // Setting Unique adds a UniqueConstraint to the table, so duplicate values in such
                // a column make Rows.Add throw.
                myNewDataColumn.Unique = (bool)myDataRow["IsUnique"];


                // Read-only columns accept values when a row is added, but any later edit of those
                // values throws ReadOnlyException, so callers get a table they can only read.
                myNewDataColumn.ReadOnly = true;
                myTableStruc.Columns.Add(myNewDataColumn);
            }

            // The returned table has no rows, no primary key and no name.
            return myTableStruc;
        }
        #endregion
 
    }
}
