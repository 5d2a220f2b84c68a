/*
 * Builds SqlDataAdapter objects whose commands call stored procedures on a connection the caller
 * passes in: one adapter for fact records and one for calculation plan lines. Each method creates
 * the commands, binds their parameters to DataRow columns where a source column is named, and
 * returns the adapter. The caller sets the select parameters before Fill, and sets any parameter
 * without a source column before Update.
 */
using System;
using System.Data.SqlClient;

namespace IXTEREN.WareHouse.Common
{
	/// <summary>
	/// Summary description for calculationDatabase.
	/// </summary>
	public class calculationDatabase
	{
		public static SqlDataAdapter createDA_FactRec(SqlConnection con)
		{
			SqlDataAdapter da = new SqlDataAdapter();
			SqlCommand scomm = new SqlCommand();
			scomm.CommandText = "dbo.selFactRec";
			scomm.CommandType = System.Data.CommandType.StoredProcedure;
			scomm.Connection =con;
			// The select parameters have an empty source column, so they are not filled from rows;
			// the caller assigns their values before calling Fill.
			scomm.Parameters.Add(new SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, ""));
			scomm.Parameters.Add(new SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4, ""));
			scomm.Parameters.Add(new SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, ""));
			scomm.Parameters.Add(new SqlParameter("@Date", System.Data.SqlDbType.DateTime, 8, ""));
			da.SelectCommand = scomm;

			SqlCommand comm = new SqlCommand();
			comm.CommandText = "dbo.delFactRec";
			comm.CommandType = System.Data.CommandType.StoredProcedure;
			comm.Connection = con;
			// The delete identifies the row by its IdFactStr column.
			comm.Parameters.Add(new SqlParameter("@Original_IdFactStr", System.Data.SqlDbType.Int, 4, "IdFactStr"));
			da.DeleteCommand = comm;

			SqlCommand addComm = new SqlCommand();
			addComm.CommandText = "dbo.insFactRec";
			addComm.CommandType = System.Data.CommandType.StoredProcedure;
			addComm.Connection = con;
			addComm.Parameters.Add(new SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec"));
			addComm.Parameters.Add(new SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "Pnt"));
			addComm.Parameters.Add(new SqlParameter("@Rash", System.Data.SqlDbType.Float, 4, "Rash"));
			addComm.Parameters.Add(new SqlParameter("@Data", System.Data.SqlDbType.Float, 1, "Data"));
			addComm.Parameters.Add(new SqlParameter("@IdPriznSyria", System.Data.SqlDbType.Int, 4, "IdPriznSyria"));
			addComm.Parameters.Add(new SqlParameter("@PriznakCalcWater", System.Data.SqlDbType.Int, 4, "PriznakCalcWater"));
			addComm.Parameters.Add(new SqlParameter("@ElemRecipe", System.Data.SqlDbType.Int, 4, "ElemRecipe"));
			// These three parameters have no source column, so every inserted row sends whatever
			// values the caller last set on InsertCommand, which means the same three values for a
			// whole batch.
			addComm.Parameters.Add(new SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4));
			addComm.Parameters.Add(new SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
			addComm.Parameters.Add(new SqlParameter("@Date", System.Data.SqlDbType.DateTime, 4));
			da.InsertCommand = addComm;

			SqlCommand updComm = new SqlCommand();
			updComm.CommandText = "dbo.updFactRec";
			updComm.CommandType = System.Data.CommandType.StoredProcedure;
			updComm.Connection = con;
			updComm.Parameters.Add(new SqlParameter("@IdFactStr", System.Data.SqlDbType.Int, 4, "IdFactStr"));
			updComm.Parameters.Add(new SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec"));
			// Bound to the Original row version, so the row is located by the key it had when
			// loaded even if IdFactStr was edited; @IdFactStr carries the current value.
			updComm.Parameters.Add(new SqlParameter("@Original_IdFactStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, (Byte)(0), (Byte)(0), "IdFactStr", System.Data.DataRowVersion.Original, null));
			updComm.Parameters.Add(new SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
			updComm.Parameters.Add(new SqlParameter("@Rash", System.Data.SqlDbType.Float, 4, "Rash"));
			updComm.Parameters.Add(new SqlParameter("@Data", System.Data.SqlDbType.Float, 1, "Data"));
			updComm.Parameters.Add(new SqlParameter("@IdPriznSyria", System.Data.SqlDbType.Int, 4, "IdPriznSyria"));
			updComm.Parameters.Add(new SqlParameter("@PriznakCalcWater", System.Data.SqlDbType.Int, 4, "PriznakCalcWater"));
			updComm.Parameters.Add(new SqlParameter("@ElemRecipe", System.Data.SqlDbType.Int, 4, "ElemRecipe"));
			// As with the insert, the caller must set these three values on UpdateCommand before
			// calling Update.
			updComm.Parameters.Add(new SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int, 4));
			updComm.Parameters.Add(new SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4));
			updComm.Parameters.Add(new SqlParameter("@Date", System.Data.SqlDbType.DateTime, 4));
			da.UpdateCommand = updComm;
			return da;
		}

		/// <summary>
		/// Returns an adapter with only select and update commands, so Update can save edits to
		/// loaded rows, while added or deleted rows need commands this adapter does not have.
		/// </summary>
		public static SqlDataAdapter createDA_stringCalcPlan(SqlConnection con)
		{
			SqlDataAdapter da = new SqlDataAdapter();
			SqlCommand scomm = new SqlCommand();
			scomm.CommandText = "dbo.selStringCalcPlan";
			scomm.CommandType = System.Data.CommandType.StoredProcedure;
			scomm.Connection = con;
			scomm.Parameters.Add(new SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, ""));
			scomm.Parameters.Add(new SqlParameter("@KodSkl", System.Data.SqlDbType.Int, 4, ""));
			da.SelectCommand = scomm;



			SqlCommand updComm = new SqlCommand();
			updComm.CommandText = "dbo.updStringCalcPlan";
			updComm.CommandType = System.Data.CommandType.StoredProcedure;
			updComm.Connection = con;
			// No row version is given, so this parameter takes the row's current IdFactStr value.
			updComm.Parameters.Add(new SqlParameter("@Original_IdFactStr", System.Data.SqlDbType.Int, 4, "IdFactStr"));
			updComm.Parameters.Add(new SqlParameter("@PriznakCalcWater", System.Data.SqlDbType.Bit, 1, "PriznakCalcWater"));
			updComm.Parameters.Add(new SqlParameter("@Price", System.Data.SqlDbType.Float, 4, "Price"));
			da.UpdateCommand = updComm;
			return da;
		}
	}
}
