/*
 * Edits one finished-product row from a production dataset in a modal dialog and reports the
 * outcome through DialogResult. The constructor binds the controls to the row's columns and fills
 * the combos from the dataset's lookup tables. The Load handler then sets the date pickers and
 * hooks the change handlers that write dates and container codes into the row. Save closes with OK
 * only when the unit and markup columns are filled. Multiply closes with Retry, and a changed
 * wholesale price disables Save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Fenrator.Controls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using IXTEREN.WareHouse.Common;
using dsProduction = IXTEREN.WareHouse.Produce.dsSyrie;

namespace Production
{
	public class ProductionEditForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabProperties;
		private System.Windows.Forms.TabPage tabPrices;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox tbEdIzId;
		private System.Windows.Forms.Label label5;
		private MultiColumnCombo cbSort;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private Fenrator.Controls.DoubleBox tbFasov;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox tbSertif;
		private MultiColumnCombo cbPriznNac;
		private System.Windows.Forms.TextBox tbKodEdIzm;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbPriznSyria;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lbDatePrih;
		public System.Windows.Forms.DateTimePicker dtpDatePrih;
		private System.Windows.Forms.Label lbSrokGodn;
		private System.Windows.Forms.Label lbVidUp;
		public System.Windows.Forms.TextBox tbVidUp;
		private System.Windows.Forms.Label lbMinUp;
		public System.Windows.Forms.TextBox tbMinUp;
		private System.Windows.Forms.Label label15;
		public System.Windows.Forms.TextBox tbArt;
		private System.Windows.Forms.Label lbPredpr;
		public System.Windows.Forms.ComboBox cbPredpr;
		private System.Windows.Forms.Label lbCountry;
		public System.Windows.Forms.ComboBox cbCountry;
		private System.Windows.Forms.Label lbTar1;
		public System.Windows.Forms.ComboBox cbTar2;
		private System.Windows.Forms.Label lbTar2;
		public System.Windows.Forms.ComboBox cbTar1;
		private System.Windows.Forms.Button btnMultiple;
		private System.Windows.Forms.TextBox tbNameProduce;
		/// <summary>
		/// The row being edited; bindings and the change handlers write into it directly, so edits
		/// land in the row while the dialog is still open.
		/// </summary>
		public System.Data.DataRowView drv;
		private DoubleBox dbNDS;
		private DoubleBox dbCenO;
		private MultiColumnCombo cbEdIzm;
		private System.Windows.Forms.Label lblVlajnJirn;
		private DoubleBox dbVlajnJirn;
		private System.Windows.Forms.DateTimePicker dtpSrokGodn;
		private System.Windows.Forms.StatusBar stbar;
		private System.Windows.Forms.StatusBarPanel stbarNameTov;
		private System.Windows.Forms.StatusBarPanel stbarCenO;
		private System.Windows.Forms.ComboBox cbRazn1;
		private System.Windows.Forms.ComboBox cbRazn2;
		private dsProduction dsProduction;
		private System.ComponentModel.Container components = null;
		public Modes Mode = Modes.Add;

		#region Windows Form Designer generated code
		public ProductionEditForm()
		{
			InitializeComponent();
		}
		/// <summary>
		/// bAddNew picks the title and which fields are editable; bThirdLevel then decides whether
		/// the varieties and the name can be changed.
		/// </summary>
		public ProductionEditForm(dsProduction ds, DataRowView drv, bool bAddNew, bool bThirdLevel):this()
		{
			this.drv = drv;

			this.dsProduction = ds;

			// The dialog starts with no result; only the buttons below assign one.
			this.DialogResult = DialogResult.None;

			//
			// Разновидность 1

			this.cbRazn1.DataSource = this.dsProduction.SprRaz1;
			this.cbRazn1.DataBindings.Add(new Binding("SelectedValue", drv, "KodR1"));
			this.cbRazn1.DisplayMember	= "NameR1";
			this.cbRazn1.ValueMember = "KodR1";
			
			//
			// Разновидность 2

			this.cbRazn2.DataSource = this.dsProduction.SprRaz2;
			this.cbRazn2.DataBindings.Add(new Binding("SelectedValue", drv, "KodR2"));
			this.cbRazn2.DisplayMember = "NameR2";
			this.cbRazn2.ValueMember = "KodR2";

			//
			// Сорт

			this.cbSort.DataBindings.Add(new Binding("Value", drv, "IdSort"));
			this.cbSort.DataSource = this.dsProduction.tbSort;
			this.cbSort.DisplayMember = "NameSort";
			this.cbSort.ValueMember = "IdSort";

			//
			// Единица измерения

			this.cbEdIzm.DataBindings.Add(new Binding("Value", drv, "EdIzID"));
			this.cbEdIzm.DataSource = this.dsProduction.SprEdIz;
			this.cbEdIzm.DisplayMember = "EdIz";
			this.cbEdIzm.ValueMember = "EdIzID";

			//
			// Признак сырья

			this.cbPriznSyria.DataBindings.Add(new Binding("SelectedValue", drv, "PriznSyria"));
			this.cbPriznSyria.DataSource = this.dsProduction.SprPriznSyria;
			this.cbPriznSyria.DisplayMember = "NamePriznSyria";
			this.cbPriznSyria.ValueMember = "IDPriznSyria";

			//
			// Предприятие - изготовитель 

			this.cbPredpr.DataBindings.Add(new Binding("SelectedValue", drv, "IdPredpr"));
			this.cbPredpr.DataSource = this.dsProduction.tbPredpr;
			this.cbPredpr.DisplayMember = "namePredprShort";
			this.cbPredpr.ValueMember = "IdPredpr";

			//
			// Страна

			this.cbCountry.DataBindings.Add(new Binding("SelectedValue", drv, "IdCountry"));
			this.cbCountry.DataSource = this.dsProduction.tbCountry;
			this.cbCountry.DisplayMember = "nameCountry";
			this.cbCountry.ValueMember = "IdCountry";
			
			this.tbNameProduce.DataBindings.Add("Text", drv, "NameTov");
			// Bound to the same EdIzID column as cbEdIzm, so the code box and the unit combo show
			// the same value.
			this.tbKodEdIzm.DataBindings.Add("Text", drv, "EdIzID");
			this.tbSertif.DataBindings.Add("Text", drv, "Sertif");
			this.tbArt.DataBindings.Add("Text", drv, "Art");
			this.tbFasov.DataBindings.Add("Text", drv, "Fasov");
			this.tbVidUp.DataBindings.Add("Text", drv, "VidUp");
			this.tbMinUp.DataBindings.Add("Text", drv, "MinUp");

			this.dbNDS.DataBindings.Add("Text", drv, "NDS");
			this.dbCenO.DataBindings.Add("Text", drv, "CenO");

			// вывод жирность / влаж. зависит от группы
			switch (Convert.ToInt32(drv["KodGr"]))
			{
				case 8:

					this.lblVlajnJirn.Text = "Жирность";
					this.dbVlajnJirn.DataBindings.Add("Text", this.drv, "Jirn");

					break;
				case 21:

					this.lblVlajnJirn.Text = "Влажность";
					this.dbVlajnJirn.DataBindings.Add("Text", this.drv, "Vlajn");

					break;
				default:

					this.dbVlajnJirn.Enabled = false;

					break;
			}
			
			this.cbPriznNac.DataBindings.Add(new Binding("Value", drv, "IdPriznNac"));
			this.cbPriznNac.DataSource = dsProduction.tbPriznNac;
			this.cbPriznNac.DisplayMember = "NamePriznNac";
			this.cbPriznNac.ValueMember = "IdPriznNac";

			
			// For a new row, the varieties and the name are editable only at the third level. For
			// an existing row, the name is editable only when not at the third level, and the
			// varieties stay enabled.
			if(bAddNew)
			{
				this.Text = "Добавление готовой продукции";
				this.cbRazn1.Enabled = bThirdLevel;
				this.cbRazn2.Enabled = bThirdLevel;
				this.tbNameProduce.Enabled = bThirdLevel;
			}
			else
			{
				this.Text = "Изменение готовой продукции";
				this.tbNameProduce.Enabled = !bThirdLevel;
			}

			// вывод цеха и цены
			this.stbar.Panels[0].Text = drv["NameT"].ToString();
			this.stbar.Panels[1].Text = "Цена: " + drv["CenO"].ToString().Trim();
		}
		protected override void Dispose( bool disposing )
		{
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
			Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout gridEXLayout2 = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout gridEXLayout3 = new Janus.Windows.GridEX.GridEXLayout();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProductionEditForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabProperties = new System.Windows.Forms.TabPage();
			this.cbRazn2 = new System.Windows.Forms.ComboBox();
			this.cbRazn1 = new System.Windows.Forms.ComboBox();
			this.dtpSrokGodn = new System.Windows.Forms.DateTimePicker();
			this.cbTar1 = new System.Windows.Forms.ComboBox();
			this.lbTar2 = new System.Windows.Forms.Label();
			this.cbTar2 = new System.Windows.Forms.ComboBox();
			this.lbTar1 = new System.Windows.Forms.Label();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.lbCountry = new System.Windows.Forms.Label();
			this.cbPredpr = new System.Windows.Forms.ComboBox();
			this.lbPredpr = new System.Windows.Forms.Label();
			this.tbArt = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.tbMinUp = new System.Windows.Forms.TextBox();
			this.lbMinUp = new System.Windows.Forms.Label();
			this.tbVidUp = new System.Windows.Forms.TextBox();
			this.lbVidUp = new System.Windows.Forms.Label();
			this.lblVlajnJirn = new System.Windows.Forms.Label();
			this.lbSrokGodn = new System.Windows.Forms.Label();
			this.dtpDatePrih = new System.Windows.Forms.DateTimePicker();
			this.lbDatePrih = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.cbPriznSyria = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tbKodEdIzm = new System.Windows.Forms.TextBox();
			this.tbSertif = new System.Windows.Forms.TextBox();
			this.dbVlajnJirn = new Fenrator.Controls.DoubleBox();
			this.tbFasov = new Fenrator.Controls.DoubleBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cbSort = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
			this.label5 = new System.Windows.Forms.Label();
			this.cbEdIzm = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
			this.label4 = new System.Windows.Forms.Label();
			this.tbNameProduce = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPrices = new System.Windows.Forms.TabPage();
			this.cbPriznNac = new Janus.Windows.GridEX.EditControls.MultiColumnCombo();
			this.dbNDS = new Fenrator.Controls.DoubleBox();
			this.dbCenO = new Fenrator.Controls.DoubleBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.tbEdIzId = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnMultiple = new System.Windows.Forms.Button();
			this.stbar = new System.Windows.Forms.StatusBar();
			this.stbarNameTov = new System.Windows.Forms.StatusBarPanel();
			this.stbarCenO = new System.Windows.Forms.StatusBarPanel();
			this.tabControl.SuspendLayout();
			this.tabProperties.SuspendLayout();
			this.tabPrices.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stbarNameTov)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarCenO)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabProperties);
			this.tabControl.Controls.Add(this.tabPrices);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(570, 344);
			this.tabControl.TabIndex = 0;
			// 
			// tabProperties
			// 
			this.tabProperties.Controls.Add(this.cbRazn2);
			this.tabProperties.Controls.Add(this.cbRazn1);
			this.tabProperties.Controls.Add(this.dtpSrokGodn);
			this.tabProperties.Controls.Add(this.cbTar1);
			this.tabProperties.Controls.Add(this.lbTar2);
			this.tabProperties.Controls.Add(this.cbTar2);
			this.tabProperties.Controls.Add(this.lbTar1);
			this.tabProperties.Controls.Add(this.cbCountry);
			this.tabProperties.Controls.Add(this.lbCountry);
			this.tabProperties.Controls.Add(this.cbPredpr);
			this.tabProperties.Controls.Add(this.lbPredpr);
			this.tabProperties.Controls.Add(this.tbArt);
			this.tabProperties.Controls.Add(this.label15);
			this.tabProperties.Controls.Add(this.tbMinUp);
			this.tabProperties.Controls.Add(this.lbMinUp);
			this.tabProperties.Controls.Add(this.tbVidUp);
			this.tabProperties.Controls.Add(this.lbVidUp);
			this.tabProperties.Controls.Add(this.lblVlajnJirn);
			this.tabProperties.Controls.Add(this.lbSrokGodn);
			this.tabProperties.Controls.Add(this.dtpDatePrih);
			this.tabProperties.Controls.Add(this.lbDatePrih);
			this.tabProperties.Controls.Add(this.label13);
			this.tabProperties.Controls.Add(this.cbPriznSyria);
			this.tabProperties.Controls.Add(this.label7);
			this.tabProperties.Controls.Add(this.tbKodEdIzm);
			this.tabProperties.Controls.Add(this.tbSertif);
			this.tabProperties.Controls.Add(this.dbVlajnJirn);
			this.tabProperties.Controls.Add(this.tbFasov);
			this.tabProperties.Controls.Add(this.label8);
			this.tabProperties.Controls.Add(this.label6);
			this.tabProperties.Controls.Add(this.cbSort);
			this.tabProperties.Controls.Add(this.label5);
			this.tabProperties.Controls.Add(this.cbEdIzm);
			this.tabProperties.Controls.Add(this.label4);
			this.tabProperties.Controls.Add(this.tbNameProduce);
			this.tabProperties.Controls.Add(this.label3);
			this.tabProperties.Controls.Add(this.label2);
			this.tabProperties.Controls.Add(this.label1);
			this.tabProperties.Location = new System.Drawing.Point(4, 22);
			this.tabProperties.Name = "tabProperties";
			this.tabProperties.Size = new System.Drawing.Size(562, 318);
			this.tabProperties.TabIndex = 0;
			this.tabProperties.Text = "Характеристики";
			// 
			// cbRazn2
			// 
			this.cbRazn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRazn2.Location = new System.Drawing.Point(184, 24);
			this.cbRazn2.Name = "cbRazn2";
			this.cbRazn2.Size = new System.Drawing.Size(176, 21);
			this.cbRazn2.TabIndex = 103;
			// 
			// cbRazn1
			// 
			this.cbRazn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbRazn1.Location = new System.Drawing.Point(8, 24);
			this.cbRazn1.MaxDropDownItems = 14;
			this.cbRazn1.Name = "cbRazn1";
			this.cbRazn1.Size = new System.Drawing.Size(176, 21);
			this.cbRazn1.TabIndex = 102;
			// 
			// dtpSrokGodn
			// 
			this.dtpSrokGodn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpSrokGodn.Location = new System.Drawing.Point(360, 104);
			this.dtpSrokGodn.Name = "dtpSrokGodn";
			this.dtpSrokGodn.Size = new System.Drawing.Size(192, 20);
			this.dtpSrokGodn.TabIndex = 101;
			// 
			// cbTar1
			// 
			this.cbTar1.Location = new System.Drawing.Point(240, 288);
			this.cbTar1.Name = "cbTar1";
			this.cbTar1.Size = new System.Drawing.Size(240, 21);
			this.cbTar1.TabIndex = 100;
			// 
			// lbTar2
			// 
			this.lbTar2.Location = new System.Drawing.Point(240, 272);
			this.lbTar2.Name = "lbTar2";
			this.lbTar2.Size = new System.Drawing.Size(87, 12);
			this.lbTar2.TabIndex = 99;
			this.lbTar2.Text = "Тара(упаковка)";
			// 
			// cbTar2
			// 
			this.cbTar2.Location = new System.Drawing.Point(8, 288);
			this.cbTar2.Name = "cbTar2";
			this.cbTar2.Size = new System.Drawing.Size(232, 21);
			this.cbTar2.TabIndex = 98;
			// 
			// lbTar1
			// 
			this.lbTar1.Location = new System.Drawing.Point(8, 272);
			this.lbTar1.Name = "lbTar1";
			this.lbTar1.Size = new System.Drawing.Size(110, 12);
			this.lbTar1.TabIndex = 97;
			this.lbTar1.Text = "Тара(стеклопосуда)";
			// 
			// cbCountry
			// 
			this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCountry.Location = new System.Drawing.Point(296, 248);
			this.cbCountry.Name = "cbCountry";
			this.cbCountry.Size = new System.Drawing.Size(184, 21);
			this.cbCountry.TabIndex = 96;
			// 
			// lbCountry
			// 
			this.lbCountry.Location = new System.Drawing.Point(296, 232);
			this.lbCountry.Name = "lbCountry";
			this.lbCountry.Size = new System.Drawing.Size(100, 11);
			this.lbCountry.TabIndex = 95;
			this.lbCountry.Text = "Страна";
			// 
			// cbPredpr
			// 
			this.cbPredpr.Location = new System.Drawing.Point(8, 248);
			this.cbPredpr.Name = "cbPredpr";
			this.cbPredpr.Size = new System.Drawing.Size(282, 21);
			this.cbPredpr.TabIndex = 94;
			// 
			// lbPredpr
			// 
			this.lbPredpr.Location = new System.Drawing.Point(8, 232);
			this.lbPredpr.Name = "lbPredpr";
			this.lbPredpr.Size = new System.Drawing.Size(150, 14);
			this.lbPredpr.TabIndex = 93;
			this.lbPredpr.Text = "Предприятие-изготовитель";
			// 
			// tbArt
			// 
			this.tbArt.Location = new System.Drawing.Point(360, 208);
			this.tbArt.Name = "tbArt";
			this.tbArt.Size = new System.Drawing.Size(192, 20);
			this.tbArt.TabIndex = 92;
			this.tbArt.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(360, 192);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(51, 12);
			this.label15.TabIndex = 91;
			this.label15.Text = "Артикул";
			// 
			// tbMinUp
			// 
			this.tbMinUp.Location = new System.Drawing.Point(256, 208);
			this.tbMinUp.Name = "tbMinUp";
			this.tbMinUp.Size = new System.Drawing.Size(96, 20);
			this.tbMinUp.TabIndex = 90;
			this.tbMinUp.Text = "";
			// 
			// lbMinUp
			// 
			this.lbMinUp.Location = new System.Drawing.Point(256, 192);
			this.lbMinUp.Name = "lbMinUp";
			this.lbMinUp.Size = new System.Drawing.Size(77, 13);
			this.lbMinUp.TabIndex = 89;
			this.lbMinUp.Text = "Кол-во в упак.";
			// 
			// tbVidUp
			// 
			this.tbVidUp.Location = new System.Drawing.Point(184, 208);
			this.tbVidUp.Name = "tbVidUp";
			this.tbVidUp.Size = new System.Drawing.Size(72, 20);
			this.tbVidUp.TabIndex = 88;
			this.tbVidUp.Text = "";
			// 
			// lbVidUp
			// 
			this.lbVidUp.Location = new System.Drawing.Point(184, 192);
			this.lbVidUp.Name = "lbVidUp";
			this.lbVidUp.Size = new System.Drawing.Size(52, 13);
			this.lbVidUp.TabIndex = 87;
			this.lbVidUp.Text = "Вид упак.";
			// 
			// lblVlajnJirn
			// 
			this.lblVlajnJirn.Location = new System.Drawing.Point(8, 192);
			this.lblVlajnJirn.Name = "lblVlajnJirn";
			this.lblVlajnJirn.Size = new System.Drawing.Size(70, 12);
			this.lblVlajnJirn.TabIndex = 86;
			this.lblVlajnJirn.Text = "Влаж./Жирн.";
			// 
			// lbSrokGodn
			// 
			this.lbSrokGodn.Location = new System.Drawing.Point(360, 88);
			this.lbSrokGodn.Name = "lbSrokGodn";
			this.lbSrokGodn.Size = new System.Drawing.Size(112, 12);
			this.lbSrokGodn.TabIndex = 66;
			this.lbSrokGodn.Text = "Срок годности";
			// 
			// dtpDatePrih
			// 
			this.dtpDatePrih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatePrih.Location = new System.Drawing.Point(184, 104);
			this.dtpDatePrih.Name = "dtpDatePrih";
			this.dtpDatePrih.Size = new System.Drawing.Size(176, 20);
			this.dtpDatePrih.TabIndex = 59;
			this.dtpDatePrih.Value = new System.DateTime(2005, 4, 29, 0, 0, 0, 0);
			// 
			// lbDatePrih
			// 
			this.lbDatePrih.Location = new System.Drawing.Point(184, 88);
			this.lbDatePrih.Name = "lbDatePrih";
			this.lbDatePrih.Size = new System.Drawing.Size(112, 12);
			this.lbDatePrih.TabIndex = 58;
			this.lbDatePrih.Text = "Дата поступления";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 88);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(100, 16);
			this.label13.TabIndex = 56;
			this.label13.Text = "Признак сырья";
			// 
			// cbPriznSyria
			// 
			this.cbPriznSyria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPriznSyria.Location = new System.Drawing.Point(8, 104);
			this.cbPriznSyria.Name = "cbPriznSyria";
			this.cbPriznSyria.Size = new System.Drawing.Size(176, 21);
			this.cbPriznSyria.TabIndex = 55;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 48);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(75, 12);
			this.label7.TabIndex = 54;
			this.label7.Text = "Код ед. изм.";
			// 
			// tbKodEdIzm
			// 
			this.tbKodEdIzm.Location = new System.Drawing.Point(8, 64);
			this.tbKodEdIzm.Name = "tbKodEdIzm";
			this.tbKodEdIzm.Size = new System.Drawing.Size(176, 20);
			this.tbKodEdIzm.TabIndex = 13;
			this.tbKodEdIzm.Text = "";
			// 
			// tbSertif
			// 
			this.tbSertif.Location = new System.Drawing.Point(8, 144);
			this.tbSertif.Multiline = true;
			this.tbSertif.Name = "tbSertif";
			this.tbSertif.Size = new System.Drawing.Size(544, 40);
			this.tbSertif.TabIndex = 7;
			this.tbSertif.Text = "";
			// 
			// dbVlajnJirn
			// 
			this.dbVlajnJirn.Location = new System.Drawing.Point(8, 208);
			this.dbVlajnJirn.Name = "dbVlajnJirn";
			this.dbVlajnJirn.Size = new System.Drawing.Size(80, 20);
			this.dbVlajnJirn.TabIndex = 6;
			this.dbVlajnJirn.Text = "0";
			((System.Windows.Forms.TextBox)this.dbVlajnJirn).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbVlajnJirn.Value = 0;
			// 
			// tbFasov
			// 
			this.tbFasov.Location = new System.Drawing.Point(88, 208);
			this.tbFasov.Name = "tbFasov";
			this.tbFasov.Size = new System.Drawing.Size(88, 20);
			this.tbFasov.TabIndex = 5;
			this.tbFasov.Text = "0";
			((System.Windows.Forms.TextBox)this.tbFasov).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbFasov.Value = 0;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 128);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(100, 16);
			this.label8.TabIndex = 12;
			this.label8.Text = "Сертификат";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(88, 192);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Фасовка";
			// 
			// cbSort
			// 
			this.cbSort.BackColor = System.Drawing.SystemColors.Window;
			this.cbSort.ComboStyle = Janus.Windows.GridEX.ComboStyle.DropDownList;
			this.cbSort.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			gridEXLayout1.LayoutString = @"<GridEXLayoutData><RootTable><Caption>tbSort</Caption><Columns Collection=""true""><Column0 ID=""IdSort""><Caption>Код</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdSort</DataMember><EditType>NoEdit</EditType><Key>IdSort</Key><Position>0</Position><Width>40</Width></Column0><Column1 ID=""NameSort""><Caption>Наименование</Caption><DataMember>NameSort</DataMember><Key>NameSort</Key><Position>1</Position></Column1></Columns><GroupCondition ID="""" /><Key>tbSort</Key><RowHeight>16</RowHeight></RootTable><WatermarkImage /><GridLineColor>Control</GridLineColor><GridLineStyle>Solid</GridLineStyle><AllowEdit>False</AllowEdit><ExpandableGroups>False</ExpandableGroups><GroupByBoxVisible>False</GroupByBoxVisible><HideSelection>Highlight</HideSelection><DisplayMember>NameSort</DisplayMember><ValueMember>IdSort</ValueMember></GridEXLayoutData>";
			this.cbSort.DesignTimeLayout = gridEXLayout1;
			this.cbSort.DisplayMember = "NameSort";
			this.cbSort.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbSort.ImageVerticalAlignment = Janus.Windows.GridEX.ImageVerticalAlignment.Center;
			this.cbSort.Location = new System.Drawing.Point(360, 64);
			this.cbSort.Name = "cbSort";
			this.cbSort.Size = new System.Drawing.Size(192, 20);
			this.cbSort.TabIndex = 4;
			this.cbSort.ValueMember = "IdSort";
			this.cbSort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbSort_KeyUp);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(360, 48);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "Сорт";
			// 
			// cbEdIzm
			// 
			this.cbEdIzm.BackColor = System.Drawing.SystemColors.Window;
			this.cbEdIzm.ComboStyle = Janus.Windows.GridEX.ComboStyle.DropDownList;
			this.cbEdIzm.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			gridEXLayout2.LayoutString = @"<GridEXLayoutData><RootTable><Caption>SprEdIz</Caption><Columns Collection=""true""><Column0 ID=""EdIzID""><Caption>Код</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>EdIzID</DataMember><Key>EdIzID</Key><Position>0</Position><Width>40</Width></Column0><Column1 ID=""EdIz""><Caption>Наименование</Caption><DataMember>EdIz</DataMember><Key>EdIz</Key><Position>1</Position></Column1></Columns><GroupCondition ID="""" /><Key>SprEdIz</Key><RowHeight>16</RowHeight></RootTable><WatermarkImage /><GridLineColor>Control</GridLineColor><GridLineStyle>Solid</GridLineStyle><AllowEdit>False</AllowEdit><ColumnAutoResize>True</ColumnAutoResize><ExpandableGroups>False</ExpandableGroups><GroupByBoxVisible>False</GroupByBoxVisible><HideSelection>Highlight</HideSelection><DisplayMember>EdIz</DisplayMember><ValueMember>EdIzId</ValueMember></GridEXLayoutData>";
			this.cbEdIzm.DesignTimeLayout = gridEXLayout2;
			this.cbEdIzm.DisplayMember = "EdIz";
			this.cbEdIzm.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbEdIzm.ImageVerticalAlignment = Janus.Windows.GridEX.ImageVerticalAlignment.Center;
			this.cbEdIzm.Location = new System.Drawing.Point(184, 64);
			this.cbEdIzm.Name = "cbEdIzm";
			this.cbEdIzm.Size = new System.Drawing.Size(176, 20);
			this.cbEdIzm.TabIndex = 3;
			this.cbEdIzm.ValueMember = "EdIzId";
			this.cbEdIzm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbEdIz_KeyUp);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(184, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(112, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Единица измерения";
			// 
			// tbNameProduce
			// 
			this.tbNameProduce.Location = new System.Drawing.Point(360, 24);
			this.tbNameProduce.Name = "tbNameProduce";
			this.tbNameProduce.Size = new System.Drawing.Size(192, 20);
			this.tbNameProduce.TabIndex = 2;
			this.tbNameProduce.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(360, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Наименование";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(184, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Разновидность 2";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Разновидность 1";
			// 
			// tabPrices
			// 
			this.tabPrices.Controls.Add(this.cbPriznNac);
			this.tabPrices.Controls.Add(this.dbNDS);
			this.tabPrices.Controls.Add(this.dbCenO);
			this.tabPrices.Controls.Add(this.label12);
			this.tabPrices.Controls.Add(this.label10);
			this.tabPrices.Controls.Add(this.label9);
			this.tabPrices.Location = new System.Drawing.Point(4, 22);
			this.tabPrices.Name = "tabPrices";
			this.tabPrices.Size = new System.Drawing.Size(562, 318);
			this.tabPrices.TabIndex = 1;
			this.tabPrices.Text = "Цены и наценки";
			// 
			// cbPriznNac
			// 
			this.cbPriznNac.BackColor = System.Drawing.SystemColors.Window;
			this.cbPriznNac.ComboStyle = Janus.Windows.GridEX.ComboStyle.DropDownList;
			this.cbPriznNac.ControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			gridEXLayout3.LayoutString = @"<GridEXLayoutData><RootTable><Caption>tbPriznNac</Caption><Columns Collection=""true""><Column0 ID=""IdPriznNac""><Caption>Код</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdPriznNac</DataMember><EditType>NoEdit</EditType><Key>IdPriznNac</Key><Position>0</Position><Visible>False</Visible></Column0><Column1 ID=""NamePriznNac""><Caption>Наименование</Caption><TypeNameEmptyStringValue>System.String</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>NamePriznNac</DataMember><Key>NamePriznNac</Key><Position>1</Position></Column1></Columns><GroupCondition ID="""" /><Key>tbPriznNac</Key><RowHeight>16</RowHeight></RootTable><WatermarkImage /><BorderStyle>Flat</BorderStyle><AllowEdit>False</AllowEdit><ColumnAutoResize>True</ColumnAutoResize><ColumnHeaders>False</ColumnHeaders><ExpandableGroups>False</ExpandableGroups><GridLines>None</GridLines><GroupByBoxVisible>False</GroupByBoxVisible><HideSelection>Highlight</HideSelection><DisplayMember>NamePriznNac</DisplayMember><ValueMember>IdPriznNac</ValueMember></GridEXLayoutData>";
			this.cbPriznNac.DesignTimeLayout = gridEXLayout3;
			this.cbPriznNac.DisplayMember = "NamePriznNac";
			this.cbPriznNac.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cbPriznNac.ImageVerticalAlignment = Janus.Windows.GridEX.ImageVerticalAlignment.Center;
			this.cbPriznNac.Location = new System.Drawing.Point(144, 64);
			this.cbPriznNac.Name = "cbPriznNac";
			this.cbPriznNac.Size = new System.Drawing.Size(224, 20);
			this.cbPriznNac.TabIndex = 3;
			this.cbPriznNac.ValueMember = "IdPriznNac";
			this.cbPriznNac.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbPriznNac_KeyUp);
			// 
			// dbNDS
			// 
			this.dbNDS.Location = new System.Drawing.Point(144, 38);
			this.dbNDS.Name = "dbNDS";
			this.dbNDS.TabIndex = 1;
			this.dbNDS.Text = "0";
			((System.Windows.Forms.TextBox)this.dbNDS).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbNDS.Value = 0;
			// 
			// dbCenO
			// 
			this.dbCenO.Location = new System.Drawing.Point(144, 14);
			this.dbCenO.Name = "dbCenO";
			this.dbCenO.TabIndex = 0;
			this.dbCenO.Text = "0";
			((System.Windows.Forms.TextBox)this.dbCenO).TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbCenO.Value = 0;
			this.dbCenO.Validated += new System.EventHandler(this.dbCenO_Validated);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 64);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 16);
			this.label12.TabIndex = 3;
			this.label12.Text = "Признак наценки";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 40);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.TabIndex = 1;
			this.label10.Text = "Ставка НДС, %";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 16);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(120, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Цена оптовая";
			// 
			// tbEdIzId
			// 
			this.tbEdIzId.Location = new System.Drawing.Point(64, 56);
			this.tbEdIzId.Name = "tbEdIzId";
			this.tbEdIzId.Size = new System.Drawing.Size(56, 20);
			this.tbEdIzId.TabIndex = 7;
			this.tbEdIzId.Text = "textBox1";
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(413, 352);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.TabIndex = 0;
			this.btnAdd.Text = "Сохранить";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(488, 352);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Закрыть";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnMultiple
			// 
			this.btnMultiple.Location = new System.Drawing.Point(332, 352);
			this.btnMultiple.Name = "btnMultiple";
			this.btnMultiple.Size = new System.Drawing.Size(81, 23);
			this.btnMultiple.TabIndex = 5;
			this.btnMultiple.Text = "Размножить";
			this.btnMultiple.Click += new System.EventHandler(this.btnMultiple_Click);
			// 
			// stbar
			// 
			this.stbar.Location = new System.Drawing.Point(0, 385);
			this.stbar.Name = "stbar";
			this.stbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					 this.stbarNameTov,
																					 this.stbarCenO});
			this.stbar.ShowPanels = true;
			this.stbar.Size = new System.Drawing.Size(570, 22);
			this.stbar.TabIndex = 6;
			// 
			// stbarNameTov
			// 
			this.stbarNameTov.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.stbarNameTov.Width = 404;
			// 
			// stbarCenO
			// 
			this.stbarCenO.Width = 150;
			// 
			// ProductionEditForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(570, 407);
			this.Controls.Add(this.stbar);
			this.Controls.Add(this.btnMultiple);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProductionEditForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Добавление";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProductionEditForm_KeyDown);
			this.Load += new System.EventHandler(this.ProductionEditForm_Load);
			this.tabControl.ResumeLayout(false);
			this.tabProperties.ResumeLayout(false);
			this.tabPrices.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stbarNameTov)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarCenO)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// The pickers are set before their ValueChanged handlers are hooked, so the first fill
		/// does not write back into the row. CheckFields runs once here to set Save's initial
		/// result.
		/// </summary>
		private void ProductionEditForm_Load(object sender, System.EventArgs e)
		{
			dtpPrepare();
			
			cbPriznNac.ValueChanged += new System.EventHandler(_CBChanged);
			cbSort.ValueChanged += new System.EventHandler(_CBChanged);
			cbEdIzm.ValueChanged += new System.EventHandler(_CBChanged);
			dtpDatePrih.ValueChanged += new System.EventHandler(_TBDatePrihChange);
			dtpSrokGodn.ValueChanged += new System.EventHandler(_TBSrokGodnChange);
			cbTar1.SelectedIndexChanged += new System.EventHandler(this.cbTar1_SelectedIndexChanged);
			cbTar2.SelectedIndexChanged += new System.EventHandler(this.cbTar2_SelectedIndexChanged);
			CheckFields();
			SelectedControl();
		}
		private void dtpPrepare()
		{
			// A DBNull date shows today's date, but the row keeps DBNull until the user changes
			// the picker.
			dtpDatePrih.Value =
				(drv["DatePrih"] == System.DBNull.Value) ? System.DateTime.Now : (System.DateTime)drv["DatePrih"];
			
			dtpSrokGodn.Value =
				(drv["SrokGodn"] == System.DBNull.Value) ? System.DateTime.Now : (System.DateTime)drv["SrokGodn"];
		}
		/// <summary>
		/// Save closes the dialog only if both the unit (EdIzID) and the markup flag (IdPriznNac)
		/// are present. For example, EdIzID = 3 with IdPriznNac DBNull gives bRes true, so Save
		/// gets None and the form stays open.
		/// </summary>
		private void CheckFields()
		{
			bool bRes = false;
			
			bRes = Convert.IsDBNull(drv["EdIzID"]) ||
				Convert.IsDBNull(drv["IdPriznNac"]);
			
			if(bRes)
				btnAdd.DialogResult = DialogResult.None;
			else
				btnAdd.DialogResult = DialogResult.OK;
		}
		private void _CBChanged(object sender, System.EventArgs e)
		{
			CheckFields();
		}
		private void _TBDatePrihChange(object sender, System.EventArgs e)
		{
			// Only the date part is stored; a picker value at 14:35 becomes midnight of that day.
			drv["DatePrih"] = dtpDatePrih.Value.Date;
		}
		private void _TBSrokGodnChange(object sender, System.EventArgs e)
		{
			drv["SrokGodn"] = dtpSrokGodn.Value.Date;
		}
		public void cbTar1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The selected item is cast to _data, and its Value is stored as the container code.
			drv["PNTTar1"] = ((_data)this.cbTar1.SelectedItem).Value;
		}
		public void cbTar2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			drv["PNTTar2"] = ((_data)this.cbTar2.SelectedItem).Value;
		}
		/// <summary>
		/// Focuses the first editable control on the active tab. On the first tab that is variety 1
		/// if enabled, otherwise the name.
		/// </summary>
		private void SelectedControl()
		{
			switch(this.tabControl.SelectedIndex)
			{
				case 0:
					if(cbRazn1.Enabled)
						cbRazn1.Select();
					else
						tbNameProduce.Select();
					break;
				case 1:
					dbCenO.Select();
					break;
			}
		}
		private void CheckCenO()
		{
			if(drv.Row.HasVersion(DataRowVersion.Proposed) && drv.Row.HasVersion(DataRowVersion.Original))
			{
				double dProp		= Convert.ToDouble(drv.Row["CenO", DataRowVersion.Proposed]);
				double dOriginal	= Convert.ToDouble(drv.Row["CenO", DataRowVersion.Original]);
				bool bRes			= !(dOriginal == dProp);

				btnAdd.Enabled = !bRes;
			}
		}
		#region Button's and CB's events
		/// <summary>
		/// Re-checks the required fields and then copies Save's result to the form. None keeps a
		/// modal dialog open; OK closes it.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			CheckFields();

			DialogResult = btnAdd.DialogResult;
		}
		/// <summary>
		/// Always closes with Retry. CheckCenO only toggles the Save button and does not block this
		/// path.
		/// </summary>
		private void btnMultiple_Click(object sender, System.EventArgs e)
		{
			CheckCenO();

			DialogResult = DialogResult.Retry;
		}
		/// <summary>
		/// Sets Cancel explicitly and closes, even though the button already carries Cancel as its
		/// own result.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Delete resets the plain variety combo to 0 rather than DBNull.
		/// </summary>
		private void cbR1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
				cbRazn1.SelectedValue = 0;
		}
		private void cbR2_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
				cbRazn2.SelectedValue = 0;
		}
		/// <summary>
		/// Delete clears the unit to DBNull, which is the state CheckFields treats as missing.
		/// </summary>
		private void cbEdIz_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
				cbEdIzm.Value = System.DBNull.Value;
		}
		private void cbSort_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
				cbSort.Value = System.DBNull.Value;
		}
		/// <summary>
		/// Clearing the markup flag has the same effect on Save as clearing the unit.
		/// </summary>
		private void cbPriznNac_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Delete)
				cbPriznNac.Value = System.DBNull.Value;
		}
		#endregion

		private void ProductionEditForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		/// <summary>
		/// Runs after focus leaves the price box, so Save is re-enabled or disabled as soon as the
		/// price edit is committed.
		/// </summary>
		private void dbCenO_Validated(object sender, System.EventArgs e)
		{
			CheckCenO();
		}

		#region Internal classes
		/// <summary>
		/// The Mode field defaults to Add (0); Edit is 1 and Copy is 2.
		/// </summary>
		public enum Modes
		{
			Add = 0,
			Edit = 1,
			Copy = 2
		}

		#endregion
	}
}
