/*
 * Edits per-enterprise settings kept in three XMLini files: Calculation.xml for stocks, units and
 * base values, and ProductionReflection.xml and RawMaterialsReflection.xml for the field-hiding
 * flags of finished products and raw materials. The constructor stores the connections, fills the
 * valuation-method and enterprise lists, and calls PrepareControls. PrepareControls fills every
 * other control from the SQL lists and the section "ID_<enterprise id>" of those files. Picking
 * another enterprise after the form is shown reloads that enterprise's section. OK writes every
 * control back under the selected enterprise's section, commits each file, makes that enterprise
 * the current one in _Common and closes; Cancel closes without writing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using IXTEREN.WareHouse.Common;

using GeographicalLocationEnterprise;

namespace Fenrator.Settings
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public class SettingsNew : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabPage tabBasic;
		private System.Windows.Forms.TabPage tabAccessories;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TabPage tabCalculations;
		private System.Windows.Forms.TabPage tabEnterprise;
		private System.Windows.Forms.TabPage tabCalculationWP;

		/// <summary>
		/// Set once by the constructor. It decides which enterprise panel PrepareControls shows and
		/// whether btnOK_Click writes IdPredpr.
		/// </summary>
		private bool bManualMode = true;
		
		/// <summary>
		/// Kept so FillcbEnterprise can open its own new SqlConnection instead of using Connection.
		/// </summary>
		private string ConnectionString = null;
		/// <summary>
		/// Receives the geographical hierarchy dataset returned by enterprisesControl1 in
		/// FillcbPredpr.
		/// </summary>
		private DataSet ds = null;
		
		/// <summary>
		/// Used by most of the combo-box queries and passed to every SelectGroups dialog.
		/// </summary>
		private SqlConnection Connection;
		/// <summary>
		/// Source for the five data adapters that FillcbPredpr gives to enterprisesControl1.
		/// </summary>
		private SqlConnection ConnectionMDB;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cbStockProduction;
		private System.Windows.Forms.ComboBox cbMetodOcenki;
		private System.Windows.Forms.Button btnSelectSyrie;
		private System.Windows.Forms.Button BtnSelectProduce;
		private System.Windows.Forms.ComboBox cbEnterprise;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.ComboBox cbStock;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cbEdRasch;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panelNPManual;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxNamePredpr;
		private System.Windows.Forms.Panel panelRegion;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox cbEdIz;
		private System.Windows.Forms.ComboBox cbCalcEd;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tcSettings;
		/// <summary>
		/// The checkboxes from here to Tar2 mirror keys of the same name in
		/// ProductionReflection.xml; Sort has no raw-material counterpart.
		/// </summary>
		private System.Windows.Forms.CheckBox SrokGodn;
		private System.Windows.Forms.CheckBox Sertif;
		private System.Windows.Forms.CheckBox VlajnJirn;
		private System.Windows.Forms.CheckBox Fasov;
		private System.Windows.Forms.CheckBox VidUp;
		private System.Windows.Forms.CheckBox MinUp;
		private System.Windows.Forms.CheckBox Art;
		private System.Windows.Forms.CheckBox PredprIzg;
		private System.Windows.Forms.CheckBox Tar1;
		private System.Windows.Forms.CheckBox Tar2;
		/// <summary>
		/// The Stuff-suffixed checkboxes mirror keys in RawMaterialsReflection.xml, using the same
		/// key names as the product boxes; CountryStuff maps to the key "Country".
		/// </summary>
		private System.Windows.Forms.CheckBox Tar2Stuff;
		private System.Windows.Forms.CheckBox Tar1Stuff;
		private System.Windows.Forms.CheckBox PredprIzgStuff;
		private System.Windows.Forms.CheckBox ArtStuff;
		private System.Windows.Forms.CheckBox MinUpStuff;
		private System.Windows.Forms.CheckBox VidUpStuff;
		private System.Windows.Forms.CheckBox FasovStuff;
		private System.Windows.Forms.CheckBox VlajnJirnStuff;
		private System.Windows.Forms.CheckBox SrokGodnStuff;
		private System.Windows.Forms.CheckBox SertifStuff;
		private System.Windows.Forms.Label lblMetodOcenki;
		private System.Windows.Forms.Label lblStockProduction;
		private System.Windows.Forms.Label lblStock;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.CheckBox Sort;
		private System.Windows.Forms.CheckBox CountryStuff;
		private Fenrator.Controls.DoubleBox dbBaseJirn;
		private Fenrator.Controls.DoubleBox dbBaseVlajn;
		/// <summary>
		/// Geographic enterprise picker, shown only in non-manual mode. Its adapters and current
		/// enterprise are set in FillcbPredpr, and btnOK_Click reads it back.
		/// </summary>
		private GeographicalLocationEnterprise.EnterprisesControl enterprisesControl1;
		
		public SettingsNew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// conn must not be null, since its ConnectionString is read at once.
		/// </summary>
		public SettingsNew(SqlConnection conn, bool ManualMode, SettingsTabs tabs
			, SqlConnection conMDB) : this()
		{
			ConnectionString = conn.ConnectionString;
			Connection = conn;
			ConnectionMDB = conMDB;

			// Runs before bManualMode is assigned, so the list is filled and preselected from
			// _Common.MetodOcenki whatever the mode.
			FillcbMetodOcenki();
			
			bManualMode = ManualMode;
			
			// Setting cbEnterprise.SelectedIndex here raises cbEnterprise_SelectedIndexChanged.
			// The form is not yet visible, so that handler does not load anything and the explicit
			// PrepareControls call below does the first load.
			FillcbEnterprise();
			
			// In manual mode the valuation method is not offered; PrepareControls forces it to 4
			// instead.
			if (bManualMode)
			{
				this.cbMetodOcenki.Visible = false;
				lblMetodOcenki.Visible = false;
			}
			else
			{
				this.cbMetodOcenki.Visible = true;
				lblMetodOcenki.Visible = true;
			}

			// The section comes straight from _Common.IdEnterprise, for example 7 gives "ID_7",
			// even when FillcbEnterprise could not find that id and fell back to the first entry.
			PrepareControls("ID_" + 
				_Common.IdEnterprise.ToString());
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsNew));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tabBasic = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cbStockProduction = new System.Windows.Forms.ComboBox();
			this.cbMetodOcenki = new System.Windows.Forms.ComboBox();
			this.lblMetodOcenki = new System.Windows.Forms.Label();
			this.btnSelectSyrie = new System.Windows.Forms.Button();
			this.BtnSelectProduce = new System.Windows.Forms.Button();
			this.lblStockProduction = new System.Windows.Forms.Label();
			this.cbEnterprise = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cbStock = new System.Windows.Forms.ComboBox();
			this.lblStock = new System.Windows.Forms.Label();
			this.tabAccessories = new System.Windows.Forms.TabPage();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.Tar2 = new System.Windows.Forms.CheckBox();
			this.Tar1 = new System.Windows.Forms.CheckBox();
			this.Sort = new System.Windows.Forms.CheckBox();
			this.PredprIzg = new System.Windows.Forms.CheckBox();
			this.Art = new System.Windows.Forms.CheckBox();
			this.MinUp = new System.Windows.Forms.CheckBox();
			this.VidUp = new System.Windows.Forms.CheckBox();
			this.Fasov = new System.Windows.Forms.CheckBox();
			this.VlajnJirn = new System.Windows.Forms.CheckBox();
			this.Sertif = new System.Windows.Forms.CheckBox();
			this.SrokGodn = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.Tar2Stuff = new System.Windows.Forms.CheckBox();
			this.Tar1Stuff = new System.Windows.Forms.CheckBox();
			this.CountryStuff = new System.Windows.Forms.CheckBox();
			this.PredprIzgStuff = new System.Windows.Forms.CheckBox();
			this.ArtStuff = new System.Windows.Forms.CheckBox();
			this.MinUpStuff = new System.Windows.Forms.CheckBox();
			this.VidUpStuff = new System.Windows.Forms.CheckBox();
			this.FasovStuff = new System.Windows.Forms.CheckBox();
			this.VlajnJirnStuff = new System.Windows.Forms.CheckBox();
			this.SertifStuff = new System.Windows.Forms.CheckBox();
			this.SrokGodnStuff = new System.Windows.Forms.CheckBox();
			this.tabCalculations = new System.Windows.Forms.TabPage();
			this.dbBaseVlajn = new Fenrator.Controls.DoubleBox();
			this.dbBaseJirn = new Fenrator.Controls.DoubleBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cbEdRasch = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tabEnterprise = new System.Windows.Forms.TabPage();
			this.panelRegion = new System.Windows.Forms.Panel();
			this.enterprisesControl1 = new GeographicalLocationEnterprise.EnterprisesControl();
			this.panelNPManual = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxNamePredpr = new System.Windows.Forms.TextBox();
			this.tabCalculationWP = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.cbEdIz = new System.Windows.Forms.ComboBox();
			this.cbCalcEd = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tcSettings = new System.Windows.Forms.TabControl();
			this.tabBasic.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabAccessories.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabCalculations.SuspendLayout();
			this.tabEnterprise.SuspendLayout();
			this.panelRegion.SuspendLayout();
			this.panelNPManual.SuspendLayout();
			this.tabCalculationWP.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tcSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(319, 324);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(400, 324);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// tabBasic
			// 
			this.tabBasic.Controls.Add(this.panel1);
			this.tabBasic.Location = new System.Drawing.Point(4, 22);
			this.tabBasic.Name = "tabBasic";
			this.tabBasic.Size = new System.Drawing.Size(592, 292);
			this.tabBasic.TabIndex = 0;
			this.tabBasic.Text = "Основные";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.cbStockProduction);
			this.panel1.Controls.Add(this.cbMetodOcenki);
			this.panel1.Controls.Add(this.lblMetodOcenki);
			this.panel1.Controls.Add(this.btnSelectSyrie);
			this.panel1.Controls.Add(this.BtnSelectProduce);
			this.panel1.Controls.Add(this.lblStockProduction);
			this.panel1.Controls.Add(this.cbEnterprise);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.cbStock);
			this.panel1.Controls.Add(this.lblStock);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(592, 292);
			this.panel1.TabIndex = 30;
			// 
			// cbStockProduction
			// 
			this.cbStockProduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStockProduction.Location = new System.Drawing.Point(128, 56);
			this.cbStockProduction.Name = "cbStockProduction";
			this.cbStockProduction.Size = new System.Drawing.Size(328, 21);
			this.cbStockProduction.TabIndex = 23;
			// 
			// cbMetodOcenki
			// 
			this.cbMetodOcenki.Location = new System.Drawing.Point(152, 144);
			this.cbMetodOcenki.Name = "cbMetodOcenki";
			this.cbMetodOcenki.Size = new System.Drawing.Size(304, 21);
			this.cbMetodOcenki.TabIndex = 22;
			// 
			// lblMetodOcenki
			// 
			this.lblMetodOcenki.Location = new System.Drawing.Point(16, 144);
			this.lblMetodOcenki.Name = "lblMetodOcenki";
			this.lblMetodOcenki.Size = new System.Drawing.Size(128, 16);
			this.lblMetodOcenki.TabIndex = 21;
			this.lblMetodOcenki.Text = "Метод оценки запасов";
			// 
			// btnSelectSyrie
			// 
			this.btnSelectSyrie.Location = new System.Drawing.Point(232, 88);
			this.btnSelectSyrie.Name = "btnSelectSyrie";
			this.btnSelectSyrie.Size = new System.Drawing.Size(224, 40);
			this.btnSelectSyrie.TabIndex = 17;
			this.btnSelectSyrie.Text = "Выбор групп для сырья и материалов";
			this.btnSelectSyrie.Click += new System.EventHandler(this.btnSelectSyrie_Click);
			// 
			// BtnSelectProduce
			// 
			this.BtnSelectProduce.Location = new System.Drawing.Point(8, 88);
			this.BtnSelectProduce.Name = "BtnSelectProduce";
			this.BtnSelectProduce.Size = new System.Drawing.Size(224, 40);
			this.BtnSelectProduce.TabIndex = 16;
			this.BtnSelectProduce.Text = "Выбор групп для готовой продукции";
			this.BtnSelectProduce.Click += new System.EventHandler(this.btnSelectProduce_Click);
			// 
			// lblStockProduction
			// 
			this.lblStockProduction.Location = new System.Drawing.Point(16, 56);
			this.lblStockProduction.Name = "lblStockProduction";
			this.lblStockProduction.Size = new System.Drawing.Size(100, 16);
			this.lblStockProduction.TabIndex = 14;
			this.lblStockProduction.Text = "Склад ГП";
			// 
			// cbEnterprise
			// 
			this.cbEnterprise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEnterprise.Location = new System.Drawing.Point(128, 8);
			this.cbEnterprise.Name = "cbEnterprise";
			this.cbEnterprise.Size = new System.Drawing.Size(328, 21);
			this.cbEnterprise.TabIndex = 13;
			this.cbEnterprise.SelectedIndexChanged += new System.EventHandler(this.cbEnterprise_SelectedIndexChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 8);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(100, 16);
			this.label14.TabIndex = 12;
			this.label14.Text = "Тип производства";
			// 
			// cbStock
			// 
			this.cbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStock.Location = new System.Drawing.Point(128, 32);
			this.cbStock.Name = "cbStock";
			this.cbStock.Size = new System.Drawing.Size(328, 21);
			this.cbStock.TabIndex = 11;
			// 
			// lblStock
			// 
			this.lblStock.Location = new System.Drawing.Point(16, 32);
			this.lblStock.Name = "lblStock";
			this.lblStock.Size = new System.Drawing.Size(100, 16);
			this.lblStock.TabIndex = 9;
			this.lblStock.Text = "Склад сырья";
			// 
			// tabAccessories
			// 
			this.tabAccessories.Controls.Add(this.tabControl1);
			this.tabAccessories.Location = new System.Drawing.Point(4, 22);
			this.tabAccessories.Name = "tabAccessories";
			this.tabAccessories.Size = new System.Drawing.Size(592, 292);
			this.tabAccessories.TabIndex = 1;
			this.tabAccessories.Text = "Характеристики";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ItemSize = new System.Drawing.Size(109, 18);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(592, 292);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(584, 266);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "Готовая продукция";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.Tar2);
			this.groupBox1.Controls.Add(this.Tar1);
			this.groupBox1.Controls.Add(this.Sort);
			this.groupBox1.Controls.Add(this.PredprIzg);
			this.groupBox1.Controls.Add(this.Art);
			this.groupBox1.Controls.Add(this.MinUp);
			this.groupBox1.Controls.Add(this.VidUp);
			this.groupBox1.Controls.Add(this.Fasov);
			this.groupBox1.Controls.Add(this.VlajnJirn);
			this.groupBox1.Controls.Add(this.Sertif);
			this.groupBox1.Controls.Add(this.SrokGodn);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(584, 266);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Скрыть поля";
			// 
			// Tar2
			// 
			this.Tar2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Tar2.Location = new System.Drawing.Point(16, 192);
			this.Tar2.Name = "Tar2";
			this.Tar2.Size = new System.Drawing.Size(136, 24);
			this.Tar2.TabIndex = 10;
			this.Tar2.Text = "Тара (упаковка)";
			// 
			// Tar1
			// 
			this.Tar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Tar1.Location = new System.Drawing.Point(16, 168);
			this.Tar1.Name = "Tar1";
			this.Tar1.Size = new System.Drawing.Size(136, 24);
			this.Tar1.TabIndex = 9;
			this.Tar1.Text = "Тара (стеклопосуда)";
			// 
			// Sort
			// 
			this.Sort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Sort.Location = new System.Drawing.Point(16, 72);
			this.Sort.Name = "Sort";
			this.Sort.Size = new System.Drawing.Size(64, 24);
			this.Sort.TabIndex = 8;
			this.Sort.Text = "Сорт";
			// 
			// PredprIzg
			// 
			this.PredprIzg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PredprIzg.Location = new System.Drawing.Point(216, 48);
			this.PredprIzg.Name = "PredprIzg";
			this.PredprIzg.Size = new System.Drawing.Size(168, 24);
			this.PredprIzg.TabIndex = 7;
			this.PredprIzg.Text = "Предприятие-изготовитель";
			this.PredprIzg.Visible = false;
			// 
			// Art
			// 
			this.Art.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Art.Location = new System.Drawing.Point(16, 24);
			this.Art.Name = "Art";
			this.Art.Size = new System.Drawing.Size(144, 24);
			this.Art.TabIndex = 6;
			this.Art.Text = "Артикул";
			// 
			// MinUp
			// 
			this.MinUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MinUp.Location = new System.Drawing.Point(16, 144);
			this.MinUp.Name = "MinUp";
			this.MinUp.Size = new System.Drawing.Size(144, 24);
			this.MinUp.TabIndex = 5;
			this.MinUp.Text = "Количество в упаковке";
			// 
			// VidUp
			// 
			this.VidUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.VidUp.Location = new System.Drawing.Point(16, 120);
			this.VidUp.Name = "VidUp";
			this.VidUp.Size = new System.Drawing.Size(136, 24);
			this.VidUp.TabIndex = 4;
			this.VidUp.Text = "Вид упаковки";
			// 
			// Fasov
			// 
			this.Fasov.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Fasov.Location = new System.Drawing.Point(16, 96);
			this.Fasov.Name = "Fasov";
			this.Fasov.Size = new System.Drawing.Size(136, 24);
			this.Fasov.TabIndex = 3;
			this.Fasov.Text = "Развес/фасовка";
			// 
			// VlajnJirn
			// 
			this.VlajnJirn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.VlajnJirn.Location = new System.Drawing.Point(216, 72);
			this.VlajnJirn.Name = "VlajnJirn";
			this.VlajnJirn.Size = new System.Drawing.Size(136, 24);
			this.VlajnJirn.TabIndex = 2;
			this.VlajnJirn.Text = "Влажность/жирность";
			this.VlajnJirn.Visible = false;
			// 
			// Sertif
			// 
			this.Sertif.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Sertif.Location = new System.Drawing.Point(16, 48);
			this.Sertif.Name = "Sertif";
			this.Sertif.Size = new System.Drawing.Size(104, 24);
			this.Sertif.TabIndex = 1;
			this.Sertif.Text = "Сертификат";
			// 
			// SrokGodn
			// 
			this.SrokGodn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SrokGodn.Location = new System.Drawing.Point(216, 24);
			this.SrokGodn.Name = "SrokGodn";
			this.SrokGodn.Size = new System.Drawing.Size(104, 24);
			this.SrokGodn.TabIndex = 0;
			this.SrokGodn.Text = "Срок годности";
			this.SrokGodn.Visible = false;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox2);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(584, 266);
			this.tabPage3.TabIndex = 1;
			this.tabPage3.Text = "Сырье и материалы";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.Tar2Stuff);
			this.groupBox2.Controls.Add(this.Tar1Stuff);
			this.groupBox2.Controls.Add(this.CountryStuff);
			this.groupBox2.Controls.Add(this.PredprIzgStuff);
			this.groupBox2.Controls.Add(this.ArtStuff);
			this.groupBox2.Controls.Add(this.MinUpStuff);
			this.groupBox2.Controls.Add(this.VidUpStuff);
			this.groupBox2.Controls.Add(this.FasovStuff);
			this.groupBox2.Controls.Add(this.VlajnJirnStuff);
			this.groupBox2.Controls.Add(this.SertifStuff);
			this.groupBox2.Controls.Add(this.SrokGodnStuff);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(584, 266);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Скрыть поля";
			// 
			// Tar2Stuff
			// 
			this.Tar2Stuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Tar2Stuff.Location = new System.Drawing.Point(216, 48);
			this.Tar2Stuff.Name = "Tar2Stuff";
			this.Tar2Stuff.Size = new System.Drawing.Size(136, 24);
			this.Tar2Stuff.TabIndex = 21;
			this.Tar2Stuff.Text = "Тара (упаковка)";
			// 
			// Tar1Stuff
			// 
			this.Tar1Stuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Tar1Stuff.Location = new System.Drawing.Point(216, 24);
			this.Tar1Stuff.Name = "Tar1Stuff";
			this.Tar1Stuff.Size = new System.Drawing.Size(136, 24);
			this.Tar1Stuff.TabIndex = 20;
			this.Tar1Stuff.Text = "Тара (стеклопосуда)";
			// 
			// CountryStuff
			// 
			this.CountryStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CountryStuff.Location = new System.Drawing.Point(16, 216);
			this.CountryStuff.Name = "CountryStuff";
			this.CountryStuff.Size = new System.Drawing.Size(64, 24);
			this.CountryStuff.TabIndex = 19;
			this.CountryStuff.Text = "Страна";
			// 
			// PredprIzgStuff
			// 
			this.PredprIzgStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PredprIzgStuff.Location = new System.Drawing.Point(16, 192);
			this.PredprIzgStuff.Name = "PredprIzgStuff";
			this.PredprIzgStuff.Size = new System.Drawing.Size(168, 24);
			this.PredprIzgStuff.TabIndex = 18;
			this.PredprIzgStuff.Text = "Предприятие-изготовитель";
			// 
			// ArtStuff
			// 
			this.ArtStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.ArtStuff.Location = new System.Drawing.Point(16, 24);
			this.ArtStuff.Name = "ArtStuff";
			this.ArtStuff.Size = new System.Drawing.Size(144, 24);
			this.ArtStuff.TabIndex = 17;
			this.ArtStuff.Text = "Артикул";
			// 
			// MinUpStuff
			// 
			this.MinUpStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MinUpStuff.Location = new System.Drawing.Point(16, 144);
			this.MinUpStuff.Name = "MinUpStuff";
			this.MinUpStuff.Size = new System.Drawing.Size(144, 24);
			this.MinUpStuff.TabIndex = 16;
			this.MinUpStuff.Text = "Количество в упаковке";
			// 
			// VidUpStuff
			// 
			this.VidUpStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.VidUpStuff.Location = new System.Drawing.Point(16, 120);
			this.VidUpStuff.Name = "VidUpStuff";
			this.VidUpStuff.Size = new System.Drawing.Size(136, 24);
			this.VidUpStuff.TabIndex = 15;
			this.VidUpStuff.Text = "Вид упаковки";
			// 
			// FasovStuff
			// 
			this.FasovStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.FasovStuff.Location = new System.Drawing.Point(16, 96);
			this.FasovStuff.Name = "FasovStuff";
			this.FasovStuff.Size = new System.Drawing.Size(136, 24);
			this.FasovStuff.TabIndex = 14;
			this.FasovStuff.Text = "Фасовка";
			// 
			// VlajnJirnStuff
			// 
			this.VlajnJirnStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.VlajnJirnStuff.Location = new System.Drawing.Point(16, 168);
			this.VlajnJirnStuff.Name = "VlajnJirnStuff";
			this.VlajnJirnStuff.Size = new System.Drawing.Size(136, 24);
			this.VlajnJirnStuff.TabIndex = 13;
			this.VlajnJirnStuff.Text = "Влажность/жирность";
			// 
			// SertifStuff
			// 
			this.SertifStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SertifStuff.Location = new System.Drawing.Point(16, 48);
			this.SertifStuff.Name = "SertifStuff";
			this.SertifStuff.Size = new System.Drawing.Size(104, 24);
			this.SertifStuff.TabIndex = 12;
			this.SertifStuff.Text = "Сертификат";
			// 
			// SrokGodnStuff
			// 
			this.SrokGodnStuff.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.SrokGodnStuff.Location = new System.Drawing.Point(16, 72);
			this.SrokGodnStuff.Name = "SrokGodnStuff";
			this.SrokGodnStuff.Size = new System.Drawing.Size(104, 24);
			this.SrokGodnStuff.TabIndex = 11;
			this.SrokGodnStuff.Text = "Срок годности";
			// 
			// tabCalculations
			// 
			this.tabCalculations.Controls.Add(this.dbBaseVlajn);
			this.tabCalculations.Controls.Add(this.dbBaseJirn);
			this.tabCalculations.Controls.Add(this.label10);
			this.tabCalculations.Controls.Add(this.label11);
			this.tabCalculations.Controls.Add(this.cbEdRasch);
			this.tabCalculations.Controls.Add(this.label12);
			this.tabCalculations.Location = new System.Drawing.Point(4, 22);
			this.tabCalculations.Name = "tabCalculations";
			this.tabCalculations.Size = new System.Drawing.Size(592, 292);
			this.tabCalculations.TabIndex = 2;
			this.tabCalculations.Text = "Расчеты";
			// 
			// dbBaseVlajn
			// 
			this.dbBaseVlajn.Location = new System.Drawing.Point(136, 56);
			this.dbBaseVlajn.Name = "dbBaseVlajn";
			this.dbBaseVlajn.Size = new System.Drawing.Size(96, 20);
			this.dbBaseVlajn.TabIndex = 23;
			this.dbBaseVlajn.Text = "0";
			this.dbBaseVlajn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbBaseVlajn.Value = 0;
			// 
			// dbBaseJirn
			// 
			this.dbBaseJirn.Location = new System.Drawing.Point(136, 32);
			this.dbBaseJirn.Name = "dbBaseJirn";
			this.dbBaseJirn.Size = new System.Drawing.Size(96, 20);
			this.dbBaseJirn.TabIndex = 22;
			this.dbBaseJirn.Text = "0";
			this.dbBaseJirn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dbBaseJirn.Value = 0;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 56);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(120, 16);
			this.label10.TabIndex = 19;
			this.label10.Text = "Базисная влажность";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 32);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(112, 16);
			this.label11.TabIndex = 18;
			this.label11.Text = "Базисная жирность";
			// 
			// cbEdRasch
			// 
			this.cbEdRasch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEdRasch.Location = new System.Drawing.Point(136, 8);
			this.cbEdRasch.Name = "cbEdRasch";
			this.cbEdRasch.Size = new System.Drawing.Size(320, 21);
			this.cbEdRasch.TabIndex = 17;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 8);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 16);
			this.label12.TabIndex = 16;
			this.label12.Text = "Единица расчета";
			// 
			// tabEnterprise
			// 
			this.tabEnterprise.Controls.Add(this.panelRegion);
			this.tabEnterprise.Controls.Add(this.panelNPManual);
			this.tabEnterprise.Location = new System.Drawing.Point(4, 22);
			this.tabEnterprise.Name = "tabEnterprise";
			this.tabEnterprise.Size = new System.Drawing.Size(592, 292);
			this.tabEnterprise.TabIndex = 6;
			this.tabEnterprise.Text = "Предприятие";
			// 
			// panelRegion
			// 
			this.panelRegion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelRegion.Controls.Add(this.enterprisesControl1);
			this.panelRegion.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRegion.Location = new System.Drawing.Point(0, 40);
			this.panelRegion.Name = "panelRegion";
			this.panelRegion.Size = new System.Drawing.Size(592, 252);
			this.panelRegion.TabIndex = 29;
			// 
			// enterprisesControl1
			// 
			this.enterprisesControl1.Location = new System.Drawing.Point(11, 2);
			this.enterprisesControl1.Name = "enterprisesControl1";
			this.enterprisesControl1.Size = new System.Drawing.Size(568, 243);
			this.enterprisesControl1.TabIndex = 0;
			// 
			// panelNPManual
			// 
			this.panelNPManual.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelNPManual.Controls.Add(this.label3);
			this.panelNPManual.Controls.Add(this.textBoxNamePredpr);
			this.panelNPManual.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNPManual.Location = new System.Drawing.Point(0, 0);
			this.panelNPManual.Name = "panelNPManual";
			this.panelNPManual.Size = new System.Drawing.Size(592, 40);
			this.panelNPManual.TabIndex = 27;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 11);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 15);
			this.label3.TabIndex = 13;
			this.label3.Text = "Предприятие";
			// 
			// textBoxNamePredpr
			// 
			this.textBoxNamePredpr.Location = new System.Drawing.Point(128, 9);
			this.textBoxNamePredpr.Name = "textBoxNamePredpr";
			this.textBoxNamePredpr.Size = new System.Drawing.Size(328, 20);
			this.textBoxNamePredpr.TabIndex = 13;
			// 
			// tabCalculationWP
			// 
			this.tabCalculationWP.Controls.Add(this.panel2);
			this.tabCalculationWP.Location = new System.Drawing.Point(4, 22);
			this.tabCalculationWP.Name = "tabCalculationWP";
			this.tabCalculationWP.Size = new System.Drawing.Size(592, 292);
			this.tabCalculationWP.TabIndex = 3;
			this.tabCalculationWP.Text = "АРМ \"Калькуляция\"";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Controls.Add(this.cbEdIz);
			this.panel2.Controls.Add(this.cbCalcEd);
			this.panel2.Controls.Add(this.label9);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(592, 292);
			this.panel2.TabIndex = 0;
			// 
			// cbEdIz
			// 
			this.cbEdIz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEdIz.Location = new System.Drawing.Point(376, 8);
			this.cbEdIz.Name = "cbEdIz";
			this.cbEdIz.Size = new System.Drawing.Size(80, 21);
			this.cbEdIz.TabIndex = 24;
			// 
			// cbCalcEd
			// 
			this.cbCalcEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCalcEd.Location = new System.Drawing.Point(144, 8);
			this.cbCalcEd.Name = "cbCalcEd";
			this.cbCalcEd.Size = new System.Drawing.Size(232, 21);
			this.cbCalcEd.TabIndex = 23;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 11);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(136, 16);
			this.label9.TabIndex = 22;
			this.label9.Text = "Единица калькуляции";
			// 
			// tcSettings
			// 
			this.tcSettings.Controls.Add(this.tabBasic);
			this.tcSettings.Controls.Add(this.tabEnterprise);
			this.tcSettings.Controls.Add(this.tabAccessories);
			this.tcSettings.Controls.Add(this.tabCalculationWP);
			this.tcSettings.Controls.Add(this.tabCalculations);
			this.tcSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.tcSettings.ItemSize = new System.Drawing.Size(64, 18);
			this.tcSettings.Location = new System.Drawing.Point(0, 0);
			this.tcSettings.Name = "tcSettings";
			this.tcSettings.SelectedIndex = 0;
			this.tcSettings.Size = new System.Drawing.Size(600, 318);
			this.tcSettings.TabIndex = 0;
			this.tcSettings.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// SettingsNew
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 359);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.tcSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsNew";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Установки и настройки";
			this.tabBasic.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabAccessories.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tabCalculations.ResumeLayout(false);
			this.tabCalculations.PerformLayout();
			this.tabEnterprise.ResumeLayout(false);
			this.panelRegion.ResumeLayout(false);
			this.panelNPManual.ResumeLayout(false);
			this.panelNPManual.PerformLayout();
			this.tabCalculationWP.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tcSettings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region PrepareControls(string IdEnterprise)
		/// <summary>
		/// IdEnterprise is a full section name such as "ID_7", not a bare id. Each call overwrites
		/// every editable control from the files, so unsaved edits are lost.
		/// </summary>
		private void PrepareControls(string IdEnterprise)
		{
			Cursor = Cursors.WaitCursor;

			if (bManualMode)
			{
				// Manual mode shows the free-text enterprise name and hides the geographic picker
				// and both stock combos.
				panelNPManual.Visible = true; 
				panelRegion.Visible = false; 

				cbStock.Visible = false; lblStock.Visible = false;
				cbStockProduction.Visible = false; lblStockProduction.Visible = false;

				// Sets both the global valuation method and the combo selection to 4, so OK stores
				// that value in manual mode.
				IXTEREN.WareHouse.Common._Common.MetodOcenki = 4;
				cbMetodOcenki.SelectedValue = 4;
			}
			else
			{
				panelNPManual.Visible = false; 
				panelRegion.Visible = true; 

				cbStock.Enabled = true;
			}

			// The files are reopened on every call, so a reload after switching enterprise reads
			// what OK last committed.
			XMLini settings = new XMLini("Calculation.xml");
			XMLini rf_p = new XMLini("ProductionReflection.xml");
			XMLini rf_s = new XMLini("RawMaterialsReflection.xml");

			int IdPredpr;
			// The last argument is the value used when the key is absent. An id of 0 then usually
			// matches no item, and each Fillcb method falls back to its first entry.
			settings.ReadInteger(IdEnterprise, "IdPredpr", out IdPredpr, 0);
			FillcbPredpr(IdPredpr);

			int IdStock;
			settings.ReadInteger(IdEnterprise, "IdStock", out IdStock, 0);
			FillcbStock(IdStock);

			int IdStockProduction;
			settings.ReadInteger(IdEnterprise, "IdStockProduction", out IdStockProduction, 0);
			FillcbStockProduction(IdStockProduction);

			int IdEdRasch;
			settings.ReadInteger(IdEnterprise, "IdEdRasch", out IdEdRasch, 0);
			FillcbEdRasch(IdEdRasch);

			textBoxNamePredpr.Text = settings.ReadString(IdEnterprise, "NamePredpr", "");

			int CalcEd;
			settings.ReadInteger(IdEnterprise, "CalcEd", out CalcEd, 0);
			FillcbCalcEd(CalcEd);

			int EdIzId;
			settings.ReadInteger(IdEnterprise, "EdIzId", out EdIzId, 0);
			FillcbEdIz(EdIzId);

			// One variable is reused for both reads. It is reset to 0 between them so BaseJirn
			// does not inherit the moisture value.
			double BaseJirn = 0;
			settings.ReadDouble(IdEnterprise, "BaseVlajn", out BaseJirn, 0);
			dbBaseVlajn.Value = BaseJirn;
			BaseJirn = 0;
			settings.ReadDouble(IdEnterprise, "BaseJirn", out BaseJirn, 0);
			dbBaseJirn.Value = BaseJirn;

			bool flag;
			rf_p.ReadBoolean(IdEnterprise, "SrokGodn", out flag, false);
			SrokGodn.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "Sertif", out flag, false);
			Sertif.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "VlajnJirn", out flag, false);
			VlajnJirn.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "Fasov", out flag, false);
			Fasov.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "VidUp", out flag, false);
			VidUp.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "MinUp", out flag, false);
			MinUp.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "Art", out flag, false);
			Art.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "PredprIzg", out flag, false);
			PredprIzg.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "Sort", out flag, false);
			Sort.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "Tar1", out flag, false);
			Tar1.Checked = flag;
			rf_p.ReadBoolean(IdEnterprise, "Tar2", out flag, false);
			Tar2.Checked = flag;

			// The raw-material file uses the same key names, but they drive the Stuff checkboxes,
			// and "Country" replaces "Sort".
			rf_s.ReadBoolean(IdEnterprise, "SrokGodn", out flag, false);
			SrokGodnStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "Sertif", out flag, false);
			SertifStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "VlajnJirn", out flag, false);
			VlajnJirnStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "Fasov", out flag, false);
			FasovStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "VidUp", out flag, false);
			VidUpStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "MinUp", out flag, false);
			MinUpStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "Art", out flag, false);
			ArtStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "PredprIzg", out flag, false);
			PredprIzgStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "Country", out flag, false);
			CountryStuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "Tar1", out flag, false);
			Tar1Stuff.Checked = flag;
			rf_s.ReadBoolean(IdEnterprise, "Tar2", out flag, false);
			Tar2Stuff.Checked = flag;

			Cursor = Cursors.Default;
		}
		#endregion

		#region FillcbEnterprise
		/// <summary>
		/// Lists every row of tbEnterprise by name and preselects _Common.IdEnterprise, or index 0
		/// if it is absent. Any exception, such as selecting index 0 in an empty list, is ignored
		/// and leaves the selection unchanged.
		/// </summary>
		private void FillcbEnterprise()
		{
			_support.SqlFillCLBox(new SqlConnection(ConnectionString), 
				"SELECT * FROM tbEnterprise ORDER BY NameEnterprise", cbEnterprise, false);
			int selectedvalue;
			try
			{
				selectedvalue = _support.CBGetIndexOfValue(cbEnterprise, _Common.IdEnterprise);
				if (selectedvalue == -1)
					cbEnterprise.SelectedIndex = 0;
				else
					cbEnterprise.SelectedIndex = selectedvalue;
			}
			catch 
			{
			}
		}
		#endregion

		#region FillcbEdRasch
		/// <summary>
		/// Same pattern as the other Fillcb methods: fill the list, find the stored id, and select
		/// it or else the first item.
		/// </summary>
		private void FillcbEdRasch(int IdEdRasch)
		{
			_support.SqlFillCLBox(Connection, 
				"SELECT IdEdRasch, NameEdRasch FROM tbEdRasch", 
				cbEdRasch, true);
			try
			{
				int selectedvalue = _support.CBGetIndexOfValue(cbEdRasch, IdEdRasch);
				if (selectedvalue == -1)
					cbEdRasch.SelectedIndex = 0; 
				else
					cbEdRasch.SelectedIndex = selectedvalue;
			}
			catch 
			{
				cbEdRasch.SelectedIndex = 0; 
			}
		}
		#endregion

		#region FillcbEdIz
		/// <summary>
		/// Units come from MainDataBase.dbo.SprEdIz, sorted by name. btnOK_Click stores both the id
		/// and the display name of the selected unit.
		/// </summary>
		private void FillcbEdIz(int EdIzId)
		{
			_support.SqlFillCLBox(Connection, 
				"SELECT EdIzId, EdIz FROM MainDataBase.dbo.SprEdIz ORDER BY EdIz", 
				cbEdIz, true);
			try
			{
				int selectedvalue = _support.CBGetIndexOfValue(cbEdIz, EdIzId);
				if (selectedvalue == -1)
					cbEdIz.SelectedIndex = 0; 
				else
					cbEdIz.SelectedIndex = selectedvalue;
			}
			catch 
			{
				cbEdIz.SelectedIndex = 0; 
			}
		}
		#endregion

		#region FillcbPredpr
		/// <summary>
		/// The five adapters are assigned first, and the hierarchy is loaded before setEnterprise
		/// selects the stored id within it.
		/// </summary>
		private void FillcbPredpr(int  IdPredpr)
		{
			enterprisesControl1.DaCountry = dataBaseConnect.createDA_Country(ConnectionMDB);
			enterprisesControl1.DaArea=dataBaseConnect.createDA_Area(ConnectionMDB);
			enterprisesControl1.DaRegion = dataBaseConnect.createDA_Region(ConnectionMDB);
			enterprisesControl1.DaCity = dataBaseConnect.createDA_City(ConnectionMDB);
			enterprisesControl1.DaEnterprise = dataBaseConnect.createDA_Enterprise(ConnectionMDB);
			
			//FillGeographicalLocationHierarchy
			this.ds=enterprisesControl1.getGeographicalLocationHierarchy();
			
			enterprisesControl1.setEnterprise(IdPredpr);
		}
		#endregion

		#region FillcbStock
		/// <summary>
		/// Lists only tbPredpr rows whose group name is exactly 'Склад сырья'. Only SqlException is
		/// caught; it selects the first item and shows the message.
		/// </summary>
		private void FillcbStock(int IdStock)
		{
			_support.SqlFillCLBox(Connection, 
				"SELECT MainDatabase.dbo.tbPredpr.IdPredpr, MainDatabase.dbo.tbPredpr.NamePredprShort," + 
				" MainDatabase.dbo.tbGrPredpr.IdGrPredpr, MainDatabase.dbo.tbGrPredpr.NameGrPredpr" + 
				" FROM MainDatabase.dbo.tbPredpr, MainDatabase.dbo.tbGrPredpr" + 
				" WHERE (MainDatabase.dbo.tbPredpr.IdGrPredpr = MainDatabase.dbo.tbGrPredpr.IdGrPredpr)" + 
				" AND (MainDatabase.dbo.tbGrPredpr.NameGrPredpr = 'Склад сырья')", 
				cbStock, true);
			try
			{
				int selectedvalue = _support.CBGetIndexOfValue(cbStock, IdStock);
				if (selectedvalue == -1)
					cbStock.SelectedIndex = 0; 
				else
					cbStock.SelectedIndex = selectedvalue;
			}
			catch (SqlException exc)
			{
				cbStock.SelectedIndex = 0;
				_MessageBox.MessageError(exc.Message);
			}
		}
		#endregion

		#region FillcbStockProduction
		/// <summary>
		/// The match is exact, so rows in the 'Склад сырья' group do not appear here, and 'Склад'
		/// rows do not appear in cbStock.
		/// </summary>
		private void FillcbStockProduction(int IdStockProduction)
		{
			_support.SqlFillCLBox(Connection, 
				"SELECT MainDatabase.dbo.tbPredpr.IdPredpr, MainDatabase.dbo.tbPredpr.NamePredprShort," + 
				" MainDatabase.dbo.tbGrPredpr.IdGrPredpr, MainDatabase.dbo.tbGrPredpr.NameGrPredpr" + 
				" FROM MainDatabase.dbo.tbPredpr, MainDatabase.dbo.tbGrPredpr" + 
				" WHERE (MainDatabase.dbo.tbPredpr.IdGrPredpr = MainDatabase.dbo.tbGrPredpr.IdGrPredpr)" + 
				" AND (MainDatabase.dbo.tbGrPredpr.NameGrPredpr = 'Склад')", 
				cbStockProduction, true);
			try
			{
				int selectedvalue = _support.CBGetIndexOfValue(cbStockProduction, IdStockProduction);
				if (selectedvalue == -1)
					cbStockProduction.SelectedIndex = 0; 
				else
					cbStockProduction.SelectedIndex = selectedvalue; 
			}
			catch (SqlException exc)
			{
				cbStockProduction.SelectedIndex = 0;
				_MessageBox.MessageError(exc.Message);
			}
		}
		#endregion

		#region FillcbCalcEd
		/// <summary>
		/// The display column ValueCalcEd becomes the item Name, which btnOK_Click parses as an
		/// integer.
		/// </summary>
		private void FillcbCalcEd(int CalcEd)
		{
			_support.SqlFillCLBox(Connection, 
				"SELECT IdCalcEd, ValueCalcEd FROM tbCalcEd", 
				cbCalcEd, true);
			try
			{
				int selectedvalue = _support.CBGetIndexOfValue(cbCalcEd, CalcEd);
				if (selectedvalue == -1)
					cbCalcEd.SelectedIndex = 0; 
				else
					cbCalcEd.SelectedIndex = selectedvalue; 
			}
			catch (SqlException exc)
			{
				cbCalcEd.SelectedIndex = 0;
				_MessageBox.MessageError(exc.Message);
			}
		}
		#endregion

		#region FillcbMetodOcenki
		/// <summary>
		/// Preselects the global _Common.MetodOcenki. On SqlException it only shows the message and
		/// leaves the selection as it is.
		/// </summary>
		private void FillcbMetodOcenki()
		{
			_support.SqlFillCLBox(Connection, 
				"SELECT IdMetodOcenki, NameMetodOcenki FROM dbo.tbMetodOcenki ", 
				cbMetodOcenki, true);
			try
			{
				int selectedvalue = _support.CBGetIndexOfValue(cbMetodOcenki, _Common.MetodOcenki);
				if (selectedvalue == -1)
					cbMetodOcenki.SelectedIndex = 0;
				else
					cbMetodOcenki.SelectedIndex = selectedvalue;
			}
			catch (SqlException exc)
			{
				_MessageBox.MessageError(exc.Message);
			}
		}
		#endregion

		#region btnSelectProduce_Click
		/// <summary>
		/// Opens the group picker modally for the selected enterprise with "Produce.xml".
		/// cbEnterprise must have a selection, or the cast and .Value fail.
		/// </summary>
		private void btnSelectProduce_Click(object sender, System.EventArgs e)
		{
			SelectGroups form = new SelectGroups(
				Connection, 
				((_data)cbEnterprise.SelectedItem).Value, 
				"Produce.xml");
			form.ShowDialog();
		}
		#endregion

		#region btnSelectSyrie_Click
		/// <summary>
		/// Same as btnSelectProduce_Click, but with "Syrie.xml" for raw materials.
		/// </summary>
		private void btnSelectSyrie_Click(object sender, System.EventArgs e)
		{
			SelectGroups form = new SelectGroups(
				Connection, 
				((_data)cbEnterprise.SelectedItem).Value, 
				"Syrie.xml");
			form.ShowDialog();
		}
		#endregion

		#region extButton1_Click
		/// <summary>
		/// Body is identical to btnSelectProduce_Click.
		/// </summary>
		private void extButton1_Click(object sender, System.EventArgs e)
		{
			SelectGroups form = new SelectGroups(
				Connection, 
				((_data)cbEnterprise.SelectedItem).Value, 
				"Produce.xml");
			form.ShowDialog();
		}
		#endregion

		#region extButton2_Click
		/// <summary>
		/// Body is identical to btnSelectSyrie_Click.
		/// </summary>
		private void extButton2_Click(object sender, System.EventArgs e)
		{
			SelectGroups form = new SelectGroups(
				Connection, 
				((_data)cbEnterprise.SelectedItem).Value,  
				"Syrie.xml");
			form.ShowDialog();
		}
		#endregion

		#region btnOK_Click
		/// <summary>
		/// Writes to the section of the enterprise selected now. Because a change of enterprise
		/// reloads the controls, this is the section the user has been editing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			XMLini settings = new XMLini("Calculation.xml");
			XMLini rf_p = new XMLini("ProductionReflection.xml");
			XMLini rf_s = new XMLini("RawMaterialsReflection.xml");

			string section = "ID_" + Convert.ToString(((_data)cbEnterprise.SelectedItem).Value);
			rf_p.WriteBoolean(section, "SrokGodn", SrokGodn.Checked);
			rf_p.WriteBoolean(section, "Sertif", Sertif.Checked);
			// Always stores true. The product VlajnJirn checkbox is hidden in the designer and is
			// not read here.
			rf_p.WriteBoolean(section, "VlajnJirn", true);
			rf_p.WriteBoolean(section, "Fasov", Fasov.Checked);
			rf_p.WriteBoolean(section, "VidUp", VidUp.Checked);
			rf_p.WriteBoolean(section, "MinUp", MinUp.Checked);
			rf_p.WriteBoolean(section, "Art", Art.Checked);
			rf_p.WriteBoolean(section, "PredprIzg", PredprIzg.Checked);
			rf_p.WriteBoolean(section, "Sort", Sort.Checked);
			rf_p.WriteBoolean(section, "Tar1", Tar1.Checked);
			rf_p.WriteBoolean(section, "Tar2", Tar2.Checked);
			// Each file is committed on its own, so the two reflection files are saved before
			// Calculation.xml is written.
			rf_p.Commit();

			rf_s.WriteBoolean(section, "SrokGodn", SrokGodnStuff.Checked);
			rf_s.WriteBoolean(section, "Sertif", SertifStuff.Checked);
			rf_s.WriteBoolean(section, "VlajnJirn", VlajnJirnStuff.Checked);
			rf_s.WriteBoolean(section, "Fasov", FasovStuff.Checked);
			rf_s.WriteBoolean(section, "VidUp", VidUpStuff.Checked);
			rf_s.WriteBoolean(section, "MinUp", MinUpStuff.Checked);
			rf_s.WriteBoolean(section, "Art", ArtStuff.Checked);
			rf_s.WriteBoolean(section, "PredprIzg", PredprIzgStuff.Checked);
			rf_s.WriteBoolean(section, "Country", CountryStuff.Checked);
			rf_s.WriteBoolean(section, "Tar1", Tar1Stuff.Checked);
			rf_s.WriteBoolean(section, "Tar2", Tar2Stuff.Checked);
			rf_s.Commit();

			// Stored in the shared "Settings" section, not per enterprise.
			settings.WriteBoolean("Settings", "ManualNamePredpr", bManualMode);

			settings.WriteDouble(section, "BaseJirn", dbBaseJirn.Value);
			settings.WriteDouble(section, "BaseVlajn", dbBaseVlajn.Value);

			int IdPredpr;
			// In manual mode IdPredpr is not written, so any earlier value in the section remains.
			if (!bManualMode)
			{
				IdPredpr = enterprisesControl1.getEnterprise();
				settings.WriteInteger(section, "IdPredpr", IdPredpr);
			}

			settings.WriteString(section, "NamePredpr", textBoxNamePredpr.Text.Trim());

			// Every combo must have a selected _data item; a null SelectedItem makes these casts
			// and .Value fail.
			settings.WriteInteger(section, "IdStock", ((_data)cbStock.SelectedItem).Value);
			settings.WriteInteger(section, "IdStockProduction", 
				((_data)cbStockProduction.SelectedItem).Value);
			settings.WriteInteger(section, "IdEdRasch", ((_data)cbEdRasch.SelectedItem).Value);
			settings.WriteInteger(section, "MetodOcenki", ((_data)cbMetodOcenki.SelectedItem).Value);
			settings.WriteInteger(section, "CalcEd", ((_data)cbCalcEd.SelectedItem).Value);

			// The placeholder "Выбрать" stores 0. Any other Name is parsed, for example "100"
			// stores 100, and a non-numeric Name throws FormatException before Commit.
			int ValueCalcEd = 0;
			if (((_data)cbCalcEd.SelectedItem).Name != "Выбрать")
				ValueCalcEd = Convert.ToInt32(((_data)cbCalcEd.SelectedItem).Name);
			settings.WriteInteger(section, "ValueCalcEd", ValueCalcEd);

			settings.WriteInteger(section, "EdIzId", 
				Convert.ToInt32(((_data)cbEdIz.SelectedItem).Value));
			settings.WriteString(section, "EdIz", 
				((_data)cbEdIz.SelectedItem).Name);

			settings.Commit();

			// Makes this enterprise current, so the next dialog opens on the section just saved.
			_Common.IdEnterprise = ((_data)cbEnterprise.SelectedItem).Value;
			
			Close();
		}
		#endregion

		#region label2_Click
		private void label2_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		#region label12_Click
		private void label12_Click(object sender, System.EventArgs e)
		{
		}
		#endregion

		/// <summary>
		/// Wired to tcSettings.SelectedIndexChanged; switching tabs does nothing more.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		#region cbEnterprise_SelectedIndexChanged
		private void cbEnterprise_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The Visible check skips the change raised while the constructor fills cbEnterprise.
			// After the form is shown, each change reloads every control from the chosen
			// enterprise's section.
			this.Refresh();
			if (this.Visible)
				PrepareControls("ID_" + Convert.ToString(
					((_data)cbEnterprise.SelectedItem).Value));
		}
		#endregion

		#region btnCancel_Click
		/// <summary>
		/// Closes without touching any of the XML files or _Common.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion


	}

}
