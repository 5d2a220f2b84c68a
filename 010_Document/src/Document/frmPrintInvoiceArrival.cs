/*
 * Collects a purchase goal, a materially responsible person (MOL) and a note, then prints a
 * goods-arrival invoice when Печать is clicked. The print handler runs three steps in order: it
 * calls the dbo.saveInvoice procedure, builds a fresh dsInvoice from the three result sets of
 * dbo.InvoiceArrivalReport, and shows a Crystal report bound to that data set. The caller's
 * document row and tax-rate table are held in fields and read throughout. The goal combo's current
 * selection is mirrored into idGoal, which the Delete-key handler uses to remove that goal and
 * reload the list. The report-building methods read the combo and note text when they run, so they
 * reflect whatever is on screen at print time.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using NumberToText;
using CrystalDecisions.CrystalReports.Engine;
using Reports;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Settings;
using Pririrex.Document;
using System.Globalization;
using System.Text;

namespace Document
{
	/// <summary>
	/// The caller supplies a document row that must have IdDoc, IdPredpr, KodSkl, numDoc and
	/// DateDoc columns, and a Hashtable holding the keys rateTax1 and rateTax2.
	/// </summary>
	public class frmPrintInvoiceArrival : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbGoal;
		private System.Windows.Forms.Label lbMol;
		private System.Windows.Forms.Label lbNotes;
		private System.Windows.Forms.TextBox tbNotes;
		private System.Windows.Forms.Button btPrint;
		private System.Windows.Forms.Button btCancel;

		private System.Windows.Forms.ComboBox cbGoalOfPurchasing;
		private System.Windows.Forms.ComboBox cbMol;

		private int idWarehouse;
		/// <summary>
		/// The caller's document row; it supplies the document id for both procedures, the number
		/// for the sender row and the date for the recipient row.
		/// </summary>
		private DataRow dr;
		private int idEnterprise;
		/// <summary>
		/// Replaced with a new data set on every print by createInvoiceArrivalReportData, and read
		/// from this field by printInvoiceArrival.
		/// </summary>
		private dsInvoice dsInv;
		/// <summary>
		/// The goal item selected last; it is set only by cbGoalOfPurchasing_SelectedValueChanged.
		/// </summary>
		private _data dataGoal;
		/// <summary>
		/// Tax rates under rateTax1 and rateTax2, parsed with a comma decimal separator in
		/// getRawMaterialDataReport.
		/// </summary>
		private Hashtable ht;

		/// <summary>
		/// Stays -1 until a goal is selected, and is the id the Delete-key handler removes.
		/// </summary>
		private int idGoal	 = -1;
		private int idRecipient = -1;
		private System.ComponentModel.Container components = null;
		private string conStr;
		private IXTEREN.WareHouse.Settings.getSettings globalSettings;
		private string enterpriseName = "";

		public frmPrintInvoiceArrival(DataRow dr, Hashtable ht)
		{
			//
			// Required for Windows Form Designer support
			//
			globalSettings = getSettings.GetInstance();
			// Every database call in this form builds its connection string by appending
			// "Technolog" to this value.
			conStr			= globalSettings.ConStr; 
			idEnterprise	= globalSettings.Enterprise;
			enterpriseName	= globalSettings.EnterpriseName;
			idWarehouse		= globalSettings.Warehouse;
			
			this.dr = dr;
			this.ht = ht;
			InitializeComponent();

			// Needs the combos created by InitializeComponent and conStr set above, so it must run
			// after both.
			fillFormItems();
		}

		/// <summary>
		/// Заполнения полей формы.
		/// </summary>
		private void fillFormItems()
		{
			//
			// MOL
			//
			getDB_Data.getMOL(conStr, cbMol, globalSettings.Warehouse);

			//
			// GOAL OF PURCHASING
			//
			getDB_Data.getGoals(conStr, cbGoalOfPurchasing);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned by the designer code, so in practice only the base
			// cleanup does any work.
			if( disposing )
			{
				if(components != null)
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
            this.lbGoal = new System.Windows.Forms.Label();
            this.lbMol = new System.Windows.Forms.Label();
            this.lbNotes = new System.Windows.Forms.Label();
            this.tbNotes = new System.Windows.Forms.TextBox();
            this.btPrint = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.cbGoalOfPurchasing = new System.Windows.Forms.ComboBox();
            this.cbMol = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbGoal
            // 
            this.lbGoal.Location = new System.Drawing.Point(8, 16);
            this.lbGoal.Name = "lbGoal";
            this.lbGoal.Size = new System.Drawing.Size(112, 16);
            this.lbGoal.TabIndex = 0;
            this.lbGoal.Text = "Цель приобретения";
            // 
            // lbMol
            // 
            this.lbMol.Location = new System.Drawing.Point(8, 48);
            this.lbMol.Name = "lbMol";
            this.lbMol.Size = new System.Drawing.Size(56, 16);
            this.lbMol.TabIndex = 1;
            this.lbMol.Text = "МОЛ";
            // 
            // lbNotes
            // 
            this.lbNotes.Location = new System.Drawing.Point(8, 80);
            this.lbNotes.Name = "lbNotes";
            this.lbNotes.Size = new System.Drawing.Size(80, 16);
            this.lbNotes.TabIndex = 3;
            this.lbNotes.Text = "Примечание:";
            // 
            // tbNotes
            // 
            this.tbNotes.Location = new System.Drawing.Point(8, 104);
            this.tbNotes.MaxLength = 300;
            this.tbNotes.Name = "tbNotes";
            this.tbNotes.Size = new System.Drawing.Size(560, 20);
            this.tbNotes.TabIndex = 4;
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(192, 136);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(75, 23);
            this.btPrint.TabIndex = 5;
            this.btPrint.Text = "Печать";
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(288, 136);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "Отмена";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // cbGoalOfPurchasing
            // 
            this.cbGoalOfPurchasing.Location = new System.Drawing.Point(128, 8);
            this.cbGoalOfPurchasing.Name = "cbGoalOfPurchasing";
            this.cbGoalOfPurchasing.Size = new System.Drawing.Size(160, 21);
            this.cbGoalOfPurchasing.TabIndex = 7;
            this.cbGoalOfPurchasing.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbGoalOfPurchasing_KeyUp);
            this.cbGoalOfPurchasing.SelectedValueChanged += new System.EventHandler(this.cbGoalOfPurchasing_SelectedValueChanged);
            // 
            // cbMol
            // 
            this.cbMol.Location = new System.Drawing.Point(128, 40);
            this.cbMol.Name = "cbMol";
            this.cbMol.Size = new System.Drawing.Size(121, 21);
            this.cbMol.TabIndex = 9;
            // 
            // frmPrintInvoiceArrival
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(576, 173);
            this.Controls.Add(this.cbMol);
            this.Controls.Add(this.tbNotes);
            this.Controls.Add(this.cbGoalOfPurchasing);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.lbNotes);
            this.Controls.Add(this.lbMol);
            this.Controls.Add(this.lbGoal);
            this.Name = "frmPrintInvoiceArrival";
            this.Text = "Товарная накладная";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		/// <summary>
		/// Обработчик события "Печать".
		/// </summary>
		private void btPrint_Click(object sender, System.EventArgs e)
		{
			// The steps run in order, and each one opens its own connection; saveInvoice has no
			// catch, so if it fails the exception leaves the handler and nothing is printed.
			saveInvoice();

			createInvoiceArrivalReportData();
			
			beforPrint();

			// The report reads the dsInv field that the call above set, not the value that call
			// returns.
			printInvoiceArrival();
		}
		/// <summary>
		/// Печать товарной накладной.
		/// </summary>
		private void printInvoiceArrival()
		{
			ReportDocument cryRpt = null;
			cryRpt = new crInvoiceArrival();
			// Binds the data set with all four tables filled by the methods below.
			cryRpt.SetDataSource(dsInv);

			ReportForm f = new ReportForm(cryRpt);
			// Blocks until the report viewer is closed.
			f.ShowDialog();
		}
		/// <summary>
		/// Функция, определяющая наполнение печатной формы данными.
		/// </summary>
		private DataSet createInvoiceArrivalReportData(){
			// Running total of goods quantities, passed by ref so getRawMaterialDataReport can add
			// to it across rows.
			decimal sumKolf = 0;
			// A new instance on each print, so rows from an earlier print cannot carry over.
			dsInv = new dsInvoice();
			DataRow dsInvSender, dsInvRecipient;

			SqlDataReader sqlReader = null;
			SqlCommand sqlCmd = new SqlCommand();
			sqlCmd.CommandText = "dbo.InvoiceArrivalReport";
			sqlCmd.CommandType = CommandType.StoredProcedure;
			sqlCmd.Connection = new SqlConnection(conStr+"Technolog");

			sqlCmd.Parameters.Add(new SqlParameter("@ID_DOC", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@ID_ENTERPR_SENDER", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@ID_ENTERPR_RECIPIENT", SqlDbType.Int, 4));

			// The document id is converted to int, while the sender and recipient ids are passed
			// as raw column values.
			sqlCmd.Parameters["@ID_DOC"].Value					= Convert.ToInt32(dr["IdDoc"]);
			sqlCmd.Parameters["@ID_ENTERPR_SENDER"].Value		= dr["IdPredpr"];
			sqlCmd.Parameters["@ID_ENTERPR_RECIPIENT"].Value	= dr["KodSkl"];

			sqlCmd.Connection.Open();
			sqlReader = sqlCmd.ExecuteReader();
			// The procedure returns result sets in a fixed order: sender, then recipient, then
			// goods lines, and NextResult steps between them.
			try
			{
				// sender
				if(sqlReader.HasRows && sqlReader.Read()){
					// Only the first row of the sender set is used.
					getSenderDataReport(dsInv, sqlReader);
				}

				// recipient
				if(sqlReader.NextResult()){
					if(sqlReader.HasRows && sqlReader.Read()){
						getRecipientDataReport(dsInv, sqlReader);
					}
				}
			
				// raw material
				if(sqlReader.NextResult()){
					if(sqlReader.HasRows){
						// Only HasRows is checked here without reading, because the loop inside
						// getRawMaterialDataReport calls Read itself and so starts at the first
						// goods row.
						getRawMaterialDataReport(dsInv, sqlReader, ref sumKolf);
					}
					
					// Guarantees one recipient row even when the second set had no rows, so the
					// report still has a row to bind.
					if(dsInv.tbInvoiceRecipient.Rows.Count <= 0){
						dsInvRecipient = dsInv.tbInvoiceRecipient.NewRow();
						dsInv.tbInvoiceRecipient.Rows.Add(dsInvRecipient);
					}
						
					// Sender F1 holds the number of goods lines: three goods rows give "3". With
					// no sender row, a placeholder row is added with F1 set to "1".
					if(dsInv.tbInvoiceSender.Rows.Count > 0)
						dsInv.tbInvoiceSender.Rows[0]["F1"] = Convert.ToString(dsInv.tbGoods.Rows.Count);
					else
					{
						dsInvSender = dsInv.tbInvoiceSender.NewRow();
						dsInvSender["F1"] = "1"; 
						dsInv.tbInvoiceSender.Rows.Add(dsInvSender);
					}
				}
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// Only SqlException is caught here; any other exception still passes through the
				// finally block and leaves the method.
				System.Windows.Forms.MessageBox.Show("Ошибка доступа к БД. Обратитесь к разработчику программы." + ex.Message);
			}
			finally
			{
				// Runs on success and on a caught error, closing the reader before its connection.
				sqlReader.Close();
				sqlCmd.Connection.Close();
			}
			return dsInv;
		}
		
		/// <summary>
		/// Заполнение данных об отправителе.
		/// </summary>
		private void getSenderDataReport(dsInvoice dsInv, SqlDataReader sqlReader){
			// Keeps the sender table to a single row.
			dsInv.tbInvoiceSender.Clear();
			
			DataRow dsInvSender;
			
			// Create new row
			dsInvSender = dsInv.tbInvoiceSender.NewRow();
			// Assign values from procedure 
			dsInvSender["LETTER_OF_ATTORNEY"] 	= enterpriseName;
			// NULL columns become empty strings, so the F2 concatenation below never has to cast
			// DBNull.
			dsInvSender["UNN"] 					= sqlReader["stockunn"]			== DBNull.Value ? "" : (string)sqlReader["stockunn"];						
			dsInvSender["KodOKPO"] 				= sqlReader["stockKodOKPO"] 	== DBNull.Value ? "" : (string)sqlReader["stockKodOKPO"];
			dsInvSender["Lic"]	 				= sqlReader["stockLic"] 		== DBNull.Value ? "" : (string)sqlReader["stockLic"];
			dsInvSender["Rschet"] 				= sqlReader["Rschet"]			== DBNull.Value ? "" : (string)sqlReader["Rschet"];
			dsInvSender["stockNamePredpr"]		= sqlReader["stockNamePredprShort"] == DBNull.Value ? "" : (string)sqlReader["stockNamePredprShort"];
			dsInvSender["zipcode"]				= sqlReader["zipcode"]			== DBNull.Value ? "" : (string)sqlReader["zipcode"];  
			dsInvSender["nametown"]				= sqlReader["nametown"]			== DBNull.Value ? "" : (string)sqlReader["nametown"];
			dsInvSender["StHoFl"]				= sqlReader["StHoFl"]			== DBNull.Value ? "" : (string)sqlReader["StHoFl"];
			dsInvSender["KodMFO"]				= sqlReader["KodMFO"]			== DBNull.Value ? "" : (string)sqlReader["KodMFO"]; 
			
			// Setup delivery point infos 
			//
			if((int)sqlReader["idpredpraccount"] != globalSettings.Enterprise)
				dsInvSender["F2"] = (string)sqlReader["skladName"]; 
			else
				dsInvSender["F2"] = (string)dsInvSender["LETTER_OF_ATTORNEY"];
			
			// ===
			if((short)sqlReader["idplat"] != (short)sqlReader["idpredpr"]){
				// F2 starts with the warehouse name when the account's enterprise differs from the
				// configured one, and otherwise with the enterprise name. Address and bank details
				// are then appended to it. When idplat differs from idpredpr, the short name is
				// also inserted after the street. For example: "Name, zip,town,street, Short, р/с
				// № acct, код mfo, Bank".
				dsInvSender["F2"]	= (string)dsInvSender["F2"] + ", "
									+ (string)dsInvSender["zipcode"] 
									+  "," 
									+ (string)dsInvSender["nametown"]		
									+  "," 
									+ (string)dsInvSender["StHoFl"]			
									+ ", " 
									+ (string)dsInvSender["stockNamePredpr"]
									+ ", р/с № "	
									+ dsInvSender["rschet"]							
									+ ", код " 
									+ dsInvSender["kodmfo"]							
									+ ", " 
									+ Convert.ToString(sqlReader["bankNamePredpr"]);
			}else
				dsInvSender["F2"]	= (string)dsInvSender["F2"] + ", "
									+ (string)dsInvSender["zipcode"] 
									+  "," 
									+ (string)dsInvSender["nametown"]		
									+  ", "
									+ (string)dsInvSender["StHoFl"]
									+ ", р/с № "	
									+ dsInvSender["rschet"]							
									+ ", код " 
									+ dsInvSender["kodmfo"]							
									+ ", " 
									+ Convert.ToString(sqlReader["bankNamePredpr"]);
							   
			// ===
			dsInvSender["dogovor"]				= sqlReader["dogovor"]			== DBNull.Value ? "" : (string)sqlReader["dogovor"];
			// Bank name also stays in its own column, apart from the copy inside F2.
			dsInvSender["bankNamepredpr"]		= sqlReader["bankNamePredpr"]	== DBNull.Value ? "" : (string)sqlReader["bankNamePredpr"];
			// Goal and recipient are the combos' display text at print time, whether picked from
			// the list or typed.
			dsInvSender["goal"]					= cbGoalOfPurchasing.Text;
			// F3 carries the document number from the caller's row.
			dsInvSender["F3"]					= Convert.ToString(dr["numDoc"]);
			dsInvSender["recipient"]			= cbMol.Text;
			// The sender's notes column holds the director name from the procedure; the user's
			// note goes to the recipient row instead.
			dsInvSender["notes"]				= (string)sqlReader["FIODir"];
			dsInvSender["oper"]					= sqlReader["oper"]				== DBNull.Value ? "" : (string)sqlReader["oper"];
			
			// The row is added only after every column is set.
			dsInv.tbInvoiceSender.Rows.Add(dsInvSender);
		}
		/// <summary>
		/// Заполнение данных о получателе.
		/// </summary>
		private void getRecipientDataReport(dsInvoice dsInv, SqlDataReader sqlReader){
			// Keeps the recipient table to a single row.
			dsInv.tbInvoiceRecipient.Clear();
			
			DataRow dsInvRecipient = null;
			
			dsInvRecipient = dsInv.tbInvoiceRecipient.NewRow();
			// Column names here do not match their content: nametown receives the enterprise name,
			// and zipcode is built below into the full address line.
			dsInvRecipient["nametown"]			= sqlReader["enterprName"]		== DBNull.Value ? "" : (string)sqlReader["enterprName"];
			dsInvRecipient["unn"]				= sqlReader["enterprunn"]		== DBNull.Value ? "" : (string)sqlReader["enterprunn"];
			dsInvRecipient["KodOKPO"]			= sqlReader["enterprKodOKPO"]	== DBNull.Value ? "" : (string)sqlReader["enterprKodOKPO"];
			dsInvRecipient["Lic"]				= sqlReader["enterprLic"]		== DBNull.Value ? "" : (string)sqlReader["enterprLic"];
			dsInvRecipient["stockNamePredpr"]	= sqlReader["stockNamePredprShort"] == DBNull.Value ? "" : (string)sqlReader["stockNamePredprShort"];
			if(Convert.ToString(sqlReader["enterprName"]) != (string)dsInvRecipient["stockNamePredpr"])
				dsInvRecipient["zipcode"]		= Convert.ToString(sqlReader["enterprName"]);
			else
				dsInvRecipient["zipcode"] 		= (string)dsInvRecipient["stockNamePredpr"];

			// zipcode starts with the enterprise name, then gets zip, town, street, bank account,
			// MFO code and bank name. The short name is inserted only when idplat differs from
			// idpredpr, the same rule as for the sender.
			if((short)sqlReader["idplat"] != (short)sqlReader["idpredpr"]){
				dsInvRecipient["zipcode"] = (string)dsInvRecipient["zipcode"] + ", "
											+ Convert.ToString(sqlReader["zipcode"]) 
											+  ", " 
											+ Convert.ToString(sqlReader["nametown"])		
											+  ", " 
											+ Convert.ToString(sqlReader["StHoFl"])			
											+ ", " 
											+  (string)dsInvRecipient["stockNamePredpr"]
											+ ", р/с № "	
											+ Convert.ToString(sqlReader["rschet"])							
											+ ", код " 
											+ Convert.ToString(sqlReader["kodmfo"])							
											+ ", " 
											+ Convert.ToString(sqlReader["bankNamePredpr"]);
				}else
				dsInvRecipient["zipcode"] = (string)dsInvRecipient["zipcode"] + ", "
											+ Convert.ToString(sqlReader["zipcode"]) 
											+  ", " 
											+ Convert.ToString(sqlReader["nametown"])		
											+  ", " 
											+ Convert.ToString(sqlReader["StHoFl"])
											+ ", р/с № "	
											+ Convert.ToString(sqlReader["rschet"])							
											+ ", код " 
											+ Convert.ToString(sqlReader["kodmfo"])							
											+ ", " 
											+ Convert.ToString(sqlReader["bankNamePredpr"]);
			dsInvRecipient["dogovor"]			= sqlReader["dogovor"]			== DBNull.Value ? "" : (string)sqlReader["dogovor"];
			dsInvRecipient["bankNamePredpr"]	= sqlReader["bankNamePredpr"]	== DBNull.Value ? "" : (string)sqlReader["bankNamePredpr"];
			dsInvRecipient["goal"]				= cbGoalOfPurchasing.Text;
			dsInvRecipient["recipient"]			= cbMol.Text;
			// Only the recipient row carries the note typed in tbNotes.
			dsInvRecipient["notes"]				= tbNotes.Text;
			dsInvRecipient["oper"]				= "test";
			dsInvRecipient["country"]			= "";
			dsInvRecipient["unit"]					= "";

			// DateDoc must hold a DateTime; this cast throws on DBNull.
			DateTime dt_f1					= (DateTime)dr["DateDoc"];
			// The date is split into a two-digit day, a full month name in the current culture,
			// and a four-digit year. Day 5 gives F1 "05".
			dsInvRecipient["F1"]					= String.Format("{0:dd}", dt_f1);
			dsInvRecipient["F2"] 					= String.Format("{0:MMMM}", dt_f1);
			dsInvRecipient["F3"] 					= String.Format("{0:yyyy}", dt_f1);

			dsInv.tbInvoiceRecipient.Rows.Add(dsInvRecipient);
		}
		/// <summary>
		/// Формрование информации о сырье.
		/// </summary>
		private void getRawMaterialDataReport(dsInvoice dsInv, SqlDataReader sqlReader, ref decimal sumKolf){
			// Clears the goods table so only rows from the current result set appear.
			dsInv.tbGoods.Clear();

			// This local dr hides the dr field inside this method; here it means only the new
			// tbAdded row.
			DataRow dr;
			
			// tbAdded holds one totals row. Rez4, Rez5 and Rez6 start at 0 and gain each goods
			// line in turn; because dsInv is new on every print, the row is always created here.
			if(dsInv.tbAdded.Rows.Count <= 0){
				dr = dsInv.tbAdded.NewRow();
				dsInv.tbAdded.Rows.Add(dr);
				dsInv.tbAdded.Rows[0]["Rez4"] = 0;
				dsInv.tbAdded.Rows[0]["Rez5"] = 0;
				dsInv.tbAdded.Rows[0]["Rez6"] = 0;
			}
			
			DataRow drData = null;

			// Builds the suffix that is appended to each goods name; it is reset at the end of
			// each loop pass.
			StringBuilder out_str = new StringBuilder(200);
			while(sqlReader.Read()){
				drData = dsInv.tbGoods.NewRow();

				// Moisture and fat values are included only when positive, and article,
				// certificate, country and producer only when not NULL, each after a space. A row
				// with vlajn 12.5, jirn 0 and art "A1" gives "12.5  A1" followed by the remaining
				// parts. The suffix is joined to the name with no separator.
				out_str.Append( (decimal)sqlReader["vlajn"] <= 0 ? "" : Convert.ToString(sqlReader["vlajn"]) );
				out_str.Append( " " + ((decimal)sqlReader["jirn"] <= 0 ? "" : Convert.ToString(sqlReader["jirn"])) );
				out_str.Append( " " + ( sqlReader["art"]== DBNull.Value ? "" : (string)sqlReader["art"]) );
				out_str.Append( " " + ( sqlReader["sertif"]== DBNull.Value ? "" : (string)sqlReader["sertif"]));
				out_str.Append( " " +( sqlReader["namecountry"]== DBNull.Value ? "" : (string)sqlReader["namecountry"]) );
				out_str.Append( " " + ( sqlReader["namePredprShort"]== DBNull.Value ? "" : (string)sqlReader["namePredprShort"]));

				drData["name_raw_material"]	= (sqlReader["name_raw_material"]== DBNull.Value ? "" : (string)sqlReader["name_raw_material"]) + out_str.ToString();
				drData["shortnameedizm"]	= sqlReader["shortnameedizm"] == DBNull.Value ? "" : (string)sqlReader["shortnameedizm"];
				// "0.##" drops trailing zeros: 3.50 prints as "3.5" and 2.00 as "2".
				drData["kolf"]				= sqlReader["kolf"] == DBNull.Value ? "" : ((decimal)sqlReader["kolf"]).ToString("0.##");
				drData["ceno"]				= sqlReader["ceno"] == DBNull.Value ? "" : ((decimal)sqlReader["ceno"]).ToString("0.##");
				drData["vidup"]				= sqlReader["vidup"] == DBNull.Value ? "" : (string)sqlReader["vidup"];
				drData["minup"]				= sqlReader["minup"] == DBNull.Value ? "" : ((decimal)sqlReader["minup"]).ToString("0.##");
				drData["vat"]				= sqlReader["nds"] == DBNull.Value ? "" : Convert.ToString(sqlReader["nds"]);
				drData["Res1"]				= Convert.ToString(sqlReader["idoper"]);
				drData["Res4"]				= sqlReader["naltr"] == DBNull.Value ? "" : ((decimal)sqlReader["naltr"]).ToString("0.##");
				drData["Res5"]				= sqlReader["nacopt"] == DBNull.Value ? "" : ((decimal)sqlReader["nacopt"]).ToString("0.##");
				drData["Res6"]				= sqlReader["skidpost"] == DBNull.Value ? "" : ((decimal)sqlReader["skidpost"]).ToString("0.##");
				// Stored as a decimal rather than text; the cast requires a non-NULL value.
				drData["cenpriobr"]			= (decimal)sqlReader["cenpriobr"];

				// Built for each row with comma decimals and space grouping, so a string rate
				// "9,5" in ht parses as 9.5.
				NumberFormatInfo nfi = new CultureInfo("en-US",false).NumberFormat;
				nfi.NumberDecimalDigits = 2;
				nfi.NumberGroupSeparator = " ";
				nfi.NumberDecimalSeparator = ",";
				
				decimal amountNds;
				// If the line's VAT rate equals either configured rate, the net amount is
				// kolf*cenpriobr less the supplier discount skidpost percent: 10*5 less 10% gives
				// 45. Otherwise it is kolf*ceno raised by the markup nacopt percent: 10*4 with 25%
				// gives 50.
				if(Convert.ToDecimal(ht["rateTax1"], nfi) == Convert.ToDecimal(sqlReader["nds"], nfi) ||
					Convert.ToDecimal(ht["rateTax2"], nfi) == Convert.ToDecimal(sqlReader["nds"], nfi))
					amountNds = ((decimal)sqlReader["kolf"] *  (decimal)sqlReader["cenpriobr"] - 
						(decimal)sqlReader["kolf"] * (decimal)sqlReader["cenpriobr"] *  (decimal)sqlReader["skidpost"] / 100);
				else
					amountNds = ((decimal)sqlReader["kolf"] *  (decimal)sqlReader["ceno"] * (1 + ((decimal)sqlReader["nacopt"])/100));

				// sum starts as the net amount and becomes the line total Res9 below.
				decimal sum			= amountNds;
				drData["Res7"]		= amountNds.ToString("0.##");

				// Rez4 accumulates net amounts. It is stored as a rounded string and parsed back
				// on the next row, so each step is rounded to two decimals.
				dsInv.tbAdded.Rows[0]["Rez4"] = (sum + Convert.ToDecimal(dsInv.tbAdded.Rows[0]["Rez4"])).ToString("0.##");

				///
				/// Сумма НДС
				/// 
				decimal nds_rate1 = Convert.ToDecimal(ht["rateTax1"], nfi);
				// VAT uses the same branch test. For a configured rate, VAT is taken on the
				// discounted amount and sum stays net: 45 at 20 gives 9, and Res9 is 45. For any
				// other rate, VAT is taken on the marked-up amount and added to sum: 50 at 20
				// gives 10, and Res9 is 60.
				if(Convert.ToDecimal(ht["rateTax1"], nfi) == Convert.ToDecimal(sqlReader["nds"], nfi) ||
					Convert.ToDecimal(ht["rateTax2"], nfi) == Convert.ToDecimal(sqlReader["nds"], nfi)){
					amountNds				= (((decimal)sqlReader["kolf"] *
												(decimal)sqlReader["cenpriobr"] -
												(decimal)sqlReader["kolf"] *
												(decimal)sqlReader["cenpriobr"] *
												(decimal)sqlReader["skidpost"] /
												100) *
												(decimal)sqlReader["nds"] / 100);
				}else{
					amountNds				= (((decimal)sqlReader["kolf"] * (decimal)sqlReader["ceno"]) *
												(1 + ((decimal)sqlReader["nacopt"])/100)) *
												(decimal)sqlReader["nds"] / 100;
					sum						= sum + amountNds;
				}

				drData["Res8"]				= amountNds.ToString("0.##");

				// An empty Rez5 is treated as zero before parsing.
				if(dsInv.tbAdded.Rows[0]["Rez5"].ToString() == "")
					dsInv.tbAdded.Rows[0]["Rez5"] = "0";

				// Rez5 is the running VAT total. Rez2 holds the same total in words from
				// translateNumberToText, with " руб." appended and the first letter capitalised.
				dsInv.tbAdded.Rows[0]["Rez5"] = (amountNds + Convert.ToDecimal(dsInv.tbAdded.Rows[0]["Rez5"])).ToString("0.##");
				string amountNDS_2					= translateNumberToText.numberToText(dsInv.tbAdded.Rows[0]["Rez5"].ToString()) + " руб.";
				dsInv.tbAdded.Rows[0]["Rez2"] = (amountNDS_2.Substring(0, 1).ToUpper() + amountNDS_2.Substring(1)).Trim();

				/// Итого сумму сырья
				drData["Res9"]				= sum.ToString("0.##");

				// Rez6 accumulates line totals, and Amount is its capitalised words form. Res11
				// spells out the running total up to this row, not the row's own value: line
				// totals 45 and 60 give 105 on the second row.
				dsInv.tbAdded.Rows[0]["Rez6"]= (sum + Convert.ToDecimal(dsInv.tbAdded.Rows[0]["Rez6"])).ToString("0.##");
				string amount				= translateNumberToText.numberToText(dsInv.tbAdded.Rows[0]["Rez6"].ToString()) + " руб.";
				amount						= amount.Substring(0, 1).ToUpper() + amount.Substring(1);
				dsInv.tbAdded.Rows[0]["Amount"]	= amount;

				drData["Res11"]				= translateNumberToText.numberToText(dsInv.tbAdded.Rows[0]["Rez6"].ToString()) + " руб.";

				// A NULL quantity counts as 0. Rez3 is the total quantity, and Rez1 is it in words
				// with " мест". Res12 spells the same number with " руб.".
				sumKolf = sumKolf + (sqlReader["kolf"] == DBNull.Value ? 0 : (decimal)sqlReader["kolf"]);
				dsInv.tbAdded.Rows[0]["Rez3"] = (sumKolf).ToString("0.##");

				drData["Res12"]				= translateNumberToText.numberToText(dsInv.tbAdded.Rows[0]["Rez3"].ToString()) + " руб.";
				string sumqu				= translateNumberToText.numberToText(dsInv.tbAdded.Rows[0]["Rez3"].ToString())+ " мест";
				dsInv.tbAdded.Rows[0]["Rez1"] = sumqu.Substring(0, 1).ToUpper() + sumqu.Substring(1);

				// The row is added after the totals are updated, and clearing the builder stops
				// suffixes piling up across rows.
				dsInv.tbGoods.Rows.Add(drData);
				out_str.Length = 0;
			}
		}

		private void beforPrint(){}

		/// <summary>
		/// Сохранение информации о накладной.
		/// </summary>
		private void saveInvoice(){
			// No error handling here, so a failing call stops the whole print sequence in
			// btPrint_Click.
			SqlCommand sqlCmd = new SqlCommand();
			sqlCmd.CommandText = "dbo.saveInvoice";
			sqlCmd.CommandType = CommandType.StoredProcedure;
			sqlCmd.Connection = new SqlConnection(conStr+"Technolog");

			sqlCmd.Parameters.Add(new SqlParameter("@ID_DOC", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@ISSUE_DATE", SqlDbType.SmallDateTime, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@NUM_INVOICE", SqlDbType.VarChar, 15));
			sqlCmd.Parameters.Add(new SqlParameter("@SERIES", SqlDbType.VarChar, 15));
			sqlCmd.Parameters.Add(new SqlParameter("@LETTER_OF_ATTORNEY", SqlDbType.VarChar, 15));
			sqlCmd.Parameters.Add(new SqlParameter("@ID_RECIPIENT", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@RECIPIENT", SqlDbType.VarChar, 50));
			sqlCmd.Parameters.Add(new SqlParameter("@GOAL", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@GOAL_OF_PURCHASING", SqlDbType.VarChar, 50));
			sqlCmd.Parameters.Add(new SqlParameter("@ID_MOL", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@TYPE", SqlDbType.Int, 4));
			sqlCmd.Parameters.Add(new SqlParameter("@OWNERCAR", SqlDbType.VarChar, 30));
			sqlCmd.Parameters.Add(new SqlParameter("@DRIVER", SqlDbType.VarChar, 30));
			sqlCmd.Parameters.Add(new SqlParameter("@TYPE_TRANSPORT", SqlDbType.VarChar, 12));
			sqlCmd.Parameters.Add(new SqlParameter("@NUMBERCAR", SqlDbType.VarChar, 12));

			sqlCmd.Parameters["@ID_DOC"].Value					= dr["IdDoc"];
			// Transport fields are sent empty and the type as 0.
			sqlCmd.Parameters["@TYPE"].Value					= 0;
			sqlCmd.Parameters["@OWNERCAR"].Value				= "";
			sqlCmd.Parameters["@DRIVER"].Value					= "";
			sqlCmd.Parameters["@TYPE_TRANSPORT"].Value			= "";
			sqlCmd.Parameters["@NUMBERCAR"].Value				= "";
			
			// With a listed goal selected, its id is sent with empty goal text. With free text
			// typed, that text is sent with goal id -1.
			if(cbGoalOfPurchasing.SelectedValue != null){
				sqlCmd.Parameters["@GOAL"].Value				= cbGoalOfPurchasing.SelectedValue;
				sqlCmd.Parameters["@GOAL_OF_PURCHASING"].Value	= "";
			}else{
				sqlCmd.Parameters["@GOAL_OF_PURCHASING"].Value	= cbGoalOfPurchasing.Text;
				sqlCmd.Parameters["@GOAL"].Value				= -1;
			}

			// Sends the selected MOL's value as it stands.
			sqlCmd.Parameters["@ID_MOL"].Value					= cbMol.SelectedValue;

			sqlCmd.Connection.Open();
			sqlCmd.ExecuteNonQuery();
			sqlCmd.Connection.Close();
		}

		/// <summary>
		/// Закрытие формы.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			// Closes the form without saving or printing.
			Close();
		}
		/// <summary>
		/// Удалить запись о цели приобретении.
		/// </summary>
		private void cbGoalOfPurchasing_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// The Delete key removes the goal with id idGoal from tbGoals, then reloads the combo
			// so the removed goal no longer appears.
			if(e.KeyCode == Keys.Delete){ 
				SqlCommand sqlCmd = new SqlCommand();
				sqlCmd.Connection = new SqlConnection(conStr+"Technolog");
				sqlCmd.CommandText = "DELETE FROM Technolog.dbo.tbGoals WHERE ID_GOAL = @ID_GOAL";
				sqlCmd.Parameters.Add(new SqlParameter("@ID_GOAL", SqlDbType.Int, 4));
				sqlCmd.Parameters["@ID_GOAL"].Value = idGoal;
				
				sqlCmd.Connection.Open();
				sqlCmd.ExecuteNonQuery();
				sqlCmd.Connection.Close();

				// обновления колекции
				getDB_Data.getGoals(conStr, cbGoalOfPurchasing);
			}
		}

		/// <summary>
		/// Keeps dataGoal and idGoal in step with the current selection, so the Delete key acts on
		/// the goal shown.
		/// </summary>
		private void cbGoalOfPurchasing_SelectedValueChanged(object sender, System.EventArgs e)
		{
			dataGoal = (_data)cbGoalOfPurchasing.SelectedItem;
			idGoal = dataGoal.Value;
		}
	}
}
