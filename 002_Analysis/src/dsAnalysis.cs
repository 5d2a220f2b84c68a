using System;
using System.Data;
using System.Globalization;

namespace Analysis
{
	/// <summary>
	/// Набор данных анализа отклонений (DeviationReleaseForm, DeviationCalcForm): статьи анализа
	/// (AnalysisItems) и фактические калькуляции периода (FactCalcList). Both are filled row by row
	/// from readers; there is no adapter.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class dsAnalysis : DataSet
	{
		private AnalysisItemsDataTable tableAnalysisItems;
		private FactCalcListDataTable tableFactCalcList;

		public dsAnalysis()
		{
			this.DataSetName = "dsAnalysis";
			this.Locale = new CultureInfo("ru-RU");
			this.tableAnalysisItems = new AnalysisItemsDataTable();
			this.Tables.Add(this.tableAnalysisItems);
			this.tableFactCalcList = new FactCalcListDataTable();
			this.Tables.Add(this.tableFactCalcList);
		}

		public AnalysisItemsDataTable AnalysisItems
		{
			get { return this.tableAnalysisItems; }
		}

		public FactCalcListDataTable FactCalcList
		{
			get { return this.tableFactCalcList; }
		}

		/// <summary>
		/// The rows of the sheet: the summary rows the form adds itself (IdAnalysisItem 0), then
		/// the items of tbAnalysisItems. IdAnalysisItem is therefore not a key.
		/// </summary>
		public class AnalysisItemsDataTable : DataTable
		{
			internal AnalysisItemsDataTable() : base("AnalysisItems")
			{
				this.Columns.Add("IdAnalysisItem", typeof(int));
				this.Columns.Add("IdStat", typeof(int));
				this.Columns.Add("IdOkrugl", typeof(int));
				this.Columns.Add("IdFormPlan", typeof(int));
				this.Columns.Add("IdFormFact", typeof(int));
				this.Columns.Add("NameStatPlan", typeof(string));
			}

			public DataRow AddAnalysisItemsRow(int IdAnalysisItem, int IdStat, int IdOkrugl, int IdFormPlan, int IdFormFact, string NameStatPlan)
			{
				return this.Rows.Add(new object[] { IdAnalysisItem, IdStat, IdOkrugl, IdFormPlan, IdFormFact, NameStatPlan });
			}
		}

		/// <summary>
		/// One row per actual calculation of the period, with its planned calculation's OS/DS and
		/// the product it was made for.
		/// </summary>
		public class FactCalcListDataTable : DataTable
		{
			internal FactCalcListDataTable() : base("FactCalcList")
			{
				this.Columns.Add("IdRaschFactCalc", typeof(int));
				this.Columns.Add("IdRaschPlanCalc", typeof(int));
				this.Columns.Add("DateFactCalc", typeof(DateTime));
				this.Columns.Add("OSF", typeof(double));
				this.Columns.Add("DSF", typeof(double));
				this.Columns.Add("GP", typeof(double));
				this.Columns.Add("IdFactRec", typeof(int));
				this.Columns.Add("OS", typeof(double));
				this.Columns.Add("DS", typeof(double));
				this.Columns.Add("PNT", typeof(int));
				this.Columns.Add("NameT", typeof(string));
				this.Columns.Add("NameSort", typeof(string));
				this.Columns.Add("EdIz", typeof(string));
				this.Columns.Add("Fasov", typeof(decimal));
			}

			public DataRow AddFactCalcListRow(int IdRaschFactCalc, int IdRaschPlanCalc, DateTime DateFactCalc, double OSF, double DSF, double GP,
				int IdFactRec, double OS, double DS, int PNT, string NameT, string NameSort, string EdIz, decimal Fasov)
			{
				return this.Rows.Add(new object[] { IdRaschFactCalc, IdRaschPlanCalc, DateFactCalc, OSF, DSF, GP,
													  IdFactRec, OS, DS, PNT, NameT, NameSort, EdIz, Fasov });
			}
		}
	}
}
