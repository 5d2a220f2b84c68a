using System;
using System.Data;
using System.Globalization;

namespace WareHouse.DataSets
{
	/// <summary>
	/// Набор данных остатков сырья на дату (020 _Remains, 001 Inventory; отчеты crRemains, crInventory):
	/// tbGoods — остатки со средневзвешенной ценой (CalcAvrPriseForReport.startCalc), tbGroups,
	/// tbSubGroup, tbAssortment — группы, подгруппы и виды для печати (заполняются по позиции).
	/// The inventory counts the stock: OstatokF the counted quantity, SumF its value at the average
	/// price, DeficitSurplus and Sum the surplus (+) or shortage (−) against the books (SumAc).
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class dsRemains : DataSet
	{
		private DataTable tabletbGoods;

		public dsRemains()
		{
			this.DataSetName = "dsRemains";
			this.Locale = new CultureInfo("ru-RU");

			this.tabletbGoods = new DataTable("tbGoods");
			this.tabletbGoods.Columns.Add("CODE_GR", typeof(short));
			this.tabletbGoods.Columns.Add("CODE_SUBGR", typeof(short));
			this.tabletbGoods.Columns.Add("CODE_ASSORTMENT", typeof(short));
			this.tabletbGoods.Columns.Add("PNT_AS_KEY", typeof(int));
			this.tabletbGoods.Columns.Add("NAME", typeof(string));
			this.tabletbGoods.Columns.Add("AMOUNT", typeof(decimal));
			this.tabletbGoods.Columns.Add("AVR_PRICE", typeof(decimal));
			this.tabletbGoods.Columns.Add("UNIT", typeof(string));
			this.tabletbGoods.Columns.Add("DATE", typeof(DateTime));
			this.tabletbGoods.Columns.Add("IS_IT_PACKAGE", typeof(int));
			this.tabletbGoods.Columns.Add("SumAc", typeof(decimal), "AMOUNT * AVR_PRICE");
			this.tabletbGoods.Columns.Add("OstatokF", typeof(decimal));
			this.tabletbGoods.Columns.Add("SumF", typeof(decimal));
			this.tabletbGoods.Columns.Add("DeficitSurplus", typeof(decimal));
			this.tabletbGoods.Columns.Add("Sum", typeof(decimal));
			this.Tables.Add(this.tabletbGoods);

			DataTable tbGroups = new DataTable("tbGroups");
			tbGroups.Columns.Add("CODE_GR", typeof(short));
			tbGroups.Columns.Add("NAME_GR", typeof(string));
			this.Tables.Add(tbGroups);

			DataTable tbSubGroup = new DataTable("tbSubGroup");
			tbSubGroup.Columns.Add("CODE_GR", typeof(short));
			tbSubGroup.Columns.Add("CODE_SUBGR", typeof(short));
			tbSubGroup.Columns.Add("NAME_SUBGR", typeof(string));
			this.Tables.Add(tbSubGroup);

			DataTable tbAssortment = new DataTable("tbAssortment");
			tbAssortment.Columns.Add("CODE_GR", typeof(short));
			tbAssortment.Columns.Add("CODE_SUBGR", typeof(short));
			tbAssortment.Columns.Add("CODE_ASSORTMENT", typeof(short));
			tbAssortment.Columns.Add("NAME_ASSORTMENT", typeof(string));
			this.Tables.Add(tbAssortment);
		}

		public DataTable tbGoods
		{
			get { return this.tabletbGoods; }
		}
	}
}
