/*
 * Collects the raw materials that getRawMaterialByName returns for a period and warehouse, and
 * then each item's documents for that period, into the given typed dataset; all of this runs from
 * the constructor. getRawMaterial fills tbGoods and builds a comma-separated list of group codes.
 * getRawMaterialTotals then runs one reused command per item, adds each document to tbGoodsTotals
 * and gathers the enterprise ids it meets. When saving is on, it also writes running arrival and
 * outgoing totals after every document. The results are read afterwards through dsR,
 * HashEnterprises and GroupCodes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using WareHouse.Reports;
using IXTEREN.WareHouse.Settings;
using IXTEREN.WareHouse.Common;

namespace WareHouse.CalcAvrPrice
{
	/// <summary>
	/// Процедура подсчета движения сырья по типу
	/// </summary>
	public class calcMovingRawMaterialByName
	{
		private int warehouseId;

		/// <summary>
		/// Keys are the distinct enterprise ids met in the documents; every value is an empty
		/// string.
		/// </summary>
		private Hashtable hashEnterprises;
		/// <summary>
		/// Comma-separated group codes, one for each run of equal codes in reader order.
		/// </summary>
		private string codegr;
        private bool saveCalculation;
        private getSettings globalSettings;
        private DateTime startDate;
        private DateTime endDate;
        private dsReportData dsR;

        public calcMovingRawMaterialByName(DateTime startDate, DateTime endDate, bool saveCalculation, int warehouseId, dsReportData dsR)
        {
            this.globalSettings = getSettings.GetInstance();
            this.startDate = startDate;
            this.endDate = endDate;
            this.saveCalculation = saveCalculation;
            this.warehouseId = warehouseId;
            this.dsR = dsR;
            // All queries run here. Each construction clears and refills the dataset tables it
            // uses.
            this.bCreate();
        }

        public Hashtable HashEnterprises
        {
            get { return hashEnterprises; }
        }

        public string GroupCodes
        {
            get { return codegr; }
        }

        private void bCreate()
        {
            // Order matters: the totals step iterates the tbGoods rows that the first step writes.
            this.getRawMaterial(this.startDate, this.endDate);
            this.calcMovingRawMaterialByName_1(this.startDate, this.endDate);
        }
        /// <summary>
        /// Процедура подсчета движения сырья с помощью хранимок
        /// </summary>
        /// <param name="startD"></param>
        /// <param name="endD"></param>
        private void calcMovingRawMaterialByName_1(DateTime startD, DateTime endD)
        {
            // Works from the startDate and endDate fields, which bCreate also passes in as the
            // arguments.
            this.getRawMaterialTotals();
        }
        /// <summary>
        /// Выбирает все приходы сырья за период и записывает в табл. GoodRow
        /// </summary>
        /// <param name="startD">Начальная дата</param>
        /// <param name="endD">конечная дата</param>
        private void getRawMaterial(DateTime startD, DateTime endD)
        {
            // tbGoods is emptied first, so rows left by an earlier run on the same dataset are
            // dropped.
            dsReportData.tbGoodsDataTable tbGoods = this.dsR.tbGoods;
            tbGoods.Rows.Clear();
            dsReportData.tbGoodsRow rowGood;
            SqlDataReader sqlReader = dataBaseConnect.getRawMaterialByName(this.globalSettings.SqlConTechnolog, startD, endD, warehouseId);
            try
            {
                int icode_gr = sqlReader.GetOrdinal("code_gr");
                int icode_subgr = sqlReader.GetOrdinal("code_subgr");
                int icode_assort = sqlReader.GetOrdinal("code_assort");
                int ipnt_as_key = sqlReader.GetOrdinal("pnt_as_key");
                int iname = sqlReader.GetOrdinal("namet");
                System.Text.StringBuilder codeGr = new System.Text.StringBuilder();
                // Starting at -1 keeps a leading comma off the first code.
                Int32 lastGroupCode = -1;
                while (sqlReader.Read())
                {
                    rowGood = (dsReportData.tbGoodsRow)tbGoods.NewRow();
                    rowGood["CODE_GR"] = sqlReader.GetByte(icode_gr);
                    rowGood["CODE_SUBGR"] = sqlReader.GetByte(icode_subgr);
                    rowGood["CODE_ASSORT"] = sqlReader.GetByte(icode_assort);
                    rowGood["PNTASKEY"] = sqlReader.GetInt32(ipnt_as_key);
                    rowGood["namet"] = sqlReader.GetString(iname);
                    tbGoods.Rows.Add(rowGood);
                    // A code is appended only when it differs from the previous row's. Groups 3,
                    // 3, 5 give "3,5", while 3, 5, 3 give "3,5,3".
                    if ((int)rowGood["CODE_GR"] != lastGroupCode)
                    {
                        if (lastGroupCode != -1)
                            codeGr.Append(",");
                        lastGroupCode = (int)rowGood["CODE_GR"];
                        codeGr.Append(lastGroupCode);
                    }
                }
                this.codegr = codeGr.ToString();
            }
            finally
            {
                sqlReader.Close();
            }

        }
        /// <summary>
        /// Процедура расчета движений на основании выбранных приходов за период
        /// </summary>
        private void getRawMaterialTotals()
        {
            SqlDataReader sqlReader = null;

            // One command is reused for every item. Dates and warehouse are set once here, and
            // only @PNT_AS_KEY changes per item.
            SqlCommand sqlCmd = dataBaseConnect.calcRawMaterialByName(this.globalSettings.SqlConTechnolog);
            sqlCmd.Parameters["@START_DATE"].Value = this.startDate;
            sqlCmd.Parameters["@END_DATE"].Value = this.endDate;
            sqlCmd.Parameters["@CODE_WAREHOUSE"].Value = this.warehouseId; 
            // Both outputs are reset, so they hold only this run's documents.
            this.hashEnterprises = new Hashtable();
            this.dsR.tbGoodsTotals.Rows.Clear();
            dsReportData.tbGoodsTotalsRow rowTotals;
            Int32 idPntAsKey;
            Int32 iNumDoc;
            Int32 iDateDoc;
            Int32 iIdPrePr;
            Int32 iVidDoc;
            Int32 iGoodsAmount;
            Int32 iGoodsSum;
            Decimal rowArrived_Amount;
            Decimal rowArrived_Sum;
            Decimal rowLeft_Amount;
            Decimal rowLeft_Sum;
            foreach (dsReportData.tbGoodsRow goodsRow in this.dsR.tbGoods.Rows)
            {
                idPntAsKey = goodsRow.PNTASKEY;
                sqlCmd.Parameters["@PNT_AS_KEY"].Value = idPntAsKey;
                try
                {
                    // The connection is opened here and closed in finally for each item. A
                    // database error for one item is shown, and the loop moves on to the next
                    // item.
                    sqlCmd.Connection.Open();
                    sqlReader = sqlCmd.ExecuteReader();
                    iNumDoc = sqlReader.GetOrdinal("numdoc");
                    iDateDoc = sqlReader.GetOrdinal("datedoc");
                    iIdPrePr = sqlReader.GetOrdinal("idpredpr");
                    iVidDoc = sqlReader.GetOrdinal("viddoc");
                    iGoodsAmount = sqlReader.GetOrdinal("GOODS_AMOUNT");
                    iGoodsSum = sqlReader.GetOrdinal("GOODS_SUM");
                    if (sqlReader.HasRows)
                    {
                        // The running totals restart for each item and accumulate over its
                        // documents in reader order.
                        rowArrived_Amount = 0;
                        rowArrived_Sum = 0;
                        rowLeft_Amount = 0;
                        rowLeft_Sum = 0;
                        while(sqlReader.Read())
                        {
                            rowTotals = (dsReportData.tbGoodsTotalsRow)
                                this.dsR.tbGoodsTotals.NewRow();
                            rowTotals["PNTASKEY"] = idPntAsKey;
                            rowTotals["NUM_DOC"] = sqlReader.GetInt32(iNumDoc);
                            rowTotals["DATE_DOC"] = sqlReader.GetDateTime(iDateDoc);
                            rowTotals["TYPE_DOC"] = sqlReader.GetByte(iVidDoc);
                            rowTotals["ID_ENTERPRISE"] = sqlReader.GetInt16(iIdPrePr);
                            rowTotals["GOODS_AMOUNT"] = sqlReader.GetDecimal(iGoodsAmount);
                            rowTotals["GOODS_SUM"] = sqlReader.GetDecimal(iGoodsSum);

                            this.dsR.tbGoodsTotals.Rows.Add(rowTotals);

                            // Boxed ids compare by value, so each enterprise is added once.
                            if (!this.hashEnterprises.ContainsKey(rowTotals["ID_ENTERPRISE"]))
                                this.hashEnterprises.Add(rowTotals["ID_ENTERPRISE"], "");

                            if (this.saveCalculation)
                            {
                                // TYPE_DOC 1 counts as an arrival, and every other type counts as
                                // outgoing.
                                if ((int)rowTotals["TYPE_DOC"] == 1)
                                {
                                    rowArrived_Amount += (decimal)rowTotals["GOODS_AMOUNT"];
                                    rowArrived_Sum += (decimal)rowTotals["GOODS_SUM"];
                                }
                                else
                                {
                                    rowLeft_Amount += (decimal)rowTotals["GOODS_AMOUNT"];
                                    rowLeft_Sum += (decimal)rowTotals["GOODS_SUM"];
                                }
                                // Totals are written after every document, not once per item, with
                                // that document's date. An arrival of 5 for 50 followed by an
                                // outgoing 2 for 20 gives two writes: (5, 50, 0, 0) and then (5,
                                // 50, 2, 20).
                                this.writeResultIntoDB(rowArrived_Amount, rowArrived_Sum, rowLeft_Amount, rowLeft_Sum,
                                    (DateTime)rowTotals["DATE_DOC"], idPntAsKey);
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    System.Windows.Forms.MessageBox.Show("Проблема с базой. Обратитесь к вашему администратору. " + e.Message);
                }
                finally
                {
                    sqlCmd.Connection.Close();
                }
            }
        }

        private bool writeResultIntoDB(decimal arrived_amount, decimal arrived_sum, 
            decimal left_amount, decimal left_sum, DateTime endDate, int pnt_as_key)
        {
            // Adds this instance's warehouse and the configured connection string to the running
            // totals. endDate here is the document's date, not the period end.
            return dataBaseConnect.writeTotalsMovingRawMaterialByName(arrived_amount, arrived_sum, 
                left_amount, left_sum, pnt_as_key, endDate, this.warehouseId, this.globalSettings.ConStr);
        }
    }
}
