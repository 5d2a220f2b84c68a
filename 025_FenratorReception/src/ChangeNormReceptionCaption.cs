/*
 * A modal dialog that edits one normative-recipe header row, passed in as a DataRowView. The
 * constructor loads the number, date, product name, yield and portion weight from the row. The
 * "..." button opens the produced-goods picker; its callback AddProduce writes the product columns
 * into the row at once and closes the picker. OK checks the product, number and yield, then writes
 * the typed-in fields back and returns DialogResult.OK. tbNameTov.Tag holds the product's PNT, and
 * 0 means none.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IXTEREN.WareHouse.Common;
using Fenrator.Controls;

namespace Fenrator.Reception
{
	/// <summary>
	/// Header of a normative recipe: number, date, product (picked in the produced-goods
	/// handbook), output norm and portion weight. OK writes the entries into the row and closes
	/// only when they are valid.
	/// </summary>
	public class ChangeNormReceptionCaption : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Button btnOK;
		private Button btnCancel;
		private Button btnProduce;
		public System.Windows.Forms.TextBox tbNameTov;
		public Fenrator.Controls.IntegerBox ibNumDoc;
		public System.Windows.Forms.DateTimePicker dtpDateDoc;
		public Fenrator.Controls.DoubleBox dbNormVyhoda;
		public Fenrator.Controls.DoubleBox dbFasov;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DataRowView drv = null;
		/// <summary>
		/// Kept so AddProduce can close the picker that invoked it.
		/// </summary>
		private IXTEREN.WareHouse.Produce._Produce produce = null;

		public ChangeNormReceptionCaption()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ChangeNormReceptionCaption(DataRowView drv, bool bAddNew)
			: this()
		{
			this.drv = drv;
			this.Text = bAddNew ? "Добавление нормативной рецептуры" : "Изменение нормативной рецептуры";
			ibNumDoc.Value = Convert.ToInt32(drv["NumDoc"]);
			dtpDateDoc.Value = Convert.ToDateTime(drv["DateDoc"]).Date;
			// The name is shown as NameT plus NameSort with trailing blanks cut. When the sort is
			// empty, the final Trim drops the lone joining space.
			tbNameTov.Text = (drv["NameT"].ToString().TrimEnd() + " " + drv["NameSort"].ToString().TrimEnd()).Trim();
			tbNameTov.Tag = Convert.ToInt32(drv["PNT"]);
			dbNormVyhoda.Value = Convert.ToDouble(drv["NormVyhoda"]);
			dbFasov.Value = Convert.ToDouble(drv["Fasov"]);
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.ibNumDoc = new Fenrator.Controls.IntegerBox();
			this.dtpDateDoc = new System.Windows.Forms.DateTimePicker();
			this.tbNameTov = new System.Windows.Forms.TextBox();
			this.btnProduce = new System.Windows.Forms.Button();
			this.dbNormVyhoda = new Fenrator.Controls.DoubleBox();
			this.dbFasov = new Fenrator.Controls.DoubleBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Номер";
			// 
			// ibNumDoc
			// 
			this.ibNumDoc.Location = new System.Drawing.Point(8, 24);
			this.ibNumDoc.Name = "ibNumDoc";
			this.ibNumDoc.Size = new System.Drawing.Size(136, 20);
			this.ibNumDoc.TabIndex = 1;
			this.ibNumDoc.Text = "0";
			this.ibNumDoc.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(152, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Дата ввода";
			// 
			// dtpDateDoc
			// 
			this.dtpDateDoc.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateDoc.Location = new System.Drawing.Point(152, 24);
			this.dtpDateDoc.Name = "dtpDateDoc";
			this.dtpDateDoc.Size = new System.Drawing.Size(136, 20);
			this.dtpDateDoc.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(200, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Наименование продукции";
			// 
			// tbNameTov
			// 
			this.tbNameTov.Location = new System.Drawing.Point(8, 64);
			this.tbNameTov.Name = "tbNameTov";
			this.tbNameTov.ReadOnly = true;
			this.tbNameTov.Size = new System.Drawing.Size(252, 20);
			this.tbNameTov.TabIndex = 5;
			this.tbNameTov.TabStop = false;
			this.tbNameTov.Tag = 0;
			this.tbNameTov.Text = "";
			// 
			// btnProduce
			// 
			this.btnProduce.Location = new System.Drawing.Point(264, 64);
			this.btnProduce.Name = "btnProduce";
			this.btnProduce.Size = new System.Drawing.Size(24, 20);
			this.btnProduce.TabIndex = 6;
			this.btnProduce.Text = "...";
			this.btnProduce.Click += new System.EventHandler(this.btnProduce_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 88);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 7;
			this.label4.Text = "Норма выхода";
			// 
			// dbNormVyhoda
			// 
			this.dbNormVyhoda.Location = new System.Drawing.Point(8, 104);
			this.dbNormVyhoda.Name = "dbNormVyhoda";
			this.dbNormVyhoda.Size = new System.Drawing.Size(136, 20);
			this.dbNormVyhoda.TabIndex = 8;
			this.dbNormVyhoda.Text = "0";
			this.dbNormVyhoda.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(152, 88);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 9;
			this.label5.Text = "Развес";
			// 
			// dbFasov
			// 
			this.dbFasov.Location = new System.Drawing.Point(152, 104);
			this.dbFasov.Name = "dbFasov";
			this.dbFasov.Size = new System.Drawing.Size(136, 20);
			this.dbFasov.TabIndex = 10;
			this.dbFasov.Text = "0";
			this.dbFasov.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(136, 136);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 11;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 12;
			this.btnCancel.Text = "Отмена";
			// 
			// ChangeNormReceptionCaption
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(298, 167);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dbFasov);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.dbNormVyhoda);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnProduce);
			this.Controls.Add(this.tbNameTov);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtpDateDoc);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ibNumDoc);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeNormReceptionCaption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ChangeNormReceptionCaption";
			this.ResumeLayout(false);

		}
		#endregion

		private void btnProduce_Click(object sender, System.EventArgs e)
		{
			produce = new IXTEREN.WareHouse.Produce._Produce(new IXTEREN.WareHouse.Produce._Produce.Callback(AddProduce));
			produce.ShowDialog();
		}

		/// <summary>
		/// The picked product goes into the row at once; its portion weight becomes the recipe's.
		/// </summary>
		private void AddProduce(DataRowView _drv)
		{
			drv["PNT"] = _drv["PNT"];
			drv["NameT"] = _drv["NameT"];
			drv["EdIz"] = _drv["EdIz"];
			// ToString turns a DBNull sort into an empty string.
			drv["NameSort"] = _drv["NameSort"].ToString();
			tbNameTov.Tag = Convert.ToInt32(_drv["PNT"]);
			tbNameTov.Text = (_drv["NameT"].ToString().TrimEnd() + " " + _drv["NameSort"].ToString().TrimEnd()).Trim();
			// A product without a portion weight leaves the current value in the box rather than
			// zeroing it.
			if (_drv["Fasov"] != DBNull.Value)
				dbFasov.Value = Convert.ToDouble(_drv["Fasov"]);
			produce.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The product check comes first. When several entries are wrong, only the first
			// message shows and the dialog stays open.
			if (Convert.ToInt32(tbNameTov.Tag) == 0)
			{
				MessageBox.Show("Необходимо выбрать продукцию !!!");
				return;
			}
			if (ibNumDoc.Value <= 0)
			{
				MessageBox.Show("Номер не может быть меньшим или равным нулю !!!");
				return;
			}
			if (dbNormVyhoda.Value <= 0)
			{
				MessageBox.Show("Норма выхода введена некорректно !!!");
				return;
			}
			// Only these four fields are written here; the product columns were already written by
			// AddProduce when the product was picked.
			drv["NumDoc"] = ibNumDoc.Value;
			drv["DateDoc"] = dtpDateDoc.Value.Date;
			drv["NormVyhoda"] = dbNormVyhoda.Value;
			drv["Fasov"] = dbFasov.Value;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
