using System;
using System.Data;
using System.Globalization;

namespace Calculation
{
	/// <summary>
	/// Набор данных справочника статей фактической калькуляции (StatFact): таблица tbStatFact.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class dsStatFact : DataSet
	{
		private tbStatFactDataTable tabletbStatFact;

		public dsStatFact()
		{
			this.DataSetName = "dsStatFact";
			this.Locale = new CultureInfo("ru-RU");
			this.tabletbStatFact = new tbStatFactDataTable();
			this.Tables.Add(this.tabletbStatFact);
		}

		public tbStatFactDataTable tbStatFact
		{
			get { return this.tabletbStatFact; }
		}

		public class tbStatFactDataTable : DataTable
		{
			internal tbStatFactDataTable() : base("tbStatFact")
			{
				// A new row has a negative key until the insert reads the saved key back.
				DataColumn columnIdStatFact = new DataColumn("IdStatFact", typeof(int));
				columnIdStatFact.AutoIncrement = true;
				columnIdStatFact.AutoIncrementSeed = -1;
				columnIdStatFact.AutoIncrementStep = -1;
				columnIdStatFact.AllowDBNull = false;
				columnIdStatFact.Unique = true;
				this.Columns.Add(columnIdStatFact);
				DataColumn columnNameStatFact = new DataColumn("NameStatFact", typeof(string));
				columnNameStatFact.MaxLength = 50;
				this.Columns.Add(columnNameStatFact);
				this.PrimaryKey = new DataColumn[] { columnIdStatFact };
			}
		}
	}
}
