/*
 * Shows a modal dialog that edits one product row of the dsSyrie dataset. The row arrives as a
 * DataRowView, and data bindings write each edit straight into that row. The caller reads the
 * outcome from DialogResult: Save gives OK, the multiple button gives Retry, and a failed
 * CheckFields gives None, which keeps the dialog open. On load, panels on the first tab can be
 * hidden per enterprise from ProductionReflection.xml, and focus moves to the first field of the
 * current tab. For rows that already existed, a price change is checked against the row's Original
 * version and disables Save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IXTEREN.WareHouse.Common;
using dsProduction = IXTEREN.WareHouse.Produce.dsSyrie;

namespace Production
{
	public class ChangeSyrie : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.ComboBox cbSort;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.ComboBox cbEdIzm;
		public System.Windows.Forms.TextBox tbNameProduce;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		public System.Windows.Forms.ComboBox cbPriznNac;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lbDatePrih;
		public System.Windows.Forms.DateTimePicker dtpDatePrih;
		public Fenrator.Controls.DoubleBox dbNDS;
		public Fenrator.Controls.DoubleBox dbCenO;
		private dsProduction dsSyrie;
		private System.Windows.Forms.Label lbRazn2;
		private System.Windows.Forms.Label lbRazn1;
		public System.Windows.Forms.ComboBox cbRazn2;
		public System.Windows.Forms.ComboBox cbRazn1;
		private System.Windows.Forms.Button btnMultiple;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbKodEdIzm;
		private System.Windows.Forms.StatusBar stbar;
		private System.Windows.Forms.StatusBarPanel stbarNameTov;
		private System.Windows.Forms.StatusBarPanel stbarCenO;
		private System.Windows.Forms.Panel Sertif;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.TextBox tbSertif;
		private System.Windows.Forms.Panel VlajnJirn;
		private Fenrator.Controls.DoubleBox dbVlajnJirn;
		private System.Windows.Forms.Label lblVlajnJirn;
		private System.Windows.Forms.Panel Fasov;
		private System.Windows.Forms.Label lbFasov;
		public System.Windows.Forms.TextBox tbFasov;
		private System.Windows.Forms.Panel VidUp;
		private System.Windows.Forms.Label lbVidUp;
		public System.Windows.Forms.TextBox tbVidUp;
		private System.Windows.Forms.Panel MinUp;
		private System.Windows.Forms.Label lbMinUp;
		public System.Windows.Forms.TextBox tbMinUp;
		private System.Windows.Forms.Panel Art;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox tbArt;
		private System.Windows.Forms.Panel PredprIzg;
		public System.Windows.Forms.ComboBox cbPredpr;
		private System.Windows.Forms.Label lbPredpr;
		private System.Windows.Forms.Panel Country;
		public System.Windows.Forms.ComboBox cbCountry;
		private System.Windows.Forms.Label lbCountry;
		private System.Windows.Forms.Panel Tar1;
		public System.Windows.Forms.ComboBox cbTar1;
		private System.Windows.Forms.Label lbTar1;
		private System.Windows.Forms.Panel Tar2;
		public System.Windows.Forms.ComboBox cbTar2;
		private System.Windows.Forms.Label lbTar2;
		private System.Windows.Forms.Label lbNameT;
		private System.Windows.Forms.Label lbCenO;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.TextBox tbSrokGodn;
		private System.Windows.Forms.Label label5;


		/// <summary>
		/// Текст в дереве номенклатур
		/// </summary>
		public string CurrentNodeText
		{
			set
			{
				currentNodeText=value;
			}
		}

		public bool IsNew
		{
			set
			{
				isNew=value;
			}
		}

		#region Методы
		public ChangeSyrie()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Every handler reads drv, so the form needs this constructor; bAddNew picks add or edit
		/// mode, and bThirdLevel allows editing the two variety combos and the name only in add
		/// mode.
		/// </summary>
		public ChangeSyrie(dsProduction ds, DataRowView drv, bool bAddNew, bool bThirdLevel) : this()
		{

			this.drv = drv;
			dsSyrie = ds;

			// Set to None so that nothing closes the dialog until Save, the multiple button or
			// Cancel sets a result.
			DialogResult=DialogResult.None;

			#region binding
			cbRazn1.DataBindings.Add("SelectedValue", drv, "KodR1");
			cbRazn1.DataSource = dsSyrie.SprRaz1;
			cbRazn1.DisplayMember = "NameR1";
			cbRazn1.ValueMember = "KodR1";

			cbRazn2.DataBindings.Add("SelectedValue", drv, "KodR2");
			cbRazn2.DataSource = dsSyrie.SprRaz2;
			cbRazn2.DisplayMember = "NameR2";
			cbRazn2.ValueMember = "KodR2";

			cbSort.DataBindings.Add("SelectedValue", drv, "IdSort");
			cbSort.DataSource = dsSyrie.tbSort;
			cbSort.DisplayMember = "NameSort";
			cbSort.ValueMember = "IdSort";

			cbEdIzm.DataBindings.Add("SelectedValue", drv, "EdIzID");
			cbEdIzm.DataSource = dsSyrie.SprEdIz;
			cbEdIzm.DisplayMember = "EdIz";
			cbEdIzm.ValueMember = "EdIzID";

			cbPredpr.DataBindings.Add("SelectedValue", drv, "IdPredpr");
			cbPredpr.DataSource = dsSyrie.tbPredpr;
			cbPredpr.DisplayMember = "namePredprShort";
			cbPredpr.ValueMember = "IdPredpr";

			cbCountry.DataBindings.Add("SelectedValue", drv, "IdCountry");
			cbCountry.DataSource = dsSyrie.tbCountry;
			cbCountry.DisplayMember = "nameCountry";
			cbCountry.ValueMember = "IdCountry";

			tbNameProduce.DataBindings.Add("Text", drv, "NameTov");
			tbKodEdIzm.DataBindings.Add("Text", drv, "EdIzID");
			tbSertif.DataBindings.Add("Text", drv, "Sertif");
			tbArt.DataBindings.Add("Text", drv, "Art");
			tbFasov.DataBindings.Add("Text", drv, "Fasov");
			tbVidUp.DataBindings.Add("Text", drv, "VidUp");
			tbMinUp.DataBindings.Add("Text", drv, "MinUp");
			dbNDS.DataBindings.Add("Text", drv, "NDS");
			dbCenO.DataBindings.Add("Text", drv, "CenO");
			tbSrokGodn.DataBindings.Add("Text",drv,"SrokGodn");
			// The KodGr group code decides what the shared numeric box edits. Code 8 binds it to
			// Jirn with the fat-content label, code 21 binds it to Vlajn with the moisture label,
			// and any other code disables it.
			switch (Convert.ToInt32(drv["KodGr"]))
			{
				case 8:
					lblVlajnJirn.Text="Жирность";
					dbVlajnJirn.DataBindings.Add("Text", drv, "Jirn");
					break;
				case 21:
					lblVlajnJirn.Text="Влажность";
					dbVlajnJirn.DataBindings.Add("Text", drv, "Vlajn");
					break;
				default:
					dbVlajnJirn.Enabled=false;
					break;
			}
			#region CBNAC
			cbPriznNac.DataBindings.Add("SelectedValue", drv, "IdPriznNac");
			cbPriznNac.DataSource = dsSyrie.tbPriznNac;
			cbPriznNac.DisplayMember = "NamePriznNac";
			#endregion
			// Written directly so that a DBNull shelf life shows as an empty box; any other value
			// is cast to string.
			tbSrokGodn.Text=drv["SrokGodn"]==System.DBNull.Value?"":(string)drv["SrokGodn"];
			// The multiple button is shown only when an existing row is being edited.
			btnMultiple.Visible=!bAddNew;
			if(bAddNew)
			{
				this.Text="Добавление готовой продукции";
				cbRazn1.Enabled=bThirdLevel;
				cbRazn2.Enabled=bThirdLevel;
				tbNameProduce.Enabled=bThirdLevel;
				// In add mode a DBNull date becomes the current time. The ValueChanged handler
				// wired in InitializeComponent then writes the date part back into DatePrih, so a
				// new row gets today's date.
				dtpPrepare(true);
			}
			else
			{
				this.Text="Изменение готовой продукции";
				dtpPrepare(false);
			}

			lbNameT.Text+=drv["NameT"].ToString();
			lbCenO.Text=drv["CenO"].ToString();

			#endregion
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The Name of each Panel on the first tab serves as a key in ProductionReflection.xml,
		/// read by GoodsView, so renaming a panel changes which setting controls it.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label5 = new System.Windows.Forms.Label();
			this.tbSrokGodn = new System.Windows.Forms.TextBox();
			this.Tar2 = new System.Windows.Forms.Panel();
			this.lbTar2 = new System.Windows.Forms.Label();
			this.cbTar1 = new System.Windows.Forms.ComboBox();
			this.Tar1 = new System.Windows.Forms.Panel();
			this.lbTar1 = new System.Windows.Forms.Label();
			this.cbTar2 = new System.Windows.Forms.ComboBox();
			this.Country = new System.Windows.Forms.Panel();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.lbCountry = new System.Windows.Forms.Label();
			this.PredprIzg = new System.Windows.Forms.Panel();
			this.cbPredpr = new System.Windows.Forms.ComboBox();
			this.lbPredpr = new System.Windows.Forms.Label();
			this.Art = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.tbArt = new System.Windows.Forms.TextBox();
			this.MinUp = new System.Windows.Forms.Panel();
			this.lbMinUp = new System.Windows.Forms.Label();
			this.tbMinUp = new System.Windows.Forms.TextBox();
			this.VidUp = new System.Windows.Forms.Panel();
			this.lbVidUp = new System.Windows.Forms.Label();
			this.tbVidUp = new System.Windows.Forms.TextBox();
			this.Fasov = new System.Windows.Forms.Panel();
			this.lbFasov = new System.Windows.Forms.Label();
			this.tbFasov = new System.Windows.Forms.TextBox();
			this.VlajnJirn = new System.Windows.Forms.Panel();
			this.dbVlajnJirn = new Fenrator.Controls.DoubleBox();
			this.lblVlajnJirn = new System.Windows.Forms.Label();
			this.Sertif = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.tbSertif = new System.Windows.Forms.TextBox();
			this.dtpDatePrih = new System.Windows.Forms.DateTimePicker();
			this.lbDatePrih = new System.Windows.Forms.Label();
			this.tbKodEdIzm = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cbRazn1 = new System.Windows.Forms.ComboBox();
			this.cbRazn2 = new System.Windows.Forms.ComboBox();
			this.lbRazn1 = new System.Windows.Forms.Label();
			this.lbRazn2 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cbSort = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbEdIzm = new System.Windows.Forms.ComboBox();
			this.tbNameProduce = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dbNDS = new Fenrator.Controls.DoubleBox();
			this.dbCenO = new Fenrator.Controls.DoubleBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.cbPriznNac = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnMultiple = new System.Windows.Forms.Button();
			this.stbar = new System.Windows.Forms.StatusBar();
			this.stbarNameTov = new System.Windows.Forms.StatusBarPanel();
			this.stbarCenO = new System.Windows.Forms.StatusBarPanel();
			this.lbNameT = new System.Windows.Forms.Label();
			this.lbCenO = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.Tar2.SuspendLayout();
			this.Tar1.SuspendLayout();
			this.Country.SuspendLayout();
			this.PredprIzg.SuspendLayout();
			this.Art.SuspendLayout();
			this.MinUp.SuspendLayout();
			this.VidUp.SuspendLayout();
			this.Fasov.SuspendLayout();
			this.VlajnJirn.SuspendLayout();
			this.Sertif.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.stbarNameTov)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarCenO)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(466, 309);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tabControl1_KeyUp);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.tbSrokGodn);
			this.tabPage1.Controls.Add(this.Tar2);
			this.tabPage1.Controls.Add(this.Tar1);
			this.tabPage1.Controls.Add(this.Country);
			this.tabPage1.Controls.Add(this.PredprIzg);
			this.tabPage1.Controls.Add(this.Art);
			this.tabPage1.Controls.Add(this.MinUp);
			this.tabPage1.Controls.Add(this.VidUp);
			this.tabPage1.Controls.Add(this.Fasov);
			this.tabPage1.Controls.Add(this.VlajnJirn);
			this.tabPage1.Controls.Add(this.Sertif);
			this.tabPage1.Controls.Add(this.dtpDatePrih);
			this.tabPage1.Controls.Add(this.lbDatePrih);
			this.tabPage1.Controls.Add(this.tbKodEdIzm);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.cbRazn1);
			this.tabPage1.Controls.Add(this.cbRazn2);
			this.tabPage1.Controls.Add(this.lbRazn1);
			this.tabPage1.Controls.Add(this.lbRazn2);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.cbSort);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.cbEdIzm);
			this.tabPage1.Controls.Add(this.tbNameProduce);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(458, 283);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Характеристики";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(152, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 94;
			this.label5.Text = "Срок годности";
			// 
			// tbSrokGodn
			// 
			this.tbSrokGodn.Location = new System.Drawing.Point(152, 88);
			this.tbSrokGodn.MaxLength = 16;
			this.tbSrokGodn.Name = "tbSrokGodn";
			this.tbSrokGodn.TabIndex = 93;
			this.tbSrokGodn.Text = "";
			// 
			// Tar2
			// 
			this.Tar2.Controls.Add(this.lbTar2);
			this.Tar2.Controls.Add(this.cbTar1);
			this.Tar2.Location = new System.Drawing.Point(217, 242);
			this.Tar2.Name = "Tar2";
			this.Tar2.Size = new System.Drawing.Size(238, 38);
			this.Tar2.TabIndex = 92;
			// 
			// lbTar2
			// 
			this.lbTar2.Location = new System.Drawing.Point(1, 2);
			this.lbTar2.Name = "lbTar2";
			this.lbTar2.Size = new System.Drawing.Size(87, 12);
			this.lbTar2.TabIndex = 80;
			this.lbTar2.Text = "Тара(упаковка)";
			// 
			// cbTar1
			// 
			this.cbTar1.Location = new System.Drawing.Point(0, 16);
			this.cbTar1.Name = "cbTar1";
			this.cbTar1.Size = new System.Drawing.Size(240, 21);
			this.cbTar1.TabIndex = 80;
			// 
			// Tar1
			// 
			this.Tar1.Controls.Add(this.lbTar1);
			this.Tar1.Controls.Add(this.cbTar2);
			this.Tar1.Location = new System.Drawing.Point(4, 243);
			this.Tar1.Name = "Tar1";
			this.Tar1.Size = new System.Drawing.Size(214, 40);
			this.Tar1.TabIndex = 91;
			// 
			// lbTar1
			// 
			this.lbTar1.Location = new System.Drawing.Point(1, 0);
			this.lbTar1.Name = "lbTar1";
			this.lbTar1.Size = new System.Drawing.Size(110, 12);
			this.lbTar1.TabIndex = 81;
			this.lbTar1.Text = "Тара(стеклопосуда)";
			// 
			// cbTar2
			// 
			this.cbTar2.Location = new System.Drawing.Point(0, 15);
			this.cbTar2.Name = "cbTar2";
			this.cbTar2.Size = new System.Drawing.Size(208, 21);
			this.cbTar2.TabIndex = 79;
			// 
			// Country
			// 
			this.Country.Controls.Add(this.cbCountry);
			this.Country.Controls.Add(this.lbCountry);
			this.Country.Location = new System.Drawing.Point(288, 207);
			this.Country.Name = "Country";
			this.Country.Size = new System.Drawing.Size(168, 34);
			this.Country.TabIndex = 90;
			// 
			// cbCountry
			// 
			this.cbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCountry.Location = new System.Drawing.Point(1, 13);
			this.cbCountry.Name = "cbCountry";
			this.cbCountry.Size = new System.Drawing.Size(167, 21);
			this.cbCountry.TabIndex = 75;
			this.cbCountry.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbCountry_KeyUp);
			// 
			// lbCountry
			// 
			this.lbCountry.Location = new System.Drawing.Point(1, -2);
			this.lbCountry.Name = "lbCountry";
			this.lbCountry.Size = new System.Drawing.Size(100, 11);
			this.lbCountry.TabIndex = 76;
			this.lbCountry.Text = "Страна";
			// 
			// PredprIzg
			// 
			this.PredprIzg.Controls.Add(this.cbPredpr);
			this.PredprIzg.Controls.Add(this.lbPredpr);
			this.PredprIzg.Location = new System.Drawing.Point(3, 207);
			this.PredprIzg.Name = "PredprIzg";
			this.PredprIzg.Size = new System.Drawing.Size(285, 34);
			this.PredprIzg.TabIndex = 89;
			// 
			// cbPredpr
			// 
			this.cbPredpr.Location = new System.Drawing.Point(1, 13);
			this.cbPredpr.Name = "cbPredpr";
			this.cbPredpr.Size = new System.Drawing.Size(282, 21);
			this.cbPredpr.TabIndex = 76;
			// 
			// lbPredpr
			// 
			this.lbPredpr.Location = new System.Drawing.Point(2, -2);
			this.lbPredpr.Name = "lbPredpr";
			this.lbPredpr.Size = new System.Drawing.Size(150, 14);
			this.lbPredpr.TabIndex = 77;
			this.lbPredpr.Text = "Предприятие-изготовитель";
			// 
			// Art
			// 
			this.Art.Controls.Add(this.label3);
			this.Art.Controls.Add(this.tbArt);
			this.Art.Location = new System.Drawing.Point(288, 168);
			this.Art.Name = "Art";
			this.Art.Size = new System.Drawing.Size(167, 38);
			this.Art.TabIndex = 88;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(1, 2);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(51, 12);
			this.label3.TabIndex = 48;
			this.label3.Text = "Артикул";
			// 
			// tbArt
			// 
			this.tbArt.Location = new System.Drawing.Point(1, 15);
			this.tbArt.Name = "tbArt";
			this.tbArt.Size = new System.Drawing.Size(165, 20);
			this.tbArt.TabIndex = 47;
			this.tbArt.Text = "";
			// 
			// MinUp
			// 
			this.MinUp.Controls.Add(this.lbMinUp);
			this.MinUp.Controls.Add(this.tbMinUp);
			this.MinUp.Location = new System.Drawing.Point(209, 168);
			this.MinUp.Name = "MinUp";
			this.MinUp.Size = new System.Drawing.Size(78, 37);
			this.MinUp.TabIndex = 87;
			// 
			// lbMinUp
			// 
			this.lbMinUp.Location = new System.Drawing.Point(0, 1);
			this.lbMinUp.Name = "lbMinUp";
			this.lbMinUp.Size = new System.Drawing.Size(77, 13);
			this.lbMinUp.TabIndex = 69;
			this.lbMinUp.Text = "Кол-во в упак.";
			// 
			// tbMinUp
			// 
			this.tbMinUp.Location = new System.Drawing.Point(2, 15);
			this.tbMinUp.Name = "tbMinUp";
			this.tbMinUp.Size = new System.Drawing.Size(75, 20);
			this.tbMinUp.TabIndex = 68;
			this.tbMinUp.Text = "";
			// 
			// VidUp
			// 
			this.VidUp.Controls.Add(this.lbVidUp);
			this.VidUp.Controls.Add(this.tbVidUp);
			this.VidUp.Location = new System.Drawing.Point(144, 168);
			this.VidUp.Name = "VidUp";
			this.VidUp.Size = new System.Drawing.Size(67, 37);
			this.VidUp.TabIndex = 86;
			// 
			// lbVidUp
			// 
			this.lbVidUp.Location = new System.Drawing.Point(2, 1);
			this.lbVidUp.Name = "lbVidUp";
			this.lbVidUp.Size = new System.Drawing.Size(52, 13);
			this.lbVidUp.TabIndex = 67;
			this.lbVidUp.Text = "Вид упак.";
			// 
			// tbVidUp
			// 
			this.tbVidUp.Location = new System.Drawing.Point(3, 15);
			this.tbVidUp.Name = "tbVidUp";
			this.tbVidUp.Size = new System.Drawing.Size(62, 20);
			this.tbVidUp.TabIndex = 66;
			this.tbVidUp.Text = "";
			// 
			// Fasov
			// 
			this.Fasov.Controls.Add(this.lbFasov);
			this.Fasov.Controls.Add(this.tbFasov);
			this.Fasov.Location = new System.Drawing.Point(73, 167);
			this.Fasov.Name = "Fasov";
			this.Fasov.Size = new System.Drawing.Size(71, 38);
			this.Fasov.TabIndex = 85;
			// 
			// lbFasov
			// 
			this.lbFasov.Location = new System.Drawing.Point(1, 2);
			this.lbFasov.Name = "lbFasov";
			this.lbFasov.Size = new System.Drawing.Size(71, 12);
			this.lbFasov.TabIndex = 75;
			this.lbFasov.Text = "Развес/Фасовка";
			// 
			// tbFasov
			// 
			this.tbFasov.Location = new System.Drawing.Point(1, 16);
			this.tbFasov.Name = "tbFasov";
			this.tbFasov.Size = new System.Drawing.Size(69, 20);
			this.tbFasov.TabIndex = 74;
			this.tbFasov.Text = "";
			// 
			// VlajnJirn
			// 
			this.VlajnJirn.Controls.Add(this.dbVlajnJirn);
			this.VlajnJirn.Controls.Add(this.lblVlajnJirn);
			this.VlajnJirn.Location = new System.Drawing.Point(5, 170);
			this.VlajnJirn.Name = "VlajnJirn";
			this.VlajnJirn.Size = new System.Drawing.Size(67, 35);
			this.VlajnJirn.TabIndex = 84;
			// 
			// dbVlajnJirn
			// 
			this.dbVlajnJirn.Location = new System.Drawing.Point(-1, 13);
			this.dbVlajnJirn.Name = "dbVlajnJirn";
			this.dbVlajnJirn.Size = new System.Drawing.Size(67, 20);
			this.dbVlajnJirn.TabIndex = 84;
			this.dbVlajnJirn.Text = "0";
			this.dbVlajnJirn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbVlajnJirn.Value = 0;
			// 
			// lblVlajnJirn
			// 
			this.lblVlajnJirn.Location = new System.Drawing.Point(-2, -1);
			this.lblVlajnJirn.Name = "lblVlajnJirn";
			this.lblVlajnJirn.Size = new System.Drawing.Size(70, 12);
			this.lblVlajnJirn.TabIndex = 85;
			this.lblVlajnJirn.Text = "Влаж./Жирн.";
			// 
			// Sertif
			// 
			this.Sertif.Controls.Add(this.label4);
			this.Sertif.Controls.Add(this.tbSertif);
			this.Sertif.Location = new System.Drawing.Point(4, 115);
			this.Sertif.Name = "Sertif";
			this.Sertif.Size = new System.Drawing.Size(448, 53);
			this.Sertif.TabIndex = 83;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(2, -2);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(72, 11);
			this.label4.TabIndex = 47;
			this.label4.Text = "Сертификат";
			// 
			// tbSertif
			// 
			this.tbSertif.Location = new System.Drawing.Point(0, 16);
			this.tbSertif.Name = "tbSertif";
			this.tbSertif.Size = new System.Drawing.Size(447, 20);
			this.tbSertif.TabIndex = 46;
			this.tbSertif.Text = "";
			// 
			// dtpDatePrih
			// 
			this.dtpDatePrih.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDatePrih.Location = new System.Drawing.Point(5, 90);
			this.dtpDatePrih.Name = "dtpDatePrih";
			this.dtpDatePrih.Size = new System.Drawing.Size(140, 20);
			this.dtpDatePrih.TabIndex = 8;
			this.dtpDatePrih.Value = new System.DateTime(2005, 4, 29, 0, 0, 0, 0);
			this.dtpDatePrih.ValueChanged += new System.EventHandler(this._TBDatePrihChange);
			// 
			// lbDatePrih
			// 
			this.lbDatePrih.Location = new System.Drawing.Point(5, 76);
			this.lbDatePrih.Name = "lbDatePrih";
			this.lbDatePrih.Size = new System.Drawing.Size(112, 12);
			this.lbDatePrih.TabIndex = 57;
			this.lbDatePrih.Text = "Дата поступления";
			// 
			// tbKodEdIzm
			// 
			this.tbKodEdIzm.Location = new System.Drawing.Point(5, 53);
			this.tbKodEdIzm.Name = "tbKodEdIzm";
			this.tbKodEdIzm.Size = new System.Drawing.Size(140, 20);
			this.tbKodEdIzm.TabIndex = 4;
			this.tbKodEdIzm.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 12);
			this.label2.TabIndex = 53;
			this.label2.Text = "Код ед. изм.";
			// 
			// cbRazn1
			// 
			this.cbRazn1.Location = new System.Drawing.Point(5, 16);
			this.cbRazn1.Name = "cbRazn1";
			this.cbRazn1.Size = new System.Drawing.Size(140, 21);
			this.cbRazn1.TabIndex = 1;
			// 
			// cbRazn2
			// 
			this.cbRazn2.Location = new System.Drawing.Point(147, 16);
			this.cbRazn2.Name = "cbRazn2";
			this.cbRazn2.Size = new System.Drawing.Size(140, 21);
			this.cbRazn2.TabIndex = 2;
			// 
			// lbRazn1
			// 
			this.lbRazn1.Location = new System.Drawing.Point(6, 1);
			this.lbRazn1.Name = "lbRazn1";
			this.lbRazn1.Size = new System.Drawing.Size(97, 14);
			this.lbRazn1.TabIndex = 52;
			this.lbRazn1.Text = "Разновидность 1";
			// 
			// lbRazn2
			// 
			this.lbRazn2.Location = new System.Drawing.Point(145, 1);
			this.lbRazn2.Name = "lbRazn2";
			this.lbRazn2.Size = new System.Drawing.Size(100, 14);
			this.lbRazn2.TabIndex = 51;
			this.lbRazn2.Text = "Разновидность 2";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(288, 37);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(40, 11);
			this.label11.TabIndex = 48;
			this.label11.Text = "Сорт";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(147, 39);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(50, 11);
			this.label9.TabIndex = 46;
			this.label9.Text = "Ед. изм.";
			// 
			// cbSort
			// 
			this.cbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSort.Location = new System.Drawing.Point(288, 53);
			this.cbSort.Name = "cbSort";
			this.cbSort.Size = new System.Drawing.Size(165, 21);
			this.cbSort.TabIndex = 6;
			this.cbSort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbSort_KeyUp);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(288, 1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(85, 12);
			this.label1.TabIndex = 43;
			this.label1.Text = "Наименование";
			// 
			// cbEdIzm
			// 
			this.cbEdIzm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEdIzm.Location = new System.Drawing.Point(147, 53);
			this.cbEdIzm.Name = "cbEdIzm";
			this.cbEdIzm.Size = new System.Drawing.Size(140, 21);
			this.cbEdIzm.TabIndex = 5;
			this.cbEdIzm.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cbEdIzm_KeyUp);
			// 
			// tbNameProduce
			// 
			this.tbNameProduce.Location = new System.Drawing.Point(288, 16);
			this.tbNameProduce.Name = "tbNameProduce";
			this.tbNameProduce.Size = new System.Drawing.Size(165, 20);
			this.tbNameProduce.TabIndex = 3;
			this.tbNameProduce.Text = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.dbNDS);
			this.tabPage2.Controls.Add(this.dbCenO);
			this.tabPage2.Controls.Add(this.label19);
			this.tabPage2.Controls.Add(this.label17);
			this.tabPage2.Controls.Add(this.label16);
			this.tabPage2.Controls.Add(this.cbPriznNac);
			this.tabPage2.Controls.Add(this.label14);
			this.tabPage2.Controls.Add(this.label13);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(458, 283);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Цены и наценки";
			// 
			// dbNDS
			// 
			this.dbNDS.Location = new System.Drawing.Point(88, 32);
			this.dbNDS.Name = "dbNDS";
			this.dbNDS.TabIndex = 21;
			this.dbNDS.Text = "0";
			this.dbNDS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbNDS.Value = 0;
			// 
			// dbCenO
			// 
			this.dbCenO.Location = new System.Drawing.Point(88, 8);
			this.dbCenO.Name = "dbCenO";
			this.dbCenO.TabIndex = 20;
			this.dbCenO.Text = "0";
			this.dbCenO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbCenO.Value = 0;
			this.dbCenO.Validated += new System.EventHandler(this.dbCenO_Validated);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(202, 36);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(16, 12);
			this.label19.TabIndex = 23;
			this.label19.Text = "%";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(201, 10);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(32, 16);
			this.label17.TabIndex = 21;
			this.label17.Text = "руб.";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 52);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(70, 26);
			this.label16.TabIndex = 20;
			this.label16.Text = "Признак наценки";
			// 
			// cbPriznNac
			// 
			this.cbPriznNac.DisplayMember = "IdPriznNac";
			this.cbPriznNac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPriznNac.Location = new System.Drawing.Point(88, 56);
			this.cbPriznNac.Name = "cbPriznNac";
			this.cbPriznNac.Size = new System.Drawing.Size(224, 21);
			this.cbPriznNac.TabIndex = 22;
			this.cbPriznNac.ValueMember = "IdPriznNac";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 32);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(72, 14);
			this.label14.TabIndex = 16;
			this.label14.Text = "НДС";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 8);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(77, 16);
			this.label13.TabIndex = 14;
			this.label13.Text = "Цена оптовая";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(379, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(83, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(300, 312);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(79, 23);
			this.btnAdd.TabIndex = 2;
			this.btnAdd.Text = "Сохранить";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnMultiple
			// 
			this.btnMultiple.Location = new System.Drawing.Point(219, 312);
			this.btnMultiple.Name = "btnMultiple";
			this.btnMultiple.Size = new System.Drawing.Size(81, 23);
			this.btnMultiple.TabIndex = 4;
			this.btnMultiple.Text = "Размножить";
			this.btnMultiple.Click += new System.EventHandler(this.btnMultiple_Click);
			// 
			// stbar
			// 
			this.stbar.Location = new System.Drawing.Point(0, 339);
			this.stbar.Name = "stbar";
			this.stbar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																					 this.stbarNameTov,
																					 this.stbarCenO});
			this.stbar.ShowPanels = true;
			this.stbar.Size = new System.Drawing.Size(466, 22);
			this.stbar.TabIndex = 5;
			// 
			// stbarNameTov
			// 
			this.stbarNameTov.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.stbarNameTov.Width = 300;
			// 
			// stbarCenO
			// 
			this.stbarCenO.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			this.stbarCenO.Width = 150;
			// 
			// lbNameT
			// 
			this.lbNameT.Location = new System.Drawing.Point(8, 344);
			this.lbNameT.Name = "lbNameT";
			this.lbNameT.Size = new System.Drawing.Size(280, 11);
			this.lbNameT.TabIndex = 6;
			// 
			// lbCenO
			// 
			this.lbCenO.Location = new System.Drawing.Point(308, 344);
			this.lbCenO.Name = "lbCenO";
			this.lbCenO.Size = new System.Drawing.Size(132, 11);
			this.lbCenO.TabIndex = 7;
			this.lbCenO.Text = "Цена: ";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// ChangeSyrie
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(466, 361);
			this.Controls.Add(this.lbCenO);
			this.Controls.Add(this.lbNameT);
			this.Controls.Add(this.stbar);
			this.Controls.Add(this.btnMultiple);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeSyrie";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Добавление/изменение сырья";
			this.Load += new System.EventHandler(this.AddSyrie_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.Tar2.ResumeLayout(false);
			this.Tar1.ResumeLayout(false);
			this.Country.ResumeLayout(false);
			this.PredprIzg.ResumeLayout(false);
			this.Art.ResumeLayout(false);
			this.MinUp.ResumeLayout(false);
			this.VidUp.ResumeLayout(false);
			this.Fasov.ResumeLayout(false);
			this.VlajnJirn.ResumeLayout(false);
			this.Sertif.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.stbarNameTov)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.stbarCenO)).EndInit();
			this.ResumeLayout(false);

		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Blanks in the manufacturer, country, unit and both container combos are written to the
		/// row as -1, and a blank unit also clears EdIz. These writes happen even when the check
		/// then fails. A unit of measure is always required; a markup flag is required only when
		/// IsNew was set to true.
		/// </summary>
		private bool CheckFields()
		{
			if(cbPredpr.Text=="")drv["IdPredpr"]=-1;
			if(cbCountry.Text=="")drv["IdCountry"]=-1;
			if(cbCountry.Text==""){drv["IdCountry"]=-1;}
			if(cbEdIzm.Text==""){drv["EdIzID"]=-1;drv["EdIz"]="";}
			if(cbTar1.Text=="")drv["PNTTar1"]=-1;
			if(cbTar2.Text=="")drv["PNTTar2"]=-1;
			if(cbEdIzm.SelectedIndex==-1)
			{
				MessageBox.Show("Необходимо выбрать единицу измерения",
					"Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			else if(cbPriznNac.SelectedIndex==-1 && isNew)
			{
				MessageBox.Show("Необходимо выбрать признак наценки",
					"Калькуляция", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		private void _CBChanged(object sender, System.EventArgs e)
		{
			CheckFields();
		}

		/// <summary>
		/// Mode true is add mode and falls back to the current time. In edit mode a DBNull DatePrih
		/// leaves the picker's existing value untouched.
		/// </summary>
		private void dtpPrepare(bool Mode)
		{
			if(Mode)
			{
				dtpDatePrih.Value=drv["DatePrih"]==System.DBNull.Value?System.DateTime.Now:(System.DateTime)drv["DatePrih"];
			}
			else
			{
				if(drv["DatePrih"]!=System.DBNull.Value)
					dtpDatePrih.Value=Convert.ToDateTime(drv["DatePrih"]);
			}
		}

		/// <summary>
		/// Wires the date and container handlers, applies the panel visibility settings and sets
		/// focus. It then fills the footer labels: when CurrentNodeText was set, its text is shown
		/// and the price label is hidden; otherwise the row's NameT and CenO are shown.
		/// </summary>
		private void AddSyrie_Load(object sender, System.EventArgs e)
		{
			dtpDatePrih.ValueChanged+=new EventHandler(this._TBDatePrihChange);
			cbTar1.SelectedIndexChanged+=new EventHandler(cbTar1_SelectedIndexChanged);
			cbTar2.SelectedIndexChanged+=new EventHandler(cbTar2_SelectedIndexChanged);
			GoodsView();
			SelectedControl();
			if(currentNodeText!=null)
			{
				lbNameT.Text=currentNodeText;
				lbCenO.Visible=false;
			}
			else
			{
				lbNameT.Text=drv["NameT"].ToString();
				lbCenO.Text=drv["CenO"].ToString();
			}
		}

		/// <summary>
		/// Builds the key from the enterprise id, for example "ID_3" for id 3. It then reads one
		/// boolean per Panel placed directly on the first tab, using the panel's Name. A panel is
		/// changed only when ReadBoolean returns true, and it is hidden when the stored value is
		/// true.
		/// </summary>
		private void GoodsView()
		{
			System.Windows.Forms.Panel pan_gr;
			string Key="ID_"+IXTEREN.WareHouse.Common._Common.IdEnterprise.ToString();
			bool b;
			IXTEREN.WareHouse.Common.XMLini settings=new IXTEREN.WareHouse.Common.XMLini("ProductionReflection.xml");
			for(int i=0;i<tabPage1.Controls.Count;i++)
			{
				if(tabPage1.Controls[i] is Panel)
				{
					pan_gr=tabPage1.Controls[i] as Panel;	
					if(settings.ReadBoolean(Key,pan_gr.Name,
						out b,false))
						pan_gr.Visible=!b;
				}
			}

		}
		/// <summary>
		/// Обработка событий нажатия на кнопку "Сохранить"
		/// </summary>
		/// <param name="sender">Указатель на объект вызвавший событие</param>
		/// <param name="e">Указатель на параметры события</param>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Assigning DialogResult on a modal form closes it with that result; None keeps the
			// user in the dialog to correct the fields.
			if(CheckFields())
			{
				DialogResult=DialogResult.OK;
			}
			else
			{
				DialogResult=DialogResult.None;
			}
		}

		/// <summary>
		/// Enter moves focus forward to the next control, including nested ones and controls that
		/// are not tab stops, and wraps around after the last one.
		/// </summary>
		private void tabControl1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return)
			{
				e.Handled=true;
				this.SelectNextControl(this.ActiveControl, true, false, true, true);
			}
		}

		/// <summary>
		/// Save is disabled while the pending price differs from the stored one; putting the price
		/// back enables it again. The pending price is the Proposed one while the row is being edited,
		/// else the Current one (Mono's bindings end the edit at once). A newly added row has no
		/// Original version, so the check is skipped.
		/// </summary>
		private void CheckCenO()
		{
			// Worked case: Original CenO 10.5 and pending 12 disable Save; typing 10.5 again
			// enables it.
			if(drv.Row.HasVersion(DataRowVersion.Original))
			{
				double CenO=Convert.ToDouble(drv.Row["CenO", drv.Row.HasVersion(DataRowVersion.Proposed) ? DataRowVersion.Proposed : DataRowVersion.Current]);
				double oldCenO=Convert.ToDouble(drv.Row["CenO", DataRowVersion.Original]);
				bool b=oldCenO!=CenO;
				btnAdd.Enabled=!b;
			}
		}

		/// <summary>
		/// Runs the same field check as Save, then updates the Save state from the price before
		/// returning Retry to the caller.
		/// </summary>
		private void btnMultiple_Click(object sender, System.EventArgs e)
		{
			if(CheckFields())
			{
				CheckCenO();
				DialogResult=DialogResult.Retry;
			}
			else DialogResult=DialogResult.None;
		}

		/// <summary>
		/// Runs after the price box loses focus and its value has been validated, so Save reflects
		/// the latest price.
		/// </summary>
		private void dbCenO_Validated(object sender, System.EventArgs e)
		{
			CheckCenO();
		}

		private void _TBDatePrihChange(object sender, System.EventArgs e)
		{

			// Only the date part is stored, so the time of day from DateTime.Now is dropped.
			drv["DatePrih"]=dtpDatePrih.Value.Date;
		}

		/// <summary>
		/// Casts the selected item to _data and stores its Value as PNTTar1; the item must be of
		/// that type.
		/// </summary>
		public void cbTar1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			drv["PNTTar1"]=((_data)cbTar1.SelectedItem).Value;
			
		}

		/// <summary>
		/// Same as cbTar1_SelectedIndexChanged, but stores the Value in PNTTar2.
		/// </summary>
		public void cbTar2_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			drv["PNTTar2"]=((_data)cbTar2.SelectedItem).Value;
			
		}

		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectedControl();
		}

		private void SelectedControl()
		{
			// Tab 0 focuses the first variety combo when it is enabled, otherwise the name box.
			// Tab 1 focuses the wholesale price. Any other index leaves focus where it is.
			switch(tabControl1.SelectedIndex)
			{
				case 0:
					if(cbRazn1.Enabled)cbRazn1.Select();
					else tbNameProduce.Select();
					break;
				case 1:
					dbCenO.Select();
					break;
			}
		}

		/// <summary>
		/// Delete clears the unit of measure; with no unit selected, CheckFields rejects the next
		/// save.
		/// </summary>
		private void cbEdIzm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Delete)
			{
				e.Handled=true;
				cbEdIzm.SelectedIndex=-1;
				cbEdIzm.SelectedIndex=-1;
			}
		}

		/// <summary>
		/// Delete clears the grade selection in the combo.
		/// </summary>
		private void cbSort_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Delete)
			{
				e.Handled=true;
				cbSort.SelectedIndex=-1;
				cbSort.SelectedIndex=-1;
			}
		}

		/// <summary>
		/// Delete clears the country; CheckFields then stores -1 in IdCountry.
		/// </summary>
		private void cbCountry_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Delete)
			{
				e.Handled=true;
				cbCountry.SelectedIndex=-1;
				cbCountry.SelectedIndex=-1;
			}
		}
		#endregion
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The row under edit, shared by every handler. It is set only by the four-argument
		/// constructor, and all bindings write into it.
		/// </summary>
		private System.Data.DataRowView drv = null;
		public bool NewItemMode=false;
		/// <summary>
		/// Public field, also set through the CurrentNodeText property; when not null,
		/// AddSyrie_Load shows it instead of the row's name.
		/// </summary>
		public string currentNodeText = null;
		/// <summary>
		/// Set through IsNew; it makes the markup flag mandatory in CheckFields.
		/// </summary>
		private bool isNew=false;
	}
}
