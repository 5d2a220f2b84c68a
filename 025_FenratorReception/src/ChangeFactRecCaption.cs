/*
 * A modal dialog that edits one production-recipe row, handed in as a DataRowView, and writes
 * straight into that row. The constructor copies the row's values into the controls. The "..."
 * button opens a normative-recipe picker; its callback OnNormRec copies the picked recipe's
 * columns into the row, refreshes the caption and closes the picker. OK checks that a recipe id is
 * set and the yield is positive, then writes the date and yield and returns DialogResult.OK.
 * tbNormRec.Tag carries the chosen recipe id, and 0 means none.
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
	/// Header of a production recipe: the normative recipe it is made from (picked in the
	/// normative recipes of the given period), its date and output norm. OK writes the entries into
	/// the row and closes only when they are valid.
	/// </summary>
	public class ChangeFactRecCaption : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Button btnOK;
		private Button btnCancel;
		private Button btnNormRec;
		public System.Windows.Forms.TextBox tbNormRec;
		public System.Windows.Forms.DateTimePicker dtpDateDoc;
		public Fenrator.Controls.DoubleBox dbVyhod;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The caller's row. Both the picker callback and OK write into it, so the caller sees the
		/// changes through the same view.
		/// </summary>
		private DataRowView drv = null;
		/// <summary>
		/// The period bounds are passed unchanged to the normative-recipe picker.
		/// </summary>
		private DateTime dBegin;
		private DateTime dEnd;
		private bool officeEnglish;
		/// <summary>
		/// Kept in a field so OnNormRec can close the picker it was called from.
		/// </summary>
		private _NormReception normReception = null;

		public ChangeFactRecCaption()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ChangeFactRecCaption(DataRowView drv, bool bAddNew, DateTime dBegin, DateTime dEnd, bool officeEnglish)
			: this()
		{
			this.drv = drv;
			this.dBegin = dBegin;
			this.dEnd = dEnd;
			this.officeEnglish = officeEnglish;
			// The normative recipe is chosen once, when the recipe is made.
			btnNormRec.Enabled = bAddNew;
			this.Text = bAddNew ? "Добавление производственной рецептуры" : "Изменение производственной рецептуры";
			tbNormRec.Tag = Convert.ToInt32(drv["IdNormRec"]);
			ShowNormRec();
			dtpDateDoc.Value = Convert.ToDateTime(drv["DateDoc"]).Date;
			dbVyhod.Value = Convert.ToDouble(drv["Vyhod"]);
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
			this.tbNormRec = new System.Windows.Forms.TextBox();
			this.btnNormRec = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpDateDoc = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.dbVyhod = new Fenrator.Controls.DoubleBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Нормативная рецептура";
			// 
			// tbNormRec
			// 
			this.tbNormRec.Location = new System.Drawing.Point(8, 24);
			this.tbNormRec.Name = "tbNormRec";
			this.tbNormRec.ReadOnly = true;
			this.tbNormRec.Size = new System.Drawing.Size(252, 20);
			this.tbNormRec.TabIndex = 1;
			this.tbNormRec.TabStop = false;
			this.tbNormRec.Tag = 0;
			this.tbNormRec.Text = "";
			// 
			// btnNormRec
			// 
			this.btnNormRec.Location = new System.Drawing.Point(264, 24);
			this.btnNormRec.Name = "btnNormRec";
			this.btnNormRec.Size = new System.Drawing.Size(24, 20);
			this.btnNormRec.TabIndex = 2;
			this.btnNormRec.Text = "...";
			this.btnNormRec.Click += new System.EventHandler(this.btnNormRec_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Дата";
			// 
			// dtpDateDoc
			// 
			this.dtpDateDoc.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDateDoc.Location = new System.Drawing.Point(8, 64);
			this.dtpDateDoc.Name = "dtpDateDoc";
			this.dtpDateDoc.Size = new System.Drawing.Size(136, 20);
			this.dtpDateDoc.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(152, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Норма выхода";
			// 
			// dbVyhod
			// 
			this.dbVyhod.Location = new System.Drawing.Point(152, 64);
			this.dbVyhod.Name = "dbVyhod";
			this.dbVyhod.Size = new System.Drawing.Size(136, 20);
			this.dbVyhod.TabIndex = 6;
			this.dbVyhod.Text = "0";
			this.dbVyhod.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(136, 96);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 7;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(216, 96);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "Отмена";
			// 
			// ChangeFactRecCaption
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(298, 127);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.dbVyhod);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtpDateDoc);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnNormRec);
			this.Controls.Add(this.tbNormRec);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeFactRecCaption";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ChangeFactRecCaption";
			this.ResumeLayout(false);

		}
		#endregion

		private void ShowNormRec()
		{
			// The caption is built from the row, not from the picker, so OnNormRec must copy the
			// columns before it calls here. For example, NumDoc 12 with NameT "Bread  " and an
			// empty NameSort joins to "Bread " and trims to "Bread", giving "№ 12 Bread".
			if (Convert.ToInt32(tbNormRec.Tag) == 0)
				tbNormRec.Text = "";
			else
				tbNormRec.Text = "№ " + drv["NumDoc"].ToString() + " " + (drv["NameT"].ToString().TrimEnd() + " " + drv["NameSort"].ToString().TrimEnd()).Trim();
		}

		private void btnNormRec_Click(object sender, System.EventArgs e)
		{
			normReception = new _NormReception(new _NormReception.Callback(OnNormRec), dBegin, dEnd, officeEnglish);
			normReception.ShowDialog();
		}

		/// <summary>
		/// The picked normative recipe goes into the row at once; its output norm becomes the
		/// proposed yield.
		/// </summary>
		private void OnNormRec(DataRowView _drv)
		{
			drv["IdNormRec"] = _drv["IdNormRec"];
			drv["NumDoc"] = _drv["NumDoc"];
			drv["PNT"] = _drv["PNT"];
			drv["NameT"] = _drv["NameT"];
			drv["NameSort"] = _drv["NameSort"];
			drv["EdIz"] = _drv["EdIz"];
			drv["Fasov"] = _drv["Fasov"];
			tbNormRec.Tag = Convert.ToInt32(_drv["IdNormRec"]);
			ShowNormRec();
			dbVyhod.Value = Convert.ToDouble(_drv["NormVyhoda"]);
			normReception.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Tag stays 0 until a recipe is picked or the row brings one, and any nonpositive id
			// blocks saving.
			if (Convert.ToInt32(tbNormRec.Tag) <= 0)
			{
				MessageBox.Show("Необходимо выбрать нормативную рецептуру !!!");
				return;
			}
			if (dbVyhod.Value <= 0)
			{
				MessageBox.Show("Норма выхода введена некорректно !!!");
				return;
			}
			// Only the date part is stored, so any time the picker holds is dropped.
			drv["DateDoc"] = dtpDateDoc.Value.Date;
			drv["Vyhod"] = dbVyhod.Value;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
