/*
 * Shows the recipe headers of the current enterprise whose document date lies in the chosen period
 * in the top grid, and the ingredient lines of the selected header in the bottom grid, all held in
 * one typed dataset. Load fills the lookup tables, sets the enterprise parameters and creates the
 * header currency manager, then FillCaptions reloads the headers and FillStrings reloads the lines
 * of the current header. Header edits go to the server through daCaption and line edits through
 * daString, either from the add and delete dialogs or when the selection moves or Enter is
 * pressed. Duplicating a header runs a stored procedure and then reloads both tables. When the
 * form is opened with a callback, Apply hands the current header row back to the caller.
 */
namespace Fenrator.Reception
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.Configuration;

	using IXTEREN.WareHouse.Common;

	/// <summary>
	/// Both grids bind to the same dataset, the bottom one through the header-to-lines relation, so
	/// moving in the top grid changes which lines the bottom grid shows.
	/// </summary>
	public class _NormReception : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList _imageList;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton toolBarButton10;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton tbDelete;
		private System.Windows.Forms.ToolBarButton tbChange;
		private System.Windows.Forms.ToolBarButton tbDuplicate;
		private System.Windows.Forms.ToolBarButton _tbAdd;
		private System.Windows.Forms.ToolBarButton _tbDelete;
		private System.Windows.Forms.ToolBarButton _tbChange;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlDataAdapter daCaption;
		private System.Data.SqlClient.SqlDataAdapter daString;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
		private System.Data.SqlClient.SqlDataAdapter daPriznSyria;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private Janus.Windows.GridEX.GridEX grCaption;
		private Janus.Windows.GridEX.GridEX grString;
        private System.ComponentModel.IContainer components;
		private System.Data.SqlClient.SqlCommand cmdGetNumDoc;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Data.SqlClient.SqlCommand spDuplicate;
		private System.Windows.Forms.ToolBarButton tbApply;
		/// <summary>
		/// Stays null until Load assigns it; FillStrings, Print, Apply, Add and Duplicate all read
		/// Current or Position from it, so none of them may run before Load.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cmCaption=null;
		// Mono makes the manager of a relation path only while its master list has rows, so the
		// lines' manager is taken when used; until then an empty list stands in for the empty lines.
		private System.Windows.Forms.CurrencyManager cmString
		{
			get
			{
				try { return (CurrencyManager)this.BindingContext[this.dsNormReception,"tbNormRecCaption.tbNormRecCaptiontbNormRecString"]; }
				catch (IndexOutOfRangeException) { return (CurrencyManager)this.BindingContext[new DataView()]; }
			}
		}
		private dsNormReception dsNormReception;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
        /// <summary>
        /// Set to true only by the callback constructor; CheckDetailButtonsState enables the apply
        /// button only when it is true.
        /// </summary>
        private bool bChecked = false;
		/// <summary>
		/// Receives the current header row view in Apply; null when the form was opened with the
		/// single-argument constructor.
		/// </summary>
		private _NormReception.Callback _callback;
		private System.Data.SqlClient.SqlCommand cmdGetNameTov;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.DateTimePicker dateBegin;
		private System.Windows.Forms.DateTimePicker dateEnd;
        private System.Data.SqlClient.SqlDataAdapter daSort;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand3;
		/// <summary>
		/// Keeps the open product picker so that AddProduce, run from inside that dialog, can close
		/// and dispose it.
		/// </summary>
		private IXTEREN.WareHouse.Produce._Produce produce = null;
		/// <summary>
		/// Keeps the open raw-material picker so that _AddSyrie can close and dispose it.
		/// </summary>
		private IXTEREN.WareHouse.Produce._Syrie syrie = null;
        /// <summary>
        /// Passed on unchanged to the line editor dialog and to the raw-material picker.
        /// </summary>
        private bool officeEnglish;

        public _NormReception(bool officeEnglish)
        {
            this.officeEnglish = officeEnglish;
            this.InitializeComponent();
        }
		/// <summary>
		/// The dates set here survive Load, because Load resets both pickers to today only when no
		/// callback is given.
		/// </summary>
		public _NormReception(_NormReception.Callback callback, DateTime dBegin, DateTime dEnd, bool officeEnglish) : this(officeEnglish)
		{
			bChecked = true;
			_callback = callback;
			this.dateBegin.Value = dBegin.Date;
			this.dateEnd.Value = dEnd.Date;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) { if (components != null) { components.Dispose(); } }
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(_NormReception));
            Janus.Windows.GridEX.GridEXLayout grCaption_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout grString_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbApply = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbAdd = new System.Windows.Forms.ToolBarButton();
            this.tbDelete = new System.Windows.Forms.ToolBarButton();
            this.tbChange = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton10 = new System.Windows.Forms.ToolBarButton();
            this.tbDuplicate = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this.grCaption = new Janus.Windows.GridEX.GridEX();
            this.dsNormReception = new Fenrator.Reception.dsNormReception();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.toolBar2 = new System.Windows.Forms.ToolBar();
            this._tbAdd = new System.Windows.Forms.ToolBarButton();
            this._tbDelete = new System.Windows.Forms.ToolBarButton();
            this._tbChange = new System.Windows.Forms.ToolBarButton();
            this.grString = new Janus.Windows.GridEX.GridEX();
            this.daCaption = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.daString = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
            this.daPriznSyria = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
            this.cmdGetNumDoc = new System.Data.SqlClient.SqlCommand();
            this.spDuplicate = new System.Data.SqlClient.SqlCommand();
            this.label1 = new System.Windows.Forms.Label();
            this.dateBegin = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateEnd = new System.Windows.Forms.DateTimePicker();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.cmdGetNameTov = new System.Data.SqlClient.SqlCommand();
            this.daSort = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlInsertCommand3 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
            ((System.ComponentModel.ISupportInitialize)(this.grCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsNormReception)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grString)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.AutoSize = false;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.tbPrint,
            this.toolBarButton4,
            this.tbApply,
            this.toolBarButton6,
            this.tbAdd,
            this.tbDelete,
            this.tbChange,
            this.toolBarButton10,
            this.tbDuplicate,
            this.toolBarButton1});
            this.toolBar1.ButtonSize = new System.Drawing.Size(23, 23);
            this.toolBar1.Divider = false;
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this._imageList;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(704, 24);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbPrint
            // 
            this.tbPrint.ImageIndex = 0;
            this.tbPrint.Tag = "print";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbApply
            // 
            this.tbApply.ImageIndex = 7;
            this.tbApply.Tag = "apply";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbAdd
            // 
            this.tbAdd.ImageIndex = 10;
            this.tbAdd.Tag = "add";
            // 
            // tbDelete
            // 
            this.tbDelete.ImageIndex = 11;
            this.tbDelete.Tag = "delete";
            // 
            // tbChange
            // 
            this.tbChange.ImageIndex = 9;
            this.tbChange.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.tbChange.Tag = "change";
            this.tbChange.Visible = false;
            // 
            // toolBarButton10
            // 
            this.toolBarButton10.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbDuplicate
            // 
            this.tbDuplicate.ImageIndex = 8;
            this.tbDuplicate.Tag = "duplicate";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // _imageList
            // 
            this._imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this._imageList.ImageSize = new System.Drawing.Size(16, 16);
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Silver;
            // 
            // grCaption
            // 
            this.grCaption.AllowColumnDrag = false;
            this.grCaption.DataMember = "tbNormRecCaption";
            this.grCaption.DataSource = this.dsNormReception;
            grCaption_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"NumDoc\"><Ca" +
                "ption>№ док.</Caption><DataMember>NumDoc</DataMember><Key>NumDoc</Key><Position>" +
                "0</Position><Width>59</Width></Column0><Column1 ID=\"DateDoc\"><Caption>Дата ввод" +
                "а</Caption><DataMember>DateDoc</DataMember><DefaultGroupFormatString>d</DefaultG" +
                "roupFormatString><EditType>CalendarCombo</EditType><FormatString>d</FormatString" +
                "><Key>DateDoc</Key><Position>1</Position><Width>87</Width></Column1><Column2 ID=" +
                "\"NameT\"><ButtonStyle>Ellipsis</ButtonStyle><Caption>Наименование продукции</Cap" +
                "tion><DataMember>NameT</DataMember><Key>NameT</Key><Position>2</Position><Visibl" +
                "e>False</Visible><Width>277</Width></Column2><Column3 ID=\"NameTCombined\"><Bound" +
                ">False</Bound><ButtonStyle>Ellipsis</ButtonStyle><Caption>Наименование продукци" +
                "и</Caption><EditType>NoEdit</EditType><Key>NameTCombined</Key><Position>3</Posit" +
                "ion><Width>283</Width></Column3><Column4 ID=\"NameSort\"><DataMember>NameSort</Da" +
                "taMember><Key>NameSort</Key><Position>4</Position><Visible>False</Visible></Colu" +
                "mn4><Column5 ID=\"EdIz\"><Caption>Ед.изм.</Caption><DataMember>EdIz</DataMember><K" +
                "ey>EdIz</Key><Position>5</Position><Selectable>False</Selectable><TextAlignment>" +
                "Center</TextAlignment><Width>60</Width></Column5><Column6 ID=\"Fasov\"><Caption>Р" +
                "азвес</Caption><DataMember>Fasov</DataMember><DefaultGroupFormatString>0.0000</D" +
                "efaultGroupFormatString><FormatString>0.000</FormatString><IncludeLiterals>False" +
                "</IncludeLiterals><InputMask>General3</InputMask><Key>Fasov</Key><MaskPrompt>_x00" +
                "20_</MaskPrompt><Position>6</Position><TextAlignment>Far</TextAlignment><Width>67" +
                "</Width></Column6><Column7 ID=\"NormVyhoda\"><Caption>Норма выхода</Caption><Data" +
                "Member>NormVyhoda</DataMember><FormatString>###0.000</FormatString><InputMask>Ge" +
                "neral3</InputMask><Key>NormVyhoda</Key><Position>7</Position><TextAlignment>Far</" +
                "TextAlignment><Width>90</Width></Column7><Column8 ID=\"PNT\"><Caption>PNT</Caption" +
                "><DataMember>PNT</DataMember><Key>PNT</Key><Position>8</Position><Visible>False<" +
                "/Visible></Column8><Column9 ID=\"IdEdRasch\"><Caption>IdEdRasch</Caption><DataMem" +
                "ber>IdEdRasch</DataMember><Key>IdEdRasch</Key><Position>9</Position><Visible>Fal" +
                "se</Visible></Column9><Column10 ID=\"IdEnterprise\"><Caption>IdEnterprise</Captio" +
                "n><DataMember>IdEnterprise</DataMember><Key>IdEnterprise</Key><Position>10</Posit" +
                "ion><Visible>False</Visible></Column10></Columns><GroupCondition ID=\"\" /><RowHea" +
                "derWidth>16</RowHeaderWidth><RowHeight>18</RowHeight></RootTable></GridEXLayoutDa" +
                "ta>";
            this.grCaption.DesignTimeLayout = grCaption_DesignTimeLayout;
            this.grCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.grCaption.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grCaption.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.CurrentCellOrNextCellOrNewRow;
            this.grCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grCaption.GridLineColor = System.Drawing.SystemColors.Control;
            this.grCaption.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
            this.grCaption.GroupByBoxVisible = false;
            this.grCaption.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.grCaption.Location = new System.Drawing.Point(0, 24);
            this.grCaption.Name = "grCaption";
            this.grCaption.RecordNavigator = true;
            this.grCaption.RecordNavigatorText = "Запись:|из";
            this.grCaption.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grCaption.Size = new System.Drawing.Size(704, 142);
            this.grCaption.TabIndex = 1;
            this.grCaption.SelectionChanged += new System.EventHandler(this.grCaption_SelectionChanged);
            this.grCaption.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grCaption_ColumnButtonClick);
            this.grCaption.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grCaption_KeyUp);
            this.grCaption.RecordAdded += new System.EventHandler(this.grCaption_RecordAdded);
            this.grCaption.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grCaption_LoadingRow);
            this.grCaption.DoubleClick += new System.EventHandler(this.grCaption_DoubleClick);
            // 
            // dsNormReception
            // 
            this.dsNormReception.DataSetName = "dsNormReception";
            this.dsNormReception.EnforceConstraints = false;
            this.dsNormReception.Locale = new System.Globalization.CultureInfo("ru-RU");
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 166);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(704, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // toolBar2
            // 
            this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar2.AutoSize = false;
            this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this._tbAdd,
            this._tbDelete,
            this._tbChange});
            this.toolBar2.ButtonSize = new System.Drawing.Size(23, 23);
            this.toolBar2.DropDownArrows = true;
            this.toolBar2.ImageList = this._imageList;
            this.toolBar2.Location = new System.Drawing.Point(0, 169);
            this.toolBar2.Name = "toolBar2";
            this.toolBar2.ShowToolTips = true;
            this.toolBar2.Size = new System.Drawing.Size(704, 25);
            this.toolBar2.TabIndex = 3;
            this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
            // 
            // _tbAdd
            // 
            this._tbAdd.ImageIndex = 10;
            this._tbAdd.Tag = "_add";
            // 
            // _tbDelete
            // 
            this._tbDelete.ImageIndex = 11;
            this._tbDelete.Tag = "_delete";
            // 
            // _tbChange
            // 
            this._tbChange.ImageIndex = 9;
            this._tbChange.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this._tbChange.Tag = "_change";
            this._tbChange.Visible = false;
            // 
            // grString
            // 
            this.grString.AllowColumnDrag = false;
            this.grString.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grString.DataMember = "tbNormRecCaption.tbNormRecCaptiontbNormRecString";
            this.grString.DataSource = this.dsNormReception;
            grString_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"CombNameT\"><Bound>False</Bound>" +
                "<ButtonStyle>Ellipsis</ButtonStyle><Caption>Наименование сырья</Caption><EditType>NoEdit</EditType><HeaderAlignment>Center</HeaderAlignment>" +
                "<Key>CombNameT</Key><Position>0</Position><Width>239</Width></Column0><Column1 ID=\"VlajnJirn\"><Bound>False</Bound>" +
                "<Caption>Влажн./жирн.</Caption><FormatString>0.00</FormatString><HeaderAlignment>Center</HeaderAlignment><Key>VlajnJirn</Key>" +
                "<Position>1</Position><Selectable>False</Selectable><TextAlignment>Far</TextAlignment><Width>84</Width></Column1>" +
                "<Column2 ID=\"EdIz\"><Caption>Ед.изм.</Caption><DataMember>EdIz</DataMember><HeaderAlignment>Center</HeaderAlignment><Key>EdIz</Key>" +
                "<Position>2</Position><Selectable>False</Selectable><TextAlignment>Center</TextAlignment><Width>65</Width></Column2>" +
                "<Column3 ID=\"NormRash\"><Caption>Норма расхода</Caption><DataMember>NormRash</DataMember><FormatString>0.0000</FormatString>" +
                "<HeaderAlignment>Center</HeaderAlignment><Key>NormRash</Key><Position>3</Position><TextAlignment>Far</TextAlignment><Width>89</Width></Column3>" +
                "<Column4 ID=\"IdPriznSyria\"><Caption>Признак сырья</Caption><DataMember>IdPriznSyria</DataMember><DefaultGroupInterval>Text</DefaultGroupInterval>" +
                "<EditType>MultiColumnDropDown</EditType><HeaderAlignment>Center</HeaderAlignment><Key>IdPriznSyria</Key><Position>4</Position>" +
                "<CompareTarget>Text</CompareTarget><Width>174</Width><DropDownIndex>0</DropDownIndex></Column4>" +
                "<Column5 ID=\"PNT\"><DataMember>PNT</DataMember><Key>PNT</Key><Position>5</Position><Visible>False</Visible></Column5>" +
                "<Column6 ID=\"NameT\"><ButtonStyle>Ellipsis</ButtonStyle><Caption>Наименование сырья</Caption><DataMember>NameT</DataMember><Key>NameT</Key>" +
                "<Position>6</Position><Visible>False</Visible><Width>232</Width></Column6>" +
                "<Column7 ID=\"IdSort\"><DataMember>IdSort</DataMember><Key>IdSort</Key><Position>7</Position><Visible>False</Visible></Column7>" +
                "<Column8 ID=\"NameSort\"><Caption>Сорт</Caption><DataMember>NameSort</DataMember><Key>NameSort</Key><Position>8</Position>" +
                "<Visible>False</Visible><Width>55</Width></Column8>" +
                "<Column9 ID=\"IdNormStr\"><DataMember>IdNormStr</DataMember><Key>IdNormStr</Key><Position>9</Position><Visible>False</Visible></Column9>" +
                "</Columns><GroupCondition ID=\"\" /><RowHeaderWidth>16</RowHeaderWidth><RowHeight>18</RowHeight></RootTable>" +
                "<DropDowns Collection=\"true\"><DropDown0><RootTable><Caption>SprPriznSyria</Caption><Columns Collection=\"true\">" +
                "<Column0 ID=\"NamePriznSyria\"><Caption>NamePriznSyria</Caption><TypeNameEmptyStringValue>System.String</TypeNameEmptyStringValue>" +
                "<EmptyStringValue /><DataMember>NamePriznSyria</DataMember><Key>NamePriznSyria</Key><Position>0</Position></Column0></Columns>" +
                "<GroupCondition ID=\"\" /><Key>SprPriznSyria</Key><RowHeight>16</RowHeight></RootTable><WatermarkImage /><BorderStyle>Flat</BorderStyle>" +
                "<Font>Microsoft Sans Serif, 8.25pt</Font><ControlStyle /><AllowEdit>False</AllowEdit><ColumnAutoResize>True</ColumnAutoResize>" +
                "<ColumnHeaders>False</ColumnHeaders><ExpandableGroups>False</ExpandableGroups><GridLines>None</GridLines>" +
                "<GroupByBoxVisible>False</GroupByBoxVisible><HideSelection>Highlight</HideSelection><Key>PriznSyria</Key>" +
                "<DisplayMember>NamePriznSyria</DisplayMember><ValueMember>IdPriznSyria</ValueMember></DropDown0>" +
                "<DropDown1><RootTable><GroupCondition ID=\"\" /><RowHeight>16</RowHeight></RootTable><WatermarkImage /><BorderStyle>Flat</BorderStyle>" +
                "<Font>Microsoft Sans Serif, 8.25pt</Font><ControlStyle /><AllowEdit>False</AllowEdit><ColumnAutoResize>True</ColumnAutoResize>" +
                "<ColumnHeaders>False</ColumnHeaders><ExpandableGroups>False</ExpandableGroups><GroupByBoxVisible>False</GroupByBoxVisible>" +
                "<HideSelection>Highlight</HideSelection><Key>Sort</Key><DisplayMember>NameSort</DisplayMember><ValueMember>IdSort</ValueMember>" +
                "</DropDown1></DropDowns></GridEXLayoutData>";
            this.grString.DesignTimeLayout = grString_DesignTimeLayout;
            this.grString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grString.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grString.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.CurrentCellOrNextCellOrNewRow;
            this.grString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grString.GridLineColor = System.Drawing.SystemColors.Control;
            this.grString.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
            this.grString.GroupByBoxVisible = false;
            this.grString.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
            this.grString.Location = new System.Drawing.Point(0, 194);
            this.grString.Name = "grString";
            this.grString.RecordNavigator = true;
            this.grString.RecordNavigatorText = "Запись:|из";
            this.grString.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grString.Size = new System.Drawing.Size(704, 171);
            this.grString.TabIndex = 4;
            this.grString.SelectionChanged += new System.EventHandler(this.grString_SelectionChanged);
            this.grString.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grString_ColumnButtonClick);
            this.grString.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grString_KeyUp);
            this.grString.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grString_LoadingRow);
            // 
            // daCaption
            // 
            this.daCaption.DeleteCommand = this.sqlDeleteCommand1;
            this.daCaption.InsertCommand = this.sqlInsertCommand1;
            this.daCaption.SelectCommand = this.sqlSelectCommand1;
            this.daCaption.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "tbNormRecCaption", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                  new System.Data.Common.DataColumnMapping("IdNormRec", "IdNormRec"),
                                                                                                                                  new System.Data.Common.DataColumnMapping("NumDoc", "NumDoc"),
                                                                                                                                  new System.Data.Common.DataColumnMapping("DateDoc", "DateDoc"),
                                                                                                                                  new System.Data.Common.DataColumnMapping("PNT", "PNT"),
                                                                                                                                  new System.Data.Common.DataColumnMapping("NormVyhoda", "NormVyhoda"),
                                                                                                                                  new System.Data.Common.DataColumnMapping("Fasov", "Fasov")})});
            this.daCaption.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM dbo.tbNormRecCaption WHERE (IdNormRec = @Original_IdNormRec)";
            this.sqlDeleteCommand1.Connection = this.Connection;
            this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null));
            // 
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = @"INSERT INTO dbo.tbNormRecCaption(NumDoc, DateDoc, PNT, NormVyhoda, IdEdRasch, Fasov, IdEnterprise) VALUES (@NumDoc, @DateDoc, @PNT, @NormVyhoda, @IdEdRasch, @Fasov, @IdEnterprise); SELECT IdNormRec, NumDoc, DateDoc, PNT, NormVyhoda, IdEdRasch, Fasov FROM dbo.tbNormRecCaption WHERE (IdNormRec = @@IDENTITY)";
            this.sqlInsertCommand1.Connection = this.Connection;
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NormVyhoda", System.Data.SqlDbType.Float, 8, "NormVyhoda"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEdRasch", System.Data.SqlDbType.Int, 4, "IdEdRasch"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Float, 8, "Fasov"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "/*WHERE (c.IdEnterprise = @IdEnterprise) */ " +
                "SELECT c.IdNormRec, c.NumDoc, c.DateDoc, c.PNT, c.NormVyhoda, c.Fasov, c.IdEdRasc" +
                "h, c.IdEnterprise, t.NameT, t.EdIzID, e.EdIz, t.IdSort, ISNULL(srt.NameSort, \'\')" +
                " AS NameSort FROM tbNormRecCaption c LEFT OUTER JOIN MainDatabase.dbo.SprTovar t" +
                " ON c.PNT = t.PNT LEFT OUTER JOIN MainDatabase.dbo.SprEdIz e ON t.EdIzID = e.EdIzI" +
                "D LEFT OUTER JOIN MainDatabase.dbo.tbSort srt ON t.IdSort = srt.IdSort WHERE (c.Id" +
                "Enterprise = @IdEnterprise) AND (c.DateDoc BETWEEN @DateBegin AND @DateEnd)";
            this.sqlSelectCommand1.Connection = this.Connection;
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "UPDATE tbNormRecCaption SET NumDoc = @NumDoc, DateDoc = @DateDoc, PNT = @PNT, Nor" +
                "mVyhoda = @NormVyhoda, Fasov = @Fasov WHERE (IdNormRec = @Original_IdNormRec)";
            this.sqlUpdateCommand1.Connection = this.Connection;
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4, "NumDoc"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NormVyhoda", System.Data.SqlDbType.Float, 8, "NormVyhoda"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Float, 8, "Fasov"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdNormRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormRec", System.Data.DataRowVersion.Original, null));
            // 
            // daString
            // 
            this.daString.DeleteCommand = this.sqlDeleteCommand2;
            this.daString.InsertCommand = this.sqlInsertCommand2;
            this.daString.SelectCommand = this.sqlSelectCommand2;
            this.daString.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "tbNormRecString", new System.Data.Common.DataColumnMapping[] {
                                                                                                                            new System.Data.Common.DataColumnMapping("IdNormStr", "IdNormStr"),
                                                                                                                            new System.Data.Common.DataColumnMapping("IdNormRec", "IdNormRec"),
                                                                                                                            new System.Data.Common.DataColumnMapping("PNT", "PNT"),
                                                                                                                            new System.Data.Common.DataColumnMapping("NormRash", "NormRash"),
                                                                                                                            new System.Data.Common.DataColumnMapping("IdPriznSyria", "IdPriznSyria")})});
            this.daString.UpdateCommand = this.sqlUpdateCommand2;
            // 
            // sqlDeleteCommand2
            // 
            this.sqlDeleteCommand2.CommandText = "DELETE FROM dbo.tbNormRecString WHERE (IdNormStr = @Original_IdNormStr)";
            this.sqlDeleteCommand2.Connection = this.Connection;
            this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdNormStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormStr", System.Data.DataRowVersion.Original, null));
            // 
            // sqlInsertCommand2
            // 
            this.sqlInsertCommand2.CommandText = @"INSERT INTO dbo.tbNormRecString(IdNormRec, PNT, NormRash, IdPriznSyria) VALUES (@IdNormRec, @PNT, @NormRash, @IdPriznSyria); SELECT s.IdNormStr, s.IdNormRec, s.PNT, s.NormRash, s.IdPriznSyria, t.KodGr, t.NameT, t.EdIzID, t.IdSort, t.Vlajn, t.Jirn, ss.NameSort, ps.NamePriznSyria, es.Ediz FROM tbNormRecString s LEFT OUTER JOIN MainDatabase.dbo.SprTovar t ON s.PNT = t.PNT LEFT OUTER JOIN MainDatabase.dbo.tbSort ss ON t.IdSort = ss.IdSort LEFT OUTER JOIN MainDatabase.dbo.SprPriznSyria ps ON s.IdPriznSyria = ps.IDPriznSyria LEFT OUTER JOIN MainDatabase.dbo.SprEdIz es ON t.EdIzID = es.EdizId ORDER BY s.IdNormStr";
            this.sqlInsertCommand2.Connection = this.Connection;
            this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"));
            this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NormRash", System.Data.SqlDbType.Float, 8, "NormRash"));
            this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, "IdPriznSyria"));
            // 
            // sqlSelectCommand2
            // 
            this.sqlSelectCommand2.CommandText = "SELECT s.IdNormStr, s.IdNormRec, s.PNT, s.NormRash, s.IdPriznSyria, t.KodGr, t" +
                ".NameT, t.EdIzID, t.IdSort, t.Vlajn, t.Jirn, ss.NameSort, ps.NamePriznSyria, es.E" +
                "dIz FROM tbNormRecString s LEFT OUTER JOIN MainDatabase.dbo.SprTovar t ON s.PNT =" +
                " t.PNT LEFT OUTER JOIN MainDatabase.dbo.tbSort ss ON t.IdSort = ss.IdSort LEFT OU" +
                "TER JOIN MainDatabase.dbo.SprPriznSyria ps ON s.IdPriznSyria = ps.IDPriznSyria LE" +
                "FT OUTER JOIN MainDatabase.dbo.SprEdIz es ON t.EdIzID = es.EdIzID WHERE (s.IdNormR" +
                "ec = @IdNormRec) ORDER BY ps.OrdNumber";
            this.sqlSelectCommand2.Connection = this.Connection;
            this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"));
            // 
            // sqlUpdateCommand2
            // 
            this.sqlUpdateCommand2.CommandText = "UPDATE tbNormRecString SET IdNormRec = @IdNormRec, PNT = @PNT, NormRash = @NormR" +
                "ash, IdPriznSyria = @IdPriznSyria WHERE (IdNormStr = @Original_IdNormStr)";
            this.sqlUpdateCommand2.Connection = this.Connection;
            this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"));
            this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NormRash", System.Data.SqlDbType.Float, 8, "NormRash"));
            this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.TinyInt, 1, "IdPriznSyria"));
            this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdNormStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdNormStr", System.Data.DataRowVersion.Original, null));
            // 
            // daPriznSyria
            // 
            this.daPriznSyria.SelectCommand = this.sqlSelectCommand3;
            this.daPriznSyria.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "SprPriznSyria", new System.Data.Common.DataColumnMapping[] {
                                                                                                                             new System.Data.Common.DataColumnMapping("IDPriznSyria", "IDPriznSyria"),
                                                                                                                             new System.Data.Common.DataColumnMapping("NamePriznSyria", "NamePriznSyria")})});
            // 
            // sqlSelectCommand3
            // 
            this.sqlSelectCommand3.CommandText = "SELECT IDPriznSyria, NamePriznSyria FROM MainDatabase.dbo.SprPriznSyria ORDER B" +
                "Y OrdNumber";
            this.sqlSelectCommand3.Connection = this.Connection;
            // 
            // cmdGetNumDoc
            // 
            this.cmdGetNumDoc.CommandText = "SELECT dbo.GetNormRecNumDoc(@IdEnterprise) AS Expr1";
            this.cmdGetNumDoc.Connection = this.Connection;
            this.cmdGetNumDoc.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int));
            // 
            // spDuplicate
            // 
            this.spDuplicate.CommandText = "dbo.[tchDuplicateNormRec]";
            this.spDuplicate.CommandType = System.Data.CommandType.StoredProcedure;
            this.spDuplicate.Connection = this.Connection;
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NumDoc", System.Data.SqlDbType.Int, 4));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NormVyhoda", System.Data.SqlDbType.Float, 8));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEdRasch", System.Data.SqlDbType.Int, 4));
            this.spDuplicate.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Float, 8));
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(171, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Период:";
            // 
            // dateBegin
            // 
            this.dateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateBegin.Location = new System.Drawing.Point(224, 2);
            this.dateBegin.Name = "dateBegin";
            this.dateBegin.Size = new System.Drawing.Size(86, 20);
            this.dateBegin.TabIndex = 6;
            this.dateBegin.Value = new System.DateTime(2004, 9, 1, 0, 0, 0, 0);
            this.dateBegin.CloseUp += new System.EventHandler(this.SetIntervalBtn_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.label2.Location = new System.Drawing.Point(317, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(8, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "-";
            // 
            // dateEnd
            // 
            this.dateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateEnd.Location = new System.Drawing.Point(333, 2);
            this.dateEnd.Name = "dateEnd";
            this.dateEnd.Size = new System.Drawing.Size(88, 20);
            this.dateEnd.TabIndex = 8;
            this.dateEnd.Value = new System.DateTime(2004, 9, 30, 0, 0, 0, 0);
            this.dateEnd.CloseUp += new System.EventHandler(this.SetIntervalBtn_Click);
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Text = "Установить";
            // 
            // cmdGetNameTov
            // 
            this.cmdGetNameTov.CommandText = "SELECT dbo.GetTovName(@PNT) AS NameTov";
            this.cmdGetNameTov.Connection = this.Connection;
            this.cmdGetNameTov.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int));
            // 
            // daSort
            // 
            this.daSort.InsertCommand = this.sqlInsertCommand3;
            this.daSort.SelectCommand = this.sqlSelectCommand4;
            this.daSort.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "tbSort", new System.Data.Common.DataColumnMapping[] {
                                                                                                                   new System.Data.Common.DataColumnMapping("IdSort", "IdSort"),
                                                                                                                   new System.Data.Common.DataColumnMapping("NameSort", "NameSort")})});
            // 
            // sqlInsertCommand3
            // 
            this.sqlInsertCommand3.CommandText = "INSERT INTO MainDatabase.dbo.tbSort(IdSort, NameSort) VALUES (@IdSort, @NameSo" +
                "rt); SELECT IdSort, NameSort FROM MainDatabase.dbo.tbSort WHERE (IdSort = @IdSort" +
                ")";
            this.sqlInsertCommand3.Connection = this.Connection;
            this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.Int, 1, "IdSort"));
            this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameSort", System.Data.SqlDbType.VarChar, 15, "NameSort"));
            // 
            // sqlSelectCommand4
            // 
            this.sqlSelectCommand4.CommandText = "SELECT IdSort, NameSort FROM MainDatabase.dbo.tbSort";
            this.sqlSelectCommand4.Connection = this.Connection;
            // 
            // _NormReception
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(704, 365);
            this.Controls.Add(this.dateEnd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateBegin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grString);
            this.Controls.Add(this.toolBar2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.grCaption);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(696, 392);
            this.Name = "_NormReception";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочник нормативных рецептур";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this._NormReception_Closing);
            this.Load += new System.EventHandler(this._NormReception_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsNormReception)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grString)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// The order of the steps matters: lookup tables and parameters must be in place before the
		/// first FillCaptions.
		/// </summary>
		private void _NormReception_Load(object sender, System.EventArgs e)
		{
            // Without a caller the period starts and ends today, so only headers dated today are
            // listed at first.
            if (this._callback == null)
            {        
                this.dateBegin.Value = System.DateTime.Now.Date;
			    this.dateEnd.Value = System.DateTime.Now.Date;
            }
			// The sort and raw-material sign lookups are loaded once here and never refreshed by
			// the period reload.
			this.daSort.Fill(this.dsNormReception);
			this.daPriznSyria.Fill(this.dsNormReception);

			// The enterprise parameter is set once; FillCaptions afterwards only changes the two
			// dates.
			this.daCaption.SelectCommand.Parameters["@IdEnterprise"].Value = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			this.cmdGetNumDoc.Parameters["@IdEnterprise"].Value = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			// The header manager must exist before FillCaptions, because FillStrings reads
			// cmCaption.Current.
			this.cmCaption = (CurrencyManager)this.BindingContext[this.dsNormReception, "tbNormRecCaption"];
			((Janus.Windows.GridEX.GridEX)this.grString.DropDowns["PriznSyria"]).SetDataBinding(this.dsNormReception, "SprPriznSyria");
			this.FillCaptions();
		}

		/// <summary>
		/// Reloads the headers for the period shown in the two date pickers and then the lines of
		/// whichever header becomes current.
		/// </summary>
		private void FillCaptions()
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// Only the date parts are sent, so BETWEEN runs from midnight of the first day to
			// midnight of the last day; with a period of the 1st to the 30th, a DateDoc of the
			// 30th at 00:00 is listed but one of the 30th at 14:00 is not.
			this.daCaption.SelectCommand.Parameters["@DateBegin"].Value = this.dateBegin.Value.Date;
			this.daCaption.SelectCommand.Parameters["@DateEnd"].Value = this.dateEnd.Value.Date;
			// Lines are cleared before headers so the detail table never keeps rows of headers
			// that are gone.
			this.dsNormReception.tbNormRecString.Clear();
			this.dsNormReception.tbNormRecCaption.Clear();
			this.daCaption.Fill(this.dsNormReception, "tbNormRecCaption");
			this.Cursor = System.Windows.Forms.Cursors.Default;
			FillStrings();
		}

		/// <summary>
		/// Loads only the lines of the current header; when the header table is empty, the line
		/// table is just left empty.
		/// </summary>
		private void FillStrings()
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.dsNormReception.tbNormRecString.Clear();
			if (this.dsNormReception.tbNormRecCaption.Rows.Count > 0)
			{
				// The id of the current header becomes the line query parameter; it stays set
				// afterwards, so later daString.Fill calls reuse it.
				DataRowView drv = (DataRowView)cmCaption.Current;
				this.daString.SelectCommand.Parameters["@IdNormRec"].Value = drv["IdNormRec"];
				this.daString.Fill(this.dsNormReception, "tbNormRecString");
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
			// Runs on both paths so the line buttons always follow the line count just loaded.
			CheckDetailButtonsState();
		}
		/// <summary>
		/// Dispatches on the button Tag; the separators have no Tag and fall through without
		/// effect.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string tag = (string)e.Button.Tag;
			if (tag != null)
			{
				switch (tag)
				{
					case "add": this.Add();break;
					case "change": 
						// The change button is a toggle, so its pushed state decides whether cells
						// of the header grid can be edited in place.
						if (this.tbChange.Pushed) 
							this.grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True; 
						else 
							this.grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
						this.grCaption.Focus();
						break;
					case "delete": this.Delete();break;
					case "duplicate": this.Duplicate();break;
					case "apply": this.Apply();break;
					case "print": this.Print();break;
				}
			}
		}
		/// <summary>
		/// Builds a report for the current header and shows it modally; the print button is
		/// disabled when the list is empty, so a current row exists.
		/// </summary>
		private void Print()
		{
			CrystalDecisions.CrystalReports.Engine.ReportDocument report = null;
			report = new crNormReception();
			CrystalDecisions.Shared.ParameterFields paramFields = new CrystalDecisions.Shared.ParameterFields();
			CrystalDecisions.Shared.ParameterField paramField = new CrystalDecisions.Shared.ParameterField();
			CrystalDecisions.Shared.ParameterDiscreteValue discreetValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
			// First report parameter: the id of the current header.
			discreetValue.Value = ((dsNormReception.tbNormRecCaptionRow)((DataRowView)cmCaption.Current).Row).IdNormRec;
			paramField.ParameterFieldName = "IdNormRec";
			paramField.CurrentValues.Add(discreetValue);
			paramFields.Add(paramField);

			paramField = new CrystalDecisions.Shared.ParameterField();
			discreetValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
				
			// Second report parameter: product name and sort name, each with trailing spaces
			// trimmed and joined by one space, so "Bread   " and "A  " give "Bread A".
			discreetValue.Value = this.dsNormReception.tbNormRecCaption[this.cmCaption.Position].NameT.TrimEnd() + " " + this.dsNormReception.tbNormRecCaption[this.cmCaption.Position].NameSort.TrimEnd();
			paramField.ParameterFieldName = "NameTComb";
			paramField.CurrentValues.Add(discreetValue);
			paramFields.Add(paramField);

			// The whole dataset, headers and lines, is handed to the report as its data.
			report.SetDataSource(this.dsNormReception);
			IXTEREN.WareHouse.Common.ReportForm frm = new IXTEREN.WareHouse.Common.ReportForm(report, paramFields);
			frm.Text = "Нормативная рецептура";
			frm.ShowDialog();
		}
		/// <summary>
		/// Does nothing when the form was opened without a callback.
		/// </summary>
		private void Apply()
		{
			if (this._callback != null)
				this._callback.Invoke((DataRowView)cmCaption.Current);
		}
		/// <summary>
		/// A temporary header row is added only to carry the proposed values into the editor
		/// dialog; the real copy is created on the server by the stored procedure.
		/// </summary>
		private void Duplicate()
		{
			if (System.Windows.Forms.MessageBox.Show("При дублировании рецептуры необходимо изменить\t\nнаименование продукции.\t\nПродолжить ?","Внимание",System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				this.cmCaption.EndCurrentEdit();
				DataRowView drv = (DataRowView)this.cmCaption.Current;
				int selIndex = this.cmCaption.Position;
				// AddNew moves the position to the new row, so newIndex is where the copy is
				// expected after the reload.
				this.cmCaption.AddNew();
				int newIndex = this.cmCaption.Position;

				DataRowView drvNew = (DataRowView)this.cmCaption.Current;
				IXTEREN.WareHouse.Common._support.CheckAndOpenConnection(this.Connection);
				this.cmdGetNumDoc.Parameters["@IdEnterprise"].Value = IXTEREN.WareHouse.Common._Common.IdEnterprise;
				// The next document number comes from a server function for the current
				// enterprise; the connection is opened just for this call and closed right after.
				int numDoc = (int)this.cmdGetNumDoc.ExecuteScalar();
				if (this.Connection.State == ConnectionState.Open) this.Connection.Close();

				drvNew["NumDoc"] = numDoc;
				drvNew["DateDoc"] = DateTime.Now;
				drvNew["Fasov"] = drv["Fasov"];
				drvNew["NormVyhoda"] = drv["NormVyhoda"];
				// Name, product code and sort are blanked so the user has to choose the product of
				// the copy in the dialog.
				drvNew["NameT"] = "";
				drvNew["PNT"] = 0;
				drvNew["NameSort"] ="";
				drvNew["IdEdRasch"] = drv["IdEdRasch"];
				drvNew["IdEnterprise"] = drv["IdEnterprise"];
				ChangeNormReceptionCaption frmChange = new ChangeNormReceptionCaption(drvNew, true);
				if (frmChange.ShowDialog() == DialogResult.OK)
				{
					// The temporary row is committed and then rejected, which removes it again, so
					// no later daCaption.Update inserts it as a second record.
					this.cmCaption.EndCurrentEdit();
					this.cmCaption.CancelCurrentEdit();
					this.dsNormReception.tbNormRecCaption.RejectChanges();
					try
					{
						IXTEREN.WareHouse.Common._support.CheckAndOpenConnection(this.Connection);
						// The source header id tells the procedure which recipe to copy; the other
						// values come from the dialog's controls or from the source row.
						this.spDuplicate.Parameters["@IdNormRec"].Value = drv["IdNormRec"];
						this.spDuplicate.Parameters["@PNT"].Value = frmChange.tbNameTov.Tag;
						this.spDuplicate.Parameters["@NumDoc"].Value = frmChange.ibNumDoc.Value;
						this.spDuplicate.Parameters["@DateDoc"].Value = frmChange.dtpDateDoc.Value;
						this.spDuplicate.Parameters["@IdEnterprise"].Value = drv["IdEnterprise"];
						this.spDuplicate.Parameters["@NormVyhoda"].Value = frmChange.dbNormVyhoda.Value;
						this.spDuplicate.Parameters["@IdEdRasch"].Value = drv["IdEdRasch"];
						this.spDuplicate.Parameters["@Fasov"].Value = frmChange.dbFasov.Value;
						this.spDuplicate.ExecuteNonQuery();

						this.dsNormReception.tbNormRecString.Clear();
						this.dsNormReception.tbNormRecCaption.Clear();
						// After the clear, both tables are refilled; the lines use whatever
						// @IdNormRec the last FillStrings left set.
						this.daCaption.Fill(this.dsNormReception);
						this.daString.Fill(this.dsNormReception);

						this.cmCaption.Position = newIndex;
					}
					catch
					{
						// Any failure of the procedure or of the refill ends here, and the
						// temporary row is discarded.
						System.Windows.Forms.MessageBox.Show("Ошибка дублирования нормативной рецептуры !!!","Ошибка");
						this.cmCaption.CancelCurrentEdit();
						this.dsNormReception.tbNormRecCaption.RejectChanges();
						return;
					}
					finally
					{
						// Runs on every path, including the return from the catch block, so the
						// connection is never left open.
						if (this.Connection.State == ConnectionState.Open) this.Connection.Close();
					}
				}
				else 
				{
					this.cmCaption.CancelCurrentEdit();
					this.dsNormReception.tbNormRecCaption.RejectChanges();
					// On cancel the temporary row is removed and the user's previous row becomes
					// current again.
					this.cmCaption.Position = selIndex;
				}
				// Called directly to save pending header edits, refresh the buttons and reload the
				// lines of the now current header.
				grCaption_SelectionChanged(null,null);
			}
		}

		/// <summary>
		/// Adds a header with a fresh document number and default values, lets the user edit it in
		/// a dialog and saves it to the server only on OK.
		/// </summary>
		private void Add()
		{
			this.cmCaption.EndCurrentEdit();
			int selIndex = this.cmCaption.Position;
			this.cmCaption.AddNew();
			DataRowView drv = (DataRowView)this.cmCaption.Current;
			IXTEREN.WareHouse.Common._support.CheckAndOpenConnection(this.Connection);
			this.cmdGetNumDoc.Parameters["@IdEnterprise"].Value = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			int numDoc = (int)this.cmdGetNumDoc.ExecuteScalar();
			if (this.Connection.State == ConnectionState.Open) this.Connection.Close();

			drv["NumDoc"] = numDoc;
			drv["DateDoc"] = DateTime.Now.Date;
			drv["Fasov"] = 0.0;
			// Defaults of a new header: yield norm 100, weight 0, no product yet, and the unit and
			// enterprise of the current session.
			drv["NormVyhoda"] = 100;
			drv["NameT"] = "";
			drv["PNT"] = 0;
			drv["IdEdRasch"] = IXTEREN.WareHouse.Common._Common.IdEdRasch;
			drv["IdEnterprise"] = IXTEREN.WareHouse.Common._Common.IdEnterprise;
			ChangeNormReceptionCaption frm = new ChangeNormReceptionCaption(drv, true);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// The id is read before saving so the new row can be found and selected again
				// after the reload.
				int idNormRec = System.Convert.ToInt32(drv["IdNormRec"]);
				this.cmCaption.EndCurrentEdit();
				System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecCaption.GetChanges();
				if (dtChanges != null)
				{
					// Only a copy of the changes is sent, so values the insert command selects
					// back land in the copy and not in the bound table; the clear and refill below
					// bring them in.
					daCaption.Update(dtChanges);
					this.dsNormReception.tbNormRecCaption.Clear();
					this.daCaption.Fill(this.dsNormReception);
					Janus.Windows.GridEX.GridEXRow[] rows = this.grCaption.GetRows();
					// Scans the grid rows for the saved id and selects it; if none matches, the
					// selection stays where the refill left it.
					for (int i = 0; i < rows.GetLength(0); i ++) 
					{
						if (((System.Data.DataRowView)(rows[i].DataRow)).Row["IdNormRec"].ToString() == idNormRec.ToString())
						{
							this.grCaption.Row = i;
							break;
						}
					}
				}
			}
			else
			{
				// Cancel drops the added row through CancelCurrentEdit and RejectChanges and
				// returns to the row that was current before.
				this.cmCaption.CancelCurrentEdit();
				this.dsNormReception.tbNormRecCaption.RejectChanges();
				this.cmCaption.Position = selIndex;
			}
			grCaption_SelectionChanged(null,null);
		}

		/// <summary>
		/// Callback from the product picker: writes the chosen product code, name and unit into the
		/// current row of the header grid and then closes the picker.
		/// </summary>
		private void AddProduce(System.Data.DataRowView _drv)
		{			
			this.grCaption.SetValue("PNT",System.Convert.ToInt32(_drv["PNT"]));
			this.grCaption.SetValue("NameT",_drv["NameT"].ToString());
			this.grCaption.SetValue("EdIz",_drv["Ediz"].ToString());
			this.produce.Close();
			this.produce.Dispose();
		}

		/// <summary>
		/// Asks for confirmation, marks the current header deleted and sends the delete to the
		/// server at once.
		/// </summary>
		private void Delete()
		{
			if (System.Windows.Forms.MessageBox.Show(IXTEREN.WareHouse.Common._Message.String("QUERY_DELETE"),IXTEREN.WareHouse.Common._Message.String("CAPTION_DELETE"),System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					System.Data.DataRowView drv = (System.Data.DataRowView)this.cmCaption.Current;
					drv.Delete();
					System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecCaption.GetChanges();
					if (dtChanges != null)
					{
						// AcceptChanges runs only after a successful Update, so the deleted row
						// leaves the table only once the server has removed it.
						this.daCaption.Update(dtChanges);
						this.dsNormReception.tbNormRecCaption.AcceptChanges();
					}
				}
				catch
				{
					// Any exception from the delete shows this one message, and RejectChanges
					// brings the deleted row back into the list.
					System.Windows.Forms.MessageBox.Show("Удаление невозможно !!!\nДанное сырье присутствует в документах","Ошибка");
					this.cmCaption.CancelCurrentEdit();
					this.dsNormReception.tbNormRecCaption.RejectChanges();
				}
			}
		}
		private void Change()
		{
			Janus.Windows.GridEX.GridEXRow selRow = this.grCaption.GetRow();
			DataRowView drv = (DataRowView)selRow.DataRow;
			ChangeNormReceptionCaption frmChange = new ChangeNormReceptionCaption(drv, false);
			if (frmChange.ShowDialog() == DialogResult.OK)
			{
				this.cmCaption.EndCurrentEdit();
				System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecCaption.GetChanges();
				if (dtChanges != null)
				{
					this.daCaption.Update(dtChanges);
					this.dsNormReception.tbNormRecCaption.AcceptChanges();
				}
			}
			else 
			{
				this.cmCaption.CancelCurrentEdit();
				this.dsNormReception.tbNormRecCaption.RejectChanges();
			}
		}

		/// <summary>
		/// Double-clicking a header does the same as the apply button, including doing nothing when
		/// there is no callback.
		/// </summary>
		private void grCaption_DoubleClick(object sender, System.EventArgs e)
		{
			this.Apply();	
		}

		/// <summary>
		/// Same Tag dispatch as the header toolbar, but for the line grid; the tags carry a leading
		/// underscore.
		/// </summary>
		private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			string tag = (string)e.Button.Tag;
			if (tag != null)
			{
				switch (tag)
				{
					case "_add": this._Add();break;
					case "_change": 
						if (this._tbChange.Pushed) 
							this.grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True; 
						else 
							this.grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
						this.grString.Focus();
						break;
					case "_delete": this._Delete();break;
				}
			}
		}

		/// <summary>
		/// Adds a line to the current header; _tbAdd is enabled only when headers exist, so
		/// cmCaption.Current is a header row.
		/// </summary>
		private void _Add()
		{
			DataRowView drvCaption = (DataRowView)cmCaption.Current;
			cmString.EndCurrentEdit();
			int selIndex = this.cmString.Position;
			this.cmString.AddNew();
			DataRowView drv = (DataRowView)cmString.Current;
			// The new line is tied to its header through IdNormRec; code, name, consumption norm
			// and raw-material sign start at 0 or empty.
			drv["IdNormRec"] = drvCaption["IdNormRec"];
			drv["PNT"] = 0;
			drv["NameT"] = "";
			drv["NormRash"] = 0.0;
			drv["IdPriznSyria"] = 0;
			ChangeNormReceptionString frmChange = new ChangeNormReceptionString(drv, (System.Data.DataTable)this.dsNormReception.SprPriznSyria, true, this.officeEnglish);
			if (frmChange.ShowDialog() == DialogResult.OK)
			{
				int idNormStr = System.Convert.ToInt32(drv["IdNormStr"]);
				cmString.EndCurrentEdit();
				System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecString.GetChanges();
				if (dtChanges != null)
				{
					// As in Add, the change copy is sent and the table is then reloaded; the
					// reload reuses the @IdNormRec of the current header, so the same header's
					// lines come back.
					daString.Update(dtChanges);
					this.dsNormReception.tbNormRecString.Clear();
					this.daString.Fill(this.dsNormReception);
					Janus.Windows.GridEX.GridEXRow[] rows = this.grString.GetRows();
					for (int i = 0; i < rows.GetLength(0); i ++) 
					{
						// Selects the line whose id matches the one read before saving.
						if (((System.Data.DataRowView)(rows[i].DataRow)).Row["IdNormStr"].ToString() == idNormStr.ToString())
						{
							this.grString.Row = i;
							break;
						}
					}
				}
			}
			else
			{
				// On cancel the added line is ended and then rejected, which removes it, and the
				// previous line position is restored.
				cmString.EndCurrentEdit();
				this.dsNormReception.tbNormRecString.RejectChanges();
				cmString.Position = selIndex;
			}
			this.grString.Focus();
		}

		/// <summary>
		/// Callback from the raw-material picker: writes code, name, sort and the combined display
		/// name into the current line of the bottom grid and closes the picker.
		/// </summary>
		private void _AddSyrie(System.Data.DataRowView drv, int emptyValue)
		{			
			grString.SetValue("PNT",drv["PNT"]);
			grString.SetValue("NameT",drv["NameT"]);
			grString.SetValue("IdSort",drv["IdSort"]);				
			// Joins name and sort name with one space, as grString_LoadingRow does for rows loaded
			// from the server.
			grString.SetValue("CombNameT",drv["NameT"] + " " + drv["NameSort"]);
			this.syrie.Close();
			this.syrie.Dispose();
		}
		/// <summary>
		/// Deletes the current line on the server after confirmation, then refreshes everything
		/// through grCaption_SelectionChanged.
		/// </summary>
		private void _Delete()
		{
			if (System.Windows.Forms.MessageBox.Show(IXTEREN.WareHouse.Common._Message.String("QUERY_DELETE"),IXTEREN.WareHouse.Common._Message.String("CAPTION_DELETE"),System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					System.Data.DataRowView drv = (System.Data.DataRowView)this.cmString.Current;
					drv.Delete();
					System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecString.GetChanges();
					// AcceptChanges runs even when GetChanges returned null, which leaves the
					// table as it is.
					if (dtChanges != null) this.daString.Update(dtChanges);
					this.dsNormReception.tbNormRecString.AcceptChanges();
				}
				catch
				{
					System.Windows.Forms.MessageBox.Show("Ошибка удаления !!!","Ошибка");
					this.cmString.CancelCurrentEdit();
					this.dsNormReception.tbNormRecString.RejectChanges();
				}
				// Reloads the lines from the server and resets the buttons whether the delete
				// worked or not.
				grCaption_SelectionChanged(null,null);
			}
			this.grString.Focus();
		}
		private void _Change()
		{
			System.Data.DataRowView drv = (DataRowView)cmString.Current;
			ChangeNormReceptionString frmChange = new ChangeNormReceptionString(drv, (System.Data.DataTable)this.dsNormReception.SprPriznSyria, false, this.officeEnglish);
			if (frmChange.ShowDialog() == DialogResult.OK)
			{
				drv["NamePriznSyria"] = frmChange.cbPriznSyria.Text;
				cmString.EndCurrentEdit();
				System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecString.GetChanges();
				if (dtChanges != null)
				{
					this.daString.Update(dtChanges);
					this.dsNormReception.tbNormRecString.AcceptChanges();
				}
				else 
				{
					cmString.CancelCurrentEdit();
					this.dsNormReception.tbNormRecString.RejectChanges();
				}
			}
			else 
			{
				cmString.CancelCurrentEdit();
				this.dsNormReception.tbNormRecString.RejectChanges();
			}
		}

		/// <summary>
		/// Pending header edits are saved first, then the buttons are refreshed and the lines of
		/// the new current header are loaded; FillStrings refreshes the buttons once more after
		/// that load.
		/// </summary>
		private void grCaption_SelectionChanged(object sender, System.EventArgs e)
		{
			ApplyCaptionChanges();
			CheckDetailButtonsState();
			FillStrings();
		}
		/// <summary>
		/// Header buttons depend on the header view having rows, line buttons on the bottom grid
		/// having rows; for example, with three headers, no lines and no callback, print,
		/// duplicate, delete, change and add line are enabled while apply, delete line and change
		/// line are disabled.
		/// </summary>
		private void CheckDetailButtonsState()
		{
			bool bEnabled = this.dsNormReception.tbNormRecCaption.DefaultView.Count > 0;
			this.tbPrint.Enabled = bEnabled;
			this.tbDuplicate.Enabled = bEnabled;
			this.tbApply.Enabled = (bChecked ? bEnabled : false);
			this.tbDelete.Enabled = bEnabled;
			this.tbChange.Enabled = bEnabled;
			this._tbAdd.Enabled = bEnabled;
			bEnabled = this.grString.RowCount > 0;
			this._tbDelete.Enabled = bEnabled;
			this._tbChange.Enabled = bEnabled;
		}
		/// <summary>
		/// Wired to the drop-down close of both date pickers, so picking either date reloads the
		/// whole list.
		/// </summary>
		private void SetIntervalBtn_Click(object sender, System.EventArgs e)
		{
			this.FillCaptions();
			this.grCaption.Focus();
		}

		/// <summary>
		/// Any column button of the header grid opens the product picker modally; AddProduce fills
		/// the row and closes it.
		/// </summary>
		private void grCaption_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			this.produce = new IXTEREN.WareHouse.Produce._Produce(new IXTEREN.WareHouse.Produce._Produce.Callback(this.AddProduce));
			this.produce.ShowDialog();
		}

		private void grString_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			// Only the combined name column opens the raw-material picker; other column buttons of
			// the line grid are ignored.
			if (e.Column.Key == "CombNameT")
			{
				System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(IXTEREN.WareHouse.Produce.frmRawMaterialCalc));
				System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
				// The second argument is true only when the session's MetodOcenki equals 4.
				this.syrie = new IXTEREN.WareHouse.Produce.frmRawMaterialCalc(new IXTEREN.WareHouse.Produce._Syrie.Callback(this._AddSyrie)
					, (IXTEREN.WareHouse.Common._Common.MetodOcenki == 4 ? true : false)
					, this.officeEnglish
					, IXTEREN.WareHouse.Common._Common.IdEnterprise
					, IXTEREN.WareHouse.Common._Common.IdStock
					, IXTEREN.WareHouse.Common._Common.MetodOcenki
					, true);
				this.syrie.ShowDialog();
			}	
		}

		private void _NormReception_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// An edit still open in the header grid is cancelled when the form closes, so that
			// unfinished cell edit is not kept.
			if (this.grCaption.EditMode == Janus.Windows.GridEX.EditMode.EditOn)
				this.grCaption.GetRow().CancelEdit();
		}

		private void grCaption_RecordAdded(object sender, System.EventArgs e)
		{
			// Keeps the row added through the grid's own new-row line selected by moving to the
			// last row.
			this.grCaption.Row = this.grCaption.RowCount - 1;
		}

		private void grString_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// Builds the unbound combined name from the trimmed name and sort name cells.
			e.Row.Cells["CombNameT"].Text = e.Row.Cells["NameT"].Text.TrimEnd() + " " + e.Row.Cells["NameSort"].Text.TrimEnd();
			DataRowView drv = (DataRowView)e.Row.DataRow;
			dsNormReception.tbNormRecStringRow _dr = (dsNormReception.tbNormRecStringRow)drv.Row;
			// Group code 8 shows Jirn and group code 21 shows Vlajn in the same column; rows of
			// any other group leave it empty.
			switch (_dr.KodGr)
			{
				case 8: e.Row.Cells["VlajnJirn"].Value = _dr.Jirn; break;
				case 21: e.Row.Cells["VlajnJirn"].Value = _dr.Vlajn; break;
			}
		}

		/// <summary>
		/// Saves every pending header change straight from the grid; it runs on a selection change
		/// and on Enter.
		/// </summary>
		private void ApplyCaptionChanges()
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// AllowEdit is switched off and back on, so the grid ends up editable after every
			// call.
			this.grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
			System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecCaption.GetChanges();
			if (dtChanges != null && dtChanges.Rows.Count > 0)
			{
				try 
				{
					// The whole bound table is passed, so the adapter writes values back into the
					// rows the grid shows; errors are shown, not rethrown, and the changed rows
					// stay pending for the next call.
					this.daCaption.Update((System.Data.DataTable)this.dsNormReception.tbNormRecCaption);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Ошибка записи данных:\n\r" + ex.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Line-grid counterpart of ApplyCaptionChanges, saving pending line edits through
		/// daString.
		/// </summary>
		private void ApplyStringChanges()
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
			System.Data.DataTable dtChanges = this.dsNormReception.tbNormRecString.GetChanges();
			if (dtChanges != null && dtChanges.Rows.Count > 0)
			{
				try 
				{
					this.daString.Update((System.Data.DataTable)this.dsNormReception.tbNormRecString);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show("Ошибка записи данных:\n\r" + ex.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				}
			}
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
		/// <summary>
		/// Moving to another line saves pending line edits, without reloading the line table.
		/// </summary>
		private void grString_SelectionChanged(object sender, System.EventArgs e)
		{
			ApplyStringChanges();		
		}

		private void grCaption_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// Header-grid counterpart of the combined name built for the line grid.
			e.Row.Cells["NameTCombined"].Text = e.Row.Cells["NameT"].Text.TrimEnd() + " " + e.Row.Cells["NameSort"].Text.TrimEnd();
		}

		/// <summary>
		/// Enter is marked handled and saves the line changes at once instead of waiting for a
		/// selection change.
		/// </summary>
		private void grString_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
			{
				e.Handled = true;
				this.ApplyStringChanges();	
			}
		}

		/// <summary>
		/// Enter in the header grid saves pending header changes the same way.
		/// </summary>
		private void grCaption_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
			{
				e.Handled = true;
				this.ApplyCaptionChanges();
			}
		}
		/// <summary>
		/// Signature of the caller's handler; Apply passes it the current header row view.
		/// </summary>
		public delegate void Callback(System.Data.DataRowView drv);
	}
}
