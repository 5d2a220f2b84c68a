/*
 * A dialog that collects the details of one invoice, saves them through the stored procedure
 * dbo.saveInvoice, then rebuilds them from dbo.InvoiceReport and shows the result in a Crystal
 * report. Load fills the four combo boxes through getDB_Data. OK runs saveInvoice,
 * createInvoiceReportData and printInvoice in that order; the middle step stores the typed dataset
 * in dsInv, which the last step reads. The selection handlers record idGoal, idRecipient and
 * series, and the Delete-key handlers use those values to change the lookup tables and reload
 * their combo. Every connection is opened with "Technolog" appended to conStr.
 */
namespace Document
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.SqlClient;
	using CrystalDecisions.CrystalReports.Engine;
	using IXTEREN.WareHouse.Common;
	using IXTEREN.WareHouse.Settings;

	/// <summary>
	/// Per-invoice form: the constructor arguments identify the warehouse, the enterprise and the
	/// document row, and nothing is read from the database until Load.
	/// </summary>
	public class frmBeforePrintingInvoice : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label	lbGoalOfPurchasing;
		private System.Windows.Forms.Label	lbMOL;
		private System.Windows.Forms.Label	lbRecipient;
		private System.Windows.Forms.Label	lbNumDoc;
		private System.Windows.Forms.Label	lbDate;
		private System.Windows.Forms.Label	lbSeries;
		private System.Windows.Forms.Label	lbNotes;
		private System.Windows.Forms.ComboBox	cbGoalOfPurchasing;
		private System.Windows.Forms.ComboBox	cbMOL;
		private System.Windows.Forms.DateTimePicker	dtDate;
		private System.Windows.Forms.ComboBox	cbSeries;
		private System.Windows.Forms.Button	btOK;
		private System.Windows.Forms.Button	btCancel;
		private System.Windows.Forms.TextBox	tbNotes;
		private System.Windows.Forms.ComboBox	cbRecipient;
		/// <summary>
		/// Warehouse id that getMOL uses on Load to filter cbMOL.
		/// </summary>
		private int				idWarehouse;
		/// <summary>
		/// Connection prefix; each query appends "Technolog" to it, so it must end in a form that
		/// accepts that suffix.
		/// </summary>
		private string			conStr;
		/// <summary>
		/// Source document row; IdDoc, KodSkl, IdPredpr, numDoc and DateDoc are read from it.
		/// </summary>
		private System.Data.DataRow	dr;
		/// <summary>
		/// Compared with the sender result's idpredpr to choose the first part of the sender's F2
		/// text.
		/// </summary>
		private int			idEnterprise;
		private System.Windows.Forms.TextBox	tbNumDoc;
		/// <summary>
		/// Printed as the sender name; stored in the LETTER_OF_ATTORNEY column of the sender row.
		/// </summary>
		private string			enterpriseName = "";
		/// <summary>
		/// Id of the last goal selected; stays -1 until cbGoalOfPurchasing raises
		/// SelectedValueChanged.
		/// </summary>
		private int			idGoal = -1;
		/// <summary>
		/// Id of the last recipient selected; stays -1 until cbRecipient changes its selected
		/// index.
		/// </summary>
		private int			idRecipient = -1;
		/// <summary>
		/// Series text as of the last index change in cbSeries; cbSeries_KeyUp blanks this value in
		/// tbInvoiceIssue.
		/// </summary>
		private string	series="";
		/// <summary>
		/// Report data; createInvoiceReportData creates a new instance on every OK click, so no
		/// rows carry over between prints.
		/// </summary>
		private Pririrex.Document.dsInvoice	dsInv;
		private _data dataGoal, dataRecipient;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only stores the arguments; no data is loaded until the form's Load event.
		/// </summary>
		public frmBeforePrintingInvoice(int idWarehouse, string conStr, int idEnterprise, string enterpriseName, DataRow dr)
		{
			this.idEnterprise = idEnterprise;
			this.enterpriseName = enterpriseName;
			this.idWarehouse = idWarehouse;
			this.conStr = conStr;
			this.dr = dr;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitializeComponent assigns a fixed date to dtDate, so today's date must be set
			// after it.
			dtDate.Value = DateTime.Now.Date;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
			this.cbGoalOfPurchasing = new System.Windows.Forms.ComboBox();
			this.cbMOL = new System.Windows.Forms.ComboBox();
			this.dtDate = new System.Windows.Forms.DateTimePicker();
			this.cbRecipient = new System.Windows.Forms.ComboBox();
			this.cbSeries = new System.Windows.Forms.ComboBox();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.tbNotes = new System.Windows.Forms.TextBox();
			this.tbNumDoc = new System.Windows.Forms.TextBox();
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
			this.lbNotes.TabIndex = 8;
			this.lbNotes.Text = "Примечание";
			// 
			// cbGoalOfPurchasing
			// 
			this.cbGoalOfPurchasing.Location = new System.Drawing.Point(128, 8);
			this.cbGoalOfPurchasing.Name = "cbGoalOfPurchasing";
			this.cbGoalOfPurchasing.Size = new System.Drawing.Size(121, 21);
			this.cbGoalOfPurchasing.TabIndex = 9;
			this.cbGoalOfPurchasing.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbGoalOfPurchasing_KeyUp);
			this.cbGoalOfPurchasing.SelectedValueChanged += new System.EventHandler(this.cbGoalOfPurchasing_SelectedValueChanged);
			// 
			// cbMOL
			// 
			this.cbMOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMOL.Location = new System.Drawing.Point(128, 40);
			this.cbMOL.Name = "cbMOL";
			this.cbMOL.Size = new System.Drawing.Size(121, 21);
			this.cbMOL.TabIndex = 10;
			// 
			// dtDate
			// 
			this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDate.Location = new System.Drawing.Point(312, 8);
			this.dtDate.Name = "dtDate";
			this.dtDate.Size = new System.Drawing.Size(104, 20);
			this.dtDate.TabIndex = 11;
			this.dtDate.Value = new System.DateTime(2006, 5, 10, 0, 0, 0, 0);
			// 
			// cbRecipient
			// 
			this.cbRecipient.Location = new System.Drawing.Point(128, 64);
			this.cbRecipient.Name = "cbRecipient";
			this.cbRecipient.Size = new System.Drawing.Size(120, 21);
			this.cbRecipient.TabIndex = 12;
			this.cbRecipient.SelectedIndexChanged += new System.EventHandler(this.cbRecipient_SelectedIndexChanged);
			this.cbRecipient.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbRecipient_KeyUp);
			// 
			// cbSeries
			// 
			this.cbSeries.Location = new System.Drawing.Point(128, 112);
			this.cbSeries.Name = "cbSeries";
			this.cbSeries.Size = new System.Drawing.Size(104, 21);
			this.cbSeries.TabIndex = 13;
			this.cbSeries.SelectedIndexChanged += new System.EventHandler(this.cbSeries_SelectedIndexChanged);
			this.cbSeries.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbSeries_KeyUp);

			// 
			// btOK
			// 
			this.btOK.Location = new System.Drawing.Point(176, 176);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(75, 23);
			this.btOK.TabIndex = 15;
			this.btOK.Text = "OK";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			this.btCancel.Location = new System.Drawing.Point(256, 176);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 16;
			this.btCancel.Text = "Отмена";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// tbNotes
			// 
			this.tbNotes.Location = new System.Drawing.Point(128, 144);
			this.tbNotes.MaxLength = 110;
			this.tbNotes.Name = "tbNotes";
			this.tbNotes.Size = new System.Drawing.Size(440, 20);
			this.tbNotes.TabIndex = 17;
			// 
			// tbNumDoc
			// 
			this.tbNumDoc.Location = new System.Drawing.Point(128, 88);
			this.tbNumDoc.Name = "tbNumDoc";
			this.tbNumDoc.Size = new System.Drawing.Size(64, 20);
			this.tbNumDoc.TabIndex = 19;
			// 
			// frmBeforePrintingInvoice
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(576, 213);
			this.Controls.Add(this.tbNumDoc);
			this.Controls.Add(this.tbNotes);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btOK);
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
			this.Name = "frmBeforePrintingInvoice";
			this.Text = "Товарная накладная";
			this.Load += new System.EventHandler(this.frmBeforePrintingInvoice_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Today's date is set again, then the lists are filled; cbMOL is limited to idWarehouse.
		/// </summary>
		private void frmBeforePrintingInvoice_Load(object sender, System.EventArgs e)
		{
			dtDate.Value = DateTime.Now.Date;
			getDB_Data.getMOL(conStr, cbMOL, idWarehouse);
			getDB_Data.getInvoiceSeries(conStr, cbSeries);
			getDB_Data.getRecipients(conStr, cbRecipient);
			getDB_Data.getGoals(conStr, cbGoalOfPurchasing);
		}


		/// <summary>
		/// Nothing here catches an exception from saveInvoice, so if the save fails the report is
		/// neither built nor shown. printInvoice needs the dsInv that createInvoiceReportData has
		/// just built. The dialog stays open after the report is closed.
		/// </summary>
		private void btOK_Click(object sender, System.EventArgs e)
		{
			saveInvoice();
			createInvoiceReportData();
			printInvoice();
		}

		/// <summary>
		/// Binds the current dsInv to the crInvoice report and blocks until the modal ReportForm is
		/// closed.
		/// </summary>
		private void printInvoice()
		{
			CrystalDecisions.CrystalReports.Engine.ReportDocument reportData = null;
			reportData = new Reports.crInvoice();
			reportData.SetDataSource(dsInv);
			ReportForm frmReport = new ReportForm(reportData);
			frmReport.ShowDialog();
		}

		/// <summary>
		/// Builds the single sender row from the reader's current row of the first result set. The
		/// caller must already have called Read. Most string columns map DBNull to "".
		/// </summary>
		private void getSenderDataReport(Pririrex.Document.dsInvoice dsInv, SqlDataReader sqlReader)
		{
			dsInv.tbInvoiceSender.Clear();
			DataRow	drSender = null;
			drSender = dsInv.tbInvoiceSender.NewRow();
			drSender["LETTER_OF_ATTORNEY"] = enterpriseName;
			drSender["UNN"] = (sqlReader["stockunn"] == DBNull.Value ? "" : (string) sqlReader["stockunn"]);
			drSender["KodOKPO"] = (sqlReader["stockKodOKPO"] == DBNull.Value ? "" : (string) sqlReader["stockKodOKPO"]);
			drSender["Lic"] = (sqlReader["stockLic"] == DBNull.Value ? "" : (string) sqlReader["stockLic"]);
			drSender["Rschet"] = (sqlReader["Rschet"] == DBNull.Value ? "" : (string) sqlReader["Rschet"]);
			drSender["stockNamePredpr"] = (sqlReader["stockNamePredprShort"] == DBNull.Value ? "" : (string) sqlReader["stockNamePredprShort"]);
			drSender["zipcode"] = (sqlReader["zipcode"] == DBNull.Value ? "" : (string) sqlReader["zipcode"]);
			drSender["nametown"] = (sqlReader["nametown"] == DBNull.Value ? "" : (string) sqlReader["nametown"]);
			drSender["StHoFl"] = (sqlReader["StHoFl"] == DBNull.Value ? "" : (string) sqlReader["StHoFl"]);
			drSender["KodMFO"] = (sqlReader["KodMFO"] == DBNull.Value ? "" : (string) sqlReader["KodMFO"]);
			// A different enterprise prints the warehouse name (skladName); the same enterprise
			// prints enterpriseName. skladName is cast directly, with no DBNull check.
			if (idEnterprise != Convert.ToInt32(sqlReader["idpredpr"]))
			{
				drSender["F2"] = (string) sqlReader["skladName"];
			}
			else
			{
				drSender["F2"] = (string) drSender["LETTER_OF_ATTORNEY"];
			}						
			// Both ids are cast to short, so these columns must come back as smallint. The short
			// enterprise name is added only when idplat differs from idpredpr. For example, name
			// "A", zipcode "1", town "T", street "S", short name "B", account "2", code "3", bank
			// "K" give "A, 1,T,S, B, р/с № 2, код 3, K".
			if ((short) sqlReader["idplat"] != (short) sqlReader["idpredpr"])
			{
				drSender["F2"] = (string) drSender["F2"] + ", " + (string) drSender["zipcode"] + "," + (string) drSender["nametown"]+ "," +
					(string) drSender["StHoFl"] + ", " + (string) drSender["stockNamePredpr"] + ", р/с № " + drSender["rschet"] + ", код " + 
					drSender["kodmfo"] + ", " + Convert.ToString(sqlReader["bankNamePredpr"]);
			}
			else
			{
				drSender["F2"] = (string) drSender["F2"] + ", " + (string) drSender["zipcode"] + "," + (string) drSender["nametown"]+ ", " +
					(string) drSender["StHoFl"] + ", р/с № " + drSender["rschet"] + ", код " + drSender["kodmfo"] + ", " + Convert.ToString(sqlReader["bankNamePredpr"]);
			}
			drSender["dogovor"] = (sqlReader["dogovor"] == DBNull.Value ? "" : (string) sqlReader["dogovor"]);
			drSender["bankNamepredpr"] = (sqlReader["bankNamePredpr"] == DBNull.Value ? "" : (string) sqlReader["bankNamePredpr"]);
			drSender["goal"] = cbGoalOfPurchasing.Text;
			// F3 carries the source document number, and notes carries FIODir from the reader.
			drSender["F3"] = Convert.ToString(dr["numDoc"]);
			drSender["unit"] = cbMOL.Text;
			drSender["recipient"] = cbRecipient.Text;
			drSender["notes"] =  (string) sqlReader["FIODir"];
			drSender["oper"] = (sqlReader["oper"] == DBNull.Value ? "" : (string) sqlReader["oper"]);
			dsInv.tbInvoiceSender.Rows.Add(drSender);
		}

		/// <summary>
		/// Builds the single recipient row from the second result set's current row. Columns are
		/// reused: nametown holds enterprName and zipcode holds the assembled address line.
		/// </summary>
		private void getRecipientDataReport(Pririrex.Document.dsInvoice dsInv, SqlDataReader sqlReader)
		{
			dsInv.tbInvoiceRecipient.Clear();
			DataRow	drRecipient = null;
			drRecipient = dsInv.tbInvoiceRecipient.NewRow();
			drRecipient["nametown"] = (sqlReader["enterprName"] == DBNull.Value ? "" : (string) sqlReader["enterprName"]);
			drRecipient["unn"] = (sqlReader["enterprunn"] == DBNull.Value ? "" : (string) sqlReader["enterprunn"]);
			drRecipient["KodOKPO"] = (sqlReader["enterprKodOKPO"] == DBNull.Value ? "" : (string) sqlReader["enterprKodOKPO"]);
			drRecipient["Lic"] = (sqlReader["enterprLic"] == DBNull.Value ? "" : (string) sqlReader["enterprLic"]);
			drRecipient["stockNamePredpr"] = (sqlReader["stockNamePredprShort"] == DBNull.Value ? "" : (string) sqlReader["stockNamePredprShort"]);
			// Starts zipcode with enterprName unless it equals the short enterprise name. In that
			// case the two strings are the same, so both branches start with the same text.
			if (Convert.ToString(sqlReader["enterprName"]) != (string) drRecipient["stockNamePredpr"])
			{
				drRecipient["zipcode"] = sqlReader["enterprName"];
			}
			else
			{
				drRecipient["zipcode"] = drRecipient["stockNamePredpr"];
			}			
			if ((short) sqlReader["idplat"] != (short) sqlReader["idpredpr"])
			{
				drRecipient["zipcode"] = (string) drRecipient["zipcode"] + ", " + Convert.ToString(sqlReader["zipcode"]) + ", " + Convert.ToString(sqlReader["nametown"]) + ", " +
					Convert.ToString(sqlReader["StHoFl"]) + (string) drRecipient["stockNamePredpr"] + ", р/с № " + Convert.ToString(sqlReader["rschet"]) + ", код " + Convert.ToString(sqlReader["kodmfo"]) + ", " + 
					Convert.ToString(sqlReader["bankNamePredpr"]);
			}
			else
			{
				drRecipient["zipcode"] = drRecipient["zipcode"] + ", " +Convert.ToString(sqlReader["zipcode"]) + ", " + Convert.ToString(sqlReader["nametown"]) + ", " +
					Convert.ToString(sqlReader["StHoFl"]) + ", р/с № " + Convert.ToString(sqlReader["rschet"]) + ", код " + Convert.ToString(sqlReader["kodmfo"]) + ", " + 
					Convert.ToString(sqlReader["bankNamePredpr"]);
			}
			drRecipient["dogovor"] = (sqlReader["dogovor"] == DBNull.Value ? "" : (string) sqlReader["dogovor"]);
			drRecipient["bankNamePredpr"] = (sqlReader["bankNamePredpr"] == DBNull.Value ? "" : (string) sqlReader["bankNamePredpr"]);
			drRecipient["goal"] = cbGoalOfPurchasing.Text;
			// The trust line is the recipient text, the number from tbNumDoc and dtDate in the
			// current culture's short date format.
			drRecipient["recipient"] = cbRecipient.Text + ", № " + tbNumDoc.Text + ", " + string.Format("{0:d}", dtDate.Value.Date);
			drRecipient["series"] = cbSeries.Text;
			drRecipient["notes"] = tbNotes.Text;
			drRecipient["oper"] = "test";
			drRecipient["country"] = "";
			drRecipient["unit"] = "";
			// Splits the document date into day, month name and year for the report. Day 5 gives
			// "05", and the month name follows the current culture.
			DateTime dt = (DateTime) dr["DateDoc"];	
			drRecipient["F1"] = string.Format("{0:dd}", dt);
			drRecipient["F2"] = string.Format("{0:MMMM}", dt); 
			drRecipient["F3"] = string.Format("{0:yyyy}", dt);
			dsInv.tbInvoiceRecipient.Rows.Add(drRecipient);
		}

		/// <summary>
		/// Turns every remaining row of the third result set into a goods row and adds one tbAdded
		/// row with the total quantity, both as digits and as text. The caller checks HasRows
		/// first, and this method does the reading itself.
		/// </summary>
		private void getRawMaterialDataReport(Pririrex.Document.dsInvoice dsInv, SqlDataReader sqlReader)
		{
			dsInv.tbGoods.Clear();
			dsInv.tbAdded.Clear();
			DataRow	drAdded = dsInv.tbAdded.NewRow();
			DataRow drInit = null;
			System.Text.StringBuilder nameBuilder = new System.Text.StringBuilder(200);
			decimal sum = new Decimal(0);
			while (sqlReader.Read())
			{
				drInit = dsInv.tbGoods.NewRow();
				// vlajn and jirn are added only when greater than zero, and each later part is
				// space-prefixed even when empty. For name "F", vlajn 0, jirn 3.5, art "A" and
				// null for the other three, the result is "F 3.5 A   ".
				nameBuilder.Append((decimal) sqlReader["vlajn"] <= new Decimal(0) ? "" : Convert.ToString(sqlReader["vlajn"]));
				nameBuilder.Append(" " + ((decimal) sqlReader["jirn"] <= new Decimal(0) ? "" : Convert.ToString(sqlReader["jirn"])));
				nameBuilder.Append(" " + (sqlReader["art"] == DBNull.Value ? "" : (string) sqlReader["art"]));
				nameBuilder.Append(" " + (sqlReader["sertif"] == DBNull.Value ? "" : (string) sqlReader["sertif"]));
				nameBuilder.Append(" " + (sqlReader["namecountry"] == DBNull.Value ? "" : (string) sqlReader["namecountry"]));
				nameBuilder.Append(" " + (sqlReader["namePredprShort"] == DBNull.Value ? "" : (string) sqlReader["namePredprShort"]));
				drInit["name_raw_material"] = (sqlReader["name_raw_material"] == DBNull.Value ? "" : (string) sqlReader["name_raw_material"]) + nameBuilder.ToString();
				drInit["shortnameedizm"] = (sqlReader["shortnameedizm"] == DBNull.Value ? "" : (string) sqlReader["shortnameedizm"]);
				drInit["kolf"] = (sqlReader["kolf"] == DBNull.Value ? "" : ((decimal)sqlReader["kolf"]).ToString("0.##"));
				drInit["ceno"] = (sqlReader["ceno"] == DBNull.Value ? "" : ((decimal)sqlReader["ceno"]).ToString("0.##"));
				drInit["vidup"] = (sqlReader["vidup"] == DBNull.Value ? "" : sqlReader["vidup"].ToString());
				drInit["minup"] = (sqlReader["minup"] == DBNull.Value ? "" : ((decimal)(sqlReader["minup"])).ToString("0.##"));
				drInit["vat"] = (sqlReader["nds"] == DBNull.Value ? "" : ((decimal)sqlReader["nds"]).ToString("0.##"));
				// Adds the quantity after it has been rounded to two places and parsed back, so
				// the total is the sum of rounded values. For 1.234 and 2.234 this gives 3.46,
				// while the exact total would show as 3.47.
				sum += (sqlReader["kolf"] == DBNull.Value ? new Decimal(0) : Convert.ToDecimal(drInit["kolf"]));
				dsInv.tbGoods.Rows.Add(drInit);
				// Clears the builder so the next row's description does not include this one.
				nameBuilder.Length = 0;
			}
			drAdded["Rez2"] = sum.ToString("0.##");
			// Passes the unformatted sum's ToString result to numberToText for the amount in
			// words.
			drAdded["ReZ1"] = NumberToText.translateNumberToText.numberToText(sum.ToString());
			dsInv.tbAdded.Rows.Add(drAdded);
		}

		/// <summary>
		/// Runs dbo.InvoiceReport and expects three result sets in this order: sender, recipient
		/// and goods. Only the first row of the first two sets is used. Also stores the result in
		/// dsInv; btOK_Click ignores the return value.
		/// </summary>
		private DataSet createInvoiceReportData()
		{
			dsInv = new Pririrex.Document.dsInvoice();
			SqlDataReader sqlReader;
			// set up command object for stored procedure
			SqlCommand	cmd = new SqlCommand();
			cmd.CommandText = "dbo.InvoiceReport";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Connection = new SqlConnection(conStr + "Technolog");
			cmd.Parameters.Add(new SqlParameter("@ID_DOC", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@ID_ENTERPR_SENDER", SqlDbType.Int, 4));
			cmd.Parameters.Add(new SqlParameter("@ID_ENTERPR_RECIPIENT", SqlDbType.Int, 4));
			// The sender is the document's KodSkl and the recipient is its IdPredpr.
			cmd.Parameters["@ID_DOC"].Value = Convert.ToInt32(dr["IdDoc"]);
			cmd.Parameters["@ID_ENTERPR_SENDER"].Value = dr["KodSkl"];
			cmd.Parameters["@ID_ENTERPR_RECIPIENT"].Value = dr["IdPredpr"];
			// execute the command
			cmd.Connection.Open();
			// Open and ExecuteReader run before the try, so a failure there skips the message box
			// and the finally block.
			sqlReader = cmd.ExecuteReader();
			DataRow	drInit = null;
			try
			{
				if (sqlReader.HasRows)
				{
					if (sqlReader.Read())
					{
						getSenderDataReport(dsInv, sqlReader);
					}
				}
				if (sqlReader.NextResult())
				{
					if (sqlReader.HasRows)
					{
						if (sqlReader.Read())
						{
							getRecipientDataReport(dsInv, sqlReader);
						}
					}
				}
				if (sqlReader.NextResult())
				{
					if (sqlReader.HasRows)
					{
						getRawMaterialDataReport(dsInv, sqlReader);
					}
					// The report gets an empty recipient row when the second set was missing or
					// empty.
					if (dsInv.tbInvoiceRecipient.Rows.Count <= 0)
					{
						drInit = dsInv.tbInvoiceRecipient.NewRow();
						dsInv.tbInvoiceRecipient.Rows.Add(drInit);
					}
					// The sender's F1 holds the number of goods rows; for example, 4 rows give
					// "4". If there is no sender row, a blank one is added with F1 set to "1".
					if (dsInv.tbInvoiceSender.Rows.Count > 0)
					{
						dsInv.tbInvoiceSender.Rows[0]["F1"] = Convert.ToString(dsInv.tbGoods.Rows.Count);
					}
					else
					{
						drInit = dsInv.tbInvoiceSender.NewRow();
						drInit["F1"] = "1";
						dsInv.tbInvoiceSender.Rows.Add(drInit);
					}				
				}
			}
			catch (SqlException exc)
			{
				// A database error is only reported here. dsInv is returned as far as it was
				// filled, and btOK_Click still prints it.
				MessageBox.Show("Ошибка доступа к БД. Обратитесь к разработчику программы." + exc.Message);
			}
			finally
			{
				sqlReader.Close();
				cmd.Connection.Close();
			}
			return dsInv;
		}

		/// <summary>
		/// Writes the dialog's values for dr's IdDoc through dbo.saveInvoice. The transport fields
		/// are sent empty and TYPE is 0.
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
			cmd.Parameters["@ID_DOC"].Value = dr["IdDoc"];
			cmd.Parameters["@TYPE"].Value = 0;
			cmd.Parameters["@OWNERCAR"].Value = "";
			cmd.Parameters["@DRIVER"].Value = "";
			cmd.Parameters["@ISSUE_DATE"].Value = dtDate.Value.Date;
			// tbNumDoc supplies both NUM_INVOICE and LETTER_OF_ATTORNEY.
			cmd.Parameters["@NUM_INVOICE"].Value = tbNumDoc.Text;
			cmd.Parameters["@SERIES"].Value = cbSeries.Text;
			cmd.Parameters["@LETTER_OF_ATTORNEY"].Value = tbNumDoc.Text;
			cmd.Parameters["@TYPE_TRANSPORT"].Value = "";
			cmd.Parameters["@NUMBERCAR"].Value = "";
			//запись в базу получателя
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
			//запись в базу цели приобретения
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
			// cbMOL is a drop-down list, so only listed items can be chosen; its selected value
			// goes out unchanged.
			cmd.Parameters["@ID_MOL"].Value = cbMOL.SelectedValue;
			cmd.Connection.Open();
			cmd.ExecuteNonQuery();
			cmd.Connection.Close();
		}

		private void btCancel_Click(object sender, System.EventArgs e)
		{		
			Close();
		}

		/// <summary>
		/// Delete removes the goal with the id from the last selection and reloads the list. The
		/// combo can be edited, so Delete pressed while editing its text also runs this. Before any
		/// selection the id sent is -1.
		/// </summary>
		private void cbGoalOfPurchasing_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				SqlCommand	cmd = new SqlCommand();
				cmd.Connection = new SqlConnection(conStr + "Technolog");
				cmd.CommandText = "DELETE FROM Technolog.dbo.tbGoals WHERE ID_GOAL = @ID_GOAL";
				cmd.Parameters.Add(new SqlParameter("@ID_GOAL", idGoal));
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
				getDB_Data.getGoals(conStr, cbGoalOfPurchasing);
			}
		}

		private void cbGoalOfPurchasing_SelectedValueChanged(object sender, System.EventArgs e)
		{
			
			// SelectedItem is cast to _data, and its Value becomes the id used by the Delete
			// handler.
			dataGoal = (_data)cbGoalOfPurchasing.SelectedItem;
			idGoal = dataGoal.Value;
		}

		private void cbSeries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			series = cbSeries.Text;
		}

		/// <summary>
		/// Delete removes the recipient with idRecipient from tbRecipient and reloads cbRecipient.
		/// It works the same way as the goal handler, including -1 before any selection.
		/// </summary>
		private void cbRecipient_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				SqlCommand	cmd = new SqlCommand();
				cmd.Connection = new SqlConnection(conStr + "Technolog");
				cmd.CommandText = "DELETE FROM technolog.dbo.tbRecipient WHERE id_recipient = @ID_RECIPIENT";
				cmd.Parameters.Add(new SqlParameter("@ID_RECIPIENT", idRecipient));
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
				getDB_Data.getRecipients(conStr, cbRecipient);
			}
		}

		private void cbRecipient_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Keeps the selected item's Value for the Delete handler.
			dataRecipient = (_data)cbRecipient.SelectedItem;
			idRecipient = dataRecipient.Value;
		}

		/// <summary>
		/// Delete does not remove a series record; it sets series to '' on every tbInvoiceIssue row
		/// that has the last selected series, then reloads the list. Before any selection, series
		/// is "".
		/// </summary>
		private void cbSeries_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				SqlCommand	cmd = new SqlCommand();
				cmd.Connection = new SqlConnection(conStr + "Technolog");
				cmd.CommandText = "UPDATE technolog.dbo.tbInvoiceIssue SET series = '' WHERE series = @SERIES";
				cmd.Parameters.Add(new SqlParameter("@SERIES", series));
				cmd.Connection.Open();
				cmd.ExecuteNonQuery();
				cmd.Connection.Close();
				getDB_Data.getInvoiceSeries(conStr, cbSeries);
			}
		}
	}
}
