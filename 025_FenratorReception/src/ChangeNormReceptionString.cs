/*
 * A modal dialog that edits one normative-recipe line row: the raw material, its consumption norm
 * and its raw-material attribute. The constructor binds the attribute combo to the table it is
 * given and loads the row's values. The "..." button opens frmRawMaterialCalc with AddSyrie as the
 * callback, which copies the picked material's columns into the row at once. OK checks the
 * material, norm and attribute, then writes the norm and attribute to the row and returns
 * DialogResult.OK. tbNameT.Tag holds the material's PNT, and 0 means none.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Produce;
using Fenrator.Controls;

namespace Fenrator.Reception
{
	/// <summary>
	/// Line of a normative recipe: the raw material (picked in the raw-material handbook), its
	/// consumption norm and its raw-material attribute. OK writes the entries into the row and
	/// closes only when they are valid.
	/// </summary>
	public class ChangeNormReceptionString : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Button btnOK;
		private Button btnCancel;
		private Button btnSyrie;
		private System.Windows.Forms.TextBox tbNameT;
		private Fenrator.Controls.DoubleBox dbNormRash;
		public System.Windows.Forms.ComboBox cbPriznSyria;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DataRowView drv = null;
		/// <summary>
		/// Passed on to the raw-material picker.
		/// </summary>
		private bool officeEnglish;

		public ChangeNormReceptionString()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public ChangeNormReceptionString(DataRowView drv, DataTable priznSyria, bool bAddNew, bool officeEnglish)
			: this()
		{
			this.drv = drv;
			this.officeEnglish = officeEnglish;
			this.Text = bAddNew ? "Добавление сырья" : "Изменение сырья";
			// In edit mode the raw material stays; only its norm and attribute change.
			btnSyrie.Enabled = bAddNew;
			// DataSource, DisplayMember and ValueMember are set before SelectedValue so the stored
			// id can be matched against the bound rows.
			cbPriznSyria.DataSource = priznSyria;
			cbPriznSyria.DisplayMember = "NamePriznSyria";
			cbPriznSyria.ValueMember = "IDPriznSyria";
			// In edit mode the picker button is off, so this Tag, loaded from the row, is the only
			// thing that lets OK pass the material check.
			tbNameT.Tag = Convert.ToInt32(drv["PNT"]);
			tbNameT.Text = (drv["NameT"].ToString().TrimEnd() + " " + drv["NameSort"].ToString().TrimEnd()).Trim();
			dbNormRash.Value = Convert.ToDouble(drv["NormRash"]);
			cbPriznSyria.SelectedValue = Convert.ToInt16(drv["IdPriznSyria"]);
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
			this.tbNameT = new System.Windows.Forms.TextBox();
			this.btnSyrie = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.dbNormRash = new Fenrator.Controls.DoubleBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbPriznSyria = new System.Windows.Forms.ComboBox();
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
			this.label1.Text = "Наименование сырья";
			// 
			// tbNameT
			// 
			this.tbNameT.Location = new System.Drawing.Point(8, 24);
			this.tbNameT.Name = "tbNameT";
			this.tbNameT.ReadOnly = true;
			this.tbNameT.Size = new System.Drawing.Size(252, 20);
			this.tbNameT.TabIndex = 1;
			this.tbNameT.TabStop = false;
			this.tbNameT.Tag = 0;
			this.tbNameT.Text = "";
			// 
			// btnSyrie
			// 
			this.btnSyrie.Location = new System.Drawing.Point(264, 24);
			this.btnSyrie.Name = "btnSyrie";
			this.btnSyrie.Size = new System.Drawing.Size(24, 20);
			this.btnSyrie.TabIndex = 2;
			this.btnSyrie.Text = "...";
			this.btnSyrie.Click += new System.EventHandler(this.btnSyrie_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Норма расхода";
			// 
			// dbNormRash
			// 
			this.dbNormRash.Location = new System.Drawing.Point(8, 64);
			this.dbNormRash.Name = "dbNormRash";
			this.dbNormRash.Size = new System.Drawing.Size(100, 20);
			this.dbNormRash.TabIndex = 4;
			this.dbNormRash.Text = "0";
			this.dbNormRash.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(116, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Признак сырья";
			// 
			// cbPriznSyria
			// 
			this.cbPriznSyria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPriznSyria.Location = new System.Drawing.Point(116, 64);
			this.cbPriznSyria.Name = "cbPriznSyria";
			this.cbPriznSyria.Size = new System.Drawing.Size(172, 21);
			this.cbPriznSyria.TabIndex = 6;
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
			// ChangeNormReceptionString
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(298, 127);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.cbPriznSyria);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dbNormRash);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.btnSyrie);
			this.Controls.Add(this.tbNameT);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeNormReceptionString";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ChangeNormReceptionString";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The picker receives the valuation method, enterprise and store held in _Common, read
		/// afresh at each click.
		/// </summary>
		private void btnSyrie_Click(object sender, System.EventArgs e)
		{
			// The first flag is true only when the valuation method is 4.
			frmRawMaterialCalc frm = new frmRawMaterialCalc(new _Syrie.Callback(AddSyrie)
				, _Common.MetodOcenki == 4 ? true : false
				, officeEnglish
				, _Common.IdEnterprise
				, _Common.IdStock
				, _Common.MetodOcenki
				, true);
			frm.ShowDialog();
		}

		/// <summary>
		/// The picked raw material goes into the row at once, with what the lines grid shows of it;
		/// the picker closes itself.
		/// </summary>
		private void AddSyrie(DataRowView _drv, int emptyValue)
		{
			drv["PNT"] = _drv["PNT"];
			drv["NameT"] = _drv["NameT"];
			drv["NameSort"] = _drv["NameSort"];
			drv["IdSort"] = _drv["IdSort"];
			drv["EdIzID"] = _drv["EdIzID"];
			drv["EdIz"] = _drv["EdIz"];
			drv["KodGr"] = _drv["KodGr"];
			drv["Vlajn"] = _drv["Vlajn"];
			drv["Jirn"] = _drv["Jirn"];
			// Setting Tag is what lets OK accept the line; OK does not check the row's columns
			// themselves.
			tbNameT.Tag = Convert.ToInt32(_drv["PNT"]);
			tbNameT.Text = (_drv["NameT"].ToString().TrimEnd() + " " + _drv["NameSort"].ToString().TrimEnd()).Trim();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (Convert.ToInt32(tbNameT.Tag) == 0)
			{
				MessageBox.Show("Необходимо выбрать наименование !!!");
				return;
			}
			if (dbNormRash.Value <= 0)
			{
				MessageBox.Show("Введите корректное значение нормы расхода !!!");
				return;
			}
			// Attribute 0 marks recipe elements; a normative recipe line is always a raw material.
			if (cbPriznSyria.SelectedValue == null || Convert.ToInt32(cbPriznSyria.SelectedValue) == 0)
			{
				// An empty attribute list or no selection leaves SelectedValue null, and the check
				// above catches that case too.
				MessageBox.Show("Необходимо выбрать признак сырья !!!");
				return;
			}
			// The norm and attribute are written only after all three checks pass; the material
			// columns are already in the row from AddSyrie.
			drv["NormRash"] = dbNormRash.Value;
			// The attribute is stored as Int32, although the constructor selected it through an
			// Int16 value.
			drv["IdPriznSyria"] = Convert.ToInt32(cbPriznSyria.SelectedValue);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
