using System;
using System.Data;
using System.Globalization;

namespace IXTEREN.WareHouse.Handbook
{
	/// <summary>
	/// Набор данных справочника смен (ShiftsForm): таблица tbShifts.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class ds : DataSet
	{
		public ds()
		{
			this.DataSetName = "ds";
			this.Locale = new CultureInfo("ru-RU");

			DataTable tbShifts = new DataTable("tbShifts");
			// The code of a shift is shown but never typed: a new row takes the next code after
			// the largest one loaded, and insShift stores it as given.
			DataColumn columnId_Shift = new DataColumn("Id_Shift", typeof(int));
			columnId_Shift.AutoIncrement = true;
			columnId_Shift.AutoIncrementSeed = 1;
			columnId_Shift.AutoIncrementStep = 1;
			tbShifts.Columns.Add(columnId_Shift);
			DataColumn columnName_Shift = new DataColumn("Name_Shift", typeof(string));
			columnName_Shift.MaxLength = 50;
			tbShifts.Columns.Add(columnName_Shift);
			tbShifts.Columns.Add(new DataColumn("Start_Working_Time", typeof(DateTime)));
			this.Tables.Add(tbShifts);
		}
	}
}
