/*
 * SelectPeriod shows a modal SelectPeriodForm seeded with the caller's dates and passes the chosen
 * dates back only on OK. EnterpriseCard takes a connection string, reads the name, short name and
 * UNN of the enterprise _Common.IdPredpr from tbPredpr, and then may replace the name with one
 * from Calculation.xml.
 */
using System;

namespace IXTEREN.WareHouse.Common
{
	public class DialogBox
	{
		/// <summary>
		/// Returns true and overwrites both ref dates only when the dialog closes with OK; on any
		/// other result the caller's values stay as they were.
		/// </summary>
		public static bool SelectPeriod(ref DateTime dateBegin, ref DateTime dateEnd)
		{
			SelectPeriodForm frm = new SelectPeriodForm(dateBegin, dateEnd);
			frm.ShowDialog();
			if (frm.DialogResult==System.Windows.Forms.DialogResult.OK)
			{
				dateBegin = frm.DateBegin;
				dateEnd = frm.DateEnd;
				return true;
			}else 
				return false;
		}
	}

	public class EnterpriseCard
	{
		private int iEnterpriseID;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlCommand	cmd;
		private string sEnterpriseName;
		private string sEnterpriseNameShort;
		private string sUNN;

		public int		EnterpriseID		{ get{ return this.iEnterpriseID;}}
		public string	EnterpriseName		{ get{ return this.sEnterpriseName;}}
		public string	EnterpriseNameShort	{ get{ return this.sEnterpriseNameShort;}}
		public string	UNN					{ get{ return this.sUNN;}}

		/// <summary>
		/// If the connection can't be opened or no row matches, EnterpriseID stays 0 and the three
		/// strings stay null.
		/// </summary>
		public EnterpriseCard(string CS)
		{
			bool b;

			XMLini x = new XMLini("Calculation.xml");
			Connection = new System.Data.SqlClient.SqlConnection(CS);
			
			this.cmd = new System.Data.SqlClient.SqlCommand("SELECT NamePredpr, NamePredprShort, UNN FROM MainDatabase.dbo.tbPredpr " +
				"WHERE IdPredpr = "+_Common.IdPredpr.ToString(), this.Connection);

			System.Data.SqlClient.SqlDataReader dr;

			if(_support.CheckAndOpenConnection(this.Connection)) 
			{
				// Closing the reader closes the connection too, also when reading throws.
				dr = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
				try
				{
					if(dr.Read()) 
					{
						this.iEnterpriseID			= _Common.IdPredpr;
						this.sEnterpriseName		= dr["NamePredpr"].ToString();
						this.sEnterpriseNameShort	= dr["NamePredprShort"].ToString();
						this.sUNN					= dr["UNN"].ToString();
					}
				}
				finally
				{
					dr.Close();
				}
			}

			// A missing setting leaves b false, so the database name is kept; when the flag is
			// true, the name comes from section "ID_" plus _Common.IdEnterprise and becomes empty
			// if that field is absent.
			x.ReadBoolean("Settings", "ManualNamePredpr", out b);
			if (b)
				this.sEnterpriseName = x.ReadString("ID_"+_Common.IdEnterprise.ToString(), "NamePredpr", "");
		}
	}
}
