/*
 * A dialog for keeping a table of raw-material substitutions, where each row pairs a material PNT1
 * with a replacement PNT2 and a coefficient Koeff, shown with both names and stock balances. The
 * constructor sets the stock and valuation-method parameters on the adapter's commands, fills the
 * dataset and binds a currency manager to the table the grid also shows. Edits in the grid and the
 * add, copy and delete actions all end in ApplyUpdates, which writes pending changes through
 * daZamen. Materials are picked in a frmRawMaterialCalc dialog whose callback, ProductionCallback,
 * reads the Mode field to decide whether to insert a row or replace the material in the current
 * column. When built with a callback, the Select action hands the current row back and closes the
 * form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;

namespace IXTEREN.WareHouse.Produce
{
	/// <summary>
	/// Description of _Zamen.
	/// </summary>
	public class _Zamen : System.Windows.Forms.Form
	{
		public delegate void Callback(System.Data.DataRowView drv);
		/// <summary>
		/// Set only by the second constructor when it receives a non-null callback, which is also
		/// when the Select item is made visible.
		/// </summary>
		private _Zamen.Callback _callback = null;

		private Janus.Windows.GridEX.GridEX grid;
		private System.Windows.Forms.CurrencyManager cm = null;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.ComponentModel.IContainer components;
		private System.Data.SqlClient.SqlDataAdapter daZamen;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private dsZamen ds;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraNavBar.NavBarControl navBar;
		private System.Windows.Forms.Splitter splitter;
		private System.Windows.Forms.Panel panelGrid;
		private DevExpress.XtraNavBar.NavBarGroup ActionGroup;
		private DevExpress.XtraNavBar.NavBarGroup FindGroup;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
		private DevExpress.XtraNavBar.NavBarItem AddItem;
		private DevExpress.XtraNavBar.NavBarItem CopyItem;
		private DevExpress.XtraNavBar.NavBarItem DeleteItem;
		private DevExpress.XtraNavBar.NavBarItem PrintItem;
		private DevExpress.XtraNavBar.NavBarItem SelectItem;
		private System.Windows.Forms.Button btnFindNext;
		private System.Windows.Forms.Button btnFindPrior;
		private System.Windows.Forms.TextBox tbFind;

		/// <summary>
		/// Product code to position on when the form loads; 0 means _Zamen_Load skips the search.
		/// </summary>
		private int PNT = 0;
		private string NameTov = "";

		/// <summary>
		/// Set just before the material picker opens; ProductionCallback reads it to either add a
		/// new row (Insert) or replace the material of the current column (Edit).
		/// </summary>
		private SelectPurpose Mode = SelectPurpose.Insert;
		private string ConnectionString = null;
		private bool officeEnglish;

		private enum SelectPurpose {Insert, Edit}

		private bool allowChoose = true;

		public _Zamen(bool officeEnglish)
		{
			this.officeEnglish = officeEnglish;
			// CurrentCulture belongs to the UI thread, so this changes number and date formatting
			// for the whole thread, not only this form, and it is done before the controls are
			// built.
			if (officeEnglish) 
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			InitializeComponent();
			// Must follow InitializeComponent, which is where Connection gets its string from the
			// application settings.
			ConnectionString = Connection.ConnectionString;

			// The select, insert and update commands all call dbo.GetOstatok with these two
			// values, so each needs them before Fill or Update runs; they are read once here, and
			// the delete command takes neither.
			this.daZamen.SelectCommand.Parameters["@KodSkl"].Value = IXTEREN.WareHouse.Common._Common.IdStock;
			this.daZamen.SelectCommand.Parameters["@IdMetodOcenki"].Value = IXTEREN.WareHouse.Common._Common.MetodOcenki;

			this.daZamen.InsertCommand.Parameters["@KodSkl"].Value = IXTEREN.WareHouse.Common._Common.IdStock;
			this.daZamen.InsertCommand.Parameters["@IdMetodOcenki"].Value = IXTEREN.WareHouse.Common._Common.MetodOcenki;

			this.daZamen.UpdateCommand.Parameters["@KodSkl"].Value = IXTEREN.WareHouse.Common._Common.IdStock;
			this.daZamen.UpdateCommand.Parameters["@IdMetodOcenki"].Value = IXTEREN.WareHouse.Common._Common.MetodOcenki;

			// The adapter's table mapping sends the result set "Table" into tbZamen.
			this.daZamen.Fill(this.ds);
			this.cm = (CurrencyManager) this.BindingContext[this.ds, "tbZamen"];
			this.grid.SelectionChanged += new EventHandler(this.grid_SelectionChanged);
		}

		/// <param name="callback">Процедура обратного вызова для возвращения значения</param>
		/// <param name="PNT">Код товара</param>
		public _Zamen(_Zamen.Callback callback, int PNT, string NameTov, bool officeEnglish) : this(officeEnglish)
		{
			// Only a non-null callback makes the Select action available, since HandleSelection
			// invokes it directly.
			if (callback != null)
			{
				this.SelectItem.Visible = true;
				_callback = callback;
			}
			this.PNT = PNT;
			this.NameTov = NameTov;
		}

		/// <summary>
		/// Scans rows by index up to cm.Count and moves the currency manager to the first whose
		/// PNT1 equals PNT; with no match it warns that a substitution record needs to be added.
		/// </summary>
		public void FindPNT(int PNT, string NameTov)
		{
			bool PNTFinded = false;
			for ( int i=0; i<cm.Count; i++)
				if (Convert.ToInt32(ds.tbZamen[i]["PNT1"]) == PNT)
				{
					cm.Position = i;
					PNTFinded = true;
					break;
				}
			if(!PNTFinded)
				MessageBox.Show("В справочнике замен не найден подходящий коэффициент перевода, \r\n" +
					"необходимо добавить новую запись ", 
					"Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(_Zamen));
			Janus.Windows.GridEX.GridEXLayout grid_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.ds = new IXTEREN.WareHouse.Produce.dsZamen();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daZamen = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.navBar = new DevExpress.XtraNavBar.NavBarControl();
			this.ActionGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.AddItem = new DevExpress.XtraNavBar.NavBarItem();
			this.CopyItem = new DevExpress.XtraNavBar.NavBarItem();
			this.DeleteItem = new DevExpress.XtraNavBar.NavBarItem();
			this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
			this.SelectItem = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.btnFindNext = new System.Windows.Forms.Button();
			this.btnFindPrior = new System.Windows.Forms.Button();
			this.tbFind = new System.Windows.Forms.TextBox();
			this.FindGroup = new DevExpress.XtraNavBar.NavBarGroup();
			this.splitter = new System.Windows.Forms.Splitter();
			this.panelGrid = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.panelGrid.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// grid
			// 
			this.grid.DataMember = "tbZamen";
			this.grid.DataSource = this.ds;
			grid_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><Caption>tbZamen</Caption><Columns Collection=\"true" +
				"\"><Column0 ID=\"IdZamen\"><Caption>IdZamen</Caption><TypeNameEmptyStringValue>NULL</Ty" +
				"peNameEmptyStringValue><EmptyStringValue /><DataMember>IdZamen</DataMember><Edit" +
				"Type>NoEdit</EditType><Key>IdZamen</Key><Position>0</Position><Visible>False</Vi" +
				"sible><Width>60</Width></Column0><Column1 ID=\"PNT1\"><Caption>PNT1</Caption><Type" +
				"NameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMem" +
				"ber>PNT1</DataMember><Key>PNT1</Key><Position>1</Position><Visible>False</Visib" +
				"le></Column1><Column2 ID=\"NameT1\"><ButtonStyle>Ellipsis</ButtonStyle><Caption>Н" +
				"аименование сырья</Caption><DataMember>NameT1</DataMember><EditType>NoEdit</Edit" +
				"Type><Key>NameT1</Key><Position>2</Position><Width>181</Width></Column2><Column3" +
				" ID=\"Ostatok1\"><Caption>Остаток</Caption><DataMember>Ostatok1</DataMember><EditTy" +
				"pe>NoEdit</EditType><Key>Ostatok1</Key><Position>3</Position><TextAlignment>Far</" +
				"TextAlignment><Width>67</Width></Column3><Column4 ID=\"PNT2\"><Caption>PNT2</Captio" +
				"n><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><" +
				"DataMember>PNT2</DataMember><Key>PNT2</Key><Position>4</Position><Visible>False" +
				"</Visible></Column4><Column5 ID=\"NameT2\"><ButtonStyle>Ellipsis</ButtonStyle><Capt" +
				"ion>Наименование сырья для замены</Caption><DataMember>NameT2</DataMember><EditT" +
				"ype>NoEdit</EditType><Key>NameT2</Key><Position>5</Position><Width>195</Width></" +
				"Column5><Column6 ID=\"Ostatok2\"><Caption>Остаток</Caption><DataMember>Ostatok2</Da" +
				"taMember><EditType>NoEdit</EditType><Key>Ostatok2</Key><Position>6</Position><Te" +
				"xtAlignment>Far</TextAlignment><Width>67</Width></Column6><Column7 ID=\"Koeff\"><C" +
				"aption>Коэфф.</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue>" +
				"<EmptyStringValue /><DataMember>Koeff</DataMember><Key>Koeff</Key><Position>7</Po" +
				"sition><TextAlignment>Far</TextAlignment><Width>65</Width></Column7></Columns><G" +
				"roupCondition ID=\"\" /><Key>tbZamen</Key><RowHeaderWidth>16</RowHeaderWidth><RowH" +
				"eight>18</RowHeight></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = grid_Layout_0;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Flat;
			this.grid.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.NextCellOrNewRecord;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.grid.GridLineColor = System.Drawing.SystemColors.Control;
			this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Flat;
			this.grid.GroupByBoxVisible = false;
			this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.EmptyValues;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.RecordNavigator = true;
			this.grid.RecordNavigatorText = "Запись:|из";
			this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grid.Size = new System.Drawing.Size(563, 311);
			this.grid.TabIndex = 2;
			this.grid.RecordsDeleted += new System.EventHandler(this.grid_RecordsDeleted);
			this.grid.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grid_ColumnButtonClick);
			this.grid.RecordAdded += new System.EventHandler(this.grid_RecordAdded);
			this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordUpdated);
			this.grid.DoubleClick += new EventHandler(this.grid_DoubleClick);
			this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsZamen";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daZamen
			// 
			this.daZamen.DeleteCommand = this.sqlDeleteCommand1;
			this.daZamen.InsertCommand = this.sqlInsertCommand1;
			this.daZamen.SelectCommand = this.sqlSelectCommand1;
			this.daZamen.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																							   new System.Data.Common.DataTableMapping("Table", "tbZamen", new System.Data.Common.DataColumnMapping[] {
																																																		  new System.Data.Common.DataColumnMapping("IdZamen", "IdZamen"),
																																																		  new System.Data.Common.DataColumnMapping("PNT1", "PNT1"),
																																																		  new System.Data.Common.DataColumnMapping("PNT2", "PNT2"),
																																																		  new System.Data.Common.DataColumnMapping("Koeff", "Koeff")})});
			this.daZamen.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM dbo.tbZamen WHERE (IdZamen = @Original_IdZamen)";
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdZamen", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdZamen", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = @"INSERT INTO dbo.tbZamen (PNT1, PNT2, Koeff) VALUES (@PNT1, @PNT2, @Koeff); SELECT zm.IdZamen, zm.PNT1, st1.NameT AS NameT1, dbo.GetOstatok(@IdMetodOcenki, @KodSkl, zm.PNT1, GETDATE()) AS Ostatok1, zm.PNT2, st2.NameT AS NameT2, dbo.GetOstatok(@IdMetodOcenki, @KodSkl, zm.PNT2, GETDATE()) AS Ostatok2, zm.Koeff FROM tbZamen zm LEFT OUTER JOIN MainDataBase.dbo.SprTovar st1 ON st1.PNT = zm.PNT1 LEFT OUTER JOIN MainDataBase.dbo.SprTovar st2 ON st2.PNT = zm.PNT2 WHERE (IdZamen = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT1", System.Data.SqlDbType.Int, 4, "PNT1"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT2", System.Data.SqlDbType.Int, 4, "PNT2"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Koeff", System.Data.SqlDbType.Float, 8, "Koeff"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int));
			this.sqlInsertCommand1.UpdatedRowSource = System.Data.UpdateRowSource.FirstReturnedRecord;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT zm.IdZamen, zm.PNT1, st1.NameT AS NameT1, dbo.GetOstatok(@IdMetodOcenki, @" +
				"KodSkl, zm.PNT1, GETDATE()) AS Ostatok1, zm.PNT2, st2.NameT AS NameT2, dbo.GetO" +
				"statok(@IdMetodOcenki, @KodSkl, zm.PNT2, GETDATE()) AS Ostatok2, zm.Koeff FROM " +
				"tbZamen zm LEFT OUTER JOIN MainDataBase.dbo.SprTovar st1 ON st1.PNT = zm.PNT1 L" +
				"EFT OUTER JOIN MainDataBase.dbo.SprTovar st2 ON st2.PNT = zm.PNT2";
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int));
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE dbo.tbZamen SET PNT1 = @PNT1, PNT2 = @PNT2, Koeff = @Koeff WHERE (IdZamen " +
				"= @Original_IdZamen); SELECT zm.IdZamen, zm.PNT1, st1.NameT AS NameT1, dbo.GetOs" +
				"tatok(@IdMetodOcenki, @KodSkl, zm.PNT1, GETDATE()) AS Ostatok1, zm.PNT2, st2.Nam" +
				"eT AS NameT2, dbo.GetOstatok(@IdMetodOcenki, @KodSkl, zm.PNT2, GETDATE()) AS Ost" +
				"atok2, zm.Koeff FROM tbZamen zm LEFT OUTER JOIN MainDataBase.dbo.SprTovar st1 ON" +
				" st1.PNT = zm.PNT1 LEFT OUTER JOIN MainDataBase.dbo.SprTovar st2 ON st2.PNT = zm." +
				"PNT2 WHERE (IdZamen = @IdZamen)";
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT1", System.Data.SqlDbType.Int, 4, "PNT1"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT2", System.Data.SqlDbType.Int, 4, "PNT2"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Koeff", System.Data.SqlDbType.Float, 8, "Koeff"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdZamen", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdZamen", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdZamen", System.Data.SqlDbType.Int, 4, "IdZamen"));
			// 
			// navBar
			// 
			this.navBar.ActiveGroup = this.ActionGroup;
			this.navBar.AllowDrop = true;
			this.navBar.Controls.Add(this.navBarGroupControlContainer1);
			this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
			this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
																					this.ActionGroup,
																					this.FindGroup});
			this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
																				  this.AddItem,
																				  this.CopyItem,
																				  this.DeleteItem,
																				  this.PrintItem,
																				  this.SelectItem});
			this.navBar.Location = new System.Drawing.Point(0, 0);
			this.navBar.Name = "navBar";
			this.navBar.Size = new System.Drawing.Size(140, 311);
			this.navBar.SmallImages = this.imageList;
			this.navBar.TabIndex = 3;
			this.navBar.Text = "navBarControl1";
			this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
			// 
			// ActionGroup
			// 
			this.ActionGroup.Caption = "Действие";
			this.ActionGroup.Expanded = true;
			this.ActionGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.ActionGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
																								new DevExpress.XtraNavBar.NavBarItemLink(this.AddItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.CopyItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.PrintItem),
																								new DevExpress.XtraNavBar.NavBarItemLink(this.SelectItem)});
			this.ActionGroup.Name = "ActionGroup";
			// 
			// AddItem
			// 
			this.AddItem.Caption = "Добавить";
			this.AddItem.Name = "AddItem";
			this.AddItem.SmallImageIndex = 0;
			this.AddItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.AddItem_LinkClicked);
			// 
			// CopyItem
			// 
			this.CopyItem.Caption = "Копировать";
			this.CopyItem.Name = "CopyItem";
			this.CopyItem.SmallImageIndex = 2;
			this.CopyItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CopyItem_LinkClicked);
			//
			// DeleteItem
			//
			this.DeleteItem.Caption = "Удалить";
			this.DeleteItem.Name = "DeleteItem";
			this.DeleteItem.SmallImageIndex = 3;
			this.DeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteItem_LinkClicked);
			// 
			// PrintItem
			// 
			this.PrintItem.Caption = "Печать";
			this.PrintItem.Name = "PrintItem";
			this.PrintItem.SmallImageIndex = 5;
			this.PrintItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.PrintItem_LinkClicked);
			// 
			// SelectItem
			// 
			this.SelectItem.Caption = "Выбрать";
			this.SelectItem.Name = "SelectItem";
			this.SelectItem.SmallImageIndex = 4;
			this.SelectItem.Visible = false;
			this.SelectItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.SelectItem_LinkClicked);
			// 
			// navBarGroupControlContainer1
			// 
			this.navBarGroupControlContainer1.Controls.Add(this.btnFindNext);
			this.navBarGroupControlContainer1.Controls.Add(this.btnFindPrior);
			this.navBarGroupControlContainer1.Controls.Add(this.tbFind);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			this.navBarGroupControlContainer1.Size = new System.Drawing.Size(118, 49);
			this.navBarGroupControlContainer1.TabIndex = 0;
			// 
			// btnFindNext
			//
			this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFindNext.ImageIndex = 7;
			this.btnFindNext.ImageList = this.imageList;
			this.btnFindNext.Location = new System.Drawing.Point(54, 24);
			this.btnFindNext.Name = "btnFindNext";
			this.btnFindNext.Size = new System.Drawing.Size(48, 20);
			this.btnFindNext.TabIndex = 7;
			this.btnFindNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
			// 
			// btnFindPrior
			// 
			this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnFindPrior.ImageIndex = 6;
			this.btnFindPrior.ImageList = this.imageList;
			this.btnFindPrior.Location = new System.Drawing.Point(3, 24);
			this.btnFindPrior.Name = "btnFindPrior";
			this.btnFindPrior.Size = new System.Drawing.Size(48, 20);
			this.btnFindPrior.TabIndex = 6;
			this.btnFindPrior.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnFindPrior.Click += new System.EventHandler(this.btnFindPrior_Click);
			// 
			// tbFind
			// 
			this.tbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbFind.Dock = System.Windows.Forms.DockStyle.Top;
			this.tbFind.Location = new System.Drawing.Point(0, 0);
			this.tbFind.Name = "tbFind";
			this.tbFind.Size = new System.Drawing.Size(118, 20);
			this.tbFind.TabIndex = 5;
			this.tbFind.Text = "";
			this.tbFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyUp);
			//
			// FindGroup
			// 
			this.FindGroup.Caption = "Поиск";
			this.FindGroup.ControlContainer = this.navBarGroupControlContainer1;
			this.FindGroup.Expanded = true;
			this.FindGroup.GroupClientHeight = 50;
			this.FindGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
			this.FindGroup.Name = "FindGroup";
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(140, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 311);
			this.splitter.TabIndex = 4;
			this.splitter.TabStop = false;
			//
			// panelGrid
			//
			this.panelGrid.Controls.Add(this.grid);
			this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelGrid.Location = new System.Drawing.Point(143, 0);
			this.panelGrid.Name = "panelGrid";
			this.panelGrid.Size = new System.Drawing.Size(563, 311);
			this.panelGrid.TabIndex = 5;
			// 
			// _Zamen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(706, 311);
			this.Controls.Add(this.panelGrid);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.navBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "_Zamen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Справочник замен";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this._Zamen_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.panelGrid.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region private void ProductionCallback(System.Data.DataRowView drv, int idGrOper) 
		/// <summary>
		/// Обработчик выбора сырья из production._Syrie
		/// </summary>
		/// <param name="drv"></param>
		/// <param name="idGrOper"></param>
		private void ProductionCallback(System.Data.DataRowView drv, int idGrOper)
		{
			if (Mode == SelectPurpose.Insert)
			{
				// Arguments are PNT1, NameT1, Ostatok1, PNT2, NameT2, Ostatok2, Koeff, so the new
				// row has only the picked material and zeros elsewhere; the insert command's
				// trailing SELECT, read back as the first returned record, refills IdZamen, names
				// and balances.
				ds.tbZamen.AddtbZamenRow(
					Convert.ToInt32(drv["PNT"]), Convert.ToString(drv["NameT"]), 0,
					 0, "", 0, 0);
				ApplyUpdates();
				// Runs after the save so the new row already has its server IdZamen, which
				// MoveToNew searches by.
				MoveToNew();
			}
			else
			{
				// Edit mode replaces the material only when the grid's current column is NameT1 or
				// NameT2; in any other column the pick is ignored.
				if (grid.RootTable.Columns[grid.Col].Key == "NameT1")
				{
					grid.SetValue("PNT1", Convert.ToInt32(drv["PNT"]));
					grid.SetValue("NameT1",  Convert.ToString(drv["NameT"]));
				}
				else if (grid.RootTable.Columns[grid.Col].Key == "NameT2")
				{
					grid.SetValue("PNT2", Convert.ToInt32(drv["PNT"]));
					grid.SetValue("NameT2",  Convert.ToString(drv["NameT"]));
				}
			}
		}
		#endregion
		#region private void AddString() 
		/// <summary>
		/// Добавить запись
		/// </summary>
		private void AddString()
		{
			// Mode has to be set before the dialog opens because the callback can fire while the
			// dialog is still showing.
			this.Mode = SelectPurpose.Insert;
			int EnterpriseId = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			int StockId = IXTEREN.WareHouse.Common._Common.IdStock;
			int MethodTypeId = IXTEREN.WareHouse.Common._Common.MetodOcenki;
			frmRawMaterialCalc fmrm = new frmRawMaterialCalc(
				new _Syrie.Callback(this.ProductionCallback), true, 
				officeEnglish, EnterpriseId, StockId, MethodTypeId, allowChoose);
			fmrm.ShowDialog();
			fmrm.Dispose();
		}
		#endregion
		#region private void CopyString() 
		/// <summary>
		/// Скопировать текущую запись
		/// </summary>
		private void CopyString()
		{
			// Copies the current row's codes, names and coefficient; balances start at 0 and come
			// back from the insert command's returned record.
			ds.tbZamen.AddtbZamenRow(
				Convert.ToInt32(grid.GetValue("PNT1")), Convert.ToString(grid.GetValue("NameT1")), 0,
				Convert.ToInt32(grid.GetValue("PNT2")), Convert.ToString(grid.GetValue("NameT2")), 0,
				Convert.ToDouble(grid.GetValue("Koeff")));
			ApplyUpdates();
			MoveToNew();
		}
		#endregion
		#region private void DeleteString() 
		/// <summary>
		/// Удалить запись
		/// </summary>
		private void DeleteString()
		{
			if (grid.RecordCount == 0) return;
			if (MessageBox.Show(this, "Вы действительно хотите удалить эту запись ?", 
				"Удаление", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Deleting is switched on only around this call and off again afterwards, so rows
				// are removed through this confirmed path.
				grid.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
				grid.Delete();
				grid.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
				// grid_RecordsDeleted may also call ApplyUpdates; once Update has accepted the
				// changes, GetChanges returns null and a second call does nothing.
				ApplyUpdates();
			}
		}
		#endregion
		#region private void ApplyUpdates() 
		/// <summary>
		/// Записать изменения
		/// </summary>
		private void ApplyUpdates()
		{
			grid.AllowEdit =  Janus.Windows.GridEX.InheritableBoolean.False;
			grid.AllowEdit =  Janus.Windows.GridEX.InheritableBoolean.True;

			// GetChanges returns null when no row is added, modified or deleted, which skips the
			// round trip.
			DataTable modifiedDataTable = ds.tbZamen.GetChanges();
			if (modifiedDataTable != null && modifiedDataTable.Rows.Count > 0)
			{
				try
				{
					// Update sends each changed row through the insert, update or delete command
					// by its row state; the sort on NameT1 is reapplied only when this succeeds.
					daZamen.Update(this.ds.tbZamen);
					grid.RootTable.SortKeys.Clear();
					grid.RootTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(grid.RootTable.Columns["NameT1"]));
				}
				catch(Exception ex)
				{
					// Rows that failed stay pending, so the next ApplyUpdates sends them again.
					MessageBox.Show(
						"Ошибка обновления tbZamen:\n\r" + ex.Message +
						"\n\r\nСтроки, вызвавшие исключение, будут выделены красным.",
						"Ошибка БД", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}
		#endregion
		#region private void MoveToNew() 
		/// <summary>
		/// Переместиться на новую запись
		/// </summary>
		private void MoveToNew()
		{
			// Picks the record with the largest IdZamen, taken as the newest row. Example: IdZamen
			// 3, 7, 5 at records 0, 1, 2 moves to record 1; if no id exceeds 0, maxrecordnumber
			// stays -1 and the grid does not move.
			int idzamen = 0;
			int maxidzamen = 0;
			int maxrecordnumber = -1;
			for (int i = 0; i < grid.RecordCount; i++)
			{
				idzamen = Convert.ToInt32(grid.GetRow(i).Cells["IdZamen"].Value);
				if (idzamen > maxidzamen)
				{
					maxidzamen = idzamen;
					maxrecordnumber = i;
				}
			}
			if(maxrecordnumber >= 0) grid.MoveTo(maxrecordnumber);
		}
		#endregion

		#region private void HandleSelection() 
		/// <summary>
		/// Hands the current row's DataRowView to the caller and closes; does nothing when there is
		/// no current row.
		/// </summary>
		private void HandleSelection()
		{
			if (grid.GetRow() == null) return;
			this._callback((DataRowView)grid.GetRow().DataRow);
			Close();
		}
		#endregion

		#region private void grid_SelectionChanged(object sender, EventArgs e) 
		private void grid_SelectionChanged(object sender, EventArgs e)
		{
		}
		#endregion
		#region private void grid_DoubleClick(object sender, EventArgs e) 
		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
		}
		#endregion
		#region private void _Zamen_Load(object sender, EventArgs e) 
		/// <summary>
		/// Sorts by NameT1 and then searches in that grid order for the first row whose PNT1 equals
		/// PNT; unlike FindPNT, a miss leaves the grid on the first row without a message.
		/// </summary>
		private void _Zamen_Load(object sender, System.EventArgs e)
		{
			grid.RootTable.SortKeys.Clear();
			grid.RootTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(grid.RootTable.Columns["NameT1"]));
			grid.MoveFirst();

			if (PNT !=0)
				for(int i=0; i<grid.RecordCount;i++)
				{
					if (PNT == Convert.ToInt32(grid.GetRow(i).Cells["PNT1"].Value))
					{
						grid.MoveTo(i);
						break;
					}
				}
		}
		#endregion
		#region private void DeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) 
		private void DeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DeleteString();
		}
		#endregion
		#region private void grid_RecordUpdated(object sender, EventArgs e) 
		private void grid_RecordUpdated(object sender, EventArgs e)
		{
			ApplyUpdates();
		}
		#endregion
		#region private void grid_RecordAdded(object sender, EventArgs e) 
		private void grid_RecordAdded(object sender, EventArgs e)
		{
			ApplyUpdates();
		}
		#endregion
		#region private void grid_RecordsDeleted(object sender, EventArgs e) 
		private void grid_RecordsDeleted(object sender, EventArgs e)
		{
			ApplyUpdates();
		}
		#endregion
		#region private void grid_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e) 
		/// <summary>
		/// Opens the picker in Edit mode; for NameT1 or NameT2 StartPNT is preset to the current
		/// code, and any other column leaves StartPNT unset.
		/// </summary>
		private void grid_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			this.Mode = SelectPurpose.Edit;
			int EnterpriseId = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			int StockId = IXTEREN.WareHouse.Common._Common.IdStock;
			int MethodTypeId = IXTEREN.WareHouse.Common._Common.MetodOcenki;
			frmRawMaterialCalc fmrm = new frmRawMaterialCalc(
				new _Syrie.Callback(this.ProductionCallback), true, officeEnglish, 
				EnterpriseId, StockId, MethodTypeId, allowChoose);
			switch (e.Column.Key)
			{
				case "NameT1":
					fmrm.StartPNT = Convert.ToInt32(grid.GetValue("PNT1"));
					break;
				case "NameT2":
					fmrm.StartPNT = Convert.ToInt32(grid.GetValue("PNT2"));
					break;
				default: break;
			}

			fmrm.ShowDialog();
			fmrm.Dispose();
		}
		#endregion
		#region private void AddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) 
		private void AddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddString();
		}
		#endregion
		#region private void CopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) 
		private void CopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			CopyString();
		}
		#endregion
		#region private void FindPrior(string Str, bool CaseSensitive) 
		/// <summary>
		/// Searches upward from the row above the current one in the current column, defaulting to
		/// NameT1, for a substring match. Unless case-sensitive, both sides are upper-cased: input
		/// "  sug " becomes "SUG" and matches "Brown Sugar". Reaching the top, or starting on row
		/// 0, shows "search finished".
		/// </summary>
		private void FindPrior(string Str, bool CaseSensitive)
		{
			string S = "";
			if (grid.CurrentColumn == null) grid.CurrentColumn = grid.RootTable.Columns["NameT1"];
			string SearchString = (CaseSensitive) ? Str.Trim() : Str.Trim().ToUpper();
			if (SearchString.Length == 0) return;
			if (grid.RecordCount == 0 || grid.Row == 0) 
			{
				MessageBox.Show(
					this, "Поиск завершен.", "Результат поиска", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			for (int i = grid.Row - 1; i >= 0; i--)
			{
				S = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive) S = S.ToUpper();
				if (S.IndexOf(SearchString) >= 0)
				{
					grid.MoveTo(i);
					return;
				}
			}
			MessageBox.Show(
				this, "Поиск завершен.", "Результат поиска", 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion
		#region private void FindNext(string Str, bool CaseSensitive) 
		/// <summary>
		/// Mirror of FindPrior, searching downward from the row below the current one; starting on
		/// the last record shows the finished message at once.
		/// </summary>
		private void FindNext(string Str, bool CaseSensitive)
		{
			string S = "";
			if (grid.CurrentColumn == null) grid.CurrentColumn = grid.RootTable.Columns["NameT1"];
			string SearchString = (CaseSensitive) ? Str.Trim() : Str.Trim().ToUpper();
			if (SearchString.Length == 0) return;
			if (grid.RecordCount == 0 || grid.Row == grid.RecordCount-1) 
			{
				MessageBox.Show(
					this, "Поиск завершен.", "Результат поиска", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			for (int i = grid.Row + 1; i < grid.RowCount; i++)
			{
				S = grid.GetRow(i).Cells[grid.CurrentColumn].Text;
				if (!CaseSensitive) S = S.ToUpper();
				if (S.IndexOf(SearchString) >= 0)
				{
					grid.MoveTo(i);
					return;
				}
			}
			MessageBox.Show(
				this, "Поиск завершен.", "Результат поиска", 
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		#endregion
		#region private void btnFindPrior_Click(object sender, EventArgs e) 
		private void btnFindPrior_Click(object sender, System.EventArgs e)
		{
			FindPrior(tbFind.Text, false);
		}
		#endregion
		#region private void btnFindNext_Click(object sender, EventArgs e) 
		private void btnFindNext_Click(object sender, System.EventArgs e)
		{
			FindNext(tbFind.Text, false);
		}
		#endregion
		#region private void tbFind_KeyUp(object sender, KeyEventArgs e) 
		/// <summary>
		/// Enter runs a forward search and returns focus to the grid so the found row is active.
		/// </summary>
		private void tbFind_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				e.Handled = true;
				FindNext(tbFind.Text, false);
				grid.Focus();
			}
		}
		#endregion
		#region private void grid_KeyUp(object sender, KeyEventArgs e) 
		/// <summary>
		/// Enter saves, Insert opens the picker for a new row, Ctrl+Delete deletes with
		/// confirmation and F9 copies the current row; a plain Delete does nothing here.
		/// </summary>
		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				// записать изменения
				case Keys.Return:
					ApplyUpdates();
					break;
				// добавить запись
				case Keys.Insert:
					AddString();
					break;
				// удалить запись
				case Keys.Delete:
					if (e.Control) 
						DeleteString();
					break;
				case Keys.F9:
					CopyString();
					break;
			}
		}
		#endregion

		#region private void SelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) 
		private void SelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			HandleSelection();
		}
		#endregion

		#region private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e) 
		/// <summary>
		/// Builds an Excel sheet: enterprise name in row 1, title in row 3, captions of visible
		/// grid columns in row 5 and one row per record from row 6. With the designed layout,
		/// NameT1, Ostatok1, NameT2, Ostatok2 and Koeff become sheet columns 1 to 5, so the
		/// width-40 columns 1 and 3 hold the two names.
		/// </summary>
		private void PrintItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			IXTEREN.WareHouse.Common.EnterpriseCard ec = new IXTEREN.WareHouse.Common.EnterpriseCard(ConnectionString);
			Cursor = Cursors.WaitCursor;
			Microsoft.Office.Interop.Excel.Range cell;

			Microsoft.Office.Interop.Excel.Application			ExcelApp = new Microsoft.Office.Interop.Excel.ApplicationClass();
			Microsoft.Office.Interop.Excel.Workbook				Workbook = ExcelApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);
			Microsoft.Office.Interop.Excel._Worksheet			Worksheet = (Microsoft.Office.Interop.Excel._Worksheet)Workbook.Worksheets[1];
			try
			{
				Worksheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
				Worksheet.Cells[1, 1] = ec.EnterpriseName;
				Worksheet.Cells[3, 1] = "СПРАВОЧНИК ЗАМЕН";
				cell = Worksheet.get_Range(Worksheet.Cells[ 1, 1], Worksheet.Cells[ 1, 1]);
				cell.ColumnWidth = 40;
				cell = Worksheet.get_Range(Worksheet.Cells[ 1, 3], Worksheet.Cells[ 1, 3]);
				cell.ColumnWidth = 40;
				int iColumn = 0;
				for(int i=0; i < grid.RootTable.Columns.Count; i++)
				{
					if(!grid.RootTable.Columns[i].Visible) continue;
					// iColumn counts only visible columns, while i still indexes the grid's cells
					// for the values.
					iColumn++;
					cell = Worksheet.get_Range(Worksheet.Cells[ 5, iColumn], Worksheet.Cells[ 5, iColumn] );
					cell.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;
					cell.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
					cell.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
					cell.WrapText = true;
					Worksheet.Cells[ 5, iColumn] = grid.RootTable.Columns[i].Caption; 
					for(int j=0; j<grid.RecordCount;j++)
					{
						cell = Worksheet.get_Range(Worksheet.Cells[ 6+j, iColumn], Worksheet.Cells[ 6+j, iColumn] );
						cell.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignTop;
						cell.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlBorderWeight.xlHairline;
						cell.WrapText = true;
						Worksheet.Cells[ 6+j, iColumn] = ((grid.GetRow(j).Cells[i].Value).ToString());
					}
				}
				// On success Excel is left open and visible and the reference is dropped; on an
				// exception the catch quits Excel instead, and the cursor is reset in both cases.
				ExcelApp.Visible = true;
				ExcelApp = null;
			}
			catch 
			{ 
				ExcelApp.Quit();
			}
			Cursor = Cursors.Default;
		}
		#endregion
	}
}
