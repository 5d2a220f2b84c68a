/*
 * Builds, in the ru-RU locale, a data set of five tables: tbGoods and tbGoodsTotals as nested
 * typed tables with their own row classes, and tbGroups, tbEnterprise and tbReportParam as plain
 * tables. The constructor creates each table once and adds it to Tables, and each read-only
 * property returns the same instance for the data set's lifetime. No keys, relations or
 * constraints are declared, so rows are linked only by matching values such as PNTASKEY or
 * CODE_GR, and duplicates or orphans are accepted.
 */
using System;
using System.Data;
using System.Globalization;

namespace WareHouse.Reports
{
	/// <summary>
	/// Набор данных складских отчетов: движение сырья по наименованиям (calcMovingRawMaterialByName,
	/// repMovingRawMaterialByName, crMovingRawMaterialByName) и оборотная ведомость
	/// (CalcAvrPriceTurnoverBalanceSheet, PrepareReport, crTurnoverBalanceSheet).
	/// tbGoods holds the goods of either report: the movement report fills CODE_GR…NAMET, the
	/// turnover sheet the columns from CODE_ASSORTMENT on.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class dsReportData : DataSet
	{
		private tbGoodsDataTable tabletbGoods;
		private tbGoodsTotalsDataTable tabletbGoodsTotals;
		private DataTable tabletbGroups;
		private DataTable tabletbEnterprise;
		private DataTable tabletbReportParam;

		public dsReportData()
		{
			this.DataSetName = "dsReportData";
			// Tables added afterwards without a locale of their own follow this one, so sorting
			// and case-insensitive comparisons in all five use Russian rules.
			this.Locale = new CultureInfo("ru-RU");
			this.tabletbGoods = new tbGoodsDataTable();
			this.Tables.Add(this.tabletbGoods);
			this.tabletbGoodsTotals = new tbGoodsTotalsDataTable();
			this.Tables.Add(this.tabletbGoodsTotals);

			this.tabletbGroups = new DataTable("tbGroups");
			// CODE_GR is int here, the same type as in tbGoods, so group codes compare equal
			// without conversion.
			this.tabletbGroups.Columns.Add("CODE_GR", typeof(int));
			this.tabletbGroups.Columns.Add("NAME_GR", typeof(string));
			this.Tables.Add(this.tabletbGroups);

			this.tabletbEnterprise = new DataTable("tbEnterprise");
			this.tabletbEnterprise.Columns.Add("ID_ENTERPRISE", typeof(int));
			this.tabletbEnterprise.Columns.Add("ENTERPRISE", typeof(string));
			this.Tables.Add(this.tabletbEnterprise);

			this.tabletbReportParam = new DataTable("tbReportParam");
			// Only the columns are defined here; nothing in this class limits how many parameter
			// rows are added.
			this.tabletbReportParam.Columns.Add("startDate", typeof(DateTime));
			this.tabletbReportParam.Columns.Add("endDate", typeof(DateTime));
			this.tabletbReportParam.Columns.Add("enterprise", typeof(string));
			this.tabletbReportParam.Columns.Add("wareHouse", typeof(string));
			this.Tables.Add(this.tabletbReportParam);
		}

		public tbGoodsDataTable tbGoods
		{
			get { return this.tabletbGoods; }
		}

		public tbGoodsTotalsDataTable tbGoodsTotals
		{
			get { return this.tabletbGoodsTotals; }
		}

		public DataTable tbGroups
		{
			get { return this.tabletbGroups; }
		}

		public DataTable tbEnterprise
		{
			get { return this.tabletbEnterprise; }
		}

		public DataTable tbReportParam
		{
			get { return this.tabletbReportParam; }
		}

		public class tbGoodsDataTable : DataTable
		{
			internal tbGoodsDataTable() : base("tbGoods")
			{
				this.Columns.Add("CODE_GR", typeof(int));
				// CODE_SUBGR and CODE_ASSORT are byte, so only values from 0 to 255 can be stored
				// in them.
				this.Columns.Add("CODE_SUBGR", typeof(byte));
				this.Columns.Add("CODE_ASSORT", typeof(byte));
				this.Columns.Add("PNTASKEY", typeof(int));
				this.Columns.Add("NAMET", typeof(string));
				this.Columns.Add("CODE_ASSORTMENT", typeof(short));
				this.Columns.Add("SORT", typeof(string));
				// The turnover sheet reads VLAJN and JIRN and the closing price without setting
				// them for every item, so they start at 0.
				this.Columns.Add("VLAJN", typeof(decimal)).DefaultValue = 0m;
				this.Columns.Add("JIRN", typeof(decimal)).DefaultValue = 0m;
				// Unlike VLAJN and JIRN, CENA has no default and stays DBNull until a price is
				// written.
				this.Columns.Add("CENA", typeof(decimal));
				this.Columns.Add("OSTATOK", typeof(decimal));
				this.Columns.Add("ARRIVED_AMOUNT", typeof(decimal));
				this.Columns.Add("ARRIVED_SUM", typeof(decimal));
				this.Columns.Add("LEFT_AMOUNT", typeof(decimal));
				this.Columns.Add("LEFT_SUM", typeof(decimal));
				this.Columns.Add("DATE", typeof(DateTime));
				this.Columns.Add("ARRIVED_LAST_DATE", typeof(DateTime));
				this.Columns.Add("ID_GR_OPER", typeof(int));
				this.Columns.Add("CENA_END", typeof(decimal)).DefaultValue = 0m;
				// A row added without a closing stock gets 0 here rather than DBNull.
				this.Columns.Add("OSTATOK_END", typeof(decimal)).DefaultValue = 0m;
				// Adds six decimal columns, COL2 through COL7; there is no COL1.
				for (int i = 2; i <= 7; i++)
					this.Columns.Add("COL" + i, typeof(decimal));
			}

			/// <summary>
			/// GetRowType and NewRowFromBuilder must name the same class so that NewRow and the
			/// rows created for this table can be cast to tbGoodsRow.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(tbGoodsRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new tbGoodsRow(builder);
			}
		}

		public class tbGoodsRow : DataRow
		{
			internal tbGoodsRow(DataRowBuilder rb) : base(rb)
			{
			}

			/// <summary>
			/// The getter casts directly, so reading it while the column still holds DBNull throws
			/// InvalidCastException.
			/// </summary>
			public int PNTASKEY
			{
				get { return (int)this["PNTASKEY"]; }
				set { this["PNTASKEY"] = value; }
			}
		}

		public class tbGoodsTotalsDataTable : DataTable
		{
			internal tbGoodsTotalsDataTable() : base("tbGoodsTotals")
			{
				// PNTASKEY carries the same values as tbGoods.PNTASKEY, but nothing enforces the
				// match.
				this.Columns.Add("PNTASKEY", typeof(int));
				this.Columns.Add("NUM_DOC", typeof(int));
				this.Columns.Add("DATE_DOC", typeof(DateTime));
				this.Columns.Add("TYPE_DOC", typeof(int));
				this.Columns.Add("ID_ENTERPRISE", typeof(int));
				this.Columns.Add("GOODS_AMOUNT", typeof(decimal));
				this.Columns.Add("GOODS_SUM", typeof(decimal));
			}

			protected override Type GetRowType()
			{
				return typeof(tbGoodsTotalsRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new tbGoodsTotalsRow(builder);
			}
		}

		public class tbGoodsTotalsRow : DataRow
		{
			/// <summary>
			/// This row type has no typed accessors, so callers read its columns by name.
			/// </summary>
			internal tbGoodsTotalsRow(DataRowBuilder rb) : base(rb)
			{
			}
		}
	}
}
