/*
 * Implements a modal Windows Forms settings dialog for warehouse and production options: it loads
 * stored values into four tab pages, lets the user change them, and saves them on OK. The
 * constructor fills the production combos from SQL Server through the shared settings object, then
 * copies the saved values into the controls. The Load event builds an in-memory DataSet of
 * location tables and runs the country, area, region, city and enterprise cascade to show the
 * saved enterprise. Choosing another manufacture type reloads every control from that type's own
 * settings and calculation file. OK writes the values back to the shared settings, to a per-type
 * XML file and, through a stored procedure, to the database.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using Fenrator.Common;
using Fenrator.Settings;

namespace IXTEREN.WareHouse.Settings
{	
	/// <summary>
	/// The form reads the shared settings instance when it opens and writes to it only in
	/// btnOK_Click, so Cancel leaves the stored values alone. Several CheckedChanged and
	/// SelectedIndexChanged handlers do push values into static fields as soon as they change, even
	/// if the dialog is then cancelled.
	/// </summary>
	public class Settings : System.Windows.Forms.Form
	{
		private Button btnCancel;
		private Button btnOK;
		private TabPage tbProduction;
		private Button btnSelectSyrie;
		private Label label10;
		private ComboBox cbMetodOcenki;
		private GroupBox groupBox2;
		private GroupBox groupBox1;
		private Label label1;
		private ComboBox cbStock;
		private Label label4;
		private TabPage tbGoodsReflection;
		private GroupBox grbox;
		private CheckBox chbJirn;
		private CheckBox chbTar2;
		private CheckBox chbTar1;
		private CheckBox chbCountry;
		private CheckBox chbPredprIzg;
		private CheckBox chbVlajn;
		private CheckBox chbFasov;
		private CheckBox chbMinUp;
		private CheckBox chbVidUp;
		private CheckBox chbSrokGodn;
		private CheckBox chbSertif;
		private CheckBox chbArt;
		private TabPage tbTechnolog;
		private TabControl tcSettings;
		/// <summary>
		/// Comes from globalSettings.SqlConMainDB and is handed to the combo fill helpers and to
		/// SelectGroups; this form does not open or close it itself.
		/// </summary>
		private SqlConnection Connection;
		private Label lCountry;
		private Label lArea;
		private Label lRegion;
		private Label lCity;
		private ComboBox cbCountry;
		private ComboBox cbArea;
		private ComboBox cbRegion;
		private ComboBox cbCity;
		/// <summary>
		/// Copied from globalSettings.ConStr in setSavedSettings and used as a prefix with a
		/// database name appended, as in conStr + "Technolog". Settings_Load and saveAccount rely
		/// on it, and both run after the constructor has set it.
		/// </summary>
		private string conStr;
		public Settings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// globalSettings has to be assigned before any fill method runs, because every one of
			// them reads it.
			globalSettings = getSettings.GetInstance();
			Connection = globalSettings.SqlConMainDB;
						
			// The designer has already added all four pages. Clearing them and adding tbProduction
			// first means only that page is present while its combos are filled. The other pages
			// are added back afterwards in the same order.
			tcSettings.TabPages.Clear();
			tcSettings.TabPages.Add(tbProduction);

			FillcbManufactureType();
			selectWarehouses();
			selectAccounts();
			// The handler is attached only after selectWarehouses binds the list, so the binding
			// itself does not run it. setSavedSettings runs later and sets the saved warehouse,
			// which does fire it.
			cbStock.SelectedIndexChanged += new EventHandler(cbStock_SelectedIndexChanged);
			FillcbMetodOcenki();
			cbMetodOcenki.SelectedIndexChanged += new EventHandler(cbMetodOcenki_SelectedIndexChanged);

			tcSettings.TabPages.Add(tbGoodsReflection);
			tcSettings.TabPages.Add(tbTechnolog);
			tcSettings.TabPages.Add(tbCalculation);

			// This has to run after all combos are bound, because each SelectedValue assignment
			// needs the list's items to match against.
			setSavedSettings();
			// chooseLocaton is used by the four location Leave handlers. Settings_Load calls those
			// handlers, and it runs after the constructor has finished.
			chooseLocaton = new selLocation(this);

		}

		/// <summary>
		/// Reads id/name rows into _data items bound by Name and Value. Unlike selectWarehouses, it
		/// binds the list even when it is empty.
		/// </summary>
		private void selectAccounts()
		{
			ArrayList data = new ArrayList();
			SqlDataReader dr = dataBaseConnect.selectAccounts(globalSettings.ConStr + "Technolog");
			while(dr.Read()){
				data.Add(new _data( Convert.ToInt32(dr[0]), dr[1].ToString() ));
			}
			this.cbMainAccount.DataSource = data;
			this.cbMainAccount.DisplayMember = "Name";
			this.cbMainAccount.ValueMember = "Value";
			dr.Close();
		}

		/// <summary>
		/// The list is bound only when at least one warehouse row came back. With none, cbStock has
		/// no data source and SelectedItem stays null, which cbStock_SelectedIndexChanged and
		/// btnOK_Click both test for.
		/// </summary>
		private void selectWarehouses()
		{
			ArrayList data = new ArrayList();
			SqlDataReader dr = dataBaseConnect.selectWarehouses(globalSettings.ConStr + "Technolog");
			while(dr.Read()){
				data.Add(new _data( Convert.ToInt32(dr[0]), dr[1].ToString() ));
			}
			dr.Close();
			if(data.Count > 0)
			{
				this.cbStock.DataSource = data;
				this.cbStock.DisplayMember = "Name";
				this.cbStock.ValueMember = "Value";
			}
		}

		/// <summary>
		/// Loads the controls from the shared settings, then selects the main account stored for
		/// the saved warehouse.
		/// </summary>
		private void setSavedSettings()
		{
			conStr = globalSettings.ConStr;
			cbStock.SelectedValue  = globalSettings.Warehouse;
			cbMetodOcenki.SelectedValue  = globalSettings.EstimateMethod;
			chbArt.Checked = globalSettings.ChbArt;
			chbCountry.Checked = globalSettings.ChbCountry;
			chbFasov.Checked = globalSettings.ChbFasov;
			chbJirn.Checked = globalSettings.ChbJirn;
			chbMinUp.Checked = globalSettings.ChbMinUp;
			chbPredprIzg.Checked = globalSettings.ChbPredprIzg;
			chbSertif.Checked = globalSettings.ChbSertif;
			chbSrokGodn.Checked = globalSettings.ChbSrokGodn;
			chbTar1.Checked = globalSettings.ChbTar1;
			chbTar2.Checked = globalSettings.ChbTar2;
			chbVidUp.Checked = globalSettings.ChbVidUp;
			chbVlajn.Checked = globalSettings.ChbVlajn;
			chbCheckRemains.Checked = globalSettings.ChbCheckRemains;
			chbPriceFix.Checked = globalSettings.ChbPriceFix;
			tbPriceFix.Text = globalSettings.TbPriceFix;

			setAccount(globalSettings.Warehouse);
		}

		/// <summary>
		/// Does the same as setSavedSettings, but takes its values from a per-type settings copy
		/// and leaves conStr as it is.
		/// </summary>
		private void setChangedSettings(cloneGlobalSettings cloneSettings)
		{
			cbStock.SelectedValue  = cloneSettings.Warehouse;
			cbMetodOcenki.SelectedValue  = cloneSettings.EstimateMethod;
			chbArt.Checked = cloneSettings.ChbArt;
			chbCountry.Checked = cloneSettings.ChbCountry;
			chbFasov.Checked = cloneSettings.ChbFasov;
			chbJirn.Checked = cloneSettings.ChbJirn;
			chbMinUp.Checked = cloneSettings.ChbMinUp;
			chbPredprIzg.Checked = cloneSettings.ChbPredprIzg;
			chbSertif.Checked = cloneSettings.ChbSertif;
			chbSrokGodn.Checked = cloneSettings.ChbSrokGodn;
			chbTar1.Checked = cloneSettings.ChbTar1;
			chbTar2.Checked = cloneSettings.ChbTar2;
			chbVidUp.Checked = cloneSettings.ChbVidUp;
			chbVlajn.Checked = cloneSettings.ChbVlajn;
			chbCheckRemains.Checked = cloneSettings.ChbCheckRemains;
			chbPriceFix.Checked = cloneSettings.ChbPriceFix;
			tbPriceFix.Text = cloneSettings.TbPriceFix;

			setAccount(cloneSettings.Warehouse);
		}

		/// <summary>
		/// Looks up the account row for the given warehouse id in Maindatabase.
		/// CommandBehavior.SingleRow and the break mean only the first row is used. If no row
		/// matches, cbMainAccount keeps its current selection.
		/// </summary>
		private void setAccount(int warehouse)
		{
			_data dAccount = null;
			
			string sqlAccount = "SELECT idschetsubschet,osnschet FROM maindatabase..tbNastrSchet WHERE idpredpr = @idpredpr";
			SqlConnection conAccount = new SqlConnection(globalSettings.ConStr + "Maindatabase");
			SqlCommand cmd = new SqlCommand(sqlAccount, conAccount);
			cmd.Parameters.Add("@idpredpr", SqlDbType.Int).Value = warehouse;
			cmd.Connection.Open();
			SqlDataReader rd = cmd.ExecuteReader(CommandBehavior.SingleRow);
			try
			{	
				while(rd.Read())
				{
					dAccount = new _data(0, "");
					dAccount.Value = rd.GetInt32(0);
					dAccount.Name = rd.GetString(1);						
					cbMainAccount.SelectedItem = dAccount.Name.ToString();
					// Setting SelectedValue picks the bound _data item whose Value equals the
					// stored id. That works because cbMainAccount uses "Value" as its ValueMember.
					cbMainAccount.SelectedValue = dAccount.Value; 
					break;
				}									
			}
			catch (SqlException ex)
			{
				_MessageBox.MessageError(ex.Message);
			}
			finally 
			{
				rd.Close();
				conAccount.Close();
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
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.tbProduction = new System.Windows.Forms.TabPage();
			this.cbMainAccount = new System.Windows.Forms.ComboBox();
			this.lbMainAccount = new System.Windows.Forms.Label();
			this.chbCheckRemains = new System.Windows.Forms.CheckBox();
			this.btnSelectSyrie = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.cbMetodOcenki = new System.Windows.Forms.ComboBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbManufactureType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbStock = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbGoodsReflection = new System.Windows.Forms.TabPage();
			this.grbox = new System.Windows.Forms.GroupBox();
			this.chbJirn = new System.Windows.Forms.CheckBox();
			this.chbTar2 = new System.Windows.Forms.CheckBox();
			this.chbTar1 = new System.Windows.Forms.CheckBox();
			this.chbCountry = new System.Windows.Forms.CheckBox();
			this.chbPredprIzg = new System.Windows.Forms.CheckBox();
			this.chbVlajn = new System.Windows.Forms.CheckBox();
			this.chbFasov = new System.Windows.Forms.CheckBox();
			this.chbMinUp = new System.Windows.Forms.CheckBox();
			this.chbVidUp = new System.Windows.Forms.CheckBox();
			this.chbSrokGodn = new System.Windows.Forms.CheckBox();
			this.chbSertif = new System.Windows.Forms.CheckBox();
			this.chbArt = new System.Windows.Forms.CheckBox();
			this.tbTechnolog = new System.Windows.Forms.TabPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cbCity = new System.Windows.Forms.ComboBox();
			this.cbRegion = new System.Windows.Forms.ComboBox();
			this.cbArea = new System.Windows.Forms.ComboBox();
			this.cbCountry = new System.Windows.Forms.ComboBox();
			this.lCity = new System.Windows.Forms.Label();
			this.lRegion = new System.Windows.Forms.Label();
			this.lArea = new System.Windows.Forms.Label();
			this.lCountry = new System.Windows.Forms.Label();
			this.lbEnterprise = new System.Windows.Forms.Label();
			this.cbEnterprise = new System.Windows.Forms.ComboBox();
			this.dgEnterprise = new System.Windows.Forms.DataGrid();
			this.tcSettings = new System.Windows.Forms.TabControl();
			this.tbCalculation = new System.Windows.Forms.TabPage();
			this.grbRate = new System.Windows.Forms.GroupBox();
			this.tbRate2 = new System.Windows.Forms.TextBox();
			this.tbRate1 = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chbDiscountCustomer = new System.Windows.Forms.CheckBox();
			this.chbExtraCatering = new System.Windows.Forms.CheckBox();
			this.chbExtraMediator = new System.Windows.Forms.CheckBox();
			this.chbDiscountSupplier = new System.Windows.Forms.CheckBox();
			this.chbTransportCharges = new System.Windows.Forms.CheckBox();
			this.tbPriceFix = new System.Windows.Forms.TextBox();
			this.lbPriceFix = new System.Windows.Forms.Label();
			this.chbPriceFix = new System.Windows.Forms.CheckBox();
			this.tbProduction.SuspendLayout();
			this.tbGoodsReflection.SuspendLayout();
			this.grbox.SuspendLayout();
			this.tbTechnolog.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgEnterprise)).BeginInit();
			this.tcSettings.SuspendLayout();
			this.tbCalculation.SuspendLayout();
			this.grbRate.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(304, 264);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Отмена";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(216, 264);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(72, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "ОК";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// tbProduction
			// 
			this.tbProduction.Controls.Add(this.chbPriceFix);
			this.tbProduction.Controls.Add(this.cbMainAccount);
			this.tbProduction.Controls.Add(this.lbMainAccount);
			this.tbProduction.Controls.Add(this.chbCheckRemains);
			this.tbProduction.Controls.Add(this.btnSelectSyrie);
			this.tbProduction.Controls.Add(this.label10);
			this.tbProduction.Controls.Add(this.cbMetodOcenki);
			this.tbProduction.Controls.Add(this.groupBox2);
			this.tbProduction.Controls.Add(this.groupBox1);
			this.tbProduction.Controls.Add(this.cbManufactureType);
			this.tbProduction.Controls.Add(this.label1);
			this.tbProduction.Controls.Add(this.cbStock);
			this.tbProduction.Controls.Add(this.label4);
			this.tbProduction.Location = new System.Drawing.Point(4, 22);
			this.tbProduction.Name = "tbProduction";
			this.tbProduction.Size = new System.Drawing.Size(594, 222);
			this.tbProduction.TabIndex = 0;
			this.tbProduction.Text = "Основные";
			// 
			// cbMainAccount
			// 
			this.cbMainAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMainAccount.Location = new System.Drawing.Point(416, 136);
			this.cbMainAccount.Name = "cbMainAccount";
			this.cbMainAccount.Size = new System.Drawing.Size(168, 21);
			this.cbMainAccount.TabIndex = 26;
			// 
			// lbMainAccount
			// 
			this.lbMainAccount.Location = new System.Drawing.Point(328, 144);
			this.lbMainAccount.Name = "lbMainAccount";
			this.lbMainAccount.Size = new System.Drawing.Size(88, 16);
			this.lbMainAccount.TabIndex = 25;
			this.lbMainAccount.Text = "Основной счёт:";
			// 
			// chbCheckRemains
			// 
			this.chbCheckRemains.Location = new System.Drawing.Point(48, 176);
			this.chbCheckRemains.Name = "chbCheckRemains";
			this.chbCheckRemains.Size = new System.Drawing.Size(192, 16);
			this.chbCheckRemains.TabIndex = 24;
			this.chbCheckRemains.Text = "Контроль остатков при отпуске";
			// 
			// btnSelectSyrie
			// 
			this.btnSelectSyrie.Location = new System.Drawing.Point(8, 48);
			this.btnSelectSyrie.Name = "btnSelectSyrie";
			this.btnSelectSyrie.Size = new System.Drawing.Size(216, 23);
			this.btnSelectSyrie.TabIndex = 23;
			this.btnSelectSyrie.Text = "Выбор групп для сырья и материалов";
			this.btnSelectSyrie.Click += new System.EventHandler(this.btnSelectSyrie_Click);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 88);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(128, 16);
			this.label10.TabIndex = 22;
			this.label10.Text = "Метод оценки запасов";
			// 
			// cbMetodOcenki
			// 
			this.cbMetodOcenki.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMetodOcenki.ItemHeight = 13;
			this.cbMetodOcenki.Location = new System.Drawing.Point(144, 80);
			this.cbMetodOcenki.Name = "cbMetodOcenki";
			this.cbMetodOcenki.Size = new System.Drawing.Size(240, 21);
			this.cbMetodOcenki.TabIndex = 21;
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(8, 112);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(568, 3);
			this.groupBox2.TabIndex = 15;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "groupBox2";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(376, 3);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			// 
			// cbManufactureType
			// 
			this.cbManufactureType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbManufactureType.ItemHeight = 13;
			this.cbManufactureType.Location = new System.Drawing.Point(112, 8);
			this.cbManufactureType.Name = "cbManufactureType";
			this.cbManufactureType.Size = new System.Drawing.Size(272, 21);
			this.cbManufactureType.Sorted = true;
			this.cbManufactureType.TabIndex = 13;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 12;
			this.label1.Text = "Тип производства";
			// 
			// cbStock
			// 
			this.cbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStock.ItemHeight = 13;
			this.cbStock.Location = new System.Drawing.Point(48, 136);
			this.cbStock.Name = "cbStock";
			this.cbStock.Size = new System.Drawing.Size(272, 21);
			this.cbStock.TabIndex = 11;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 144);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "Склад";
			// 
			// tbGoodsReflection
			// 
			this.tbGoodsReflection.Controls.Add(this.grbox);
			this.tbGoodsReflection.Location = new System.Drawing.Point(4, 22);
			this.tbGoodsReflection.Name = "tbGoodsReflection";
			this.tbGoodsReflection.Size = new System.Drawing.Size(594, 222);
			this.tbGoodsReflection.TabIndex = 5;
			this.tbGoodsReflection.Text = "Характеристики сырья";
			// 
			// grbox
			// 
			this.grbox.Controls.Add(this.lbPriceFix);
			this.grbox.Controls.Add(this.tbPriceFix);
			this.grbox.Controls.Add(this.chbJirn);
			this.grbox.Controls.Add(this.chbTar2);
			this.grbox.Controls.Add(this.chbTar1);
			this.grbox.Controls.Add(this.chbCountry);
			this.grbox.Controls.Add(this.chbPredprIzg);
			this.grbox.Controls.Add(this.chbVlajn);
			this.grbox.Controls.Add(this.chbFasov);
			this.grbox.Controls.Add(this.chbMinUp);
			this.grbox.Controls.Add(this.chbVidUp);
			this.grbox.Controls.Add(this.chbSrokGodn);
			this.grbox.Controls.Add(this.chbSertif);
			this.grbox.Controls.Add(this.chbArt);
			this.grbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grbox.Location = new System.Drawing.Point(0, 0);
			this.grbox.Name = "grbox";
			this.grbox.Size = new System.Drawing.Size(594, 222);
			this.grbox.TabIndex = 1;
			this.grbox.TabStop = false;
			this.grbox.Text = "  Скрыть поля   ";
			// 
			// chbJirn
			// 
			this.chbJirn.Location = new System.Drawing.Point(8, 192);
			this.chbJirn.Name = "chbJirn";
			this.chbJirn.Size = new System.Drawing.Size(88, 16);
			this.chbJirn.TabIndex = 14;
			this.chbJirn.Text = "Жирность";
			// 
			// chbTar2
			// 
			this.chbTar2.Location = new System.Drawing.Point(8, 160);
			this.chbTar2.Name = "chbTar2";
			this.chbTar2.Size = new System.Drawing.Size(128, 19);
			this.chbTar2.TabIndex = 13;
			this.chbTar2.Text = "Тара(упаковка)";
			this.chbTar2.CheckedChanged += new System.EventHandler(this.chbTar2_CheckedChanged);
			// 
			// chbTar1
			// 
			this.chbTar1.Location = new System.Drawing.Point(8, 144);
			this.chbTar1.Name = "chbTar1";
			this.chbTar1.Size = new System.Drawing.Size(144, 17);
			this.chbTar1.TabIndex = 12;
			this.chbTar1.Text = "Тара(стеклопосуда)";
			this.chbTar1.CheckedChanged += new System.EventHandler(this.chbTar1_CheckedChanged);
			// 
			// chbCountry
			// 
			this.chbCountry.Location = new System.Drawing.Point(8, 80);
			this.chbCountry.Name = "chbCountry";
			this.chbCountry.Size = new System.Drawing.Size(104, 18);
			this.chbCountry.TabIndex = 11;
			this.chbCountry.Text = "Страна";
			this.chbCountry.CheckedChanged += new System.EventHandler(this.chbCountry_CheckedChanged);
			// 
			// chbPredprIzg
			// 
			this.chbPredprIzg.Location = new System.Drawing.Point(8, 64);
			this.chbPredprIzg.Name = "chbPredprIzg";
			this.chbPredprIzg.Size = new System.Drawing.Size(168, 17);
			this.chbPredprIzg.TabIndex = 10;
			this.chbPredprIzg.Text = "Предприятие-изготовитель";
			this.chbPredprIzg.CheckedChanged += new System.EventHandler(this.chbPredprIzg_CheckedChanged);
			// 
			// chbVlajn
			// 
			this.chbVlajn.Location = new System.Drawing.Point(8, 176);
			this.chbVlajn.Name = "chbVlajn";
			this.chbVlajn.Size = new System.Drawing.Size(152, 17);
			this.chbVlajn.TabIndex = 8;
			this.chbVlajn.Text = "Влажность";
			// 
			// chbFasov
			// 
			this.chbFasov.Location = new System.Drawing.Point(8, 128);
			this.chbFasov.Name = "chbFasov";
			this.chbFasov.Size = new System.Drawing.Size(104, 17);
			this.chbFasov.TabIndex = 7;
			this.chbFasov.Text = "Фасовка";
			this.chbFasov.CheckedChanged += new System.EventHandler(this.chbFasov_CheckedChanged);
			// 
			// chbMinUp
			// 
			this.chbMinUp.Location = new System.Drawing.Point(8, 112);
			this.chbMinUp.Name = "chbMinUp";
			this.chbMinUp.Size = new System.Drawing.Size(120, 17);
			this.chbMinUp.TabIndex = 6;
			this.chbMinUp.Text = "Кол-во в упаковке";
			this.chbMinUp.CheckedChanged += new System.EventHandler(this.chbMinUp_CheckedChanged);
			// 
			// chbVidUp
			// 
			this.chbVidUp.Location = new System.Drawing.Point(8, 96);
			this.chbVidUp.Name = "chbVidUp";
			this.chbVidUp.Size = new System.Drawing.Size(104, 19);
			this.chbVidUp.TabIndex = 5;
			this.chbVidUp.Text = "Вид упаковки";
			this.chbVidUp.CheckedChanged += new System.EventHandler(this.chbVidUp_CheckedChanged);
			// 
			// chbSrokGodn
			// 
			this.chbSrokGodn.Location = new System.Drawing.Point(8, 48);
			this.chbSrokGodn.Name = "chbSrokGodn";
			this.chbSrokGodn.Size = new System.Drawing.Size(104, 17);
			this.chbSrokGodn.TabIndex = 4;
			this.chbSrokGodn.Text = "Срок годности";
			this.chbSrokGodn.CheckedChanged += new System.EventHandler(this.chbSrokGodn_CheckedChanged);
			// 
			// chbSertif
			// 
			this.chbSertif.Location = new System.Drawing.Point(8, 31);
			this.chbSertif.Name = "chbSertif";
			this.chbSertif.Size = new System.Drawing.Size(104, 18);
			this.chbSertif.TabIndex = 3;
			this.chbSertif.Text = "Сертификат";
			this.chbSertif.CheckedChanged += new System.EventHandler(this.chbSertif_CheckedChanged);
			// 
			// chbArt
			// 
			this.chbArt.Location = new System.Drawing.Point(8, 16);
			this.chbArt.Name = "chbArt";
			this.chbArt.Size = new System.Drawing.Size(104, 17);
			this.chbArt.TabIndex = 2;
			this.chbArt.Text = "Артикул";
			this.chbArt.CheckedChanged += new System.EventHandler(this.chbArt_CheckedChanged);
			// 
			// tbTechnolog
			// 
			this.tbTechnolog.Controls.Add(this.groupBox3);
			this.tbTechnolog.Controls.Add(this.lbEnterprise);
			this.tbTechnolog.Controls.Add(this.cbEnterprise);
			this.tbTechnolog.Controls.Add(this.dgEnterprise);
			this.tbTechnolog.Location = new System.Drawing.Point(4, 22);
			this.tbTechnolog.Name = "tbTechnolog";
			this.tbTechnolog.Size = new System.Drawing.Size(594, 222);
			this.tbTechnolog.TabIndex = 1;
			this.tbTechnolog.Text = "Предприятие";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cbCity);
			this.groupBox3.Controls.Add(this.cbRegion);
			this.groupBox3.Controls.Add(this.cbArea);
			this.groupBox3.Controls.Add(this.cbCountry);
			this.groupBox3.Controls.Add(this.lCity);
			this.groupBox3.Controls.Add(this.lRegion);
			this.groupBox3.Controls.Add(this.lArea);
			this.groupBox3.Controls.Add(this.lCountry);
			this.groupBox3.Location = new System.Drawing.Point(8, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(288, 200);
			this.groupBox3.TabIndex = 23;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Географическое местонахождение предприятия";
			// 
			// cbCity
			// 
			this.cbCity.Location = new System.Drawing.Point(16, 168);
			this.cbCity.Name = "cbCity";
			this.cbCity.Size = new System.Drawing.Size(168, 21);
			this.cbCity.TabIndex = 19;
			this.cbCity.Leave += new System.EventHandler(this.cbCity_Leave);
			// 
			// cbRegion
			// 
			this.cbRegion.Location = new System.Drawing.Point(16, 120);
			this.cbRegion.Name = "cbRegion";
			this.cbRegion.Size = new System.Drawing.Size(168, 21);
			this.cbRegion.TabIndex = 18;
			this.cbRegion.Leave += new System.EventHandler(this.cbRegion_Leave);
			// 
			// cbArea
			// 
			this.cbArea.Location = new System.Drawing.Point(16, 80);
			this.cbArea.Name = "cbArea";
			this.cbArea.Size = new System.Drawing.Size(168, 21);
			this.cbArea.TabIndex = 17;
			this.cbArea.Leave += new System.EventHandler(this.cbArea_Leave);
			// 
			// cbCountry
			// 
			this.cbCountry.Location = new System.Drawing.Point(16, 40);
			this.cbCountry.Name = "cbCountry";
			this.cbCountry.Size = new System.Drawing.Size(168, 21);
			this.cbCountry.TabIndex = 16;
			this.cbCountry.Leave += new System.EventHandler(this.cbCountry_Leave);
			// 
			// lCity
			// 
			this.lCity.Location = new System.Drawing.Point(16, 152);
			this.lCity.Name = "lCity";
			this.lCity.Size = new System.Drawing.Size(48, 16);
			this.lCity.TabIndex = 15;
			this.lCity.Text = "Город";
			// 
			// lRegion
			// 
			this.lRegion.Location = new System.Drawing.Point(16, 104);
			this.lRegion.Name = "lRegion";
			this.lRegion.Size = new System.Drawing.Size(40, 16);
			this.lRegion.TabIndex = 14;
			this.lRegion.Text = "Район";
			// 
			// lArea
			// 
			this.lArea.Location = new System.Drawing.Point(16, 64);
			this.lArea.Name = "lArea";
			this.lArea.Size = new System.Drawing.Size(56, 16);
			this.lArea.TabIndex = 13;
			this.lArea.Text = "Область";
			// 
			// lCountry
			// 
			this.lCountry.Location = new System.Drawing.Point(16, 16);
			this.lCountry.Name = "lCountry";
			this.lCountry.Size = new System.Drawing.Size(48, 16);
			this.lCountry.TabIndex = 12;
			this.lCountry.Text = "Страна";
			// 
			// lbEnterprise
			// 
			this.lbEnterprise.Location = new System.Drawing.Point(312, 88);
			this.lbEnterprise.Name = "lbEnterprise";
			this.lbEnterprise.Size = new System.Drawing.Size(100, 16);
			this.lbEnterprise.TabIndex = 22;
			this.lbEnterprise.Text = "ПРЕДПРИЯТИЕ";
			// 
			// cbEnterprise
			// 
			this.cbEnterprise.Location = new System.Drawing.Point(304, 112);
			this.cbEnterprise.Name = "cbEnterprise";
			this.cbEnterprise.Size = new System.Drawing.Size(248, 21);
			this.cbEnterprise.TabIndex = 21;
			// 
			// dgEnterprise
			// 
			this.dgEnterprise.AllowNavigation = false;
			this.dgEnterprise.CaptionText = "ПРЕДПРИЯТИЕ";
			this.dgEnterprise.ColumnHeadersVisible = false;
			this.dgEnterprise.DataMember = "";
			this.dgEnterprise.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgEnterprise.Location = new System.Drawing.Point(528, 32);
			this.dgEnterprise.Name = "dgEnterprise";
			this.dgEnterprise.RowHeadersVisible = false;
			this.dgEnterprise.Size = new System.Drawing.Size(40, 48);
			this.dgEnterprise.TabIndex = 20;
			this.dgEnterprise.Visible = false;
			// 
			// tcSettings
			// 
			this.tcSettings.Controls.Add(this.tbProduction);
			this.tcSettings.Controls.Add(this.tbGoodsReflection);
			this.tcSettings.Controls.Add(this.tbTechnolog);
			this.tcSettings.Controls.Add(this.tbCalculation);
			this.tcSettings.Dock = System.Windows.Forms.DockStyle.Top;
			this.tcSettings.ItemSize = new System.Drawing.Size(64, 18);
			this.tcSettings.Location = new System.Drawing.Point(0, 0);
			this.tcSettings.Name = "tcSettings";
			this.tcSettings.SelectedIndex = 0;
			this.tcSettings.Size = new System.Drawing.Size(602, 248);
			this.tcSettings.TabIndex = 0;
			this.tcSettings.SelectedIndexChanged += new System.EventHandler(this.tcSettings_SelectedIndexChanged);
			// 
			// tbCalculation
			// 
			this.tbCalculation.Controls.Add(this.grbRate);
			this.tbCalculation.Controls.Add(this.groupBox4);
			this.tbCalculation.Location = new System.Drawing.Point(4, 22);
			this.tbCalculation.Name = "tbCalculation";
			this.tbCalculation.Size = new System.Drawing.Size(594, 222);
			this.tbCalculation.TabIndex = 6;
			this.tbCalculation.Text = "Расчёты";
			// 
			// grbRate
			// 
			this.grbRate.Controls.Add(this.tbRate2);
			this.grbRate.Controls.Add(this.tbRate1);
			this.grbRate.Location = new System.Drawing.Point(16, 24);
			this.grbRate.Name = "grbRate";
			this.grbRate.Size = new System.Drawing.Size(240, 96);
			this.grbRate.TabIndex = 1;
			this.grbRate.TabStop = false;
			this.grbRate.Text = "Ставка НДС по фиксированной цене, %";
			// 
			// tbRate2
			// 
			this.tbRate2.Location = new System.Drawing.Point(16, 56);
			this.tbRate2.Name = "tbRate2";
			this.tbRate2.TabIndex = 1;
			this.tbRate2.Text = "";
			this.tbRate2.Leave += new System.EventHandler(this.tbRate2_Leave);
			// 
			// tbRate1
			// 
			this.tbRate1.Location = new System.Drawing.Point(16, 24);
			this.tbRate1.Name = "tbRate1";
			this.tbRate1.TabIndex = 0;
			this.tbRate1.Text = "";
			this.tbRate1.Leave += new System.EventHandler(this.tbRate1_Leave);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chbDiscountCustomer);
			this.groupBox4.Controls.Add(this.chbExtraCatering);
			this.groupBox4.Controls.Add(this.chbExtraMediator);
			this.groupBox4.Controls.Add(this.chbDiscountSupplier);
			this.groupBox4.Controls.Add(this.chbTransportCharges);
			this.groupBox4.Location = new System.Drawing.Point(288, 24);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(232, 136);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Включать в расчет стоимости сырья:";
			// 
			// chbDiscountCustomer
			// 
			this.chbDiscountCustomer.Checked = true;
			this.chbDiscountCustomer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbDiscountCustomer.Location = new System.Drawing.Point(8, 112);
			this.chbDiscountCustomer.Name = "chbDiscountCustomer";
			this.chbDiscountCustomer.Size = new System.Drawing.Size(168, 16);
			this.chbDiscountCustomer.TabIndex = 4;
			this.chbDiscountCustomer.Text = "скидка покупателю";
			// 
			// chbExtraCatering
			// 
			this.chbExtraCatering.Checked = true;
			this.chbExtraCatering.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbExtraCatering.Location = new System.Drawing.Point(8, 88);
			this.chbExtraCatering.Name = "chbExtraCatering";
			this.chbExtraCatering.Size = new System.Drawing.Size(168, 16);
			this.chbExtraCatering.TabIndex = 3;
			this.chbExtraCatering.Text = "наценка общепита";
			// 
			// chbExtraMediator
			// 
			this.chbExtraMediator.Checked = true;
			this.chbExtraMediator.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbExtraMediator.Location = new System.Drawing.Point(8, 64);
			this.chbExtraMediator.Name = "chbExtraMediator";
			this.chbExtraMediator.Size = new System.Drawing.Size(136, 16);
			this.chbExtraMediator.TabIndex = 2;
			this.chbExtraMediator.Text = "наценка посредника";
			// 
			// chbDiscountSupplier
			// 
			this.chbDiscountSupplier.Checked = true;
			this.chbDiscountSupplier.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbDiscountSupplier.Location = new System.Drawing.Point(8, 40);
			this.chbDiscountSupplier.Name = "chbDiscountSupplier";
			this.chbDiscountSupplier.Size = new System.Drawing.Size(128, 16);
			this.chbDiscountSupplier.TabIndex = 1;
			this.chbDiscountSupplier.Text = "скидка поставщика";
			// 
			// chbTransportCharges
			// 
			this.chbTransportCharges.Checked = true;
			this.chbTransportCharges.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chbTransportCharges.Location = new System.Drawing.Point(8, 16);
			this.chbTransportCharges.Name = "chbTransportCharges";
			this.chbTransportCharges.Size = new System.Drawing.Size(152, 16);
			this.chbTransportCharges.TabIndex = 0;
			this.chbTransportCharges.Text = "транспортные расходы";
			// 
			// tbPriceFix
			// 
			this.tbPriceFix.Location = new System.Drawing.Point(328, 16);
			this.tbPriceFix.Name = "tbPriceFix";
			this.tbPriceFix.Size = new System.Drawing.Size(72, 20);
			this.tbPriceFix.TabIndex = 15;
			this.tbPriceFix.Text = "";
			// 
			// lbPriceFix
			// 
			this.lbPriceFix.Location = new System.Drawing.Point(200, 24);
			this.lbPriceFix.Name = "lbPriceFix";
			this.lbPriceFix.Size = new System.Drawing.Size(120, 16);
			this.lbPriceFix.TabIndex = 16;
			this.lbPriceFix.Text = "Цена фиксированная";
			// 
			// chbPriceFix
			// 
			this.chbPriceFix.Location = new System.Drawing.Point(256, 176);
			this.chbPriceFix.Name = "chbPriceFix";
			this.chbPriceFix.Size = new System.Drawing.Size(192, 16);
			this.chbPriceFix.TabIndex = 27;
			this.chbPriceFix.Text = "Расчёт цены от фиксированной";
			// 
			// Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(602, 295);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tcSettings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Settings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Настройки";
			this.Load += new System.EventHandler(this.Settings_Load);
			this.tbProduction.ResumeLayout(false);
			this.tbGoodsReflection.ResumeLayout(false);
			this.grbox.ResumeLayout(false);
			this.tbTechnolog.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgEnterprise)).EndInit();
			this.tcSettings.ResumeLayout(false);
			this.tbCalculation.ResumeLayout(false);
			this.grbRate.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
				
		/// <summary>
		/// Fills the list from tbEnterprise. A negative stored type selects index 0, which is the
		/// alphabetically first entry because the combo is Sorted. Otherwise the stored name is
		/// looked up with FindString, which returns -1 when nothing matches and so clears the
		/// selection. Any exception is swallowed, such as the one from index 0 on an empty list.
		/// </summary>
		private void FillcbManufactureType()
		{				
			_support.SqlFillCLBox(this.Connection,"SELECT * FROM Technolog.dbo.tbEnterprise",cbManufactureType,false,false);
			
			try
			{					
				if(globalSettings.ManufactureType<0)
					cbManufactureType.SelectedIndex = 0;
				else
				{
					int index = cbManufactureType.FindString(globalSettings.ManufactureName);
					cbManufactureType.SelectedIndex = index;
				}
			}
			catch
			{
			}
		}

		private void FillcbPredpr()
		{}

		private void FillcbMetodOcenki()
		{		
			// The final true argument differs from FillcbManufactureType's call; it is passed to
			// the helper as is.
			_support.SqlFillCLBox(this.Connection, "SELECT IdMetodOcenki, NameMetodOcenki FROM Technolog.dbo.tbMetodOcenki ", cbMetodOcenki, true, false);			
			try
			{
				// EstimateMethod is used here as a list index. setSavedSettings assigns it again
				// later as SelectedValue, and that later value is what ends up selected. An
				// out-of-range index is ignored.
				if(globalSettings.EstimateMethod<0)
					cbMetodOcenki.SelectedIndex = 0;
				else
					cbMetodOcenki.SelectedIndex = globalSettings.EstimateMethod;
			}
			catch(SqlException ex)
			{
				_MessageBox.MessageError(ex.Message);
			}			
			catch(ArgumentOutOfRangeException)
			{
			}
		}
		
		private void btnSelectSyrie_Click(object sender, System.EventArgs e)
		{
			// Needs a selected manufacture type; the type id and the file name "Syrie.xml" are
			// passed to the SelectGroups dialog, which is shown modally.
			int typeEnterprise = ((_data)cbManufactureType.SelectedItem).Value;
			SelectGroups sg = new SelectGroups(this.Connection, typeEnterprise, "Syrie.xml");
			sg.ShowDialog();
		}

		/// <summary>
		/// This handler is attached only at the end of Settings_Load, so filling and preselecting
		/// the combo does not trigger it. A cleared selection, with index -1, is ignored.
		/// </summary>
		private void cbManufactureType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!(cbManufactureType.SelectedIndex < 0))
			{
				changeSettings((ComboBox)sender);
				
				int typeEnterprise = ((_data)((ComboBox)sender).SelectedItem).Value;
				setAccountSettingsTab(typeEnterprise);

			}
		}

		/// <summary>
		/// Makes the selected type current everywhere on the form. It sets the static enterprise
		/// id, reads that type's settings into a cloneGlobalSettings, reloads the controls from it,
		/// and then replays the location cascade for the enterprise stored for that type. ds is
		/// null until Settings_Load has run, so the cascade is skipped before then.
		/// </summary>
		private void changeSettings(ComboBox sender)
		{
			Fenrator.Common._Common.IdEnterprise  = ((_data)cbManufactureType.SelectedItem).Value;
			int typeEnterprise = ((_data)cbManufactureType.SelectedItem).Value;
			cloneGlobalSettings cloneSettings = new cloneGlobalSettings(typeEnterprise);
			cloneSettings.readSettings();
			setChangedSettings(cloneSettings);
			if(ds != null)
			{
				DataRow[] rows = ds.Tables["TbPredpr"].Select("IdPredpr = " + cloneSettings.Enterprise.ToString());
				if(rows.Length>0)
				{
					// Each Leave call filters the next level's view before that level's value is
					// set, so the four pairs must stay in this order. For example, the area value
					// can only be found once the areas have been filtered to the chosen country.
					this.cbCountry.SelectedValue = rows[0]["IdCountry"];
					this.cbCountry_Leave(this.cbCountry, new EventArgs());
					this.cbArea.SelectedValue = rows[0]["IdObl"];
					this.cbArea_Leave(this.cbArea, new EventArgs());
					this.cbRegion.SelectedValue = rows[0]["IdRaion"];
					this.cbRegion_Leave(this.cbRegion, new EventArgs());
					this.cbCity.SelectedValue = rows[0]["IdTown"];
					this.cbCity_Leave(this.cbCity, new EventArgs());
					this.cbEnterprise.SelectedValue = cloneSettings.Enterprise;
				}
			}
			cloneSettings = null;

		}

		/// <summary>
		/// Reads the calculation settings file for one type; for example, type 3 reads
		/// "CalcSettings_3.xml". A key missing from the Hashtable yields null, which leaves a rate
		/// box empty. Each check box is unchecked only when its value is exactly "false", so a
		/// missing key or any other text counts as checked.
		/// </summary>
		private void setAccountSettingsTab(int manVal)
		{
			Hashtable calcSettings = accountSettingsTab.readCalcSettings("CalcSettings_" + Convert.ToString(manVal) + ".xml");
			tbRate1.Text = (string)calcSettings["rateTax1"];
			tbRate2.Text = (string)calcSettings["rateTax2"];
			chbTransportCharges.Checked  = ((string)calcSettings["chbTransportCharg"]) != "false" ? true : false;
			chbDiscountSupplier.Checked  = ((string)calcSettings["chbDiscountSupplier"]) != "false" ? true : false;
			chbExtraMediator.Checked  = ((string)calcSettings["chbExtraMediator"]) != "false" ? true : false;
			chbExtraCatering.Checked  = ((string)calcSettings["chbExtraCatering"]) != "false" ? true : false;
			chbDiscountCustomer.Checked  = ((string)calcSettings["chbDiscountCustomer"]) != "false" ? true : false;

		}
		

		private void cbStock_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is null when no warehouses were bound or nothing is selected.
			if(cbStock.SelectedItem != null)
			Fenrator.Common._Common.IdStock = ((_data)cbStock.SelectedItem).Value;
		}

		private void cbMetodOcenki_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common._Common.MetodOcenki = ((_data)cbMetodOcenki.SelectedItem).Value;
		}

		#region GoodsReflection
		

		/// <summary>
		/// Each handler below copies one check box into a static flag as soon as it changes.
		/// chbJirn and chbVlajn have no such handler and are saved only through globalSettings on
		/// OK.
		/// </summary>
		private void chbArt_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.Art = chbArt.Checked;
		}

		private void chbSertif_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.Sertif = chbSertif.Checked;
		}

		private void chbSrokGodn_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.SrokGodn = chbSrokGodn.Checked;
		}

		private void chbFasov_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.Fasov = chbFasov.Checked;
		}

		private void chbVidUp_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.VidUp = chbVidUp.Checked;
		}

		private void chbMinUp_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.MinUp = chbMinUp.Checked;
		}

		private void chbPredprIzg_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.PredprIzg = chbPredprIzg.Checked;
		}

		private void chbCountry_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.Country = chbCountry.Checked;
		}

		private void chbTar1_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.Tar1 = chbTar1.Checked;
		}

		private void chbTar2_CheckedChanged(object sender, System.EventArgs e)
		{
			Fenrator.Common.GoodsReflection.Tar2 = chbTar2.Checked;
		}

		private void GetGoodsReflection()
		{
			CheckBox chb;
			for(int i=0; i<grbox.Controls.Count; i++)
			{
				if(grbox.Controls[i] is CheckBox)
				{
					chb = grbox.Controls[i] as CheckBox;
				}
			}
		}
		#endregion

		private void tcSettings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Mono raises this while the constructor clears the pages, with no page selected.
			if(tcSettings.SelectedTab != null && tcSettings.SelectedTab.Name == "tbGoodsReflection")
				GetGoodsReflection();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Both VAT rates are required. When either is empty or not a number, nothing is saved
			// and the form is not closed here.
			if(tbRate1.Text == "" || tbRate2.Text == "" || !isRate(tbRate1.Text) || !isRate(tbRate2.Text))
			{
				MessageBox.Show("Пожалуйста, укажите ставку НДС по фиксированной цене.");
			}
			else
			{
				globalSettings.ChbArt = chbArt.Checked;
				globalSettings.ChbCountry = chbCountry.Checked;
				globalSettings.ChbFasov = chbFasov.Checked;
				globalSettings.ChbJirn = chbJirn.Checked;
				globalSettings.ChbMinUp = chbMinUp.Checked;
				globalSettings.ChbPredprIzg = chbPredprIzg.Checked;
				globalSettings.ChbSertif = chbSertif.Checked;
				globalSettings.ChbSrokGodn = chbSrokGodn.Checked;
				globalSettings.ChbTar1 = chbTar1.Checked;
				globalSettings.ChbTar2 = chbTar2.Checked;
				globalSettings.ChbVidUp = chbVidUp.Checked;
				globalSettings.ChbVlajn = chbVlajn.Checked;
				globalSettings.ChbCheckRemains = chbCheckRemains.Checked;

				globalSettings.ChbPriceFix = chbPriceFix.Checked;
				globalSettings.TbPriceFix = tbPriceFix.Text.ToString();

				// cbManufactureType must have a selection here; both its id and its name are
				// stored, and FillcbManufactureType later finds the entry again by that name.
				_data manType = (_data)cbManufactureType.SelectedItem;
				globalSettings.ManufactureType = manType.Value;
				globalSettings.ManufactureName = manType.Name;

				globalSettings.EstimateMethod = (int)cbMetodOcenki.SelectedValue;
				_data storageName = (_data)cbStock.SelectedItem;
				// Without a selected warehouse, the stored warehouse is kept, and saveAccount then
				// sends that kept id.
				if(storageName != null)
				{
					globalSettings.Warehouse = storageName.Value;
					globalSettings.WarehouseName = storageName.Name;
				}
				if(cbEnterprise.SelectedValue != null)
					globalSettings.Enterprise = (int)cbEnterprise.SelectedValue;
				// The order matters. ManufactureType has just been set to the current selection,
				// and writeAccountSettingsTab builds its file name from it, so the calculation
				// file written belongs to the type shown on the form.
				globalSettings.writeAppSettings();
				writeAccountSettingsTab();
				saveAccount();
				this.Close();
			}
		}

		/// <summary>
		/// Parses with Convert.ToDecimal under the current culture. For example, "18" passes, while
		/// "abc" fails with FormatException and a value beyond the decimal range fails with
		/// OverflowException. Both failures return false.
		/// </summary>
		private bool isRate(string text)
		{
			try
			{
				Convert.ToDecimal(text);
				return true;
			}
			catch(FormatException)
			{
				return false;
			}
			catch(OverflowException)
			{
				return false;
			}
		}

		private void writeAccountSettingsTab()
		{
			// The file name is relative, so it resolves against the process's working directory.
			// An existing file of that name is overwritten.
			XmlTextWriter texWr = new XmlTextWriter("CalcSettings_" + Convert.ToString(globalSettings.ManufactureType) + ".xml", System.Text.Encoding.ASCII);

			texWr.Formatting = Formatting.Indented;
			texWr.WriteStartDocument();
			// Writes ConfigCalculationSettings containing calcRateTax, with rateTax1 and rateTax2,
			// and calcSettings, with the five check box elements. Each element holds a "value"
			// attribute, and the rate elements also carry selected="false". The element names are
			// the keys setAccountSettingsTab reads back.
			texWr.WriteStartElement("ConfigCalculationSettings");
			texWr.WriteStartElement("calcRateTax");
			texWr.WriteStartElement("rateTax1");
			texWr.WriteAttributeString("selected","false");
			texWr.WriteAttributeString("value",tbRate1.Text);
			texWr.WriteEndElement();
			texWr.WriteStartElement("rateTax2");
			texWr.WriteAttributeString("selected","false");
			texWr.WriteAttributeString("value",tbRate2.Text);
			texWr.WriteEndElement();
			texWr.WriteEndElement();
			texWr.WriteStartElement("calcSettings");
			texWr.WriteStartElement("chbTransportCharg");
			texWr.WriteAttributeString("value",chbTransportCharges.Checked ? "true" : "false");
			texWr.WriteEndElement();
			texWr.WriteStartElement("chbDiscountSupplier");
			texWr.WriteAttributeString("value",chbDiscountSupplier.Checked ? "true" : "false");
			texWr.WriteEndElement();
			texWr.WriteStartElement("chbExtraMediator");
			texWr.WriteAttributeString("value",chbExtraMediator.Checked ? "true" : "false");
			texWr.WriteEndElement();
			texWr.WriteStartElement("chbExtraCatering");
			texWr.WriteAttributeString("value",chbExtraCatering.Checked ? "true" : "false");
			texWr.WriteEndElement();
			texWr.WriteStartElement("chbDiscountCustomer");
			texWr.WriteAttributeString("value",chbDiscountCustomer.Checked ? "true" : "false");
			texWr.WriteEndElement();
			texWr.WriteEndElement();
			texWr.WriteEndElement();
			texWr.WriteEndDocument();
			texWr.Close();
		}

		/// <summary>
		/// Calls the stored procedure dbo.saveAccount with the warehouse id, both rates and the
		/// selected account. It returns true only when the call reports at least one affected row.
		/// It returns false when no account is selected or a SqlException occurs, and in the latter
		/// case the error is shown to the user.
		/// </summary>
		private bool saveAccount()
		{
			bool saveAcc = false;
			_data account = (_data)cbMainAccount.SelectedItem;
			if (account == null) return saveAcc;
			SqlCommand sc = new SqlCommand();
			sc.CommandText = "dbo.saveAccount";
			sc.CommandType = CommandType.StoredProcedure;
			sc.Connection = new SqlConnection(conStr + "Technolog");
			sc.Parameters.Add(new SqlParameter("@CODE_WAREHOUSE", SqlDbType.Int, 4));
			sc.Parameters.Add(new SqlParameter("@NDS_1", SqlDbType.Float, 8));
			sc.Parameters.Add(new SqlParameter("@NDS_2", SqlDbType.Float, 8));
			sc.Parameters.Add(new SqlParameter("@ACCOUNT_NAME", SqlDbType.VarChar, 10));
			sc.Parameters.Add(new SqlParameter("@ACCOUNT_VALUE", SqlDbType.Int, 4));

			sc.Parameters["@CODE_WAREHOUSE"].Value = globalSettings.Warehouse;
			// An empty rate is sent as 0; btnOK_Click lets only numbers through.
			sc.Parameters["@NDS_1"].Value = tbRate1.Text != "" ? Convert.ToDecimal(tbRate1.Text) : 0 ;
			sc.Parameters["@NDS_2"].Value = tbRate2.Text != "" ? Convert.ToDecimal(tbRate2.Text) : 0; 
			sc.Parameters["@ACCOUNT_NAME"].Value = account.Name; 
			sc.Parameters["@ACCOUNT_VALUE"].Value = account.Value; 
			try
			{
				sc.Connection.Open();
				if (sc.ExecuteNonQuery() > 0)
					saveAcc = true;					
			}
			catch (SqlException ex)
			{
				MessageBox.Show("Не могу сохранить результаты в базе. Обратитесь к вашему администратору. Ошибка: " + ex.Message);
			}
			finally 
			{
				sc.Connection.Close();
			}
			return saveAcc;
		}
		/// <summary>
		/// Holds the five location tables; it is null until Settings_Load fills it, and
		/// changeSettings checks for that.
		/// </summary>
		System.Data.DataSet ds = null;
		System.Data.SqlClient.SqlConnection conMainDb = null;
		SqlDataAdapter daCountry;
		SqlDataAdapter daArea;
		SqlDataAdapter daRegion;
		SqlDataAdapter daCity;
		SqlDataAdapter daEnterprise;
		private DataGrid dgEnterprise;
		private ComboBox cbManufactureType;
		private System.ComponentModel.Container components = null;
		private ComboBox cbEnterprise;
		private Label lbEnterprise;
		private GroupBox groupBox3;
		private CheckBox chbCheckRemains;
		private Label lbMainAccount;
		private ComboBox cbMainAccount;
		private TabPage tbCalculation;
		private GroupBox groupBox4;
		private CheckBox chbTransportCharges;
		private CheckBox chbDiscountCustomer;
		private CheckBox chbDiscountSupplier;
		private CheckBox chbExtraMediator;
		private CheckBox chbExtraCatering;
		private GroupBox grbRate;
		private TextBox tbRate1;
		private TextBox tbRate2;
		private Label lbPriceFix;
		private CheckBox chbPriceFix;
		private TextBox tbPriceFix;

		private void Settings_Load(object sender, System.EventArgs e)
		{
			// A new DataSet is built on each Load, and every combo on the Technolog page is bound
			// to its tables.
			ds = new DataSet();

			conMainDb = new System.Data.SqlClient.SqlConnection(conStr + "Maindatabase");
			
			daCountry = dataBaseConnect.createDA_Country(conMainDb);
			daArea = dataBaseConnect.createDA_Area(conMainDb);
			daRegion = dataBaseConnect.createDA_Region(conMainDb);
			daCity = dataBaseConnect.createDA_City(conMainDb);
			daEnterprise = dataBaseConnect.createDA_Enterprise(conMainDb);

			// Each FillSchema call comes before its Fill, so the table takes its columns and key
			// from the source query before the rows are loaded.
			daCountry.FillSchema(ds, System.Data.SchemaType.Source, "TbCountry");
			daCountry.Fill(ds, "TbCountry");
			daArea.FillSchema(ds, System.Data.SchemaType.Source, "TbObl");
			daArea.Fill(ds, "TbObl");
			daRegion.FillSchema(ds, System.Data.SchemaType.Source, "TbRaion");
			daRegion.Fill(ds, "TbRaion");
			daCity.FillSchema(ds, System.Data.SchemaType.Source, "TbTown");
			daCity.Fill(ds, "TbTown");
			daEnterprise.FillSchema(ds, System.Data.SchemaType.Source, "TbPredpr");
			daEnterprise.Fill(ds, "TbPredpr");

			// The combos must be bound before the cascade below, because SelectedValue can only
			// match items that are already bound.
			setCB();
			DataRow[] rows = ds.Tables["TbPredpr"].Select("IdPredpr = " + globalSettings.Enterprise.ToString());
			if(rows.Length>0)
			{
				this.cbCountry.SelectedValue = rows[0]["IdCountry"];
				this.cbCountry_Leave(this.cbCountry, new EventArgs());
				this.cbArea.SelectedValue = rows[0]["IdObl"];
				this.cbArea_Leave(this.cbArea, new EventArgs());
				this.cbRegion.SelectedValue = rows[0]["IdRaion"];
				this.cbRegion_Leave(this.cbRegion, new EventArgs());
				this.cbCity.SelectedValue = rows[0]["IdTown"];
				this.cbCity_Leave(this.cbCity, new EventArgs());
			}
			
			this.cbEnterprise.SelectedValue = globalSettings.Enterprise;
			setAccountSettingsTab(globalSettings.ManufactureType);
			// Attached last, so that preselecting the saved type during construction and Load does
			// not reload everything through changeSettings.
			this.cbManufactureType.SelectedIndexChanged += new EventHandler(cbManufactureType_SelectedIndexChanged);
		}

		/// <summary>
		/// Binding a DataTable shows its DefaultView, so the RowFilter that the cascade methods set
		/// on each DefaultView is what narrows the items in the matching combo.
		/// </summary>
		private void setCB()
		{
			this.cbCountry.DataSource = ds.Tables["TbCountry"];
			this.cbCountry.ValueMember = "IdCountry";
			this.cbCountry.DisplayMember = "nameCountry";
			this.cbArea.DataSource = ds.Tables["TbObl"];
			this.cbArea.ValueMember = "idObl";
			this.cbArea.DisplayMember = "nameObl";
			
			
			this.cbRegion.DataSource = ds.Tables["TbRaion"];
			this.cbRegion.ValueMember = "idRaion";
			this.cbRegion.DisplayMember = "nameRaion";
			
			
			this.cbCity.DataSource = ds.Tables["TbTown"];
			this.cbCity.ValueMember = "idTown";
			this.cbCity.DisplayMember = "nameTown";

			this.cbEnterprise.DataSource = ds.Tables["TbPredpr"];
			this.cbEnterprise.ValueMember = "IdPredpr";
			this.cbEnterprise.DisplayMember = "namePredprShort";
		}

		/// <summary>
		/// Leaving a location combo passes its level to chooseLocaton: 0 for country, 1 for area, 2
		/// for region and 3 for city.
		/// </summary>
		private void cbCountry_Leave(object sender, System.EventArgs e)
		{
			chooseLocaton.ProcessLocations(0);
		}

		private void cbArea_Leave(object sender, System.EventArgs e)
		{
			chooseLocaton.ProcessLocations(1);
		}

		private void cbRegion_Leave(object sender, System.EventArgs e)
		{
			chooseLocaton.ProcessLocations(2);
		}

		private void cbCity_Leave(object sender, System.EventArgs e)
		{
			chooseLocaton.ProcessLocations(3);
		}
		
		/// <summary>
		/// Each field holds how many rows the last filter left at that level. The next level checks
		/// it and falls back to the -1 filter when it is zero.
		/// </summary>
		int recordFilterCountry = 0;
		int recordFilterArea = 0;
		int recordFilterRaion = 0;
		int recordFilterTown = 0;
		private selLocation chooseLocaton = null;

		public void cbCountry_Leave1()
		{
			// An empty selection becomes "-1", so no areas are shown. For example, country 7 gives
			// the filter "idCountry = 7".
			string filterArea = Convert.ToString(cbCountry.SelectedValue);
			if (filterArea.Length == 0)
				filterArea = "-1";
			DataView dv = ds.Tables["TbObl"].DefaultView;
			dv.RowFilter = "idCountry = " + filterArea;
			// Mono's ComboBox drops its selection when the view it is bound to is filtered again;
			// select the row its CurrencyManager stands on, as .NET does.
			cbArea.SelectedIndex = BindingContext[dv.Table].Position;
			recordFilterCountry = dv.Count;
		}
		public void cbArea_Leave1()
		{
			DataView dv = ds.Tables["TbRaion"].DefaultView;
			// If the previous level matched no rows, or no area is chosen, the filter uses -1, so
			// this level shows no rows at all rather than every row.
			if(recordFilterCountry>0 && cbArea.SelectedValue != null)
				dv.RowFilter = "idObl = " + Convert.ToString(cbArea.SelectedValue);
			else
				dv.RowFilter = "idObl = -1";
			cbRegion.SelectedIndex = BindingContext[dv.Table].Position;
			recordFilterArea = dv.Count;
		}
		public void cbRegion_Leave1()
		{
			// Follows the same rule as cbArea_Leave1, one level down: towns are filtered by the
			// selected region, or set to -1 when the region level is empty.
			string filter = Convert.ToString(cbRegion.SelectedValue);
			DataView dv = ds.Tables["TbTown"].DefaultView;
			
			if(recordFilterArea>0 && cbRegion.SelectedValue != null)
				dv.RowFilter = "idRaion = " + Convert.ToString(cbRegion.SelectedValue);
			else
				dv.RowFilter = "idRaion = -1";
			cbCity.SelectedIndex = BindingContext[dv.Table].Position;
			recordFilterRaion = dv.Count;
		}
		public void cbCity_Leave1()
		{
			// Filters enterprises by town in the same way. Its count is stored in
			// recordFilterTown, and it is the last step of the cascade.
			string filter = Convert.ToString(cbCity.SelectedValue);
			DataView dv = ds.Tables["TbPredpr"].DefaultView;
			
			if(recordFilterRaion>0 && cbCity.SelectedValue != null)
			{
				dv.RowFilter = "idTown = " + Convert.ToString(cbCity.SelectedValue);
			}
			else
			{
				dv.RowFilter = "idTown = -1";
			}
			cbEnterprise.SelectedIndex = BindingContext[dv.Table].Position;
			recordFilterTown = dv.Count;
		}
		
		/// <summary>
		/// Builds a table style for dgEnterprise from the columns of its DataTable. It adds only
		/// the column at index 2, read-only and 304 pixels wide, and returns the sum of the added
		/// widths. The Graphics object is disposed even if building the style fails.
		/// </summary>
		private int setGridWidth()
		{
			int width = 0;
			
			Graphics g = dgEnterprise.CreateGraphics();
			
			System.Windows.Forms.DataGridTableStyle enterpriseTableStyle = new System.Windows.Forms.DataGridTableStyle();
			try
			{
				System.Data.DataTable dt = (System.Data.DataTable)dgEnterprise.DataSource;
				dgEnterprise.TableStyles.Clear();
				enterpriseTableStyle.MappingName = dt.TableName;
      
				// Create grid column styles for each column in the DataTable
				System.Windows.Forms.DataGridTextBoxColumn colStyle = null;
				int headerWidth = 0;
				for (int i = 0; i < dt.Columns.Count; i++)
				{
					System.Data.DataColumn col = dt.Columns[i];
					colStyle = new System.Windows.Forms.DataGridTextBoxColumn();
					colStyle.TextBox.Enabled = true;
					colStyle.HeaderText = col.ColumnName;
					colStyle.MappingName = col.ColumnName;
					
					headerWidth = (int)g.MeasureString(colStyle.HeaderText, dgEnterprise.Font).Width;

					int comboWidth= 300;
					colStyle.Width = comboWidth + 4;
					if(i == 2)
					{
						colStyle.ReadOnly = true;
						enterpriseTableStyle.GridColumnStyles.Add(colStyle);
						width += colStyle.Width;
					}
				}
				
				dgEnterprise.TableStyles.Add(enterpriseTableStyle);
				
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				g.Dispose();
			}
			return width;
		
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void tbRate1_Leave(object sender, System.EventArgs e)
		{
			GeneralLibrary.TypeConversions.changeDecimalSeparator((TextBox)sender);
		}

		private void tbRate2_Leave(object sender, System.EventArgs e)
		{
			GeneralLibrary.TypeConversions.changeDecimalSeparator((TextBox)sender);
		}
		public delegate void selectLocation();
		public selectLocation[] locationsSequence;
		public selectLocation locationCountry;
		public selectLocation locationArea;
		public selectLocation locationRegion;
		public selectLocation locationTown;
		/// <summary>
		/// Holds the shared settings instance returned by getSettings.GetInstance(). It is read
		/// when the form opens and written only in btnOK_Click.
		/// </summary>
		private getSettings globalSettings;
	}
}
