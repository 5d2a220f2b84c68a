/*
 * Shows an inventory listing of goods remains for a stock and date, lets the user type a counted
 * quantity per row, and recomputes that row's difference and sums in the grid. On load the form
 * creates the dataset and fills the stock and MOL combo boxes. It then sets the date to today,
 * attaches the change handlers and fills the tbGoods table through an average-price calculation.
 * Changing the date refills the table. Nav bar items dispatch by their Tag string to print, save,
 * find or close. The find form calls back into the form to filter or search the grid by name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Crystal;
using WareHouse.DataSets;

using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;

using Fenrator.Common;
using WareHouse.CalcAvrPrice;
using WareHouse.Common;
using Pririrex.Util;


namespace Pririrex.Accounts
{
	/// <summary>
	/// Summary description for Inventory.
	/// </summary>
	public class Inventory : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList _imageList;
		private System.Windows.Forms.Label lbDate;
		private System.Windows.Forms.ComboBox cbStock;
		private System.Windows.Forms.Label lbStock;
		private System.Windows.Forms.Label lbMOL;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private System.Windows.Forms.Label lbDateInv;
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private DevExpress.XtraNavBar.NavBarGroup nbGrAccount;
		private DevExpress.XtraNavBar.NavBarItem ibExit;
		private DevExpress.XtraNavBar.NavBarItem ibPrint;
		private System.Windows.Forms.Panel pnlBar;
		private System.Windows.Forms.Panel pnlAll;
		private System.Windows.Forms.Panel pnlChoice;
		private System.Windows.Forms.Panel pnlItogString;
		private System.Windows.Forms.Panel pnlGrid;
		private System.Windows.Forms.ComboBox cbMOL;
		private System.Windows.Forms.Panel pnl;
		private Janus.Windows.GridEX.GridEX grid;
		private System.Windows.Forms.Label lbSyrie;
		private DevExpress.XtraNavBar.NavBarItem ibSave;
		private DevExpress.XtraNavBar.NavBarItem ibFind;
		private System.ComponentModel.IContainer components;

		CrystalDecisions.CrystalReports.Engine.ReportDocument rpt;
		private IXTEREN.WareHouse.Common.ReportForm frm;
		private System.Data.SqlClient.SqlConnection Connection;
        private string conStr;
		/// <summary>
		/// Holds the latest find form, whose text box and check box cbFind reads; it is set in Find
		/// before either callback can fire.
		/// </summary>
		private IXTEREN.WareHouse.Common.FindForm find;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand;
		private System.Data.SqlClient.SqlDataAdapter daInventory;
		
		/// <summary>
		/// Created in Inventory_Load; its tbGoods table is both the grid's data source and the
		/// report's data.
		/// </summary>
		private dsRemains dataRemains;
        private bool changeRow=false;
        private int loadRow=0;
        public Inventory(string conStr)
		{
			this.conStr = conStr;
			//
			// Required for Windows Form Designer support
			// 
			Connection = new System.Data.SqlClient.SqlConnection(this.conStr+"Maindatabase");
            InitializeComponent();
		}
    

   
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Inventory));
			Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
			this._imageList = new System.Windows.Forms.ImageList(this.components);
			this.pnlBar = new System.Windows.Forms.Panel();
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.nbGrAccount = new DevExpress.XtraNavBar.NavBarGroup();
			this.ibExit = new DevExpress.XtraNavBar.NavBarItem();
			this.ibPrint = new DevExpress.XtraNavBar.NavBarItem();
			this.ibFind = new DevExpress.XtraNavBar.NavBarItem();
			this.ibSave = new DevExpress.XtraNavBar.NavBarItem();
			this.lbDate = new System.Windows.Forms.Label();
			this.pnlAll = new System.Windows.Forms.Panel();
			this.pnlGrid = new System.Windows.Forms.Panel();
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.pnl = new System.Windows.Forms.Panel();
			this.lbSyrie = new System.Windows.Forms.Label();
			this.pnlItogString = new System.Windows.Forms.Panel();
			this.pnlChoice = new System.Windows.Forms.Panel();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.lbDateInv = new System.Windows.Forms.Label();
			this.lbMOL = new System.Windows.Forms.Label();
			this.cbMOL = new System.Windows.Forms.ComboBox();
			this.cbStock = new System.Windows.Forms.ComboBox();
			this.lbStock = new System.Windows.Forms.Label();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand = new System.Data.SqlClient.SqlCommand();
			this.daInventory = new System.Data.SqlClient.SqlDataAdapter();
			this.pnlBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.pnlAll.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.pnl.SuspendLayout();
			this.pnlChoice.SuspendLayout();
			this.SuspendLayout();
			// 
			// _imageList
			// 
			this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
			this._imageList.TransparentColor = System.Drawing.Color.Transparent;
			this._imageList.Images.SetKeyName(0, "");
			this._imageList.Images.SetKeyName(1, "");
			this._imageList.Images.SetKeyName(2, "");
			this._imageList.Images.SetKeyName(3, "");
			this._imageList.Images.SetKeyName(4, "");
			this._imageList.Images.SetKeyName(5, "");
			this._imageList.Images.SetKeyName(6, "");
			this._imageList.Images.SetKeyName(7, "");
			this._imageList.Images.SetKeyName(8, "");
			this._imageList.Images.SetKeyName(9, "");
			this._imageList.Images.SetKeyName(10, "");
			// 
			// pnlBar
			// 
			this.pnlBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlBar.Controls.Add(this.navBar);
			this.pnlBar.Controls.Add(this.lbDate);
			this.pnlBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlBar.Location = new System.Drawing.Point(0, 0);
			this.pnlBar.Name = "pnlBar";
			this.pnlBar.Size = new System.Drawing.Size(80, 341);
			this.pnlBar.TabIndex = 14;
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = this.nbGrAccount;
			this.navBar.AllowDrop = true;
			this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																					this.nbGrAccount});
			this.navBar.HideGroupCaptions = true;
			this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																				   this.ibExit,
																				   this.ibPrint,
																				   this.ibSave,
																				   this.ibFind});
			this.navBar.LargeImages = this._imageList;
			this.navBar.Location = new System.Drawing.Point(0, 0);
			this.navBar.Name = "navBar";
			this.navBar.SmallImages = this._imageList;
			this.navBar.Size = new System.Drawing.Size(76, 337);
			this.navBar.TabIndex = 3;
			this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XP1ViewInfoRegistrator();
			this.navBar.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBar_LinkClicked);
			// 
			// nbGrAccount
			// 
			this.nbGrAccount.Caption = "Отчеты";
			this.nbGrAccount.Expanded = true;
			this.nbGrAccount.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.nbGrAccount.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																								new DevExpress.XtraNavBar.NavBarItemLink(this.ibExit),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.ibPrint),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.ibFind),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.ibSave)});
			this.nbGrAccount.LargeImageIndex = 0;
			this.nbGrAccount.Name = "nbGrAccount";
			// 
			// ibExit
			// 
			this.ibExit.Caption = "Выход";
			this.ibExit.LargeImageIndex = 4;
			this.ibExit.Name = "ibExit";
			this.ibExit.SmallImageIndex = 4;
			this.ibExit.Tag = "exit";
			// 
			// ibPrint
			// 
			this.ibPrint.Caption = "Печать";
			this.ibPrint.LargeImageIndex = 0;
			this.ibPrint.Name = "ibPrint";
			this.ibPrint.SmallImageIndex = 0;
			this.ibPrint.Tag = "print";
			// 
			// ibFind
			// 
			this.ibFind.Caption = "Поиск";
			this.ibFind.LargeImageIndex = 10;
			this.ibFind.Name = "ibFind";
			this.ibFind.Tag = "find";
			// 
			// ibSave
			// 
			this.ibSave.Caption = "Сохранить";
			this.ibSave.Enabled = false;
			this.ibSave.LargeImageIndex = 6;
			this.ibSave.Name = "ibSave";
			this.ibSave.Tag = "save";
			// 
			// lbDate
			// 
			this.lbDate.Location = new System.Drawing.Point(280, 9);
			this.lbDate.Name = "lbDate";
			this.lbDate.Size = new System.Drawing.Size(91, 27);
			this.lbDate.TabIndex = 0;
			// 
			// pnlAll
			// 
			this.pnlAll.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlAll.Controls.Add(this.pnlGrid);
			this.pnlAll.Controls.Add(this.pnlItogString);
			this.pnlAll.Controls.Add(this.pnlChoice);
			this.pnlAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAll.Location = new System.Drawing.Point(80, 0);
			this.pnlAll.Name = "pnlAll";
			this.pnlAll.Size = new System.Drawing.Size(720, 341);
			this.pnlAll.TabIndex = 15;
			// 
			// pnlGrid
			// 
			this.pnlGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlGrid.Controls.Add(this.grid);
			this.pnlGrid.Controls.Add(this.pnl);
			this.pnlGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlGrid.Location = new System.Drawing.Point(0, 48);
			this.pnlGrid.Name = "pnlGrid";
			this.pnlGrid.Size = new System.Drawing.Size(716, 249);
			this.pnlGrid.TabIndex = 2;
			// 
			// grid
			// 
			this.grid.AllowColumnDrag = false;
			gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
			this.grid.DesignTimeLayout = gridEXLayout1;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.FrozenColumns = 2;
			this.grid.GroupByBoxVisible = false;
			this.grid.Location = new System.Drawing.Point(0, 16);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(712, 229);
			this.grid.TabIndex = 10;
			this.grid.CellEdited += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grid_CellEdited);
			this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
			// 
			// pnl
			// 
			this.pnl.Controls.Add(this.lbSyrie);
			this.pnl.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnl.Location = new System.Drawing.Point(0, 0);
			this.pnl.Name = "pnl";
			this.pnl.Size = new System.Drawing.Size(712, 16);
			this.pnl.TabIndex = 0;
			// 
			// lbSyrie
			// 
			this.lbSyrie.Location = new System.Drawing.Point(8, 1);
			this.lbSyrie.Name = "lbSyrie";
			this.lbSyrie.Size = new System.Drawing.Size(100, 12);
			this.lbSyrie.TabIndex = 52;
			this.lbSyrie.Text = "Сырье";
			// 
			// pnlItogString
			// 
			this.pnlItogString.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlItogString.Location = new System.Drawing.Point(0, 297);
			this.pnlItogString.Name = "pnlItogString";
			this.pnlItogString.Size = new System.Drawing.Size(716, 40);
			this.pnlItogString.TabIndex = 1;
			// 
			// pnlChoice
			// 
			this.pnlChoice.Controls.Add(this.dtpDate);
			this.pnlChoice.Controls.Add(this.lbDateInv);
			this.pnlChoice.Controls.Add(this.lbMOL);
			this.pnlChoice.Controls.Add(this.cbMOL);
			this.pnlChoice.Controls.Add(this.cbStock);
			this.pnlChoice.Controls.Add(this.lbStock);
			this.pnlChoice.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlChoice.Location = new System.Drawing.Point(0, 0);
			this.pnlChoice.Name = "pnlChoice";
			this.pnlChoice.Size = new System.Drawing.Size(716, 48);
			this.pnlChoice.TabIndex = 0;
			// 
			// dtpDate
			// 
			this.dtpDate.Location = new System.Drawing.Point(364, 17);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(152, 20);
			this.dtpDate.TabIndex = 51;
			this.dtpDate.Value = new System.DateTime(2005, 6, 1, 0, 0, 0, 0);
			// 
			// lbDateInv
			// 
			this.lbDateInv.BackColor = System.Drawing.Color.Transparent;
			this.lbDateInv.Location = new System.Drawing.Point(363, 3);
			this.lbDateInv.Name = "lbDateInv";
			this.lbDateInv.Size = new System.Drawing.Size(121, 12);
			this.lbDateInv.TabIndex = 50;
			this.lbDateInv.Text = "Дата инвентаризации";
			// 
			// lbMOL
			// 
			this.lbMOL.BackColor = System.Drawing.Color.Transparent;
			this.lbMOL.Location = new System.Drawing.Point(200, 4);
			this.lbMOL.Name = "lbMOL";
			this.lbMOL.Size = new System.Drawing.Size(72, 11);
			this.lbMOL.TabIndex = 49;
			this.lbMOL.Text = "Список МОЛ";
			// 
			// cbMOL
			// 
			this.cbMOL.Location = new System.Drawing.Point(200, 17);
			this.cbMOL.Name = "cbMOL";
			this.cbMOL.Size = new System.Drawing.Size(155, 21);
			this.cbMOL.TabIndex = 48;
			// 
			// cbStock
			// 
			this.cbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStock.Enabled = false;
			this.cbStock.ItemHeight = 13;
			this.cbStock.Location = new System.Drawing.Point(7, 17);
			this.cbStock.Name = "cbStock";
			this.cbStock.Size = new System.Drawing.Size(184, 21);
			this.cbStock.TabIndex = 47;
			// 
			// lbStock
			// 
			this.lbStock.BackColor = System.Drawing.Color.Transparent;
			this.lbStock.Location = new System.Drawing.Point(7, 4);
			this.lbStock.Name = "lbStock";
			this.lbStock.Size = new System.Drawing.Size(72, 11);
			this.lbStock.TabIndex = 46;
			this.lbStock.Text = "Склад";
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT * FROM tempdb.dbo.syrInvOst";
			// 
			// sqlUpdateCommand
			// 
			this.sqlUpdateCommand.CommandText = @"UPDATE tempdb.dbo.syrInvOst SET OstatokF = @OstatokF, OstatokIt = Ostatok - @OstatokF, SumF = (Ostatok - @OstatokF) * CenO, SumIt = SumO - (Ostatok - @OstatokF) * CenO WHERE (PNT = @Original_PNT)";
			this.sqlUpdateCommand.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																								   new System.Data.SqlClient.SqlParameter("@OstatokF", System.Data.SqlDbType.Decimal, 9, "OstatokF"),
																								   new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null)});
			// 
			// daInventory
			// 
			this.daInventory.SelectCommand = this.sqlSelectCommand1;
			this.daInventory.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								  new System.Data.Common.DataTableMapping("Table", "Table", new System.Data.Common.DataColumnMapping[] {
																																													   new System.Data.Common.DataColumnMapping("pnt", "pnt"),
																																													   new System.Data.Common.DataColumnMapping("NameVidTov", "NameVidTov"),
																																													   new System.Data.Common.DataColumnMapping("Ostatok", "Ostatok"),
																																													   new System.Data.Common.DataColumnMapping("OstatokF", "OstatokF"),
																																													   new System.Data.Common.DataColumnMapping("OstatokIt", "OstatokIt"),
																																													   new System.Data.Common.DataColumnMapping("CenO", "CenO"),
																																													   new System.Data.Common.DataColumnMapping("CenRoz", "CenRoz"),
																																													   new System.Data.Common.DataColumnMapping("SumO", "SumO"),
																																													   new System.Data.Common.DataColumnMapping("SumF", "SumF"),
																																													   new System.Data.Common.DataColumnMapping("SumIt", "SumIt"),
																																													   new System.Data.Common.DataColumnMapping("Art", "Art"),
																																													   new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
																																													   new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
																																													   new System.Data.Common.DataColumnMapping("EdIz", "EdIz")})});
			this.daInventory.UpdateCommand = this.sqlUpdateCommand;
			// 
			// Inventory
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(800, 341);
			this.Controls.Add(this.pnlAll);
			this.Controls.Add(this.pnlBar);
			this.Name = "Inventory";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Инвентаризационная опись";
			this.Load += new System.EventHandler(this.Inventory_Load);
			this.pnlBar.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.pnlAll.ResumeLayout(false);
			this.pnlGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.pnl.ResumeLayout(false);
			this.pnlChoice.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		#region == Start== 








		private void Inventory_Load(object sender, System.EventArgs e)
		{
			
			dataRemains = new dsRemains();
			InventoryPrepare();
            // Runs after InventoryPrepare so that cbStock already has a selected item; if no stock
            // is selected, the cast yields null and reading Value throws.
            dsInventoryPrepare(((_data)cbStock.SelectedItem).Value, dtpDate.Value);
		}

		/// <summary>
		/// Order matters here: the stock list is filled first because the MOL list is keyed on the
		/// selected stock's value. The date is set before ValueChanged is subscribed, so that
		/// assignment does not trigger a reload ahead of the explicit one in Inventory_Load.
		/// </summary>
		private void InventoryPrepare()
		{
			/// Склад
			_Common.FillcbStock(cbStock); 

			/// ФИО
			FillcbMOL(Convert.ToInt32(((_data)cbStock.SelectedItem).Value));

			/// Дата
			dtpDate.Value = DateTime.Now.Date;

			dtpDate.ValueChanged +=new EventHandler(dtpDate_ValueChanged);
			cbStock.SelectedIndexChanged +=new EventHandler(cbStock_SelectedIndexChanged);
			cbMOL.SelectedIndexChanged +=new EventHandler(cbMOL_SelectedIndexChanged);
		}


		/// <summary>
		/// Reloads the goods table whenever the user picks another date.
		/// </summary>
		private void dtpDate_ValueChanged(object sender, EventArgs e)
		{
			 dsInventoryPrepare(((_data)cbStock.SelectedItem).Value, dtpDate.Value);
             changeRow = true;
        }

		private void cbMOL_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void cbStock_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The grid is unbound before tbGoods is cleared and refilled, then bound again. The
		/// calculator reads the date straight from dtpDate rather than from the parameters.
		/// </summary>
		private void dsInventoryPrepare(int _KodSkl, DateTime _ToDate)
		{
            loadRow = 0;
            changeRow = false;
			grid.DataSource = null;
			dataRemains.Tables["tbGoods"].Clear();
			CalcAvrPriseForReport calc = new CalcAvrPriseForReport( dtpDate.Value,0);
			calc.startCalc(dataRemains.Tables["tbGoods"]);
			grid.DataSource= dataRemains.Tables["tbGoods"];
  
            changeRow = true;
		}


		#endregion == DataPrepare ==

		#region == Support ==

		private void FillcbMOL (int _IdPredpr)
		{
			string connectionString = conStr + "MainDatabase";
			SqlConnection connection = new SqlConnection(connectionString); 

			string sqlString = string.Format("SELECT TabN, FIO FROM MainDataBase.dbo.tbMol WHERE IdPredpr = {0}", _IdPredpr);
			
			_support.SqlFillCLBox(connection, sqlString, cbMOL, false, false);
		}

		#endregion == Support ==

		#region == Buttons ==

		/// <summary>
		/// Tags are set on the items in InitializeComponent; a tag matching no case does nothing.
		/// </summary>
		private void navBar_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			switch ((string)e.Link.Item.Tag)
			{
				case "print":
					this.Print();
					break;
				case "save":
					this.Save();
					break;
				case "find":
					this.Find();
					break;
				case "exit":
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Opens the find form without blocking; each call creates a new form and replaces the find
		/// field, so the callbacks read from the newest one.
		/// </summary>
		private void Find()
		{
			find = new IXTEREN.WareHouse.Common.FindForm(new IXTEREN.WareHouse.Common.FindForm.Callback(cbFind), new IXTEREN.WareHouse.Common.FindForm.Callback(cbClose));
			find.Owner = this;
			find.Show();
			
		}

		/// <summary>
		/// Removes any name filter so every row is shown again.
		/// </summary>
		private void cbClose()
		{
			grid.RootTable.FilterCondition = null;
		}

		/// <summary>
		/// Builds a Contains condition on the NameSyrie column using the typed text. When the
		/// filter box is checked, non-matching rows are hidden; otherwise any filter is cleared and
		/// FindAll marks the matches.
		/// </summary>
		private void cbFind()
		{
			Janus.Windows.GridEX.GridEXFilterCondition con= new Janus.Windows.GridEX.GridEXFilterCondition(grid.RootTable.Columns["NameSyrie"], Janus.Windows.GridEX.ConditionOperator.Contains, find.tbName.Text);
			if(find.cbFilter.Checked)
				grid.RootTable.FilterCondition = con;
			else
			{
				grid.RootTable.FilterCondition = null;
				grid.FindAll(con);
			}
		}

		private void Print()
		{
			// The report reads the date from the first goods row, which exists only when the
			// goods table is not empty.
			if (dataRemains.Tables["tbGoods"].Rows.Count > 0)
				dataRemains.Tables["tbGoods"].Rows[0]["Date"] = dtpDate.Value.Date;
			// Builds a new report each time, passes the stock's displayed text as the NameSkl
			// parameter and uses the whole dataset as its data.
			this.rpt = new global::Accounts.crInventory();
			CrystalDecisions.Shared.ParameterFields fields = new CrystalDecisions.Shared.ParameterFields();
			CrystalDecisions.Shared.ParameterField field = new CrystalDecisions.Shared.ParameterField();
			CrystalDecisions.Shared.ParameterDiscreteValue val = new CrystalDecisions.Shared.ParameterDiscreteValue();
			field.ParameterFieldName = "NameSkl";
			val.Value = this.cbStock.Text;
			field.CurrentValues.Add(val);
			fields.Add(field);
			this.rpt.SetDataSource(this.dataRemains);
			this.frm = new IXTEREN.WareHouse.Common.ReportForm(rpt, fields);
			this.frm.Text = "Просмотр инвентаризационных остатков";
			this.frm.Owner = this;
			this.frm.Show(); 
		}

		private void Save()
		{

		}

		#endregion == Buttons ==

		/// <summary>
		/// Only edits to OstatokF recompute the row. For example, Ostatok 10, OstatokF 8, CenAvg 5
		/// and SumAc 50 give DeficitSurplus -2, SumF 40 and Sum -10. The DeficitSurplus and Sum
		/// columns are switched to TextBox only while their values are written, then back to
		/// NoEdit, which keeps them read-only to the user. Each decimal cast throws if a cell holds
		/// no decimal.
		/// </summary>
		private void grid_CellEdited(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			if(e.Column.Key == "OstatokF")
			{
				Janus.Windows.GridEX.GridEXRow row = ((Janus.Windows.GridEX.GridEX)sender).GetRow();
				((Janus.Windows.GridEX.GridEX)sender).RootTable.Columns["DeficitSurplus"].EditType = Janus.Windows.GridEX.EditType.TextBox;
				((Janus.Windows.GridEX.GridEX)sender).RootTable.Columns["Sum"].EditType = Janus.Windows.GridEX.EditType.TextBox;
				row.Cells["DeficitSurplus"].Value = (decimal)row.Cells["OstatokF"].Value - (decimal)row.Cells["Ostatok"].Value;
				row.Cells["SumF"].Value = (decimal)row.Cells["OstatokF"].Value*(decimal)row.Cells["CenAvg"].Value;
				row.Cells["Sum"].Value = (decimal)row.Cells["SumF"].Value-(decimal)row.Cells["SumAc"].Value;
				((Janus.Windows.GridEX.GridEX)sender).RootTable.Columns["Sum"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
				((Janus.Windows.GridEX.GridEX)sender).RootTable.Columns["DeficitSurplus"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
			}
		}

		public void grid_LoadingRow( object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			
		}
	}
}
