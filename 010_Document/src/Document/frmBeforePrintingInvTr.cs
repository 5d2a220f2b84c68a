/*
 * Gathers the note's details in the form, and on OK saves them through dbo.saveInvoice, fills a
 * fresh dsInvoice from the three result sets of dbo.InvoiceReport, and opens the chosen Crystal
 * report in a ReportForm dialog. The combo boxes are filled from the database on Load, before OK
 * can be pressed. The document row and the calculation settings given to the constructor are kept
 * for the form's life and read by both the save and the report build. dsInv is shared by the build
 * and printInvoice, so the build must run first; each OK replaces it with a new set.
 */
namespace Document
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.SqlClient;
	using CrystalDecisions.CrystalReports.Engine;
	using IXTEREN.WareHouse.Common;
	using IXTEREN.WareHouse.Settings;

	/// <summary>
	/// Form shown before printing a goods-and-transport delivery note (товарно-транспортная
	/// накладная) of a disposal document. It saves the entered details with the transport (invoice
	/// type 1), builds a dsInvoice from dbo.InvoiceReport with the line amounts and VAT by the
	/// calculation settings and shows the goods section (crInvoiceTransport) or the heading
	/// (crInvoiceTrHeading).
	/// </summary>
	public class frmBeforePrintingInvTr : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label	lbGoalOfPurchasing;
		private System.Windows.Forms.Label	lbMOL;
		private System.Windows.Forms.Label	lbRecipient;
		private System.Windows.Forms.Label	lbNumDoc;
		private System.Windows.Forms.Label	lbDate;
		private System.Windows.Forms.Label	lbSeries;
		private System.Windows.Forms.Label	lbNotes;
		private System.Windows.Forms.Label	lbOwnerCar;
		private System.Windows.Forms.Label	lbDriver;
		private System.Windows.Forms.Label	lbTypeTransport;
		private System.Windows.Forms.Label	lbNumberCar;
		private System.Windows.Forms.GroupBox	gbTransport;
		private System.Windows.Forms.GroupBox	gbPart;
		private System.Windows.Forms.RadioButton	rbGoods;
		private System.Windows.Forms.RadioButton	rbHeading;
		private System.Windows.Forms.ComboBox	cbGoalOfPurchasing;
		private System.Windows.Forms.ComboBox	cbMOL;
		private System.Windows.Forms.DateTimePicker	dtDate;
		private System.Windows.Forms.ComboBox	cbSeries;
		private System.Windows.Forms.ComboBox	cbRecipient;
		private System.Windows.Forms.TextBox	tbNumDoc;
		private System.Windows.Forms.TextBox	tbNotes;
		private System.Windows.Forms.TextBox	tbOwnerCar;
		private System.Windows.Forms.TextBox	tbDriver;
		private System.Windows.Forms.TextBox	tbTypeTransport;
		private System.Windows.Forms.TextBox	tbNumberCar;
		private System.Windows.Forms.Button	btOK;
		private System.Windows.Forms.Button	btCancel;
		/// <summary>
		/// Connection string prefix; both stored procedures connect with "Technolog" appended to
		/// it.
		/// </summary>
		private string			conStr;
		/// <summary>
		/// Document row from the caller; its IdDoc, KodSkl, IdPredpr, NumDoc and DateDoc are read
		/// when saving and when building the report.
		/// </summary>
		private System.Data.DataRow	dr;
		/// <summary>
		/// Calculation settings; only the rateTax1 and rateTax2 keys are read, in
		/// getRawMaterialDataReport.
		/// </summary>
		private Hashtable		ht;
		private getSettings		globalSettings;
		/// <summary>
		/// Report data filled by createInvoiceReportData and handed to the report by printInvoice;
		/// a new set is made on every OK.
		/// </summary>
		private Pririrex.Document.dsInvoice	dsInv;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// dr is the document row (IdDoc, KodSkl, IdPredpr, NumDoc, DateDoc); calcSettings are the
		/// calculation settings of the production type (the VAT rates by fixed price rateTax1 and
		/// rateTax2).
		/// </summary>
		public frmBeforePrintingInvTr(string conStr, DataRow dr, Hashtable calcSettings)
		{
			// Shared settings instance; it supplies the warehouse for the MOL list and the
			// enterprise id and name used in the sender line.
			globalSettings = getSettings.GetInstance();
			this.conStr = conStr;
			this.dr = dr;
			this.ht = calcSettings;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set after InitializeComponent because the picker exists only once that has run; the
			// time part is dropped so only the date is shown and saved.
			dtDate.Value = DateTime.Now.Date;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released here; the finalizer path passes false and skips
			// them.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbGoalOfPurchasing = new System.Windows.Forms.Label();
			this.lbMOL = new System.Windows.Forms.Label();
			this.lbRecipient = new System.Windows.Forms.Label();
			this.lbNumDoc = new System.Windows.Forms.Label();
			this.lbDate = new System.Windows.Forms.Label();
			this.lbSeries = new System.Windows.Forms.Label();
			this.lbNotes = new System.Windows.Forms.Label();
			this.lbOwnerCar = new System.Windows.Forms.Label();
			this.lbDriver = new System.Windows.Forms.Label();
			this.lbTypeTransport = new System.Windows.Forms.Label();
			this.lbNumberCar = new System.Windows.Forms.Label();
			this.gbTransport = new System.Windows.Forms.GroupBox();
			this.gbPart = new System.Windows.Forms.GroupBox();
			this.rbGoods = new System.Windows.Forms.RadioButton();
			this.rbHeading = new System.Windows.Forms.RadioButton();
			this.cbGoalOfPurchasing = new System.Windows.Forms.ComboBox();
			this.cbMOL = new System.Windows.Forms.ComboBox();
			this.dtDate = new System.Windows.Forms.DateTimePicker();
			this.cbRecipient = new System.Windows.Forms.ComboBox();
			this.cbSeries = new System.Windows.Forms.ComboBox();
			this.tbNumDoc = new System.Windows.Forms.TextBox();
			this.tbNotes = new System.Windows.Forms.TextBox();
			this.tbOwnerCar = new System.Windows.Forms.TextBox();
			this.tbDriver = new System.Windows.Forms.TextBox();
			this.tbTypeTransport = new System.Windows.Forms.TextBox();
			this.tbNumberCar = new System.Windows.Forms.TextBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.gbTransport.SuspendLayout();
			this.gbPart.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbGoalOfPurchasing
			// 
			this.lbGoalOfPurchasing.Location = new System.Drawing.Point(8, 16);
			this.lbGoalOfPurchasing.Name = "lbGoalOfPurchasing";
			this.lbGoalOfPurchasing.Size = new System.Drawing.Size(112, 16);
			this.lbGoalOfPurchasing.TabIndex = 0;
			this.lbGoalOfPurchasing.Text = "Цель приобретения";
			// 
			// lbMOL
			// 
			this.lbMOL.Location = new System.Drawing.Point(8, 40);
			this.lbMOL.Name = "lbMOL";
			this.lbMOL.Size = new System.Drawing.Size(100, 16);
			this.lbMOL.TabIndex = 1;
			this.lbMOL.Text = "МОЛ";
			// 
			// lbRecipient
			// 
			this.lbRecipient.Location = new System.Drawing.Point(8, 72);
			this.lbRecipient.Name = "lbRecipient";
			this.lbRecipient.Size = new System.Drawing.Size(100, 16);
			this.lbRecipient.TabIndex = 2;
			this.lbRecipient.Text = "Получатель";
			// 
			// lbNumDoc
			// 
			this.lbNumDoc.Location = new System.Drawing.Point(8, 96);
			this.lbNumDoc.Name = "lbNumDoc";
			this.lbNumDoc.Size = new System.Drawing.Size(120, 16);
			this.lbNumDoc.TabIndex = 3;
			this.lbNumDoc.Text = "Номер доверенности";
			// 
			// lbDate
			// 
			this.lbDate.Location = new System.Drawing.Point(264, 16);
			this.lbDate.Name = "lbDate";
			this.lbDate.Size = new System.Drawing.Size(32, 16);
			this.lbDate.TabIndex = 4;
			this.lbDate.Text = "Дата";
			// 
			// lbSeries
			// 
			this.lbSeries.Location = new System.Drawing.Point(8, 120);
			this.lbSeries.Name = "lbSeries";
			this.lbSeries.Size = new System.Drawing.Size(40, 16);
			this.lbSeries.TabIndex = 5;
			this.lbSeries.Text = "Серия";
			// 
			// lbNotes
			// 
			this.lbNotes.Location = new System.Drawing.Point(8, 152);
			this.lbNotes.Name = "lbNotes";
			this.lbNotes.Size = new System.Drawing.Size(72, 16);
			this.lbNotes.TabIndex = 6;
			this.lbNotes.Text = "Примечание";
			// 
			// cbGoalOfPurchasing
			// 
			this.cbGoalOfPurchasing.Location = new System.Drawing.Point(128, 8);
			this.cbGoalOfPurchasing.Name = "cbGoalOfPurchasing";
			this.cbGoalOfPurchasing.Size = new System.Drawing.Size(121, 21);
			this.cbGoalOfPurchasing.TabIndex = 7;
			// 
			// cbMOL
			// 
			this.cbMOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMOL.Location = new System.Drawing.Point(128, 40);
			this.cbMOL.Name = "cbMOL";
			this.cbMOL.Size = new System.Drawing.Size(121, 21);
			this.cbMOL.TabIndex = 8;
			// 
			// dtDate
			// 
			this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDate.Location = new System.Drawing.Point(312, 8);
			this.dtDate.Name = "dtDate";
			this.dtDate.Size = new System.Drawing.Size(104, 20);
			this.dtDate.TabIndex = 9;
			// 
			// cbRecipient
			// 
			this.cbRecipient.Location = new System.Drawing.Point(128, 64);
			this.cbRecipient.Name = "cbRecipient";
			this.cbRecipient.Size = new System.Drawing.Size(120, 21);
			this.cbRecipient.TabIndex = 10;
			// 
			// tbNumDoc
			// 
			this.tbNumDoc.Location = new System.Drawing.Point(128, 88);
			this.tbNumDoc.MaxLength = 15;
			this.tbNumDoc.Name = "tbNumDoc";
			this.tbNumDoc.Size = new System.Drawing.Size(64, 20);
			this.tbNumDoc.TabIndex = 11;
			// 
			// cbSeries
			// 
			this.cbSeries.Location = new System.Drawing.Point(128, 112);
			this.cbSeries.MaxLength = 15;
			this.cbSeries.Name = "cbSeries";
			this.cbSeries.Size = new System.Drawing.Size(104, 21);
			this.cbSeries.TabIndex = 12;
			// 
			// tbNotes
			// 
			this.tbNotes.Location = new System.Drawing.Point(128, 144);
			this.tbNotes.MaxLength = 110;
			this.tbNotes.Name = "tbNotes";
			this.tbNotes.Size = new System.Drawing.Size(440, 20);
			this.tbNotes.TabIndex = 13;
			// 
			// gbTransport
			// 
			this.gbTransport.Controls.Add(this.lbOwnerCar);
			this.gbTransport.Controls.Add(this.tbOwnerCar);
			this.gbTransport.Controls.Add(this.lbDriver);
			this.gbTransport.Controls.Add(this.tbDriver);
			this.gbTransport.Controls.Add(this.lbTypeTransport);
			this.gbTransport.Controls.Add(this.tbTypeTransport);
			this.gbTransport.Controls.Add(this.lbNumberCar);
			this.gbTransport.Controls.Add(this.tbNumberCar);
			this.gbTransport.Location = new System.Drawing.Point(8, 176);
			this.gbTransport.Name = "gbTransport";
			this.gbTransport.Size = new System.Drawing.Size(560, 96);
			this.gbTransport.TabIndex = 14;
			this.gbTransport.TabStop = false;
			this.gbTransport.Text = "Транспорт";
			// 
			// lbOwnerCar
			// 
			this.lbOwnerCar.Location = new System.Drawing.Point(8, 24);
			this.lbOwnerCar.Name = "lbOwnerCar";
			this.lbOwnerCar.Size = new System.Drawing.Size(112, 16);
			this.lbOwnerCar.TabIndex = 0;
			this.lbOwnerCar.Text = "Владелец транспорта";
			// 
			// tbOwnerCar
			// 
			this.tbOwnerCar.Location = new System.Drawing.Point(120, 20);
			this.tbOwnerCar.MaxLength = 30;
			this.tbOwnerCar.Name = "tbOwnerCar";
			this.tbOwnerCar.Size = new System.Drawing.Size(160, 20);
			this.tbOwnerCar.TabIndex = 1;
			// 
			// lbDriver
			// 
			this.lbDriver.Location = new System.Drawing.Point(8, 56);
			this.lbDriver.Name = "lbDriver";
			this.lbDriver.Size = new System.Drawing.Size(112, 16);
			this.lbDriver.TabIndex = 2;
			this.lbDriver.Text = "Водитель";
			// 
			// tbDriver
			// 
			this.tbDriver.Location = new System.Drawing.Point(120, 52);
			this.tbDriver.MaxLength = 30;
			this.tbDriver.Name = "tbDriver";
			this.tbDriver.Size = new System.Drawing.Size(160, 20);
			this.tbDriver.TabIndex = 3;
			// 
			// lbTypeTransport
			// 
			this.lbTypeTransport.Location = new System.Drawing.Point(296, 24);
			this.lbTypeTransport.Name = "lbTypeTransport";
			this.lbTypeTransport.Size = new System.Drawing.Size(72, 16);
			this.lbTypeTransport.TabIndex = 4;
			this.lbTypeTransport.Text = "Автомобиль";
			// 
			// tbTypeTransport
			// 
			this.tbTypeTransport.Location = new System.Drawing.Point(376, 20);
			this.tbTypeTransport.MaxLength = 12;
			this.tbTypeTransport.Name = "tbTypeTransport";
			this.tbTypeTransport.Size = new System.Drawing.Size(104, 20);
			this.tbTypeTransport.TabIndex = 5;
			// 
			// lbNumberCar
			// 
			this.lbNumberCar.Location = new System.Drawing.Point(296, 56);
			this.lbNumberCar.Name = "lbNumberCar";
			this.lbNumberCar.Size = new System.Drawing.Size(72, 16);
			this.lbNumberCar.TabIndex = 6;
			this.lbNumberCar.Text = "Гос. номер";
			// 
			// tbNumberCar
			// 
			this.tbNumberCar.Location = new System.Drawing.Point(376, 52);
			this.tbNumberCar.MaxLength = 12;
			this.tbNumberCar.Name = "tbNumberCar";
			this.tbNumberCar.Size = new System.Drawing.Size(104, 20);
			this.tbNumberCar.TabIndex = 7;
			// 
			// gbPart
			// 
			this.gbPart.Controls.Add(this.rbGoods);
			this.gbPart.Controls.Add(this.rbHeading);
			this.gbPart.Location = new System.Drawing.Point(8, 280);
			this.gbPart.Name = "gbPart";
			this.gbPart.Size = new System.Drawing.Size(560, 48);
			this.gbPart.TabIndex = 15;
			this.gbPart.TabStop = false;
			this.gbPart.Text = "Печатать";
			// 
			// rbGoods
			// 
			this.rbGoods.Checked = true;
			this.rbGoods.Location = new System.Drawing.Point(8, 20);
			this.rbGoods.Name = "rbGoods";
			this.rbGoods.Size = new System.Drawing.Size(160, 20);
			this.rbGoods.TabIndex = 0;
			this.rbGoods.TabStop = true;
			this.rbGoods.Text = "Товарный раздел";
			// 
			// rbHeading
			// 
			this.rbHeading.Location = new System.Drawing.Point(184, 20);
			this.rbHeading.Name = "rbHeading";
			this.rbHeading.Size = new System.Drawing.Size(160, 20);
			this.rbHeading.TabIndex = 1;
			this.rbHeading.Text = "Заголовок накладной";
			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(176, 340);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 16;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.Location = new System.Drawing.Point(256, 340);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 17;
			this.btCancel.Text = "Отмена";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// frmBeforePrintingInvTr
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 373);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.gbPart);
			this.Controls.Add(this.gbTransport);
			this.Controls.Add(this.tbNotes);
			this.Controls.Add(this.tbNumDoc);
			this.Controls.Add(this.cbSeries);
			this.Controls.Add(this.cbRecipient);
			this.Controls.Add(this.dtDate);
			this.Controls.Add(this.cbMOL);
			this.Controls.Add(this.cbGoalOfPurchasing);
			this.Controls.Add(this.lbNotes);
			this.Controls.Add(this.lbSeries);
			this.Controls.Add(this.lbDate);
			this.Controls.Add(this.lbNumDoc);
			this.Controls.Add(this.lbRecipient);
			this.Controls.Add(this.lbMOL);
			this.Controls.Add(this.lbGoalOfPurchasing);
			this.Name = "frmBeforePrintingInvTr";
			this.Text = "Товарно-транспортная накладная";
			this.Load += new System.EventHandler(this.frmBeforePrintingInvTr_Load);
			this.gbTransport.ResumeLayout(false);
			this.gbTransport.PerformLayout();
			this.gbPart.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void frmBeforePrintingInvTr_Load(object sender, System.EventArgs e)
		{
			// Each call fills one combo box from the database; the MOL list is limited to the
			// current warehouse.
			getDB_Data.getMOL(conStr, cbMOL, globalSettings.Warehouse);
			getDB_Data.getInvoiceSeries(conStr, cbSeries);
			getDB_Data.getRecipients(conStr, cbRecipient);
			getDB_Data.getGoals(conStr, cbGoalOfPurchasing);
		}

		/// <summary>
		/// Saving comes first, as in frmBeforePrintingInvoice: if it throws, nothing is printed.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			// printInvoice reads dsInv, so the build must finish before it runs.
			saveInvoice();
			createInvoiceReportData();
			printInvoice();
		}

		private void printInvoice()
		{
			ReportDocument reportData = null;
			// rbGoods starts checked, so the goods section is printed unless the heading is
			// chosen.
			if (rbHeading.Checked)
				reportData = new Reports.crInvoiceTrHeading();
			else
				reportData = new Reports.crInvoiceTransport();
			// The report reads every table of dsInv, including the blank rows added for empty
			// sender or recipient sets.
			reportData.SetDataSource(dsInv);
			ReportForm frmReport = new ReportForm(reportData);
			frmReport.ShowDialog();
		}

		/// <summary>
		/// The store (KodSkl) is the sender, the document's enterprise the recipient; the sets come
		/// in the order sender, recipient, goods.
		/// </summary>
		private DataSet createInvoiceReportData()
		{
			dsInv = new Pririrex.Document.dsInvoice();
			SqlCommand cmd = new SqlCommand();
			cmd.CommandText = "dbo.InvoiceReport";
			cmd.CommandType = CommandType.StoredProcedure;
			// Same connection target as saveInvoice: the prefix with "Technolog" appended.
			cmd.Connection = new SqlConnection(conStr + "Technolog");
			cmd.Parameters.Add(new SqlParameter("@ID_DOC", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@ID_ENTERPR_SENDER", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@ID_ENTERPR_RECIPIENT", SqlDbType.Int, 4));
			// KodSkl and IdPredpr are passed unconverted, so they go to the procedure as whatever
			// type the row holds.
			cmd.Parameters["@ID_DOC"].Value = Convert.ToInt32(dr["IdDoc"]);
			cmd.Parameters["@ID_ENTERPR_SENDER"].Value = dr["KodSkl"];
			cmd.Parameters["@ID_ENTERPR_RECIPIENT"].Value = dr["IdPredpr"];
			cmd.Connection.Open();
			SqlDataReader sqlReader = cmd.ExecuteReader();
			try
			{
				// First result set: the sender, of which only the first row is read.
				if (sqlReader.Read())
				{
					getSenderDataReport(sqlReader);
				}
				// Second set: the recipient, again one row; NextResult is checked before Read so a
				// missing set is skipped.
				if (sqlReader.NextResult() && sqlReader.Read())
				{
					getRecipientDataReport(sqlReader);
				}
				// Third set: all goods rows, read to the end by getRawMaterialDataReport, which
				// also adds the totals row.
				if (sqlReader.NextResult())
				{
					getRawMaterialDataReport(sqlReader);
				}
				// A blank row is added when a set gave no row, so the report always finds row 0 in
				// both tables and the F1 assignment below has a row to write to.
				if (dsInv.tbInvoiceRecipient.Rows.Count <= 0)
				{
					dsInv.tbInvoiceRecipient.Rows.Add(dsInv.tbInvoiceRecipient.NewRow());
				}
				if (dsInv.tbInvoiceSender.Rows.Count <= 0)
				{
					dsInv.tbInvoiceSender.Rows.Add(dsInv.tbInvoiceSender.NewRow());
				}
				// F1 carries the number of goods lines.
				dsInv.tbInvoiceSender.Rows[0]["F1"] = Convert.ToString(dsInv.tbGoods.Rows.Count);
			}
			catch (SqlException exc)
			{
				// Only SqlException is caught; the message is shown and dsInv is still returned
				// with whatever was filled, so printing goes ahead.
				MessageBox.Show("Ошибка доступа к БД. Обратитесь к разработчику программы." + exc.Message);
			}
			finally
			{
				// Reader and connection are closed in finally so the connection is released on any
				// exit from the try block.
				sqlReader.Close();
				cmd.Connection.Close();
			}
			return dsInv;
		}

		private void getSenderDataReport(SqlDataReader sqlReader)
		{
			// Columns read with a plain (string) or (short) cast must hold non-null values of
			// exactly that type, or the cast throws, and that error is outside the SqlException
			// catch.
			DataRow drSender = dsInv.tbInvoiceSender.NewRow();
			string enterpriseName = globalSettings.EnterpriseName;
			drSender["LETTER_OF_ATTORNEY"] = enterpriseName;
			drSender["UNN"] = (string) sqlReader["stockunn"];
			drSender["KodOKPO"] = (string) sqlReader["stockKodOKPO"];
			drSender["Lic"] = (string) sqlReader["stockLic"];
			drSender["Rschet"] = Convert.ToString(sqlReader["Rschet"]);
			drSender["stockNamePredpr"] = (string) sqlReader["stockNamePredprShort"];
			drSender["zipcode"] = Convert.ToString(sqlReader["zipcode"]);
			drSender["nametown"] = Convert.ToString(sqlReader["nametown"]);
			drSender["StHoFl"] = Convert.ToString(sqlReader["StHoFl"]);
			drSender["KodMFO"] = Convert.ToString(sqlReader["KodMFO"]);
			// The shipper opens with the store's name when the store is not the enterprise itself;
			// the payer's name follows the address when the store has another payer.
			string shipper = globalSettings.Enterprise != Convert.ToInt32(sqlReader["idpredpr"]) ? (string) sqlReader["skladName"] : enterpriseName;
			shipper = shipper + ", " + drSender["zipcode"] + ", " + drSender["nametown"] + ", " + drSender["StHoFl"];
			if ((short) sqlReader["idplat"] != (short) sqlReader["idpredpr"])
			{
				shipper = shipper + ", " + drSender["stockNamePredpr"];
			}
			// F2 carries the whole shipper line as the report prints it.
			drSender["F2"] = shipper + ", р/с № " + drSender["Rschet"] + ", код " + drSender["KodMFO"] + ", " + Convert.ToString(sqlReader["bankNamePredpr"]);
			drSender["dogovor"] = (string) sqlReader["dogovor"];
			drSender["bankNamepredpr"] = Convert.ToString(sqlReader["bankNamePredpr"]);
			drSender["goal"] = cbGoalOfPurchasing.Text;
			// F3 carries the document number from the document row.
			drSender["F3"] = Convert.ToString(dr["NumDoc"]);
			drSender["unit"] = cbMOL.Text;
			drSender["recipient"] = cbRecipient.Text;
			drSender["notes"] = (string) sqlReader["FIODir"];
			drSender["oper"] = (sqlReader["oper"] == DBNull.Value ? "" : (string) sqlReader["oper"]);
			drSender["ownercar"] = tbOwnerCar.Text;
			drSender["driver"] = tbDriver.Text;
			drSender["type_transport"] = tbTypeTransport.Text;
			drSender["numbercar"] = tbNumberCar.Text;
			dsInv.tbInvoiceSender.Rows.Add(drSender);
		}

		private void getRecipientDataReport(SqlDataReader sqlReader)
		{
			DataRow drRecipient = dsInv.tbInvoiceRecipient.NewRow();
			// The recipient table's columns are reused: nametown holds the enterprise name and
			// zipcode the full consignee line built below.
			drRecipient["nametown"] = Convert.ToString(sqlReader["enterprName"]);
			drRecipient["unn"] = (string) sqlReader["enterprunn"];
			drRecipient["KodOKPO"] = (string) sqlReader["enterprKodOKPO"];
			drRecipient["Lic"] = (string) sqlReader["enterprLic"];
			drRecipient["stockNamePredpr"] = (string) sqlReader["stockNamePredprShort"];
			// The consignee line: name, address, the payer when it is another enterprise, account.
			string consignee = Convert.ToString(sqlReader["enterprName"]) + ", " + Convert.ToString(sqlReader["zipcode"]) + ", " + Convert.ToString(sqlReader["nametown"]) + ", " + Convert.ToString(sqlReader["StHoFl"]);
			if ((short) sqlReader["idplat"] != (short) sqlReader["idpredpr"])
			{
				consignee = consignee + ", " + drRecipient["stockNamePredpr"];
			}
			drRecipient["zipcode"] = consignee + ", р/с № " + Convert.ToString(sqlReader["rschet"]) + ", код " + Convert.ToString(sqlReader["kodmfo"]) + ", " + Convert.ToString(sqlReader["bankNamePredpr"]);
			drRecipient["dogovor"] = (string) sqlReader["dogovor"];
			drRecipient["bankNamePredpr"] = Convert.ToString(sqlReader["bankNamePredpr"]);
			drRecipient["goal"] = cbGoalOfPurchasing.Text;
			// Example: recipient text, "№", the number from tbNumDoc, then the picker date in the
			// current culture's short date format.
			drRecipient["recipient"] = cbRecipient.Text + ", № " + tbNumDoc.Text + ", " + string.Format("{0:d}", dtDate.Value.Date);
			drRecipient["series"] = cbSeries.Text;
			drRecipient["notes"] = tbNotes.Text;
			drRecipient["country"] = "";
			drRecipient["unit"] = "";
			// DateDoc must be a non-null DateTime; it is split into a two-digit day, the full
			// month name and a four-digit year, with the month name taken from the current
			// culture.
			DateTime dt = (DateTime) dr["DateDoc"];
			drRecipient["F1"] = string.Format("{0:dd}", dt);
			drRecipient["F2"] = string.Format("{0:MMMM}", dt);
			drRecipient["F3"] = string.Format("{0:yyyy}", dt);
			dsInv.tbInvoiceRecipient.Rows.Add(drRecipient);
		}

		/// <summary>
		/// Line amounts and VAT as the arrival invoice counts them, with the buyer's discount: a line
		/// whose VAT rate is one of the rates by fixed price (rateTax1, rateTax2 of the calculation
		/// settings) costs kolf × cenpriobr less skidpokup percent, its VAT is taken on that and not
		/// added; any other line costs kolf × ceno plus nacopt percent, and its VAT is added.
		/// Example at 20%: 10 × 5 less 20% gives 40, VAT 8, total 40; 10 × 5 plus 20% gives 60, VAT
		/// 12, total 72.
		/// </summary>
		private void getRawMaterialDataReport(SqlDataReader sqlReader)
		{
			// A writable copy of the en-US format with a space as group separator and a comma as
			// decimal separator, so a string setting such as "0,5" reads as 0.5; a setting already
			// held as a number is converted directly.
			NumberFormatInfo nfi = new CultureInfo("en-US", false).NumberFormat;
			nfi.NumberGroupSeparator = " ";
			nfi.NumberDecimalSeparator = ",";
			decimal rate1 = Convert.ToDecimal(ht["rateTax1"], nfi);
			decimal rate2 = Convert.ToDecimal(ht["rateTax2"], nfi);
			decimal sumAmount = 0, sumVat = 0, sumTotal = 0, sumKolf = 0;
			// One builder reused for every row, emptied after each name is made.
			System.Text.StringBuilder nameBuilder = new System.Text.StringBuilder(200);
			while (sqlReader.Read())
			{
				DataRow drGoods = dsInv.tbGoods.NewRow();
				// vlajn and jirn are added only when positive, and art, sertif, namecountry and
				// namePredprShort only when not null; every piece after vlajn is preceded by a
				// space, and empty ones still add that space.
				nameBuilder.Append((decimal) sqlReader["vlajn"] <= 0 ? "" : Convert.ToString(sqlReader["vlajn"]));
				nameBuilder.Append(" " + ((decimal) sqlReader["jirn"] <= 0 ? "" : Convert.ToString(sqlReader["jirn"])));
				nameBuilder.Append(" " + (sqlReader["art"] == DBNull.Value ? "" : (string) sqlReader["art"]));
				nameBuilder.Append(" " + (sqlReader["sertif"] == DBNull.Value ? "" : (string) sqlReader["sertif"]));
				nameBuilder.Append(" " + (sqlReader["namecountry"] == DBNull.Value ? "" : (string) sqlReader["namecountry"]));
				nameBuilder.Append(" " + (sqlReader["namePredprShort"] == DBNull.Value ? "" : (string) sqlReader["namePredprShort"]));
				// TrimEnd drops the spaces left by empty trailing pieces; spaces from empty pieces
				// in the middle stay.
				drGoods["name_raw_material"] = (string) sqlReader["name_raw_material"] + nameBuilder.ToString().TrimEnd();
				nameBuilder.Length = 0;

				decimal kolf = (decimal) sqlReader["kolf"];
				decimal ceno = (decimal) sqlReader["ceno"];
				decimal nds = (decimal) sqlReader["nds"];
				decimal cenpriobr = (decimal) sqlReader["cenpriobr"];
				decimal amount, vat, total;
				// A line takes the fixed-price branch only when its rate equals one of the two
				// setting rates exactly, as decimals.
				if (nds == rate1 || nds == rate2)
				{
					amount = kolf * cenpriobr - kolf * cenpriobr * (decimal) sqlReader["skidpokup"] / 100;
					vat = amount * nds / 100;
					total = amount;
				}
				else
				{
					amount = kolf * ceno * (1 + (decimal) sqlReader["nacopt"] / 100);
					vat = amount * nds / 100;
					total = amount + vat;
				}
				// Each value is rounded to two places on its own with the default midpoint-to-even
				// rule (0.125 becomes 0.12), and the sums below add the rounded values, so the
				// totals match the printed lines.
				amount = Math.Round(amount, 2);
				vat = Math.Round(vat, 2);
				total = Math.Round(total, 2);

				drGoods["shortnameedizm"] = (sqlReader["shortnameedizm"] == DBNull.Value ? "" : (string) sqlReader["shortnameedizm"]);
				// Format "0.##" prints at most two decimals and drops trailing zeros: 2.50 prints
				// as 2.5 and 3.00 as 3, using the current culture's decimal separator.
				drGoods["kolf"] = kolf.ToString("0.##");
				drGoods["ceno"] = ceno.ToString("0.##");
				drGoods["vidup"] = (sqlReader["vidup"] == DBNull.Value ? "" : (string) sqlReader["vidup"]);
				drGoods["minup"] = (sqlReader["minup"] == DBNull.Value ? "" : ((decimal) sqlReader["minup"]).ToString("0.##"));
				drGoods["vat"] = nds.ToString("0.##");
				drGoods["cenpriobr"] = cenpriobr;
				drGoods["Res1"] = Convert.ToString(sqlReader["idoper"]);
				drGoods["Res7"] = amount.ToString("0.##");
				drGoods["Res8"] = vat.ToString("0.##");
				drGoods["Res9"] = total.ToString("0.##");
				// Res11 holds the line total in words followed by the rouble sign word.
				drGoods["Res11"] = NumberToText.translateNumberToText.numberToText(total.ToString("0.##")) + " руб.";
				dsInv.tbGoods.Rows.Add(drGoods);

				sumAmount += amount;
				sumVat += vat;
				sumTotal += total;
				sumKolf += kolf;
			}

			// One totals row is added even when there are no goods rows; then every sum is zero.
			DataRow drAdded = dsInv.tbAdded.NewRow();
			drAdded["Rez4"] = sumAmount;
			drAdded["Rez5"] = sumVat;
			drAdded["Rez6"] = sumTotal;
			drAdded["Rez3"] = sumKolf.ToString("0.##");
			// The totals in words are capitalized for the report; the count of places is spelled
			// from the summed kolf.
			drAdded["Amount"] = capitalize(NumberToText.translateNumberToText.numberToText(sumTotal.ToString("0.##")) + " руб.");
			drAdded["Rez2"] = capitalize(NumberToText.translateNumberToText.numberToText(sumVat.ToString("0.##")) + " руб.");
			drAdded["Rez1"] = capitalize(NumberToText.translateNumberToText.numberToText(sumKolf.ToString("0.##")) + " мест");
			dsInv.tbAdded.Rows.Add(drAdded);
		}

		/// <summary>
		/// Trims the text and upper-cases its first character by the current culture; an empty or
		/// blank input gives an empty string. Example: " сто руб." gives "Сто руб.".
		/// </summary>
		private static string capitalize(string text)
		{
			text = text.Trim();
			return text.Length == 0 ? text : text.Substring(0, 1).ToUpper() + text.Substring(1);
		}

		/// <summary>
		/// Not wrapped in a try, so a database error leaves this method and stops btOK_Click before
		/// any printing.
		/// </summary>
		private void saveInvoice()
		{
			SqlCommand	cmd = new SqlCommand();
			cmd.CommandText = "dbo.saveInvoice";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Connection = new SqlConnection(conStr + "Technolog");
			cmd.Parameters.Add(new SqlParameter("@ID_DOC", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@ISSUE_DATE", SqlDbType.SmallDateTime, 4));
			cmd.Parameters.Add(new SqlParameter("@NUM_INVOICE", SqlDbType.VarChar, 15));
			cmd.Parameters.Add(new SqlParameter("@SERIES", SqlDbType.VarChar, 15));
			cmd.Parameters.Add(new SqlParameter("@LETTER_OF_ATTORNEY", SqlDbType.VarChar, 15));
			cmd.Parameters.Add(new SqlParameter("@ID_RECIPIENT", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@RECIPIENT", SqlDbType.VarChar, 50));
			cmd.Parameters.Add(new SqlParameter("@GOAL", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@GOAL_OF_PURCHASING", SqlDbType.VarChar, 50));
			cmd.Parameters.Add(new SqlParameter("@ID_MOL", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@TYPE", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@OWNERCAR", SqlDbType.VarChar, 30));
			cmd.Parameters.Add(new SqlParameter("@DRIVER", SqlDbType.VarChar, 30));
			cmd.Parameters.Add(new SqlParameter("@TYPE_TRANSPORT", SqlDbType.VarChar, 12));
			cmd.Parameters.Add(new SqlParameter("@NUMBERCAR", SqlDbType.VarChar, 12));
			// The document row's id is passed unconverted.
			cmd.Parameters["@ID_DOC"].Value = dr["IdDoc"];
			// Type 1: the goods-and-transport note, kept beside the consignment note (type 0).
			cmd.Parameters["@TYPE"].Value = 1;
			cmd.Parameters["@ISSUE_DATE"].Value = dtDate.Value.Date;
			cmd.Parameters["@NUM_INVOICE"].Value = tbNumDoc.Text;
			cmd.Parameters["@SERIES"].Value = cbSeries.Text;
			cmd.Parameters["@LETTER_OF_ATTORNEY"].Value = tbNumDoc.Text;
			cmd.Parameters["@OWNERCAR"].Value = tbOwnerCar.Text;
			cmd.Parameters["@DRIVER"].Value = tbDriver.Text;
			cmd.Parameters["@TYPE_TRANSPORT"].Value = tbTypeTransport.Text;
			cmd.Parameters["@NUMBERCAR"].Value = tbNumberCar.Text;
			// A recipient picked from the list is saved by its id with empty text; typed text that
			// matches no item is saved with id -1 and the text itself.
			if (cbRecipient.SelectedValue != null)
			{
				cmd.Parameters["@ID_RECIPIENT"].Value = cbRecipient.SelectedValue;
				cmd.Parameters["@RECIPIENT"].Value = "";
			}
			else
			{
				cmd.Parameters["@ID_RECIPIENT"].Value = -1;
				cmd.Parameters["@RECIPIENT"].Value = cbRecipient.Text;
			}
			// Same rule for the goal: the list id with empty text, or -1 with the typed text.
			if (cbGoalOfPurchasing.SelectedValue != null)
			{
				cmd.Parameters["@GOAL"].Value = cbGoalOfPurchasing.SelectedValue;
				cmd.Parameters["@GOAL_OF_PURCHASING"].Value = "";
			}
			else
			{
				cmd.Parameters["@GOAL_OF_PURCHASING"].Value = cbGoalOfPurchasing.Text;
				cmd.Parameters["@GOAL"].Value = -1;
			}
			// cbMOL is a drop-down list, so only a listed MOL can be chosen; its selected value is
			// passed as is.
			cmd.Parameters["@ID_MOL"].Value = cbMOL.SelectedValue;
			cmd.Connection.Open();
			cmd.ExecuteNonQuery();
			cmd.Connection.Close();
		}

		/// <summary>
		/// Closes the form without saving or printing anything.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{		
			Close();
		}
	}
}
