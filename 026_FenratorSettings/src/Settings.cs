/*
 * Shows a settings dialog. It loads stored choices from the shared _Common values and from a
 * Calculation.xml file, lets the user change them, and writes them back when OK is pressed. The
 * constructor picks which tab pages appear from a SettingsTabs flag set. For each included page it
 * runs the Fill methods, which query the database through the given connection and preselect the
 * stored value. Manual mode swaps the enterprise list for a free-text name and locks the valuation
 * method. btnOK_Click copies every selection back into _Common, and the two group buttons open
 * SelectGroups dialogs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

using IXTEREN.WareHouse.Common;

namespace Fenrator.Settings
{
	/// <summary>
	/// Åäèíèöû ñîâìåñòèìîñòè
	/// <ul>
	/// <li>1 - ÊÎÌÁÈÍÀÒ, êîòîðîìó äîñòóïíû âñå çàêëàäêè</li>
	/// <li>2 - ÖÅÕ, êîòîðîìó äîñòóïíû çàêëàäêè ïðîèçâîäñòâî è òåõíîëîãè÷åñêèé ðåæèì</li>
	/// <li>4 - ÃÎÒÎÂÊÀ, êîòîðîìó äîñòóïíû çàêëàäêè òåõíîëîãè÷åñêèé ðåæèì è êàëüêóëÿöèÿ</li>
	/// <li>8 - ÑÅÔ, êîòîðîìó äîñòóïíà çàêëàäêà ïðîèçâîäñòâî</li>
	/// </ul>
	/// </summary>
	[Flags()]
	public enum SettingsTabs
	{
		Production = 1, 
		Technolog = 2, 
		Calculation = 4, 
		Master = 8, 
		Common = 16, 
		/// <summary>
		/// All is 1+2+4+8+16 = 31, so it includes every flag, Common too. Each member is a distinct
		/// power of two, so members can be combined with | and tested with &amp;.
		/// </summary>
		All = 31
	}

	/// <summary>
	/// Its fields are mostly designer-created controls, plus the connection and the XML file handle
	/// that the Fill methods and btnOK_Click use.
	/// </summary>
	public class Settings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
        private TabControl tcSettings;
        private Label label2;
        private ComboBox cbEdRasch;
        private Label label4;
        private ComboBox cbPredpr;
        private ComboBox cbStock;
        private Label label5;
        private Label label6;
        private TabPage tbProduction;
        private TabPage tbTechnolog;
        private TabPage tbCalculation;
        private TabPage tbMaster;
        private Label label1;
        private ComboBox cbEnterprise;
        private Label label8;
        private ComboBox cbCalcEd;
        private Label label9;
        private Button BtnSelectProduce;
        private Button btnSelectSyrie;
        private Label label10;
        private ComboBox cbMetodOcenki;
        private ComboBox cbStockProduction;
        private NumericUpDown dbBaseJirn;
        private NumericUpDown dbBaseVlajn;
        private ComboBox cbEdIz;
        /// <summary>
        /// Set by the constructor and used by every query and by SelectGroups. Dispose does not
        /// dispose it, so it stays with the caller.
        /// </summary>
        private SqlConnection Connection;
        private TextBox textBoxNamePredpr;
        private Label label7;
        public Panel panelNPAuto;

        private Panel panelNPManual;
        private Label label3;
        private Panel panel1;

        // Ôàéë íàñòðîåê
        private XMLini AppSettings;




		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Builds only the controls. No data is loaded and AppSettings stays null, so the
		/// three-argument constructor is the one that fills the form.
		/// </summary>
		public Settings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
        public Settings(SqlConnection conn,          // ñîåäèíåíèå ñ áàçîé äàííûõ
                  bool ManualMode,                   // Ðó÷íîé ðåæèì äëÿ H ( 27 ãðóïïû ïðåäïðèÿòèÿ)
                  SettingsTabs tabs)                 // Êàêèå âêëàäêè âûâîäèòü 
            :this()
		{
			Connection = conn;

            // Manual mode shows the text box for the enterprise name instead of the cbPredpr list,
            // disables the raw-material stock combo and fixes the valuation method.
            if (ManualMode)
            {
                panelNPManual.Visible = true;
                panelNPAuto.Visible = false;
                cbStock.Enabled = false;
                // _Common.MetodOcenki is set before the tabs are built because FillcbMetodOcenki
                // runs later and selects the item whose value matches it, so 4 ends up selected
                // once the list is loaded.
                _Common.MetodOcenki = 4;
                cbMetodOcenki.SelectedValue = 4;
                cbMetodOcenki.Enabled = false;
            }
            else
            {
                panelNPManual.Visible = false;
                panelNPAuto.Visible = true;
                cbStock.Enabled = true;
            }


            // Opened here because the Production page reads NamePredpr from it and btnOK_Click
            // writes it back.
            AppSettings = new XMLini("Calculation.xml");



            // The designer added all four pages. Clearing them and re-adding only the requested
            // ones in a fixed order hides the rest, and controls on hidden pages are never filled.
            tcSettings.TabPages.Clear();

            // A page is shown when its bit is set. For example, tabs = Production | Calculation
            // (5) shows the first and third pages and skips Technolog, because 5 & 2 = 0.
            if ((tabs & SettingsTabs.Production) > 0)
            {
                tcSettings.TabPages.Add(tbProduction);
                FillcbEnterprise();
                FillcbMetodOcenki();
                FillcbPredpr();
                textBoxNamePredpr.Text = AppSettings.ReadString("Settings", "NamePredpr", "");
                FillcbStock();
                FillcbStockProduction();
            }

            if ((tabs & SettingsTabs.Technolog) > 0)
            {
                tcSettings.TabPages.Add(tbTechnolog);
                FillcbEdRasch();
                // The stored base values go into the NumericUpDown controls as text; the controls
                // show two decimal places.
                dbBaseVlajn.Text = _Common.BaseVlajn.ToString();
                dbBaseJirn.Text = _Common.BaseJirn.ToString();
            }

            if ((tabs & SettingsTabs.Calculation) > 0)
            {
                tcSettings.TabPages.Add(tbCalculation);
                FillcbCalcEd();
                FillcbEdIz();
            }

            // The Master page is only added and has no Fill step. Common has no branch in this
            // constructor.
            if ((tabs & SettingsTabs.Master) > 0)
                tcSettings.TabPages.Add(tbMaster);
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
            this.tcSettings = new System.Windows.Forms.TabControl();
            this.tbProduction = new System.Windows.Forms.TabPage();
            this.panelNPAuto = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.cbPredpr = new System.Windows.Forms.ComboBox();
            this.cbStockProduction = new System.Windows.Forms.ComboBox();
            this.cbMetodOcenki = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSelectSyrie = new System.Windows.Forms.Button();
            this.BtnSelectProduce = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.cbEnterprise = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbStock = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelNPManual = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxNamePredpr = new System.Windows.Forms.TextBox();
            this.tbTechnolog = new System.Windows.Forms.TabPage();
            this.dbBaseVlajn = new System.Windows.Forms.NumericUpDown();
            this.dbBaseJirn = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cbEdRasch = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCalculation = new System.Windows.Forms.TabPage();
            this.cbEdIz = new System.Windows.Forms.ComboBox();
            this.cbCalcEd = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbMaster = new System.Windows.Forms.TabPage();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tcSettings.SuspendLayout();
            this.tbProduction.SuspendLayout();
            this.panelNPAuto.SuspendLayout();
            this.panelNPManual.SuspendLayout();
            this.tbTechnolog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dbBaseVlajn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbBaseJirn)).BeginInit();
            this.tbCalculation.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.tbProduction);
            this.tcSettings.Controls.Add(this.tbTechnolog);
            this.tcSettings.Controls.Add(this.tbCalculation);
            this.tcSettings.Controls.Add(this.tbMaster);
            this.tcSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tcSettings.Location = new System.Drawing.Point(0, 0);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.Size = new System.Drawing.Size(426, 272);
            this.tcSettings.TabIndex = 0;
            // 
            // tbProduction
            // 
            this.tbProduction.Controls.Add(this.panel1);
            this.tbProduction.Controls.Add(this.panelNPAuto);
            this.tbProduction.Controls.Add(this.panelNPManual);
            this.tbProduction.Location = new System.Drawing.Point(4, 22);
            this.tbProduction.Name = "tbProduction";
            this.tbProduction.Size = new System.Drawing.Size(418, 246);
            this.tbProduction.TabIndex = 0;
            this.tbProduction.Text = "Основные";
            // 
            // panelNPAuto
            // 
            this.panelNPAuto.Controls.Add(this.label7);
            this.panelNPAuto.Controls.Add(this.cbPredpr);
            this.panelNPAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNPAuto.Location = new System.Drawing.Point(0, 32);
            this.panelNPAuto.Name = "panelNPAuto";
            this.panelNPAuto.Size = new System.Drawing.Size(418, 32);
            this.panelNPAuto.TabIndex = 25;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 16);
            this.label7.TabIndex = 12;
            this.label7.Text = "Предприятие";
            // 
            // cbPredpr
            // 
            this.cbPredpr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPredpr.Location = new System.Drawing.Point(128, 6);
            this.cbPredpr.Name = "cbPredpr";
            this.cbPredpr.Size = new System.Drawing.Size(280, 21);
            this.cbPredpr.TabIndex = 10;
            // 
            // cbStockProduction
            // 
            this.cbStockProduction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStockProduction.Location = new System.Drawing.Point(128, 56);
            this.cbStockProduction.Name = "cbStockProduction";
            this.cbStockProduction.Size = new System.Drawing.Size(280, 21);
            this.cbStockProduction.TabIndex = 23;
            // 
            // cbMetodOcenki
            // 
            this.cbMetodOcenki.Location = new System.Drawing.Point(152, 144);
            this.cbMetodOcenki.Name = "cbMetodOcenki";
            this.cbMetodOcenki.Size = new System.Drawing.Size(256, 21);
            this.cbMetodOcenki.TabIndex = 22;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(16, 144);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 16);
            this.label10.TabIndex = 21;
            this.label10.Text = "Метод оценки запасов";
            // 
            // btnSelectSyrie
            // 
            this.btnSelectSyrie.Location = new System.Drawing.Point(208, 88);
            this.btnSelectSyrie.Name = "btnSelectSyrie";
            this.btnSelectSyrie.Size = new System.Drawing.Size(200, 40);
            this.btnSelectSyrie.TabIndex = 17;
            this.btnSelectSyrie.Text = "Выбор групп для сырья и материалов";
            this.btnSelectSyrie.Click += new System.EventHandler(this.btnSelectSyrie_Click);
            // 
            // BtnSelectProduce
            // 
            this.BtnSelectProduce.Location = new System.Drawing.Point(8, 88);
            this.BtnSelectProduce.Name = "BtnSelectProduce";
            this.BtnSelectProduce.Size = new System.Drawing.Size(200, 40);
            this.BtnSelectProduce.TabIndex = 16;
            this.BtnSelectProduce.Text = "Выбор групп для готовой продукции";
            this.BtnSelectProduce.Click += new System.EventHandler(this.btnSelectProduce_Click);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(16, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 16);
            this.label9.TabIndex = 14;
            this.label9.Text = "Склад ГП";
            // 
            // cbEnterprise
            // 
            this.cbEnterprise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEnterprise.Location = new System.Drawing.Point(128, 8);
            this.cbEnterprise.Name = "cbEnterprise";
            this.cbEnterprise.Size = new System.Drawing.Size(280, 21);
            this.cbEnterprise.TabIndex = 13;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 16);
            this.label1.TabIndex = 12;
            this.label1.Text = "Тип производства";
            // 
            // cbStock
            // 
            this.cbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStock.Location = new System.Drawing.Point(128, 32);
            this.cbStock.Name = "cbStock";
            this.cbStock.Size = new System.Drawing.Size(280, 21);
            this.cbStock.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(16, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Склад сырья";
            // 
            // panelNPManual
            // 
            this.panelNPManual.Controls.Add(this.label3);
            this.panelNPManual.Controls.Add(this.textBoxNamePredpr);
            this.panelNPManual.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNPManual.Location = new System.Drawing.Point(0, 0);
            this.panelNPManual.Name = "panelNPManual";
            this.panelNPManual.Size = new System.Drawing.Size(418, 32);
            this.panelNPManual.TabIndex = 26;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "Предприятие";
            // 
            // textBoxNamePredpr
            // 
            this.textBoxNamePredpr.Location = new System.Drawing.Point(128, 7);
            this.textBoxNamePredpr.Name = "textBoxNamePredpr";
            this.textBoxNamePredpr.Size = new System.Drawing.Size(280, 20);
            this.textBoxNamePredpr.TabIndex = 13;
            this.textBoxNamePredpr.Text = "";
            // 
            // tbTechnolog
            // 
            this.tbTechnolog.Controls.Add(this.dbBaseVlajn);
            this.tbTechnolog.Controls.Add(this.dbBaseJirn);
            this.tbTechnolog.Controls.Add(this.label6);
            this.tbTechnolog.Controls.Add(this.label5);
            this.tbTechnolog.Controls.Add(this.cbEdRasch);
            this.tbTechnolog.Controls.Add(this.label2);
            this.tbTechnolog.Location = new System.Drawing.Point(4, 22);
            this.tbTechnolog.Name = "tbTechnolog";
            this.tbTechnolog.Size = new System.Drawing.Size(418, 238);
            this.tbTechnolog.TabIndex = 1;
            this.tbTechnolog.Text = "Расчеты";
            // 
            // dbBaseVlajn
            // 
            this.dbBaseVlajn.DecimalPlaces = 2;
            this.dbBaseVlajn.Location = new System.Drawing.Point(136, 56);
            this.dbBaseVlajn.Name = "dbBaseVlajn";
            this.dbBaseVlajn.Size = new System.Drawing.Size(96, 20);
            this.dbBaseVlajn.TabIndex = 15;
            this.dbBaseVlajn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dbBaseJirn
            // 
            this.dbBaseJirn.DecimalPlaces = 2;
            this.dbBaseJirn.Location = new System.Drawing.Point(136, 32);
            this.dbBaseJirn.Name = "dbBaseJirn";
            this.dbBaseJirn.Size = new System.Drawing.Size(96, 20);
            this.dbBaseJirn.TabIndex = 14;
            this.dbBaseJirn.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 58);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 16);
            this.label6.TabIndex = 13;
            this.label6.Text = "Базисная влажность";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Базисная жирность";
            // 
            // cbEdRasch
            // 
            this.cbEdRasch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEdRasch.Location = new System.Drawing.Point(136, 8);
            this.cbEdRasch.Name = "cbEdRasch";
            this.cbEdRasch.Size = new System.Drawing.Size(248, 21);
            this.cbEdRasch.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Единица расчета";
            // 
            // tbCalculation
            // 
            this.tbCalculation.Controls.Add(this.cbEdIz);
            this.tbCalculation.Controls.Add(this.cbCalcEd);
            this.tbCalculation.Controls.Add(this.label8);
            this.tbCalculation.Location = new System.Drawing.Point(4, 22);
            this.tbCalculation.Name = "tbCalculation";
            this.tbCalculation.Size = new System.Drawing.Size(418, 238);
            this.tbCalculation.TabIndex = 2;
            this.tbCalculation.Text = "Калькуляция";
            // 
            // cbEdIz
            // 
            this.cbEdIz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEdIz.Location = new System.Drawing.Point(304, 14);
            this.cbEdIz.Name = "cbEdIz";
            this.cbEdIz.Size = new System.Drawing.Size(80, 21);
            this.cbEdIz.TabIndex = 21;
            // 
            // cbCalcEd
            // 
            this.cbCalcEd.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCalcEd.Location = new System.Drawing.Point(144, 14);
            this.cbCalcEd.Name = "cbCalcEd";
            this.cbCalcEd.Size = new System.Drawing.Size(152, 21);
            this.cbCalcEd.TabIndex = 20;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(136, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "Единица калькуляции";
            // 
            // tbMaster
            // 
            this.tbMaster.Location = new System.Drawing.Point(4, 22);
            this.tbMaster.Name = "tbMaster";
            this.tbMaster.Size = new System.Drawing.Size(418, 238);
            this.tbMaster.TabIndex = 3;
            this.tbMaster.Text = "АРМ \"Мастера\"";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(344, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Отмена";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(264, 296);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "ОК";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbStockProduction);
            this.panel1.Controls.Add(this.cbMetodOcenki);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.btnSelectSyrie);
            this.panel1.Controls.Add(this.BtnSelectProduce);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.cbEnterprise);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbStock);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 64);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(418, 176);
            this.panel1.TabIndex = 27;
            // 
            // Settings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(426, 327);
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
            this.tcSettings.ResumeLayout(false);
            this.tbProduction.ResumeLayout(false);
            this.panelNPAuto.ResumeLayout(false);
            this.panelNPManual.ResumeLayout(false);
            this.tbTechnolog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dbBaseVlajn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbBaseJirn)).EndInit();
            this.tbCalculation.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Lists the production types and selects the stored IdEnterprise, falling back to the
        /// first item when it is not found. Any exception from the selection, such as setting index
        /// 0 on an empty list, is swallowed.
        /// </summary>
        private void FillcbEnterprise()
		{
			
			_support.SqlFillCLBox(Connection, "SELECT * FROM tbEnterprise ORDER BY NameEnterprise", cbEnterprise, false);
			try 
			{
				int i;
				i = _support.CBGetIndexOfValue(cbEnterprise, _Common.IdEnterprise);
				if (i == -1) cbEnterprise.SelectedIndex = 0;
				else cbEnterprise.SelectedIndex = i;
			}
			catch 
			{}
		}

        /// <summary>
        /// Same pattern for the calculation unit, matched against _Common.IdEdRasch. Errors during
        /// selection are swallowed.
        /// </summary>
        private void FillcbEdRasch()
		{
			_support.SqlFillCLBox(Connection, "SELECT IdEdRasch, NameEdRasch FROM tbEdRasch", cbEdRasch, true);
			try 
			{
				int i;
				i = _support.CBGetIndexOfValue(cbEdRasch, _Common.IdEdRasch);
				if (i == -1) cbEdRasch.SelectedIndex = 0;
				else cbEdRasch.SelectedIndex = i;
			}
			catch 
			{}
		}

        /// <summary>
        /// Same pattern for units of measure from MainDataBase, sorted by name and matched against
        /// _Common.EdIzId.
        /// </summary>
        private void FillcbEdIz()
        {
            _support.SqlFillCLBox(Connection, "SELECT EdIzId, EdIz FROM MainDataBase.dbo.SprEdIz ORDER BY EdIz", cbEdIz, true);
            try
            {
                int i;
                i = _support.CBGetIndexOfValue(cbEdIz, _Common.EdIzId);
                if (i == -1) cbEdIz.SelectedIndex = 0;
                else cbEdIz.SelectedIndex = i;
            }
            catch
            {}
        }

        /// <summary>
        /// Lists only enterprises whose IdGrPredpr is 27 and selects the stored IdPredpr, or the
        /// first one when it is not found.
        /// </summary>
        private void FillcbPredpr()
        {
            string s;
            s = @"SELECT IdPredpr, NamePredprShort FROM MainDatabase.dbo.tbPredpr WHERE IdGrPredpr = 27 ORDER BY NamePredpr";
            _support.SqlFillCLBox(Connection, s, cbPredpr, true);
            try
            {
                int i;
                i = _support.CBGetIndexOfValue(cbPredpr, _Common.IdPredpr);
                if (i == -1) cbPredpr.SelectedIndex = 0;
                else cbPredpr.SelectedIndex = i;
            }
            catch (SqlException xe)
            {
                _MessageBox.MessageError(xe.Message);
            }
        }

        private void FillcbStock()
		{
			
			// Joins enterprises to their groups and keeps only those whose group name equals the
			// literal exactly, so a group with any other name contributes no rows.
			_support.SqlFillCLBox(Connection, 
                @"SELECT MainDatabase.dbo.tbPredpr.IdPredpr, 
                    MainDatabase.dbo.tbPredpr.NamePredprShort,
                    MainDatabase.dbo.tbGrPredpr.IdGrPredpr, 
                    MainDatabase.dbo.tbGrPredpr.NameGrPredpr
                    FROM MainDatabase.dbo.tbPredpr, MainDatabase.dbo.tbGrPredpr
                    WHERE (MainDatabase.dbo.tbPredpr.IdGrPredpr = MainDatabase.dbo.tbGrPredpr.IdGrPredpr) AND
                          (MainDatabase.dbo.tbGrPredpr.NameGrPredpr = 'Склад сырья')", cbStock, true);

			try 
			{
				int i;
				i = _support.CBGetIndexOfValue(cbStock, _Common.IdStock);
				// The Items.Count check leaves nothing selected on an empty result instead of
				// setting an index that does not exist. btnOK_Click then sees a null SelectedItem
				// and keeps the old IdStock.
				if (i == -1) { if (cbStock.Items.Count > 0) cbStock.SelectedIndex = 0; }
				else cbStock.SelectedIndex = i;
			}
			catch (SqlException xe)
			{
				_MessageBox.MessageError(xe.Message);
			}
		}

        /// <summary>
        /// Same query as FillcbStock but filtered on a different group name, for the finished-goods
        /// stock matched against IdStockProduction.
        /// </summary>
        private void FillcbStockProduction()
        {
            _support.SqlFillCLBox(Connection,
                @"SELECT MainDatabase.dbo.tbPredpr.IdPredpr, 
                        MainDatabase.dbo.tbPredpr.NamePredprShort,
                        MainDatabase.dbo.tbGrPredpr.IdGrPredpr, 
                        MainDatabase.dbo.tbGrPredpr.NameGrPredpr
                    FROM MainDatabase.dbo.tbPredpr, MainDatabase.dbo.tbGrPredpr
                    WHERE (MainDatabase.dbo.tbPredpr.IdGrPredpr = MainDatabase.dbo.tbGrPredpr.IdGrPredpr) AND
                          (MainDatabase.dbo.tbGrPredpr.NameGrPredpr = 'Склад')", cbStockProduction, true);

            try
            {
                int i;
                i = _support.CBGetIndexOfValue(cbStockProduction, _Common.IdStockProduction);
                if (i == -1) { if (cbStockProduction.Items.Count > 0) cbStockProduction.SelectedIndex = 0; }
                else cbStockProduction.SelectedIndex = i;
            }
            catch (SqlException xe)
            {
                _MessageBox.MessageError(xe.Message);
            }
        }

        /// <summary>
        /// Loads calculation units and selects the stored CalcEd. btnOK_Click later also turns the
        /// chosen item's display text into ValueCalcEd.
        /// </summary>
        private void FillcbCalcEd()
		{
			_support.SqlFillCLBox(Connection, "SELECT IdCalcEd, ValueCalcEd FROM tbCalcEd", cbCalcEd, true);
			try 
			{
				int i;
				i = _support.CBGetIndexOfValue(cbCalcEd, _Common.CalcEd);
				if (i == -1) cbCalcEd.SelectedIndex = 0;
				else cbCalcEd.SelectedIndex = i;
			}
			catch (SqlException xe)
			{
				_MessageBox.MessageError(xe.Message);
			}
		}

        /// <summary>
        /// Loads valuation methods and selects the one equal to _Common.MetodOcenki, which manual
        /// mode has already set to 4.
        /// </summary>
        private void FillcbMetodOcenki()
        {
            _support.SqlFillCLBox(Connection, 
                @"SELECT IdMetodOcenki, NameMetodOcenki FROM dbo.tbMetodOcenki ", cbMetodOcenki, true);
            try
            {
                int i;
                i = _support.CBGetIndexOfValue(cbMetodOcenki, _Common.MetodOcenki);
                if (i == -1) cbMetodOcenki.SelectedIndex = 0;
                else cbMetodOcenki.SelectedIndex = i;
            }
            catch (SqlException xe)
            {
                _MessageBox.MessageError(xe.Message);
            }
        }

        /// <summary>
        /// Opens SelectGroups for the production type selected in cbEnterprise, passing
        /// Produce.xml. With no selected item, the Value access on the null cast throws
        /// NullReferenceException.
        /// </summary>
        private void btnSelectProduce_Click(object sender, System.EventArgs e)
        {
            // Âûáîð ãðóïï äëÿ Ãîòîâà ïðîäóêöèÿ
            new SelectGroups(Connection, ((_data)cbEnterprise.SelectedItem).Value, "Produce.xml").ShowDialog();
        }

        /// <summary>
        /// Same as btnSelectProduce_Click but passes Syrie.xml instead of Produce.xml.
        /// </summary>
        private void btnSelectSyrie_Click(object sender, System.EventArgs e)
        {
            // Âûáîð ãðóïï äëÿ Ñûðüå è ìàòåðèàëû
            new SelectGroups(Connection, ((_data)cbEnterprise.SelectedItem).Value, "Syrie.xml").ShowDialog();
        }

        private void extButton1_Click(object sender, System.EventArgs e)
        {
            // Âûáîð ãðóïï äëÿ Ãîòîâà ïðîäóêöèÿ
            new SelectGroups(Connection, ((_data)cbEnterprise.SelectedItem).Value, "Produce.xml").ShowDialog();
        }

        private void extButton2_Click(object sender, System.EventArgs e)
        {
            // Âûáîð ãðóïï äëÿ Ñûðüå è ìàòåðèàëû
            new SelectGroups(Connection, ((_data)cbEnterprise.SelectedItem).Value, "Syrie.xml").ShowDialog();
        }

        /// <summary>
        /// Saves the manual enterprise name, then copies each selection into _Common and closes the
        /// form. A combo with no selected item leaves its _Common value unchanged.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The name is written only when the Production page was shown, since only then was the
            // text box loaded from the file. Commit stores the change.
            if (tcSettings.TabPages.Contains(tbProduction))
            {
                AppSettings.WriteString("Settings", "NamePredpr", textBoxNamePredpr.Text.Trim());
                AppSettings.Commit();
            }

            // The type goes first: the values below are kept in the section of the current type.
            if (cbEnterprise.SelectedItem != null)
                _Common.IdEnterprise = ((_data)cbEnterprise.SelectedItem).Value;
            // These two are read whichever pages are shown.
            _Common.BaseJirn = Convert.ToDouble(dbBaseJirn.Text);
            _Common.BaseVlajn = Convert.ToDouble(dbBaseVlajn.Text);
            // With no enterprise selected, the cast or the conversion throws, and the catch turns
            // that into IdPredpr = 0.
            try
            {
                _Common.IdPredpr = Convert.ToInt32(((_data)cbPredpr.SelectedItem).Value);
            }
            catch
            {
                _Common.IdPredpr = 0;
            }

            if (cbStock.SelectedItem != null)
                _Common.IdStock = ((_data)cbStock.SelectedItem).Value;
            if (cbStockProduction.SelectedItem != null)
                _Common.IdStockProduction = ((_data)cbStockProduction.SelectedItem).Value;
            if (cbEdRasch.SelectedItem != null)
                _Common.IdEdRasch = ((_data)cbEdRasch.SelectedItem).Value;
            if (cbMetodOcenki.SelectedItem != null)
                _Common.MetodOcenki = ((_data)cbMetodOcenki.SelectedItem).Value;
            if (cbCalcEd.SelectedItem != null)
            {
                _Common.CalcEd = ((_data)cbCalcEd.SelectedItem).Value;
                // The item whose name matches the literal gives 0. Any other name is parsed as a
                // number, so a name of 100 gives ValueCalcEd = 100, and a non-numeric name throws
                // FormatException.
                if (((_data)cbCalcEd.SelectedItem).Name == "Выбрать"
                    ) _Common.ValueCalcEd = 0;
                else _Common.ValueCalcEd = Convert.ToInt32(((_data)cbCalcEd.SelectedItem).Name);
            }

            if (cbEdIz.SelectedItem != null)
            {
                // Both the id and the display text are kept, so _Common.EdIz holds the unit name
                // shown in the combo.
                _Common.EdIzId = Convert.ToInt32(((_data)cbEdIz.SelectedItem).Value);
                _Common.EdIz = ((_data)cbEdIz.SelectedItem).Name;
            }

            // The button's DialogResult of OK becomes the form's result when it closes here.
            Close();
        }
    }
}
