using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using IXTEREN.WareHouse.Common;

namespace Document
{
	/// <summary>
	/// Заполнение списков форм печати накладных: МОЛ склада, серии накладных, получатели и цели
	/// приобретения. Each list is bound as _data items (Value, Name); an empty result leaves the
	/// combo as it was, so the forms' selection handlers never see a null item.
	/// </summary>
	public class getDB_Data
	{
		/// <summary>
		/// Материально ответственные лица склада (Value = табельный номер).
		/// </summary>
		public static void getMOL(string conStr, ComboBox cb, int warehouseId)
		{
			SqlCommand cmd = new SqlCommand("SELECT TabN, fio FROM MainDataBase.dbo.tbMol WHERE IdPredpr = @IdPredpr ORDER BY fio");
			cmd.Parameters.Add("@IdPredpr", SqlDbType.Int).Value = warehouseId;
			fillCombo(cmd, conStr + "MainDataBase", cb);
		}

		/// <summary>
		/// Серии выданных накладных (Value = порядковый номер в списке).
		/// </summary>
		public static void getInvoiceSeries(string conStr, ComboBox cb)
		{
			SqlCommand cmd = new SqlCommand("SELECT DISTINCT SERIES FROM Technolog.dbo.tbInvoiceIssue WHERE SERIES <> '' ORDER BY SERIES");
			fillCombo(cmd, conStr + "Technolog", cb);
		}

		/// <summary>
		/// Получатели (Value = ID_RECIPIENT).
		/// </summary>
		public static void getRecipients(string conStr, ComboBox cb)
		{
			SqlCommand cmd = new SqlCommand("SELECT ID_RECIPIENT, RECIPIENT FROM Technolog.dbo.tbRecipient ORDER BY RECIPIENT");
			fillCombo(cmd, conStr + "Technolog", cb);
		}

		/// <summary>
		/// Цели приобретения (Value = ID_GOAL).
		/// </summary>
		public static void getGoals(string conStr, ComboBox cb)
		{
			SqlCommand cmd = new SqlCommand("SELECT ID_GOAL, GOAL FROM Technolog.dbo.tbGoals ORDER BY GOAL");
			fillCombo(cmd, conStr + "Technolog", cb);
		}

		/// <summary>
		/// A query of one column gives the text; its row number is the value.
		/// </summary>
		private static void fillCombo(SqlCommand cmd, string conStr, ComboBox cb)
		{
			ArrayList alr = new ArrayList();
			cmd.Connection = new SqlConnection(conStr);
			try
			{
				cmd.Connection.Open();
				SqlDataReader rdr = cmd.ExecuteReader();
				while (rdr.Read())
				{
					if (rdr.FieldCount > 1)
						alr.Add(new _data(Convert.ToInt32(rdr[0]), rdr[1].ToString().TrimEnd()));
					else
						alr.Add(new _data(alr.Count + 1, rdr[0].ToString().TrimEnd()));
				}
				rdr.Close();
			}
			finally
			{
				cmd.Connection.Close();
			}

			if (alr.Count > 0)
			{
				cb.DataSource = alr;
				cb.DisplayMember = "Name";
				cb.ValueMember = "Value";
			}
		}
	}
}
