/*
 * A modal dialog for adding or editing one production-task row held in a DataRowView. The number
 * and date are bound straight to that row. The workshop (cbPredpr) and the person (cbMOL) are
 * picked from lists loaded from the database when the dialog is built. Choosing a workshop refills
 * cbMOL with only that workshop's people. _Change holds the OK button's DialogResult at None until
 * the number is positive and both lists have a selection, so OK closes the form only on valid
 * input, and btnOK_Click explains why the form stayed open. In edit mode the number and date are
 * locked.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;
using Fenrator.Controls;

namespace Fenrator.Reception
{
	/// <summary>
	/// Summary description for ChangeProizvZadan.
	/// </summary>
	public class ChangeProizvZadan : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Button btnOK;
		private Button tbCancel;
		public System.Windows.Forms.ComboBox cbPredpr;
		public System.Windows.Forms.ComboBox cbMOL;
		public System.Windows.Forms.DateTimePicker dtpDateProizvZadan;
		public Fenrator.Controls.IntegerBox ibNumProizvZadan;
		private System.Data.SqlClient.SqlDataAdapter daPredpr;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlDataAdapter daMOL;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
		private System.Data.SqlClient.SqlConnection Connection;
		private dsChangeProizvZadan dsChangeProizvZadan;
		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DataRowView	drv = null;

		public ChangeProizvZadan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ChangeProizvZadan(DataRowView drv, bool bAddNew)
			: this()
		{
			this.drv = drv;
			// Both tables are loaded once here, and the combo lists are built in memory from them,
			// so switching workshops filters tbMol locally without another query.
			daPredpr			.Fill(dsChangeProizvZadan);
			daMOL				.Fill(dsChangeProizvZadan);

			ibNumProizvZadan			.DataBindings.Add("Text",		drv, "NumProizvZadan");
			dtpDateProizvZadan			.DataBindings.Add("Value",		drv, "DateProizvZadan");
			// Attached before FillcbPredpr so that a selection made while filling the workshop
			// list already refills cbMOL; on each change this handler runs after the designer's
			// _Change.
			cbPredpr			.SelectedIndexChanged					+= new EventHandler(cbPredpr_SelectedIndexChanged);

			FillcbPredpr();
			if (bAddNew)
			{
				this.Text					 = "Добавление производственного задания";
				btnOK						.DialogResult = DialogResult.None;
				cbPredpr					.SelectedIndex = 0;
				// The number's binding fills the box as the form shows, which runs _Change; Mono fills it at once.
				this.Load					+= new EventHandler(_Change);
			}
			else
			{
				this.Text					 = "Изменение производственного задания";
				ibNumProizvZadan						.Enabled = false; 
				dtpDateProizvZadan						.Enabled = false;
				btnOK						.DialogResult = DialogResult.OK;
				// The workshop is selected before the person because selecting it rebuilds cbMOL,
				// which would discard a person chosen earlier.
				cbPredpr					.SelectedIndex = _support.CBGetIndexOfValue(cbPredpr,			Convert.ToInt32(drv["IdPredpr"]));
				cbMOL						.SelectedIndex = _support.CBGetIndexOfValue(cbMOL,			Convert.ToInt32(drv["TabN"]));
			}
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
			this.btnOK = new System.Windows.Forms.Button();
			this.tbCancel = new System.Windows.Forms.Button();
			this.cbPredpr = new System.Windows.Forms.ComboBox();
			this.dsChangeProizvZadan = new dsChangeProizvZadan();
			this.cbMOL = new System.Windows.Forms.ComboBox();
			this.dtpDateProizvZadan = new System.Windows.Forms.DateTimePicker();
			this.ibNumProizvZadan = new Fenrator.Controls.IntegerBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.daPredpr = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daMOL = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.dsChangeProizvZadan)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(136, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tbCancel
			// 
			this.tbCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.tbCancel.Location = new System.Drawing.Point(216, 136);
			this.tbCancel.Name = "tbCancel";
			this.tbCancel.TabIndex = 1;
			this.tbCancel.Text = "Отмена";
			this.tbCancel.Click += new System.EventHandler(this.tbCancel_Click);
			// 
			// cbPredpr
			// 
			this.cbPredpr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPredpr.Location = new System.Drawing.Point(8, 64);
			this.cbPredpr.Name = "cbPredpr";
			this.cbPredpr.Size = new System.Drawing.Size(280, 21);
			this.cbPredpr.TabIndex = 2;
			this.cbPredpr.SelectedIndexChanged += new System.EventHandler(this._Change);
			// 
			// dsChangeProizvZadan
			// 
			this.dsChangeProizvZadan.DataSetName = "dsChangeProizvZadan";
			this.dsChangeProizvZadan.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// cbMOL
			// 
			this.cbMOL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMOL.Location = new System.Drawing.Point(8, 104);
			this.cbMOL.Name = "cbMOL";
			this.cbMOL.Size = new System.Drawing.Size(280, 21);
			this.cbMOL.TabIndex = 3;
			this.cbMOL.SelectedIndexChanged += new System.EventHandler(this._Change);
			// 
			// dtpDateProizvZadan
			// 
			this.dtpDateProizvZadan.Location = new System.Drawing.Point(152, 24);
			this.dtpDateProizvZadan.Name = "dtpDateProizvZadan";
			this.dtpDateProizvZadan.Size = new System.Drawing.Size(136, 20);
			this.dtpDateProizvZadan.TabIndex = 4;
			// 
			// ibNumProizvZadan
			// 
			this.ibNumProizvZadan.Location = new System.Drawing.Point(8, 24);
			this.ibNumProizvZadan.Name = "ibNumProizvZadan";
			this.ibNumProizvZadan.Size = new System.Drawing.Size(136, 20);
			this.ibNumProizvZadan.TabIndex = 5;
			this.ibNumProizvZadan.Text = "0";
			this.ibNumProizvZadan.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.ibNumProizvZadan.Value = 0;
			this.ibNumProizvZadan.TextChanged += new System.EventHandler(this._Change);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Номер задания";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 7;
			this.label2.Text = "Дата задания";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 8;
			this.label3.Text = "Цех";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "МОЛ";
			// 
			// daPredpr
			// 
			this.daPredpr.SelectCommand = this.sqlSelectCommand3;
			this.daPredpr.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							   new System.Data.Common.DataTableMapping("Table", "tbPredpr", new System.Data.Common.DataColumnMapping[] {
																																															new System.Data.Common.DataColumnMapping("idPredpr", "idPredpr"),
																																															new System.Data.Common.DataColumnMapping("namePredprShort", "namePredprShort")})});
			this.sqlSelectCommand3.CommandText = @"SELECT idPredpr, namePredprShort FROM MainDatabase.dbo.tbPredpr WHERE (idGrPredpr = 28)";
			this.sqlSelectCommand3.Connection = this.Connection;
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(new System.Configuration.AppSettingsReader().GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daMOL
			// 
			this.daMOL.SelectCommand = this.sqlSelectCommand4;
			this.daMOL.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							new System.Data.Common.DataTableMapping("Table", "tbMol", new System.Data.Common.DataColumnMapping[] {
																																																	  new System.Data.Common.DataColumnMapping("idPredpr", "idPredpr"),
																																																	  new System.Data.Common.DataColumnMapping("TabN", "TabN"),
																																																	  new System.Data.Common.DataColumnMapping("fio", "fio")})});
			this.sqlSelectCommand4.CommandText = @"SELECT m.idPredpr, m.TabN, m.fio FROM MainDatabase.dbo.tbMol m INNER JOIN MainDataBase.dbo.tbPredpr p ON m.idPredpr = p.idPredpr WHERE (p.idGrPredpr = 28)";
			this.sqlSelectCommand4.Connection = this.Connection;
			// 
			// ChangeProizvZadan
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.tbCancel;
			this.ClientSize = new System.Drawing.Size(298, 167);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.ibNumProizvZadan);
			this.Controls.Add(this.dtpDateProizvZadan);
			this.Controls.Add(this.cbMOL);
			this.Controls.Add(this.cbPredpr);
			this.Controls.Add(this.tbCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeProizvZadan";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ChangeProizvZadan";
			((System.ComponentModel.ISupportInitialize)(this.dsChangeProizvZadan)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void tbCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// This runs after the button's DialogResult is already in place: with number 0,
			// _Change left it at None, so the form stays open with this message, while valid input
			// gets no message and closes with OK.
			if (ibNumProizvZadan.Value <= 0)
			{
				MessageBox.Show("Номер не может быть меньшим или равным нулю !!!");
			}
			else if (cbPredpr.SelectedValue == null)
			{
				MessageBox.Show("Необходимо выбрать цех !!!");
			}
			else if (cbMOL.SelectedValue == null)
			{
				MessageBox.Show("Необходимо выбрать бригадира (мастера) !!!");
			}
		}

		private void _Change(object sender, System.EventArgs e)
		{
			// Example: number 5 with a workshop that has no people gives cbMOL an empty list, so
			// SelectedValue is null and OK stays at None.
			if (ibNumProizvZadan.Value <= 0 || cbPredpr.SelectedValue == null || cbMOL.SelectedValue == null)
				btnOK.DialogResult = DialogResult.None;
			else
				btnOK.DialogResult = DialogResult.OK;
		}

		private void FillcbPredpr()
		{
			// The binding is dropped first because Items cannot be cleared while DataSource is
			// set.
			cbPredpr.DataSource			= null;
			cbPredpr.Items.Clear();
			ArrayList		list		= new ArrayList();
			for (int i=0; i<dsChangeProizvZadan.tbPredpr.Count; i++)
			{
				list					.Add(new _data(Convert.ToInt32(dsChangeProizvZadan.tbPredpr[i]["IdPredpr"]),
					Convert.ToString(dsChangeProizvZadan.tbPredpr[i]["namePredprShort"])));
			}
			cbPredpr					.DataSource		= list;
			cbPredpr					.DisplayMember	= "Name";
			cbPredpr					.ValueMember	= "Value";
		}
		private void FillcbMOL()
		{
			cbMOL					.DataSource = null;
			cbMOL					.Items.Clear();
			ArrayList		list	= new ArrayList();
			int				iValPredpr = ((_data)cbPredpr.SelectedItem).Value;
			for (int i=0; i<dsChangeProizvZadan.tbMol.Count; i++)
			{
				if (Convert.ToInt32(dsChangeProizvZadan.tbMol[i]["IdPredpr"]) == iValPredpr)
					list				.Add(new _data(Convert.ToInt32(dsChangeProizvZadan.tbMol[i]["TabN"]),
						Convert.ToString(dsChangeProizvZadan.tbMol[i]["fio"])));
			}
			cbMOL					.DataSource = list;
			cbMOL					.DisplayMember = "Name";
			cbMOL					.ValueMember = "Value";
		}

		private void cbPredpr_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillcbMOL();
			// _Change runs again here because the designer's _Change on the same event ran before
			// cbMOL was refilled and saw the old person list.
			_Change(sender, e);
		}
	}
}
