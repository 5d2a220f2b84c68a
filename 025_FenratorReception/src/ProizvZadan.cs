/*
 * A master-detail form for production tasks. It loads the current enterprise's tasks, their
 * product captions and the raw-material strings under each caption into one typed dataset. The top
 * grid shows the tasks and the lower hierarchical grid shows captions with their strings nested.
 * Editing a caption's quantity or weight recalculates its Ves, and _RowChanged then runs Calculate
 * to rescale the string consumptions. That handler is detached around programmatic bulk changes so
 * it does not fire during them. Changes are written children first (strings, then captions, then
 * tasks). ProizvZadan_Load must run before any toolbar action, because it is what sets cmMain.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;

namespace Fenrator.Reception
{
	public class ProizvZadan : System.Windows.Forms.Form
	{
		private System.Data.SqlClient.SqlDataAdapter daProizvZadan;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Windows.Forms.ToolBarButton tbExit;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton tbDelete;
		private System.Windows.Forms.ToolBarButton tbChange;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton toolBarButton7;
		private System.Windows.Forms.ToolBarButton toolBarButton8;
		private System.Windows.Forms.ImageList imagelist;
		/// <summary>
		/// Manager of the task list; it stays null until ProizvZadan_Load assigns it, and AddMain,
		/// ChangeMain, DeleteMain and OnAdd all read its Current row.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cmMain		= null;
		// Mono makes the manager of a relation path only while every list above it has rows, so the
		// detail managers are taken when used; until then an empty list stands in for the empty
		// details. These binding paths must match the relation names used in gridChild.DataMember, or
		// the managers will track different rows than the grid shows.
		private System.Windows.Forms.CurrencyManager cmCaption	{ get { return Related("tbProizvZadan.tbProizvZadantbProizvZadanProduceCaption"); } }
		private System.Windows.Forms.CurrencyManager cmString	{ get { return Related("tbProizvZadan.tbProizvZadantbProizvZadanProduceCaption.tbProizvZadanProduceCaptiontbProizvZadanProduceString"); } }
		private System.Windows.Forms.CurrencyManager Related(string path)
		{
			try { return (CurrencyManager)BindingContext[ds, path]; }
			catch (IndexOutOfRangeException) { return (CurrencyManager)BindingContext[new DataView()]; }
		}
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn3;
		private System.Windows.Forms.ToolBar tbCaption;
		private System.Data.SqlClient.SqlDataAdapter daProizvZadanCaption;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Data.SqlClient.SqlDataAdapter daProizvZadanString;
		private Janus.Windows.GridEX.GridEX grParent;
		private Janus.Windows.GridEX.GridEX gridChild;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Keeps the selection dialog opened by _Add so that OnAdd, which that dialog calls back,
		/// can close it.
		/// </summary>
		private _FactReception reception			= null;
		private System.Data.SqlClient.SqlCommand cmdGetNumProizvZadan;
		private System.Windows.Forms.ToolBarButton _tbAdd;
		private System.Windows.Forms.ToolBarButton _tbDelete;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand3;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand3;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand3;
		private System.Data.SqlClient.SqlCommand spCopyFactRecToProizvZadan;
		private System.Windows.Forms.ToolBarButton tbRequirement;

		private dsProizvZadan ds;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;

		/// <summary>
		/// Passed through unchanged to the _FactReception dialog opened in _Add.
		/// </summary>
		private bool officeEnglish;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;

		public ProizvZadan(bool officeEnglish)
		{
			this.officeEnglish = officeEnglish;
			InitializeComponent();
		}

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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProizvZadan));
			Janus.Windows.GridEX.GridEXLayout grParent_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			Janus.Windows.GridEX.GridEXLayout gridChild_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this.tbCaption = new System.Windows.Forms.ToolBar();
			this.tbExit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.tbPrint = new System.Windows.Forms.ToolBarButton();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.tbDelete = new System.Windows.Forms.ToolBarButton();
			this.tbChange = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
			this.tbRequirement = new System.Windows.Forms.ToolBarButton();
			this.imagelist = new System.Windows.Forms.ImageList(this.components);
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daProizvZadanCaption = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.dataGridTextBoxColumn3 = new System.Windows.Forms.DataGridTextBoxColumn();
			this.grParent = new Janus.Windows.GridEX.GridEX();
			this.ds = new dsProizvZadan();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this._tbAdd = new System.Windows.Forms.ToolBarButton();
			this._tbDelete = new System.Windows.Forms.ToolBarButton();
			this.gridChild = new Janus.Windows.GridEX.GridEX();
			this.daProizvZadanString = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand3 = new System.Data.SqlClient.SqlCommand();
			this.cmdGetNumProizvZadan = new System.Data.SqlClient.SqlCommand();
			this.spCopyFactRecToProizvZadan = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daProizvZadan = new System.Data.SqlClient.SqlDataAdapter();
			((System.ComponentModel.ISupportInitialize)(this.grParent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridChild)).BeginInit();
			this.SuspendLayout();
			// 
			// tbCaption
			// 
			this.tbCaption.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.tbCaption.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						 this.tbExit,
																						 this.toolBarButton2,
																						 this.tbPrint,
																						 this.toolBarButton7,
																						 this.tbAdd,
																						 this.tbDelete,
																						 this.tbChange,
																						 this.toolBarButton8,
																						 this.tbRequirement});
			this.tbCaption.DropDownArrows = true;
			this.tbCaption.ImageList = this.imagelist;
			this.tbCaption.Location = new System.Drawing.Point(0, 0);
			this.tbCaption.Name = "tbCaption";
			this.tbCaption.ShowToolTips = true;
			this.tbCaption.Size = new System.Drawing.Size(688, 28);
			this.tbCaption.TabIndex = 0;
			this.tbCaption.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this._toolbar_ButtonClick);
			// 
			// tbExit
			// 
			this.tbExit.ImageIndex = 0;
			this.tbExit.Tag = "exit";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbPrint
			// 
			this.tbPrint.DropDownMenu = this.contextMenu1;
			this.tbPrint.ImageIndex = 4;
			this.tbPrint.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbPrint.Tag = "print";
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem2,
																						 this.menuItem3});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Сменное задание";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "Потребность материалов";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.Text = "Производственное задание и расчет";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// toolBarButton7
			// 
			this.toolBarButton7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAdd
			// 
			this.tbAdd.ImageIndex = 1;
			this.tbAdd.Tag = "add";
			// 
			// tbDelete
			// 
			this.tbDelete.ImageIndex = 2;
			this.tbDelete.Tag = "delete";
			// 
			// tbChange
			// 
			this.tbChange.ImageIndex = 3;
			this.tbChange.Tag = "change";
			// 
			// toolBarButton8
			// 
			this.toolBarButton8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbRequirement
			// 
			this.tbRequirement.ImageIndex = 5;
			this.tbRequirement.Tag = "requirement";
			// 
			// imagelist
			// 
			this.imagelist.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imagelist.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
			this.imagelist.TransparentColor = System.Drawing.Color.Silver;
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(new System.Configuration.AppSettingsReader().GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daProizvZadanCaption
			// 
			this.daProizvZadanCaption.DeleteCommand = this.sqlDeleteCommand2;
			this.daProizvZadanCaption.SelectCommand = this.sqlSelectCommand2;
			this.daProizvZadanCaption.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																											new System.Data.Common.DataTableMapping("Table", "tbProizvZadanProduceCaption", new System.Data.Common.DataColumnMapping[] {
																																																															new System.Data.Common.DataColumnMapping("IdProizvZadanProduceCaption", "IdProizvZadanProduceCaption"),
																																																															new System.Data.Common.DataColumnMapping("IdProizvZadan", "IdProizvZadan"),
																																																															new System.Data.Common.DataColumnMapping("IdFactRec", "IdFactRec"),
																																																															new System.Data.Common.DataColumnMapping("Kolich", "Kolich"),
																																																															new System.Data.Common.DataColumnMapping("SkorNormVyhod", "SkorNormVyhod")})});
			this.daProizvZadanCaption.UpdateCommand = this.sqlUpdateCommand2;
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = "DELETE FROM dbo.tbProizvZadanProduceCaption WHERE (IdProizvZadanProduceCaption = " +
				"@Original_IdProizvZadanProduceCaption)";
			this.sqlDeleteCommand2.Connection = this.Connection;
			this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdProizvZadanProduceCaption", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdProizvZadanProduceCaption", System.Data.DataRowVersion.Original, null));
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = @"SELECT pr.IdProizvZadanProduceCaption, pr.IdProizvZadan, pr.IdFactRec, nr.NumDoc, dbo.GetTovName(nr.PNT) AS NameTov, nr.Fasov, fr.Vyhod, pr.Kolich, nr.NormVyhoda, fr.Vyhod AS SkorNormVyhoda FROM tbProizvZadanProduceCaption pr INNER JOIN tbFactRecCaption fr ON pr.IdFactRec = fr.IdFactRec INNER JOIN tbNormRecCaption nr ON nr.IdNormRec = fr.IdNormRec";
			this.sqlSelectCommand2.Connection = this.Connection;
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = "UPDATE tbProizvZadanProduceCaption SET Kolich = @Kolich WHERE (IdProizvZadanProdu" +
				"ceCaption = @Original_IdProizvZadanProduceCaption)";
			this.sqlUpdateCommand2.Connection = this.Connection;
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Kolich", System.Data.SqlDbType.Float, 8, "Kolich"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdProizvZadanProduceCaption", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdProizvZadanProduceCaption", System.Data.DataRowVersion.Original, null));
			// 
			// dataGridTextBoxColumn1
			// 
			this.dataGridTextBoxColumn1.Format = "";
			this.dataGridTextBoxColumn1.FormatInfo = null;
			this.dataGridTextBoxColumn1.HeaderText = "№ задания";
			this.dataGridTextBoxColumn1.MappingName = "NumProizvZadan";
			this.dataGridTextBoxColumn1.Width = 75;
			// 
			// dataGridTextBoxColumn2
			// 
			this.dataGridTextBoxColumn2.Format = "";
			this.dataGridTextBoxColumn2.FormatInfo = null;
			this.dataGridTextBoxColumn2.HeaderText = "Дата задания";
			this.dataGridTextBoxColumn2.MappingName = "DateProizvZadan";
			this.dataGridTextBoxColumn2.Width = 75;
			// 
			// dataGridTextBoxColumn3
			// 
			this.dataGridTextBoxColumn3.Format = "";
			this.dataGridTextBoxColumn3.FormatInfo = null;
			this.dataGridTextBoxColumn3.HeaderText = "ФИО МОЛ";
			this.dataGridTextBoxColumn3.MappingName = "TabN";
			this.dataGridTextBoxColumn3.Width = 75;
			// 
			// grParent
			// 
			this.grParent.AllowColumnDrag = false;
			this.grParent.DataMember = "tbProizvZadan";
			this.grParent.DataSource = this.ds;
			grParent_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"Column1\"><" +
				"Caption>№ п/п</Caption><DataMember>NumProizvZadan</DataMember><Key>Column1</Key>" +
				"<Position>0</Position><Selectable>False</Selectable><Width>54</Width></Column0>" +
				"<Column1 ID=\"Column2\"><Caption>Дата</Caption><DataMember>DateProizvZadan</DataMe" +
				"mber><FormatString>d</FormatString><Key>Column2</Key><Position>1</Position><Sele" +
				"ctable>False</Selectable></Column1><Column2 ID=\"Column3\"><Caption>Цех (смена)</C" +
				"aption><DataMember>namePredprShort</DataMember><Key>Column3</Key><Position>2</Pos" +
				"ition><Selectable>False</Selectable><Width>254</Width></Column2><Column3 ID=\"Colu" +
				"mn4\"><Caption>Бригадир (мастер)</Caption><DataMember>fio</DataMember><Key>Column" +
				"4</Key><Position>3</Position><Selectable>False</Selectable><Width>261</Width></Co" +
				"lumn3></Columns><GroupCondition ID=\"\" /></RootTable></GridEXLayoutData>";
			this.grParent.DesignTimeLayout = grParent_DesignTimeLayout;
			this.grParent.Dock = System.Windows.Forms.DockStyle.Top;
			this.grParent.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.grParent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grParent.GroupByBoxVisible = false;
			this.grParent.Location = new System.Drawing.Point(0, 28);
			this.grParent.Name = "grParent";
			this.grParent.Size = new System.Drawing.Size(688, 156);
			this.grParent.TabIndex = 1;
			this.grParent.SelectionChanged += new System.EventHandler(this.grParent_SelectionChanged);
			this.grParent.DoubleClick += new System.EventHandler(this.grParent_DoubleClick);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsProizvZadan";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 184);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(688, 3);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this._tbAdd,
																						this._tbDelete});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imagelist;
			this.toolBar1.Location = new System.Drawing.Point(0, 187);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(688, 28);
			this.toolBar1.TabIndex = 3;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// _tbAdd
			// 
			this._tbAdd.ImageIndex = 1;
			this._tbAdd.Tag = "_add";
			// 
			// _tbDelete
			// 
			this._tbDelete.ImageIndex = 2;
			this._tbDelete.Tag = "_delete";
			// 
			// gridChild
			// 
			this.gridChild.AllowColumnDrag = false;
			this.gridChild.DataMember = "tbProizvZadan.tbProizvZadantbProizvZadanProduceCaption";
			this.gridChild.DataSource = this.ds;
			gridChild_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><ChildTables Collection=\"true\"><Table0 ID=\"Table1\"" +
				"><Columns Collection=\"true\"><Column0 ID=\"Column1\"><Caption>Наименование сырья" +
				"</Caption><DataMember>NameTov</DataMember><Key>Column1</Key><Position>0</Positio" +
				"n><Selectable>False</Selectable><Width>245</Width></Column0><Column1 ID=\"Column2" +
				"\"><Caption>Расход</Caption><DataMember>Rash</DataMember><FormatString>0.##</Form" +
				"atString><Key>Column2</Key><Position>1</Position><Selectable>False</Selectable><" +
				"Width>82</Width></Column1><Column2 ID=\"NamePriznSyria\"><Caption>Признак сырья</" +
				"Caption><DataMember>NamePriznSyria</DataMember><Key>NamePriznSyria</Key><Position" +
				">2</Position><Selectable>False</Selectable><Width>190</Width></Column2><Column3 I" +
				"D=\"Data\"><Caption>Влажность</Caption><DataMember>Data</DataMember><FormatString>" +
				"0.##</FormatString><Key>Data</Key><Position>3</Position><Selectable>False</Select" +
				"able></Column3></Columns><DataMember>tbProizvZadanProduceCaptiontbProizvZadanPro" +
				"duceString</DataMember><GroupCondition ID=\"\" /><Key>Table1</Key></Table0></Chil" +
				"dTables><Columns Collection=\"true\"><Column0 ID=\"Column1\"><Caption>№ н. р.</Capti" +
				"on><DataMember>NumDoc</DataMember><Key>Column1</Key><Position>0</Position><Selec" +
				"table>False</Selectable><Width>63</Width></Column0><Column1 ID=\"Column2\"><Captio" +
				"n>Наименование продукции</Caption><DataMember>NameTov</DataMember><Key>Column2</K" +
				"ey><Position>1</Position><Selectable>False</Selectable><Width>189</Width></Colum" +
				"n1><Column2 ID=\"Fasov\"><Caption>Развес</Caption><DataMember>Fasov</DataMember><F" +
				"ormatString>0.##</FormatString><Key>Fasov</Key><Position>2</Position><Selectable" +
				">False</Selectable><Width>55</Width></Column2><Column3 ID=\"Column4\"><Caption>Нор" +
				"м.выхода</Caption><DataMember>Vyhod</DataMember><FormatString>0.##</FormatString>" +
				"<Key>Column4</Key><Position>3</Position><Selectable>False</Selectable><Width>82<" +
				"/Width></Column3><Column4 ID=\"SkorNormVyhod\"><Caption>Скор.норм.выхода</Caption>" +
				"<DataMember>SkorNormVyhoda</DataMember><FormatString>0.##</FormatString><Key>Skor" +
				"NormVyhod</Key><Position>4</Position><Selectable>False</Selectable><Width>113</W" +
				"idth></Column4><Column5 ID=\"Kolich\"><Caption>Количество</Caption><DataMember>Kol" +
				"ich</DataMember><FormatString>0.##</FormatString><Key>Kolich</Key><Position>5</P" +
				"osition><Width>75</Width></Column5><Column6 ID=\"Ves\"><Caption>Общий вес</Caption>" +
				"<DataMember>Ves</DataMember><FormatString>0.##</FormatString><Key>Ves</Key><Posi" +
				"tion>6</Position><Width>75</Width></Column6></Columns><GroupCondition ID=\"\" /></" +
				"RootTable></GridEXLayoutData>";
			this.gridChild.DesignTimeLayout = gridChild_DesignTimeLayout;
			this.gridChild.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridChild.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.gridChild.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.gridChild.GroupByBoxVisible = false;
			this.gridChild.Hierarchical = true;
			this.gridChild.Location = new System.Drawing.Point(0, 215);
			this.gridChild.Name = "gridChild";
			this.gridChild.Size = new System.Drawing.Size(688, 230);
			this.gridChild.TabIndex = 4;
			this.gridChild.SelectionChanged += new System.EventHandler(this.gridChild_SelectionChanged);
			this.gridChild.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this.gridChild_UpdatingCell);
			// 
			// daProizvZadanString
			// 
			this.daProizvZadanString.DeleteCommand = this.sqlDeleteCommand3;
			this.daProizvZadanString.InsertCommand = this.sqlInsertCommand3;
			this.daProizvZadanString.SelectCommand = this.sqlSelectCommand3;
			this.daProizvZadanString.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										  new System.Data.Common.DataTableMapping("Table", "tbProizvZadanProduceString", new System.Data.Common.DataColumnMapping[] {
																																																														new System.Data.Common.DataColumnMapping("IdProizvZadanProduceString", "IdProizvZadanProduceString"),
																																																														new System.Data.Common.DataColumnMapping("IdProizvZadanProduceCaption", "IdProizvZadanProduceCaption"),
																																																														new System.Data.Common.DataColumnMapping("PNT", "PNT"),
																																																														new System.Data.Common.DataColumnMapping("Rash", "Rash"),
																																																														new System.Data.Common.DataColumnMapping("Vlajn", "Vlajn")})});
			this.daProizvZadanString.UpdateCommand = this.sqlUpdateCommand3;
			// 
			// sqlDeleteCommand3
			// 
			this.sqlDeleteCommand3.CommandText = "DELETE FROM dbo.tbProizvZadanProduceString WHERE (IdProizvZadanProduceString = @" +
				"Original_IdProizvZadanProduceString)";
			this.sqlDeleteCommand3.Connection = this.Connection;
			this.sqlDeleteCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdProizvZadanProduceString", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdProizvZadanProduceString", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand3
			// 
			this.sqlInsertCommand3.CommandText = "INSERT INTO tbProizvZadanProduceString (IdProizvZadanProduceCaption, PNT, Rash) VA" +
				"LUES (@IdProizvZadanProduceCaption, @PNT, @Rash)";
			this.sqlInsertCommand3.Connection = this.Connection;
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdProizvZadanProduceCaption", System.Data.SqlDbType.Int, 4, "IdProizvZadanProduceCaption"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rash", System.Data.SqlDbType.Float, 8, "Rash"));
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = @"SELECT pzs.IdProizvZadanProduceString, pzs.IdProizvZadanProduceCaption, pzs.PNT, dbo.GetTovName(pzs.PNT) AS NameTov, pzs.Rash, ps.NamePriznSyria, frs.Data FROM tbProizvZadanProduceString pzs INNER JOIN tbProizvZadanProduceCaption pzc ON pzs.IdProizvZadanProduceCaption = pzc.IdProizvZadanProduceCaption INNER JOIN tbFactRecString frs ON pzc.IdFactRec = frs.IdFactRec AND frs.PNT = pzs.PNT INNER JOIN MainDatabase.dbo.SprPriznSyria ps ON ps.IDPriznSyria = frs.IdPriznSyria";
			this.sqlSelectCommand3.Connection = this.Connection;
			// 
			// sqlUpdateCommand3
			// 
			this.sqlUpdateCommand3.CommandText = "UPDATE tbProizvZadanProduceString SET Rash = @Rash WHERE (IdProizvZadanProduceStr" +
				"ing = @Original_IdProizvZadanProduceString)";
			this.sqlUpdateCommand3.Connection = this.Connection;
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rash", System.Data.SqlDbType.Float, 8, "Rash"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdProizvZadanProduceString", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdProizvZadanProduceString", System.Data.DataRowVersion.Original, null));
			// 
			// cmdGetNumProizvZadan
			// 
			this.cmdGetNumProizvZadan.CommandText = "dbo.[GetNumProizvZadan]";
			this.cmdGetNumProizvZadan.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdGetNumProizvZadan.Connection = this.Connection;
			this.cmdGetNumProizvZadan.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdGetNumProizvZadan.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
			// 
			// spCopyFactRecToProizvZadan
			// 
			this.spCopyFactRecToProizvZadan.CommandText = "dbo.[tchCopyFactRecToProizvZadan]";
			this.spCopyFactRecToProizvZadan.CommandType = System.Data.CommandType.StoredProcedure;
			this.spCopyFactRecToProizvZadan.Connection = this.Connection;
			this.spCopyFactRecToProizvZadan.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.spCopyFactRecToProizvZadan.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdProizvZadan", System.Data.SqlDbType.Int, 4));
			this.spCopyFactRecToProizvZadan.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT pz.IdProizvZadan, pz.NumProizvZadan, pz.DateProizvZadan, pz.IdPredpr, pz." +
				"TabN, pz.IdEnterprise, m.fio, pr.namePredprShort FROM tbProizvZadan pz INNER JOI" +
				"N MainDatabase.dbo.tbPredpr pr ON pz.IdPredpr = pr.idPredpr INNER JOIN MainDatab" +
				"ase.dbo.tbMol m ON pz.TabN = m.TabN AND m.idPredpr = pz.IdPredpr WHERE (pz.IdEnt" +
				"erprise = @IdEnterprise)";
			this.sqlSelectCommand1.Connection = this.Connection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbProizvZadan(NumProizvZadan, DateProizvZadan, IdEnterprise, IdPredpr" +
				", TabN) VALUES (@NumProizvZadan, @DateProizvZadan, @IdEnterprise, @IdPredpr, @Ta" +
				"bN); SELECT IdProizvZadan, NumProizvZadan, DateProizvZadan, IdEnterprise, IdPred" +
				"pr, TabN FROM tbProizvZadan WHERE (IdProizvZadan = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumProizvZadan", System.Data.SqlDbType.Int, 4, "NumProizvZadan"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateProizvZadan", System.Data.SqlDbType.DateTime, 8, "DateProizvZadan"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = @"UPDATE tbProizvZadan SET NumProizvZadan = @NumProizvZadan, DateProizvZadan = @DateProizvZadan, IdEnterprise = @IdEnterprise, IdPredpr = @IdPredpr, TabN = @TabN WHERE (IdProizvZadan = @Original_IdProizvZadan) AND (DateProizvZadan = @Original_DateProizvZadan) AND (IdEnterprise = @Original_IdEnterprise) AND (IdPredpr = @Original_IdPredpr) AND (NumProizvZadan = @Original_NumProizvZadan) AND (TabN = @Original_TabN OR @Original_TabN IS NULL AND TabN IS NULL); SELECT IdProizvZadan, NumProizvZadan, DateProizvZadan, IdEnterprise, IdPredpr, TabN FROM tbProizvZadan WHERE (IdProizvZadan = @IdProizvZadan)";
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumProizvZadan", System.Data.SqlDbType.Int, 4, "NumProizvZadan"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateProizvZadan", System.Data.SqlDbType.DateTime, 8, "DateProizvZadan"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "IdPredpr"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TabN", System.Data.SqlDbType.Int, 4, "TabN"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdProizvZadan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdProizvZadan", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_DateProizvZadan", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateProizvZadan", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdPredpr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdPredpr", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_NumProizvZadan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumProizvZadan", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_TabN", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TabN", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdProizvZadan", System.Data.SqlDbType.Int, 4, "IdProizvZadan"));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = @"DELETE FROM tbProizvZadan WHERE (IdProizvZadan = @Original_IdProizvZadan) AND (DateProizvZadan = @Original_DateProizvZadan) AND (IdEnterprise = @Original_IdEnterprise) AND (IdPredpr = @Original_IdPredpr) AND (NumProizvZadan = @Original_NumProizvZadan) AND (TabN = @Original_TabN OR @Original_TabN IS NULL AND TabN IS NULL)";
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdProizvZadan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdProizvZadan", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_DateProizvZadan", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DateProizvZadan", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdEnterprise", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdPredpr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdPredpr", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_NumProizvZadan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NumProizvZadan", System.Data.DataRowVersion.Original, null));
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_TabN", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TabN", System.Data.DataRowVersion.Original, null));
			// 
			// daProizvZadan
			// 
			this.daProizvZadan.DeleteCommand = this.sqlDeleteCommand1;
			this.daProizvZadan.InsertCommand = this.sqlInsertCommand1;
			this.daProizvZadan.SelectCommand = this.sqlSelectCommand1;
			this.daProizvZadan.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									new System.Data.Common.DataTableMapping("Table", "tbProizvZadan", new System.Data.Common.DataColumnMapping[] {
																																																					   new System.Data.Common.DataColumnMapping("IdProizvZadan", "IdProizvZadan"),
																																																					   new System.Data.Common.DataColumnMapping("NumProizvZadan", "NumProizvZadan"),
																																																					   new System.Data.Common.DataColumnMapping("DateProizvZadan", "DateProizvZadan"),
																																																					   new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
																																																					   new System.Data.Common.DataColumnMapping("IdPredpr", "IdPredpr"),
																																																					   new System.Data.Common.DataColumnMapping("TabN", "TabN")})});
			this.daProizvZadan.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// ProizvZadan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 445);
			this.Controls.Add(this.gridChild);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.grParent);
			this.Controls.Add(this.tbCaption);
			this.Name = "ProizvZadan";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Производственное задание";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ProizvZadan_Closing);
			this.Load += new System.EventHandler(this.ProizvZadan_Load);
			((System.ComponentModel.ISupportInitialize)(this.grParent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridChild)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Main Functions

		#region ToolBar
		/// <summary>
		/// Buttons are told apart by their Tag string; separators have no Tag and are skipped, and
		/// any unknown tag falls through the switch doing nothing.
		/// </summary>
		private void _toolbar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string tag = (string)e.Button.Tag;
			if (tag != null)
				switch(tag)
				{
					case "exit" : Close(); break;
					case "add" : AddMain(); break;
					case "delete" : DeleteMain(); break;
					case "change" : ChangeMain(); break;
					case "requirement": Requirement(); break;
				}
		}

		/// <summary>
		/// Pending detail edits are written first, so they reach the database before the dialog
		/// opens; the dialog result is not used.
		/// </summary>
		private void Requirement()
		{
			Save();
			Requirement requirementForm = new Requirement();
			if(requirementForm.ShowDialog() == DialogResult.OK)
			{
			}
		}

		#endregion

	
		#region Main Operations

		/// <summary>
		/// The new row gets its number from the GetNumProizvZadan procedure's return value. If that
		/// call fails, the error is shown and the row keeps number 0 but still goes on to the edit
		/// dialog. The fio and namePredprShort fields get placeholders because they come only from
		/// joins and are not part of the insert.
		/// </summary>
		private void AddMain()
		{

			cmMain.AddNew();
			DataRowView drv = (DataRowView)cmMain.Current;
			drv["NumProizvZadan"]		= 0;
			try
			{
				_support.CheckAndOpenConnection(Connection);
				cmdGetNumProizvZadan.Parameters["@IdEnterprise"].Value	= _Common.IdEnterprise;
				cmdGetNumProizvZadan.ExecuteNonQuery();	
				drv["NumProizvZadan"]	= (int)cmdGetNumProizvZadan.Parameters["@RETURN_VALUE"].Value;	
			}
			catch(SqlException err)
			{
				_MessageBox.MessageError(err.Message);
			}
			finally
			{
				_support.CloseConnection(Connection);
			}
			drv["DateProizvZadan"]		= DateTime.Now;
			drv["IdPredpr"]				= 0;
			drv["TabN"]					= 0;
			drv["IdEnterprise"]			= _Common.IdEnterprise;
			drv["fio"]					= "";
			drv["namePredprShort"]		= "";

			ChangeProizvZadan cpz = new ChangeProizvZadan(drv, true);
			if(cpz.ShowDialog() == DialogResult.OK)
			{
				drv["fio"]				= cpz.cbMOL.Text;
				drv["TabN"]				= cpz.cbMOL.SelectedValue;
				drv["namePredprShort"]	= cpz.cbPredpr.Text;
				drv["IdPredpr"]			= cpz.cbPredpr.SelectedValue;
				// Commits the pending AddNew row into the table so that GetChanges returns it.
				cmMain.EndCurrentEdit();
				DataTable dt = ds.tbProizvZadan.GetChanges();
				if (dt != null) 
				{
					daProizvZadan.Update(dt);
					// The table is cleared and refilled from the database so the row gets its
					// server-side key and joined names. Constraints are off during this so the
					// clear does not conflict with detail rows that are still loaded.
					ds.EnforceConstraints = false;
					ds.tbProizvZadan.Clear();
					daProizvZadan.Fill(ds.tbProizvZadan);
					ds.EnforceConstraints = true;
				}
			}
			else 
			{
				// CancelCurrentEdit drops the row added by AddNew; RejectChanges then undoes any
				// other pending change in the task table.
				cmMain.CancelCurrentEdit();
				ds.tbProizvZadan.RejectChanges();
			}
			// Refreshes the enabled state of the buttons, since the row count may have changed.
			grParent_SelectionChanged(null, null);
		}

		/// <summary>
		/// Edits the current task in place. The dialog gets the DataRowView itself, and on OK the
		/// chosen combo box texts and values are copied into the joined and key columns. The
		/// update's WHERE clause repeats every original value, so it matches the stored row only if
		/// that row is unchanged since it was read.
		/// </summary>
		private void ChangeMain()
		{
			DataRowView drv = (DataRowView)cmMain.Current;
			ChangeProizvZadan cpz = new ChangeProizvZadan(drv, false);
			if(cpz.ShowDialog() == DialogResult.OK)
			{
				drv["fio"]				= cpz.cbMOL.Text;
				drv["TabN"]				= cpz.cbMOL.SelectedValue;
				drv["namePredprShort"]	= cpz.cbPredpr.Text;
				drv["IdPredpr"]			= cpz.cbPredpr.SelectedValue;
				cmMain.EndCurrentEdit();
				DataTable dt = ds.tbProizvZadan.GetChanges();
				if (dt != null) 
				{
					daProizvZadan.Update(dt);
					ds.tbProizvZadan.AcceptChanges();
				}
			}
			else 
			{
				cmMain.CancelCurrentEdit();
				ds.tbProizvZadan.RejectChanges();
			}
		}
		
		


		/// <summary>
		/// Handlers are detached so the delete does not start recalculation. Pending edits on all
		/// three managers are committed before the task row is deleted. The string, caption and
		/// task tables are then sent in that order, so any detail rows marked deleted are removed
		/// before their parent.
		/// </summary>
		private void DeleteMain()
		{
			if(MessageBox.Show(_Message.String("QUERY_DELETE"), _Message.String("CAPTION_DELETE"), MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				try
				{
					ds.tbProizvZadanProduceCaption.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
					ds.tbProizvZadanProduceString.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
					cmString.EndCurrentEdit();
					cmCaption.EndCurrentEdit();
					cmMain.EndCurrentEdit();
					((DataRowView)cmMain.Current).Delete();
					DataTable dtString = ds.tbProizvZadanProduceString.GetChanges();
					if(dtString != null)
					{
						daProizvZadanString.Update(dtString);
						ds.tbProizvZadanProduceString.AcceptChanges();
					}
					DataTable dt = ds.tbProizvZadanProduceCaption.GetChanges();
					if(dt != null)
					{
						daProizvZadanCaption.Update(dt);
						ds.tbProizvZadanProduceCaption.AcceptChanges();
					}
					DataTable dtMain = ds.tbProizvZadan.GetChanges();
					if(dtMain != null)
					{
						daProizvZadan.Update(dtMain);
						ds.tbProizvZadan.AcceptChanges();
					}
				}
				catch(SqlException err)
				{
					// Only the task table is rolled back here; detail tables already accepted
					// above stay as they are.
					ds.tbProizvZadan.RejectChanges();
					_MessageBox.MessageError(err.Message);
				}
				finally
				{
					ds.tbProizvZadanProduceCaption.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
					ds.tbProizvZadanProduceString.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
				}
				grParent_SelectionChanged(null, null);
			}
		}
		#endregion

		/// <summary>
		/// Tables are filled parent first so each relation finds its parent rows. Ves is not
		/// returned by the caption query, so it is computed here as Kolich times Fasov; for
		/// example, Kolich 3 and Fasov 0.5 give Ves 1.5. The handlers are attached only after this
		/// loop, so these writes do not trigger Calculate.
		/// </summary>
		private void ProizvZadan_Load(object sender, System.EventArgs e)
		{
			daProizvZadan.SelectCommand.Parameters["@IdEnterprise"].Value	= _Common.IdEnterprise;
			daProizvZadan.Fill(ds.tbProizvZadan);
			daProizvZadanCaption.Fill(ds.tbProizvZadanProduceCaption);
			daProizvZadanString.Fill(ds.tbProizvZadanProduceString);
			
			cmMain		= (CurrencyManager)BindingContext[ds, "tbProizvZadan"];

			for(int i = 0; i < ds.tbProizvZadanProduceCaption.Count; i++)
			{
				ds.tbProizvZadanProduceCaption[i].Ves = ds.tbProizvZadanProduceCaption[i].Kolich * ds.tbProizvZadanProduceCaption[i].Fasov;
			}
			cmCaption.EndCurrentEdit();

			ds.tbProizvZadanProduceCaption.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
			ds.tbProizvZadanProduceString.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);

			grParent_SelectionChanged(null, null);
		}

		/// <summary>
		/// Editing by double click is allowed only while the change button is enabled, that is
		/// while the grid has rows.
		/// </summary>
		private void grParent_DoubleClick(object sender, System.EventArgs e)
		{
			if(tbChange.Enabled)
				ChangeMain();
		}

		/// <summary>
		/// Called with null arguments from other methods to recompute button state after rows are
		/// added or removed.
		/// </summary>
		private void grParent_SelectionChanged(object sender, System.EventArgs e)
		{
			bool On				= grParent.RowCount > 0;
			tbDelete.Enabled	= On;
			tbChange.Enabled	= On;
			tbPrint.Enabled		= On;
			tbRequirement.Enabled	= On;
			gridChild_SelectionChanged(null, null);
		}
		#endregion


		#region Detail Functions

		#region ToolBar
		/// <summary>
		/// Dispatches the detail toolbar by Tag in the same way as the main toolbar.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string tag = (string)e.Button.Tag;
			if (tag != null)
				switch(tag)
				{
					case "_add" : _Add(); break;
					case "_delete" : _Delete(); break;
				}
		}
		#endregion

		
		#region Details Operations

		/// <summary>
		/// Recalculation stays detached for the whole modal dialog, because OnAdd clears and
		/// refills the detail tables while the dialog is open.
		/// </summary>
		private void _Add()
		{
			ds.tbProizvZadanProduceCaption.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
			ds.tbProizvZadanProduceString.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);

			reception = new _FactReception(new _FactReception.Callback(OnAdd), officeEnglish);
			reception.ShowDialog();

			ds.tbProizvZadanProduceCaption.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
			ds.tbProizvZadanProduceString.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
		}

		/// <summary>
		/// Callback from _FactReception with the chosen row. Its IdFactRec and the current task's
		/// id go to the copy procedure, which creates the detail rows on the server. Both detail
		/// tables are then cleared child first and refilled parent first, and Ves is recomputed as
		/// it is in Load.
		/// </summary>
		private void OnAdd(DataRowView _drv)
		{
			DataRowView drv		= (DataRowView)cmMain.Current;
			int IdProizvZadan	= Convert.ToInt32(drv["IdProizvZadan"]);
			int IdFactRec		= Convert.ToInt32(_drv["IdFactRec"]);
			reception.Close();
			try
			{
				spCopyFactRecToProizvZadan.Parameters["@IdProizvZadan"].Value	= IdProizvZadan;
				spCopyFactRecToProizvZadan.Parameters["@IdFactRec"].Value		= IdFactRec;
				_support.CheckAndOpenConnection(Connection);
				spCopyFactRecToProizvZadan.ExecuteNonQuery();
				ds.tbProizvZadanProduceString.Clear();
				ds.tbProizvZadanProduceCaption.Clear();
				daProizvZadanCaption.Fill(ds);
				daProizvZadanString.Fill(ds);

				for(int i = 0; i < ds.tbProizvZadanProduceCaption.Count; i++)
					ds.tbProizvZadanProduceCaption[i].Ves = ds.tbProizvZadanProduceCaption[i].Kolich * ds.tbProizvZadanProduceCaption[i].Fasov;
				cmCaption.EndCurrentEdit();

			}
			catch(SqlException err)
			{
				_MessageBox.MessageError(err.Message);
			}
			finally
			{
				_support.CloseConnection(Connection);
			}
		}


		/// <summary>
		/// Deletes the current caption. Its strings are sent before the caption so the database
		/// removes the children first.
		/// </summary>
		private void _Delete()
		{
			if(MessageBox.Show(_Message.String("QUERY_DELETE"), _Message.String("CAPTION_DELETE"), MessageBoxButtons.OKCancel) == DialogResult.OK)
			{
				try
				{
					ds.tbProizvZadanProduceCaption.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
					ds.tbProizvZadanProduceString.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
					cmCaption.EndCurrentEdit();
					((DataRowView)cmCaption.Current).Delete();
					DataTable dtString = ds.tbProizvZadanProduceString.GetChanges();
					if(dtString != null)
					{
						daProizvZadanString.Update(dtString);
						ds.tbProizvZadanProduceString.AcceptChanges();
					}
					DataTable dt = ds.tbProizvZadanProduceCaption.GetChanges();
					if(dt != null)
					{
						daProizvZadanCaption.Update(dt);
						ds.tbProizvZadanProduceCaption.AcceptChanges();
					}
				}
				catch(SqlException err)
				{
					// Only the caption table is rolled back; any string deletions already accepted
					// are not restored in the dataset.
					ds.tbProizvZadanProduceCaption.RejectChanges();
					_MessageBox.DeleteError(err.Message);
				}
				finally
				{
					ds.tbProizvZadanProduceCaption.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
					ds.tbProizvZadanProduceString.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
				}
			}
		}

		#endregion
		/// <summary>
		/// The detail add button follows the main delete button, so adding a detail requires at
		/// least one task row. The Vlajn column is made editable only when the selected detail row
		/// is marked as main raw material. Any exception, such as having no selected item, is
		/// ignored and the edit type is left as it was.
		/// </summary>
		private void gridChild_SelectionChanged(object sender, System.EventArgs e)
		{
			bool On				= gridChild.RowCount > 0;
			_tbDelete.Enabled	= On;
			_tbAdd.Enabled		= tbDelete.Enabled;
			try
			{
				if(gridChild.SelectedItems[0].GetRow().Cells["NamePriznSyria"].Value.ToString() == "Основное сырье")
					gridChild.RootTable.ChildTables["Table1"].Columns["Vlajn"].EditType = Janus.Windows.GridEX.EditType.TextBox;
				else
					gridChild.RootTable.ChildTables["Table1"].Columns["Vlajn"].EditType = Janus.Windows.GridEX.EditType.NoEdit;
			}
			catch{}

		}
		#endregion

		#region UtilCalc

		/// <summary>
		/// Quantities below 1 are reset to 1 and Ves is recomputed. The target raw-material weight
		/// is Ves divided by SkorNormVyhoda times 100. Every string row is then scaled by target
		/// over the sum of the main raw-material Rash. Example: Ves 50 and SkorNormVyhoda 80 give
		/// 62.5; main rows of 20 and 5 sum to 25, so they become 50 and 12.5, and another row of 2
		/// becomes 5. When that sum is 0, Rash is left unchanged.
		/// </summary>
		private void Calculate(dsProizvZadan.tbProizvZadanProduceCaptionRow row)
		{
			if(row != null)
			{
				if(row.Kolich < 1)
				{
					MessageBox.Show("Количество не может быть меньше единицы !!!");
					row.Kolich = 1;
					row.Ves = row.Kolich * row.Fasov;
				}
				dsProizvZadan.tbProizvZadanProduceStringRow[] rows = row.GettbProizvZadanProduceStringRows();

				int c			= rows.GetLength(0);
				double sum		= 0;
				for(int i = 0; i < c; i++)
				{
					if(rows[i].NamePriznSyria == "Основное сырье")
					{
						sum			+= rows[i].Rash;
					}
				}

				double Ves = 0;
				
				Ves = row.Ves / row.SkorNormVyhoda * 100;

				if(sum != 0)
					for(int i = 0; i < c; i++)
						rows[i].Rash = Ves * rows[i].Rash/sum;
			}
		}

		#endregion

		#region Events
		/// <summary>
		/// The handler detaches itself so the writes Calculate makes do not call it again. A string
		/// row is mapped to its caption through the relation. Errors from Calculate are swallowed,
		/// and the handler is reattached afterwards.
		/// </summary>
		private void _RowChanged(object sender, DataRowChangeEventArgs e)
		{
			ds.tbProizvZadanProduceCaption.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
			ds.tbProizvZadanProduceString.RowChanged	-= new DataRowChangeEventHandler(_RowChanged);
			dsProizvZadan.tbProizvZadanProduceCaptionRow row = null;
			row = e.Row as dsProizvZadan.tbProizvZadanProduceCaptionRow;
			if(row == null)
			{
				row = (e.Row.GetParentRow("tbProizvZadanProduceCaptiontbProizvZadanProduceString") as dsProizvZadan.tbProizvZadanProduceCaptionRow);
			}
			
			try
			{
				Calculate(row);
			}
			catch{}
			ds.tbProizvZadanProduceCaption.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
			ds.tbProizvZadanProduceString.RowChanged	+= new DataRowChangeEventHandler(_RowChanged);
		}
		#endregion

		/// <summary>
		/// Writes strings before captions. A table with no changes has its current edit cancelled
		/// and is rejected, which drops any uncommitted edit in it.
		/// </summary>
		private void Save()
		{
			DataTable dtString = ds.tbProizvZadanProduceString.GetChanges();
			if(dtString != null)
			{
				daProizvZadanString.Update(dtString);
				ds.tbProizvZadanProduceString.AcceptChanges();
			}
			else
			{
				cmString.CancelCurrentEdit();
				ds.tbProizvZadanProduceString.RejectChanges();
			}
			DataTable dt = ds.tbProizvZadanProduceCaption.GetChanges();
			if(dt != null)
			{
				daProizvZadanCaption.Update(dt);
				ds.tbProizvZadanProduceCaption.AcceptChanges();
			}
			else
			{
				cmCaption.CancelCurrentEdit();
				ds.tbProizvZadanProduceCaption.RejectChanges();
			}
		}

		/// <summary>
		/// Only the detail tables are written on close; task rows are written by AddMain,
		/// ChangeMain and DeleteMain.
		/// </summary>
		private void ProizvZadan_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Save();
		}

		/// <summary>
		/// Works on the caption under cmCaption, not on the grid cell's own row. A Kolich edit sets
		/// Ves to Kolich times Fasov, so 4 times 0.25 gives 1; a Ves edit sets Kolich to Ves
		/// divided by Fasov, or to 0 if conversion fails. These writes raise RowChanged, which
		/// rescales the strings, and Save then writes at once.
		/// </summary>
		private void gridChild_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
			
			dsProizvZadan.tbProizvZadanProduceCaptionRow row = (dsProizvZadan.tbProizvZadanProduceCaptionRow)((DataRowView)cmCaption.Current).Row;
			
			if(e.Column.Key == "Kolich")
			{
				row.Kolich	= Convert.ToDouble(e.Value);
				row.Ves		= row.Kolich * row.Fasov;
			}
			else if(e.Column.Key == "Ves")
			{
				try
				{
					row.Ves		= Convert.ToDouble(e.Value);
					row.Kolich	= row.Ves / row.Fasov;
				}
				catch{row.Kolich = 0;}
			}
			cmCaption.EndCurrentEdit();
			Save();
		}

		private void menuItem1_Click(object sender, System.EventArgs e)
		{
            CrystalDecisions.CrystalReports.Engine.ReportDocument crR = null;
				crR = new crSmenZadan();	
			CrystalDecisions.Shared.ParameterFields pfRoot				= new CrystalDecisions.Shared.ParameterFields();
			CrystalDecisions.Shared.ParameterField pfId					= new CrystalDecisions.Shared.ParameterField();
			CrystalDecisions.Shared.ParameterDiscreteValue pdfIdValue	= new CrystalDecisions.Shared.ParameterDiscreteValue();
			
			pdfIdValue.Value	= ((dsProizvZadan.tbProizvZadanRow)((DataRowView)cmMain.Current).Row).IdProizvZadan;
			pfId.ParameterFieldName	= "@IdProizvZadan";
			pfId.CurrentValues.Add(pdfIdValue);
			pfRoot.Add(pfId);

			crR.SetDataSource(ds);
			IXTEREN.WareHouse.Common.ReportForm RF = new IXTEREN.WareHouse.Common.ReportForm(crR, pfRoot);
			RF.Text = "Сменное задание";
			RF.ShowDialog();
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void menuItem3_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
