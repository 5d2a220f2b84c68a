using System.Data;
using System.Globalization;

namespace Storeroom
{
	/// <summary>
	/// Набор данных реестров цен поступления (022 fWeightPrise, fGoodsAvrPriceReport): the forms put
	/// the computed table tbGoods into it, and the adapter of dbo.CreateListGoodsReport fills
	/// listGoodsArrivedAvrPrise.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class StoreroomDataSet : DataSet
	{
		public StoreroomDataSet()
		{
			this.DataSetName = "StoreroomDataSet";
			this.Locale = new CultureInfo("ru-RU");
		}
	}

	/// <summary>
	/// The same data set for 010 fArrivedGoodsReport, whose adapter of dbo.CreateListArrivedGoodsReport
	/// also fills listGoodsArrived.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class GoodsArrivalDataSet : StoreroomDataSet
	{
	}
}
