using System;
using System.Data;
using System.Globalization;

namespace Pririrex.Document
{
	/// <summary>
	/// Набор данных печати накладных (frmPrintInvoiceArrival, frmBeforePrintingInvoice,
	/// frmBeforePrintingInvTr) и источник данных отчетов Reports.crInvoice*: отправитель,
	/// получатель, строки товара и итоги. The forms fill it row by row from the three result sets of
	/// dbo.InvoiceReport / dbo.InvoiceArrivalReport; the columns are texts as printed, except the
	/// purchase price and the running totals.
	/// </summary>
	[System.ComponentModel.DesignerCategory("code")]
	public class dsInvoice : DataSet
	{
		private tbInvoiceSenderDataTable tabletbInvoiceSender;
		private tbInvoiceRecipientDataTable tabletbInvoiceRecipient;
		private tbGoodsDataTable tabletbGoods;
		private tbAddedDataTable tabletbAdded;

		public dsInvoice()
		{
			this.DataSetName = "dsInvoice";
			this.Locale = new CultureInfo("ru-RU");
			this.tabletbInvoiceSender = new tbInvoiceSenderDataTable();
			this.Tables.Add(this.tabletbInvoiceSender);
			this.tabletbInvoiceRecipient = new tbInvoiceRecipientDataTable();
			this.Tables.Add(this.tabletbInvoiceRecipient);
			this.tabletbGoods = new tbGoodsDataTable();
			this.Tables.Add(this.tabletbGoods);
			this.tabletbAdded = new tbAddedDataTable();
			this.Tables.Add(this.tabletbAdded);
		}

		public tbInvoiceSenderDataTable tbInvoiceSender
		{
			get { return this.tabletbInvoiceSender; }
		}

		public tbInvoiceRecipientDataTable tbInvoiceRecipient
		{
			get { return this.tabletbInvoiceRecipient; }
		}

		public tbGoodsDataTable tbGoods
		{
			get { return this.tabletbGoods; }
		}

		public tbAddedDataTable tbAdded
		{
			get { return this.tabletbAdded; }
		}

		private static void AddStrings(DataTable table, params string[] names)
		{
			foreach (string name in names)
				table.Columns.Add(name, typeof(string));
		}

		/// <summary>
		/// Отправитель: реквизиты, грузоотправитель (F2), номер документа (F3), число строк (F1),
		/// и для товарно-транспортной накладной — автомобиль и водитель.
		/// </summary>
		public class tbInvoiceSenderDataTable : DataTable
		{
			internal tbInvoiceSenderDataTable() : base("tbInvoiceSender")
			{
				AddStrings(this, "F1", "F2", "F3", "LETTER_OF_ATTORNEY", "UNN", "KodOKPO", "Lic", "Rschet",
					"stockNamePredpr", "zipcode", "nametown", "StHoFl", "KodMFO", "dogovor", "bankNamepredpr",
					"goal", "unit", "recipient", "notes", "oper", "ownercar", "driver", "type_transport", "numbercar");
			}
		}

		/// <summary>
		/// Получатель: реквизиты, грузополучатель (zipcode), день, месяц и год документа (F1-F3).
		/// </summary>
		public class tbInvoiceRecipientDataTable : DataTable
		{
			internal tbInvoiceRecipientDataTable() : base("tbInvoiceRecipient")
			{
				AddStrings(this, "nametown", "unn", "KodOKPO", "Lic", "stockNamePredpr", "zipcode", "dogovor",
					"bankNamePredpr", "goal", "recipient", "series", "notes", "oper", "country", "unit", "F1", "F2", "F3");
			}
		}

		/// <summary>
		/// Строки товара: Res7 стоимость, Res8 сумма НДС, Res9 стоимость с НДС, Res11/Res12 суммы
		/// прописью.
		/// </summary>
		public class tbGoodsDataTable : DataTable
		{
			internal tbGoodsDataTable() : base("tbGoods")
			{
				AddStrings(this, "name_raw_material", "shortnameedizm", "kolf", "ceno", "vidup", "minup", "vat");
				this.Columns.Add("cenpriobr", typeof(decimal));
				AddStrings(this, "Res1", "Res4", "Res5", "Res6", "Res7", "Res8", "Res9", "Res11", "Res12");
			}
		}

		/// <summary>
		/// Итоги: Rez4 стоимость, Rez5 НДС, Rez6 всего с НДС; Amount, Rez1, Rez2 — прописью.
		/// </summary>
		public class tbAddedDataTable : DataTable
		{
			internal tbAddedDataTable() : base("tbAdded")
			{
				AddStrings(this, "Amount", "Rez1", "Rez2", "Rez3");
				this.Columns.Add("Rez4", typeof(decimal));
				this.Columns.Add("Rez5", typeof(decimal));
				this.Columns.Add("Rez6", typeof(decimal));
			}
		}
	}
}
