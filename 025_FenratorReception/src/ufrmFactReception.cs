/*
 * Shows production recipe headers (tbFactRecCaption) for one enterprise and date period, and below
 * them the lines (tbFactRecString) of the header currently selected. Load sets the adapter
 * parameters, binds the header manager and calls FillCaptions. FillCaptions then calls
 * FillStrings, which loads lines only for cmCaption.Current, and every header selection change
 * reloads the lines. A new header is not written through its adapter: a stored procedure copies a
 * norm recipe and the list is reloaded. Saved line edits can start stored-procedure recalculations
 * and are always followed by a reload. When a callback is passed in, Apply hands the current
 * header row to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace Fenrator.Reception
{
	public class _FactReception : System.Windows.Forms.Form
	{
		#region Designer
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ImageList _imageList;
		private System.Windows.Forms.ToolBar toolBar2;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton6;
		private System.Windows.Forms.ToolBarButton tbPrint;
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton tbDelete;
		private System.Windows.Forms.ToolBarButton tbChange;
		private System.Windows.Forms.ToolBarButton _tbAdd;
		private System.Windows.Forms.ToolBarButton _tbDelete;
		private System.Windows.Forms.ToolBarButton _tbChange;
		private System.Data.SqlClient.SqlDataAdapter daCaption;
		private System.Data.SqlClient.SqlDataAdapter daString;
		private Janus.Windows.GridEX.GridEX grCaption;
		private Janus.Windows.GridEX.GridEX grString;
		private System.ComponentModel.IContainer components;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton _tbZamen;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
		private System.Windows.Forms.ToolBarButton tbApply;
		private System.Windows.Forms.ToolBarButton _tbAddSyrie;
		private dsFactReception ds;
		private System.Data.SqlClient.SqlCommand spCopyNormRecToFactRec;
		private System.Data.SqlClient.SqlCommand spGetNormRecOsnSyrie;
		private System.Data.SqlClient.SqlCommand spRecalcRashOS;
		private System.Data.SqlClient.SqlCommand spRecalcRashVyhod;
		private System.Data.SqlClient.SqlCommand spRecalcRashDS;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker frDateBegin;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker frDateEnd;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand3;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand3;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand3;
		private System.Data.SqlClient.SqlDataAdapter daPriznSyria;
		#endregion

		/// <summary>
		/// Null until Load sets it; its Current row is the header whose lines are shown, edited and
		/// printed.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cmCaption = null;
		// Mono makes the manager of a relation path only while its master list has rows, so the
		// lines' manager is taken when used; until then an empty list stands in for the empty lines.
		private System.Windows.Forms.CurrencyManager cmString
		{
			get
			{
				try { return (CurrencyManager)this.BindingContext[ds, "tbFactRecCaption.tbFactRecCaptiontbFactRecString"]; }
				catch (IndexOutOfRangeException) { return (CurrencyManager)this.BindingContext[new DataView()]; }
			}
		}
		/// <summary>
		/// Kept in a field so OnZamen, which the replacement dialog calls back, can close that same
		/// dialog after saving.
		/// </summary>
		private IXTEREN.WareHouse.Produce._Zamen zamen = null;
		/// <summary>
		/// Set only by the constructors that get a non-null callback; bChecked marks that mode, and
		/// CheckButtonState enables Apply only when it is true.
		/// </summary>
		private Callback _callback;
		private bool bChecked = false;
		private bool officeEnglish;

/// <summary>
/// Browse mode: without a callback, Apply stays disabled and Load sets both period pickers to now.
/// </summary>
public _FactReception(bool officeEnglish)
{
	this.officeEnglish = officeEnglish;
	InitializeComponent();
}

/// <summary>
/// Selection mode with today as both ends of the period; a null callback leaves the form as the
/// plain constructor built it.
/// </summary>
public _FactReception(Callback callback, bool officeEnglish) : this(officeEnglish)
{
	if(callback != null)
	{
		bChecked = true;
		_callback = callback;

		frDateBegin.Value = DateTime.Now.Date;
		frDateEnd.Value = DateTime.Now.Date;
	}
}

/// <summary>
/// Selection mode with the caller's period; Load keeps these dates because _callback is set.
/// </summary>
public _FactReception(Callback callback, DateTime stDate, DateTime endDate, bool officeEnglish) : this(officeEnglish)
{
	if(callback != null)
	{
		bChecked = true;
		_callback = callback;

		frDateBegin.Value = stDate;
		frDateEnd.Value = endDate;
	}
}

protected override void Dispose(bool disposing)
{
	if(disposing)
	{
		if(components != null)
		{
			components.Dispose();
		}
	}
	base.Dispose(disposing);
}

#region Designer
/// <summary>
/// The header and line adapters share one connection, whose string is read from the application
/// setting "Connection.ConnectionString"; the line insert returns the stored row so the new
/// IdFactStr reaches the table.
/// </summary>
private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(_FactReception));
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
this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
this._imageList = new System.Windows.Forms.ImageList(this.components);
this.grCaption = new Janus.Windows.GridEX.GridEX();
this.ds = new dsFactReception();
this.splitter1 = new System.Windows.Forms.Splitter();
this.toolBar2 = new System.Windows.Forms.ToolBar();
this._tbAddSyrie = new System.Windows.Forms.ToolBarButton();
this._tbAdd = new System.Windows.Forms.ToolBarButton();
this._tbDelete = new System.Windows.Forms.ToolBarButton();
this._tbChange = new System.Windows.Forms.ToolBarButton();
this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
this._tbZamen = new System.Windows.Forms.ToolBarButton();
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
this.spCopyNormRecToFactRec = new System.Data.SqlClient.SqlCommand();
this.spGetNormRecOsnSyrie = new System.Data.SqlClient.SqlCommand();
this.spRecalcRashOS = new System.Data.SqlClient.SqlCommand();
this.spRecalcRashVyhod = new System.Data.SqlClient.SqlCommand();
this.spRecalcRashDS = new System.Data.SqlClient.SqlCommand();
this.label1 = new System.Windows.Forms.Label();
this.frDateBegin = new System.Windows.Forms.DateTimePicker();
this.label2 = new System.Windows.Forms.Label();
this.frDateEnd = new System.Windows.Forms.DateTimePicker();
this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
this.sqlInsertCommand3 = new System.Data.SqlClient.SqlCommand();
this.sqlUpdateCommand3 = new System.Data.SqlClient.SqlCommand();
this.sqlDeleteCommand3 = new System.Data.SqlClient.SqlCommand();
this.daPriznSyria = new System.Data.SqlClient.SqlDataAdapter();
((System.ComponentModel.ISupportInitialize)(this.grCaption)).BeginInit();
((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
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
																			this.toolBarButton2});
this.toolBar1.ButtonSize = new System.Drawing.Size(23, 23);
this.toolBar1.Divider = false;
this.toolBar1.DropDownArrows = true;
this.toolBar1.ImageList = this._imageList;
this.toolBar1.Location = new System.Drawing.Point(0, 0);
this.toolBar1.Name = "toolBar1";
this.toolBar1.ShowToolTips = true;
this.toolBar1.Size = new System.Drawing.Size(804, 24);
this.toolBar1.TabIndex = 0;
this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
// 
// tbPrint
// 
this.tbPrint.ImageIndex = 0;
this.tbPrint.Tag = "print";
this.tbPrint.ToolTipText = "Печать";
// 
// toolBarButton4
// 
this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
// 
// tbApply
// 
this.tbApply.ImageIndex = 7;
this.tbApply.Tag = "apply";
this.tbApply.ToolTipText = "Выбрать";
// 
// toolBarButton6
// 
this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
// 
// tbAdd
// 
this.tbAdd.ImageIndex = 12;
this.tbAdd.Tag = "add";
this.tbAdd.ToolTipText = "Добавить";
// 
// tbDelete
// 
this.tbDelete.ImageIndex = 13;
this.tbDelete.Tag = "delete";
this.tbDelete.ToolTipText = "Удалить";
// 
// tbChange
// 
this.tbChange.ImageIndex = 11;
this.tbChange.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
this.tbChange.Tag = "change";
this.tbChange.ToolTipText = "Изменить";
// 
// toolBarButton2
// 
this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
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
this.grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
this.grCaption.DataMember = "tbFactRecCaption";
this.grCaption.DataSource = this.ds;
grCaption_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"NumDoc\">" +
	"<Caption>№ н.р.</Caption><DataMember>NumDoc</DataMember><Key>NumDoc</Key><Positio" +
	"n>0</Position><Selectable>False</Selectable><Width>49</Width></Column0><Column1" +
	" ID=\"DateDoc\"><Caption>Дата</Caption><DataMember>DateDoc</DataMember><DefaultG" +
	"roupFormatString>d</DefaultGroupFormatString><EditType>CalendarDropDown</EditTyp" +
	"e><FormatString>d</FormatString><Key>DateDoc</Key><Position>1</Position><Width>" +
	"87</Width></Column1><Column2 ID=\"NameTCombined\"><Bound>False</Bound><Caption>На" +
	"именование продукции</Caption><EditType>NoEdit</EditType><Key>NameTCombined</Ke" +
	"y><Position>2</Position><Selectable>False</Selectable><Width>251</Width></Colum" +
	"n2><Column3 ID=\"Sertif\"><Caption>Сертификат</Caption><DataMember>Sertif</DataM" +
	"ember><Key>Sertif</Key><Position>3</Position><Selectable>False</Selectable><Wid" +
	"th>180</Width></Column3><Column4 ID=\"EdIz\"><Caption>Ед.изм.</Caption><DataMemb" +
	"er>EdIz</DataMember><Key>EdIz</Key><Position>4</Position><Selectable>False</Sele" +
	"ctable><TextAlignment>Center</TextAlignment><Width>50</Width></Column4><Column5" +
	" ID=\"Vyhod\"><Caption>Норма выхода</Caption><DataMember>Vyhod</DataMember><Forma" +
	"tString>0.0000</FormatString><Key>Vyhod</Key><Position>5</Position><TextAlignme" +
	"nt>Far</TextAlignment><Width>90</Width></Column5><Column6 ID=\"Fasov\"><Caption>Р" +
	"азвес</Caption><DataMember>Fasov</DataMember><FormatString>0.000</FormatString>" +
	"<Key>Fasov</Key><Position>6</Position><Selectable>False</Selectable><TextAlignm" +
	"ent>Far</TextAlignment><Width>67</Width></Column6><Column7 ID=\"NameT\"><DataMemb" +
	"er>NameT</DataMember><Key>NameT</Key><Position>7</Position><Visible>False</Visi" +
	"ble></Column7><Column8 ID=\"NameSort\"><DataMember>NameSort</DataMember><Key>Name" +
	"Sort</Key><Position>8</Position><Visible>False</Visible><Width>82</Width></Colu" +
	"mn8></Columns><GroupCondition ID=\"\" /><RowHeaderWidth>16</RowHeaderWidth><RowHe" +
	"ight>18</RowHeight><SortKeys Collection=\"true\"><SortKey0 ID=\"SortKey0\"><ColInde" +
	"x>0</ColIndex></SortKey0></SortKeys></RootTable></GridEXLayoutData>";
this.grCaption.DesignTimeLayout = grCaption_DesignTimeLayout;
this.grCaption.Dock = System.Windows.Forms.DockStyle.Top;
this.grCaption.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
this.grCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
this.grCaption.GridLineColor = System.Drawing.SystemColors.Control;
this.grCaption.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
this.grCaption.GroupByBoxVisible = false;
this.grCaption.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
this.grCaption.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
this.grCaption.Location = new System.Drawing.Point(0, 24);
this.grCaption.Name = "grCaption";
this.grCaption.RecordNavigator = true;
this.grCaption.RecordNavigatorText = "Запись:|из";
this.grCaption.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
this.grCaption.Size = new System.Drawing.Size(804, 148);
this.grCaption.TabIndex = 1;
this.grCaption.SelectionChanged += new System.EventHandler(this.grCaption_SelectionChanged);
this.grCaption.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grCaption_LoadingRow);
this.grCaption.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grCaption_KeyDown);
this.grCaption.DoubleClick += new System.EventHandler(this.grCaption_DoubleClick_1);
// 
// ds
// 
this.ds.DataSetName = "dsFactReception";
this.ds.EnforceConstraints = false;
this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
// 
// splitter1
// 
this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
this.splitter1.Location = new System.Drawing.Point(0, 172);
this.splitter1.Name = "splitter1";
this.splitter1.Size = new System.Drawing.Size(804, 3);
this.splitter1.TabIndex = 2;
this.splitter1.TabStop = false;
// 
// toolBar2
// 
this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
this.toolBar2.AutoSize = false;
this.toolBar2.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																			this._tbAddSyrie,
																			this._tbAdd,
																			this._tbDelete,
																			this._tbChange,
																			this.toolBarButton1,
																			this._tbZamen});
this.toolBar2.ButtonSize = new System.Drawing.Size(23, 23);
this.toolBar2.DropDownArrows = true;
this.toolBar2.ImageList = this._imageList;
this.toolBar2.Location = new System.Drawing.Point(0, 175);
this.toolBar2.Name = "toolBar2";
this.toolBar2.ShowToolTips = true;
this.toolBar2.Size = new System.Drawing.Size(804, 25);
this.toolBar2.TabIndex = 3;
this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar2_ButtonClick);
// 
// _tbAddSyrie
// 
this._tbAddSyrie.ImageIndex = 12;
this._tbAddSyrie.Tag = "addsyrie";
this._tbAddSyrie.ToolTipText = "Добавить сырье";
// 
// _tbAdd
// 
this._tbAdd.ImageIndex = 15;
this._tbAdd.Tag = "_add";
this._tbAdd.ToolTipText = "Добавить элемент рецептуры";
// 
// _tbDelete
// 
this._tbDelete.ImageIndex = 13;
this._tbDelete.Tag = "_delete";
this._tbDelete.ToolTipText = "Удалить";
// 
// _tbChange
// 
this._tbChange.ImageIndex = 11;
this._tbChange.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
this._tbChange.Tag = "_change";
this._tbChange.ToolTipText = "Изменить";
// 
// toolBarButton1
// 
this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
// 
// _tbZamen
// 
this._tbZamen.ImageIndex = 8;
this._tbZamen.Tag = "_zamen";
this._tbZamen.ToolTipText = "Заменить сырье";
// 
// grString
// 
this.grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
this.grString.DataMember = "tbFactRecCaption.tbFactRecCaptiontbFactRecString";
this.grString.DataSource = this.ds;
grString_DesignTimeLayout.LayoutString = @"<GridEXLayoutData><RootTable><Caption>tbFactRecString</Caption><Columns Collection=""true""><Column0 ID=""IdFactStr""><Caption>IdFactStr</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdFactStr</DataMember><EditType>NoEdit</EditType><Key>IdFactStr</Key><Position>0</Position><Visible>False</Visible></Column0><Column1 ID=""IdFactRec""><Caption>IdFactRec</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdFactRec</DataMember><Key>IdFactRec</Key><Position>1</Position><Visible>False</Visible></Column1><Column2 ID=""PNT""><Caption>PNT</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>PNT</DataMember><Key>PNT</Key><Position>2</Position><Visible>False</Visible></Column2><Column3 ID=""NameTCombined""><Bound>False</Bound><Caption>Наименование</Caption><EditType>NoEdit</EditType><Key>NameTCombined</Key><Position>3</Position><Width>240</Width></Column3><Column4 ID=""Data""><Caption>Data</Caption><DataMember>Data</DataMember><Key>Data</Key><Position>4</Position><Visible>False</Visible></Column4><Column5 ID=""PriznakCalcWater""><Caption>Призн. расч.</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><ColumnType>CheckBox</ColumnType><DataMember>PriznakCalcWater</DataMember><EditType>CheckBox</EditType><Key>PriznakCalcWater</Key><Position>5</Position><Width>73</Width></Column5><Column6 ID=""EdIz""><Caption>Ед. из.</Caption><DataMember>EdIz</DataMember><Key>EdIz</Key><Position>6</Position><Selectable>False</Selectable><TextAlignment>Center</TextAlignment><Width>57</Width></Column6><Column7 ID=""Rash""><Caption>Расход</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>Rash</DataMember><FormatString>0.0000</FormatString><Key>Rash</Key><Position>7</Position><TextAlignment>Far</TextAlignment><Width>84</Width></Column7><Column8 ID=""Cena""><Caption>Цена</Caption><DataMember>Cena</DataMember><EditType>NoEdit</EditType><FormatString>0.00</FormatString><Key>Cena</Key><Position>8</Position><Selectable>False</Selectable><TextAlignment>Far</TextAlignment><Width>65</Width></Column8><Column9 ID=""Ostatok""><Caption>Остаток</Caption><DataMember>Ostatok</DataMember><EditType>NoEdit</EditType><FormatString>0.000</FormatString><Key>Ostatok</Key><Position>9</Position><Selectable>False</Selectable><TextAlignment>Far</TextAlignment><Width>76</Width></Column9><Column10 ID=""IdPriznSyria""><Caption>Признак сырья</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdPriznSyria</DataMember><DefaultGroupInterval>Text</DefaultGroupInterval><EditType>MultiColumnDropDown</EditType><Key>IdPriznSyria</Key><Position>10</Position><Selectable>False</Selectable><CompareTarget>Text</CompareTarget><Width>179</Width><DropDownIndex>0</DropDownIndex></Column10><Column11 ID=""NameT""><DataMember>NameT</DataMember><Key>NameT</Key><Position>11</Position><Visible>False</Visible></Column11><Column12 ID=""NameSort""><DataMember>NameSort</DataMember><Key>NameSort</Key><Position>12</Position><Visible>False</Visible></Column12></Columns><GroupCondition ID="""" /><Key>tbFactRecString</Key><RowHeaderWidth>16</RowHeaderWidth></RootTable><DropDowns Collection=""true""><DropDown0><RootTable><Caption>SprPriznSyria</Caption><Columns Collection=""true""><Column0 ID=""IDPriznSyria""><Caption>IDPriznSyria</Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IDPriznSyria</DataMember><EditType>NoEdit</EditType><Key>IDPriznSyria</Key><Position>0</Position><Visible>False</Visible></Column0><Column1 ID=""NamePriznSyria""><Caption>NamePriznSyria</Caption><TypeNameEmptyStringValue>System.String</TypeNameEmptyStringValue><EmptyStringValue /><DataMember>NamePriznSyria</DataMember><Key>NamePriznSyria</Key><Position>1</Position></Column1></Columns><GroupCondition ID="""" /><Key>SprPriznSyria</Key><RowHeight>16</RowHeight></RootTable><WatermarkImage /><BorderStyle>Flat</BorderStyle><Font>Microsoft Sans Serif, 8.25pt</Font><ControlStyle /><AllowEdit>False</AllowEdit><ColumnAutoResize>True</ColumnAutoResize><ColumnHeaders>False</ColumnHeaders><ExpandableGroups>False</ExpandableGroups><GridLines>None</GridLines><GroupByBoxVisible>False</GroupByBoxVisible><HideSelection>Highlight</HideSelection><Key>PriznSyria</Key><DisplayMember>NamePriznSyria</DisplayMember><ValueMember>IdPriznSyria</ValueMember></DropDown0></DropDowns></GridEXLayoutData>";
this.grString.DesignTimeLayout = grString_DesignTimeLayout;
this.grString.Dock = System.Windows.Forms.DockStyle.Fill;
this.grString.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
this.grString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
this.grString.GridLineColor = System.Drawing.SystemColors.Control;
this.grString.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
this.grString.GroupByBoxVisible = false;
this.grString.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
this.grString.Location = new System.Drawing.Point(0, 200);
this.grString.Name = "grString";
this.grString.RecordNavigator = true;
this.grString.RecordNavigatorText = "Запись:|из";
this.grString.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
this.grString.Size = new System.Drawing.Size(804, 205);
this.grString.TabIndex = 4;
this.grString.TableHeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
this.grString.Click += new System.EventHandler(this.grString_Click);
this.grString.DoubleClick += new System.EventHandler(this.grString_DoubleClick);
this.grString.SelectionChanged += new System.EventHandler(this.grString_SelectionChanged);
this.grString.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grString_LoadingRow);
this.grString.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grString_KeyDown);
// 
// daCaption
// 
this.daCaption.DeleteCommand = this.sqlDeleteCommand1;
this.daCaption.InsertCommand = this.sqlInsertCommand1;
this.daCaption.SelectCommand = this.sqlSelectCommand1;
this.daCaption.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																					 new System.Data.Common.DataTableMapping("Table", "tbFactRecCaption", new System.Data.Common.DataColumnMapping[] {
																																																						   new System.Data.Common.DataColumnMapping("Vyhod", "Vyhod"),
																																																						   new System.Data.Common.DataColumnMapping("IdFactRec", "IdFactRec"),
																																																						   new System.Data.Common.DataColumnMapping("IdNormRec", "IdNormRec")})});
this.daCaption.UpdateCommand = this.sqlUpdateCommand1;
// 
// sqlDeleteCommand1
// 
this.sqlDeleteCommand1.CommandText = "DELETE FROM dbo.tbFactRecCaption WHERE (IdFactRec = @Original_IdFactRec)";
this.sqlDeleteCommand1.Connection = this.Connection;
this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFactRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFactRec", System.Data.DataRowVersion.Original, null));
// 
// Connection
// 
this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
// 
// sqlInsertCommand1
// 
this.sqlInsertCommand1.CommandText = @"INSERT INTO dbo.tbFactRecCaption (Vyhod, IdNormRec, DateDoc) VALUES (@Vyhod, @IdNormRec, @DateDoc); 
SELECT fc.Vyhod, fc.IdFactRec, fc.IdNormRec, nc.NumDoc, fc.DateDoc, nc.PNT, dbo.GetTovName(nc.PNT) AS NameTov, e.EdIz, nc.Fasov 
FROM dbo.tbFactRecCaption fc INNER JOIN dbo.tbNormRecCaption nc ON fc.IdNormRec = nc.IdNormRec INNER JOIN
MainDatabase.dbo.SprTovar t ON t .PNT = nc.PNT LEFT OUTER JOIN MainDatabase.dbo.SprEdIz e ON e.EdIzID = t .EdIzID WHERE (IdFactRec = @@IDENTITY)";
this.sqlInsertCommand1.Connection = this.Connection;
this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8, "Vyhod"));
this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4, "IdNormRec"));
this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
// 
// sqlSelectCommand1
// 
this.sqlSelectCommand1.CommandText = @"SELECT fc.IdFactRec, fc.IdNormRec, nc.NumDoc, fc.DateDoc, nc.PNT, t.NameT, s.NameSort, e.EdIz, nc.Fasov, fc.Vyhod, t.Sertif 
FROM tbFactRecCaption fc INNER JOIN tbNormRecCaption nc ON fc.IdNormRec = nc.IdNormRec LEFT OUTER JOIN MainDatabase.dbo.SprTovar t ON 
	t.PNT = nc.PNT LEFT OUTER JOIN MainDatabase.dbo.SprEdIz e ON e.EdIzId = t.EdIzID LEFT OUTER JOIN MainDatabase.dbo.tbSort s ON t.IdSort = s.IdSort 
WHERE (nc.IdEnterprise = @IdEnterprise) AND (fc.DateDoc BETWEEN @DateBegin AND @DateEnd) 
ORDER BY fc.DateDoc, nc.NumDoc";
this.sqlSelectCommand1.Connection = this.Connection;
this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateBegin", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateEnd", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
// 
// sqlUpdateCommand1
// 
this.sqlUpdateCommand1.CommandText = "UPDATE tbFactRecCaption SET DateDoc = @DateDoc, Vyhod = @Vyhod WHERE (IdFactRec " +
	"= @Original_IdFactRec)";
this.sqlUpdateCommand1.Connection = this.Connection;
this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime, 8, "DateDoc"));
this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8, "Vyhod"));
this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFactRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFactRec", System.Data.DataRowVersion.Original, null));
// 
// daString
// 
this.daString.DeleteCommand = this.sqlDeleteCommand2;
this.daString.InsertCommand = this.sqlInsertCommand2;
this.daString.SelectCommand = this.sqlSelectCommand2;
this.daString.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																				   new System.Data.Common.DataTableMapping("Table", "tbFactRecString", new System.Data.Common.DataColumnMapping[] {
																																																	  new System.Data.Common.DataColumnMapping("IdFactStr", "IdFactStr"),
																																																	  new System.Data.Common.DataColumnMapping("IdFactRec", "IdFactRec"),
																																																	  new System.Data.Common.DataColumnMapping("PNT", "PNT"),
																																																	  new System.Data.Common.DataColumnMapping("Rash", "Rash"),
																																																	  new System.Data.Common.DataColumnMapping("IdPriznSyria", "IdPriznSyria")})});
this.daString.UpdateCommand = this.sqlUpdateCommand2;
// 
// sqlDeleteCommand2
// 
this.sqlDeleteCommand2.CommandText = "DELETE FROM dbo.tbFactRecString WHERE (IdFactStr = @Original_IdFactStr)";
this.sqlDeleteCommand2.Connection = this.Connection;
this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFactStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFactStr", System.Data.DataRowVersion.Original, null));
// 
// sqlInsertCommand2
// 
this.sqlInsertCommand2.CommandText = @"INSERT INTO dbo.tbFactRecString (IdFactRec, PNT, Rash, IdPriznSyria, PriznakCalcWater, Data) 
VALUES (@IdFactRec, @PNT, @Rash, @IdPriznSyria, @PriznakCalcWater, @Data); 
SELECT fs.IdFactStr, fs.IdFactRec, fs.PNT, dbo.GetTovName(fs.PNT) AS NameTov, fs.Rash, fs.IdPriznSyria, e.EdIz, ps.NamePriznSyria, fs.PriznakCalcWater 
FROM dbo.tbFactRecString fs INNER JOIN MainDatabase.dbo.SprTovar t ON t .PNT = fs.PNT INNER JOIN MainDatabase.dbo.SprPriznSyria ps ON ps.IDPriznSyria = fs.IdPriznSyria 
LEFT OUTER JOIN MainDatabase.dbo.SprEdIz e ON e.EdIzID = t .EdIzID WHERE (IdFactStr = @@IDENTITY)";
this.sqlInsertCommand2.Connection = this.Connection;
this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec"));
this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rash", System.Data.SqlDbType.Float, 8, "Rash"));
this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.Int, 4, "IdPriznSyria"));
this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznakCalcWater", System.Data.SqlDbType.Bit, 1, "PriznakCalcWater"));
this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.Float, 8, "Data"));
this.sqlInsertCommand2.UpdatedRowSource = System.Data.UpdateRowSource.FirstReturnedRecord;
// 
// sqlSelectCommand2
// 
this.sqlSelectCommand2.CommandText = @"SELECT fs.IdFactStr, fs.IdFactRec, fs.PNT, fs.Rash, fs.Data, fs.IdPriznSyria, fs.PriznakCalcWater, t.NameT, s.NameSort, e.EdIz, 
dbo.GetCena(@IdMetodOcenki, @KodSkl, fs.PNT, @Date) AS Cena, dbo.GetOstatok(@IdMetodOcenki, @KodSkl, fs.PNT, @Date) AS Ostatok, t.KodGr 
FROM tbFactRecString fs LEFT OUTER JOIN MainDatabase.dbo.SprTovar t ON fs.PNT = t.PNT LEFT OUTER JOIN MainDatabase.dbo.SprEdIz e ON 
	t.EdIzID = e.EdIzID LEFT OUTER JOIN MainDatabase.dbo.tbSort s ON t.IdSort = s.IdSort LEFT OUTER JOIN MainDatabase.dbo.SprPriznSyria ps ON 
	fs.IdPriznSyria = ps.IDPriznSyria WHERE (fs.IdFactRec = @IdFactRec) ORDER BY ps.OrdNumber";
this.sqlSelectCommand2.Connection = this.Connection;
this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdMetodOcenki", System.Data.SqlDbType.Int));
this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodSkl", System.Data.SqlDbType.Int));
this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Date", System.Data.SqlDbType.DateTime));
this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4, "IdFactRec"));
// 
// sqlUpdateCommand2
// 
this.sqlUpdateCommand2.CommandText = @"UPDATE tbFactRecString SET PNT = @PNT, PriznakCalcWater = @PriznakCalcWater, IdPriznSyria = @IdPriznSyria, Rash = @Rash 
WHERE (IdFactStr = @Original_IdFactStr)";
this.sqlUpdateCommand2.Connection = this.Connection;
this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PriznakCalcWater", System.Data.SqlDbType.Bit, 1, "PriznakCalcWater"));
this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznSyria", System.Data.SqlDbType.Int, 4, "IdPriznSyria"));
this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rash", System.Data.SqlDbType.Float, 8, "Rash"));
this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFactStr", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFactStr", System.Data.DataRowVersion.Original, null));
// 
// spCopyNormRecToFactRec
// 
this.spCopyNormRecToFactRec.CommandText = "dbo.[tchCopyNormRecToFactRec]";
this.spCopyNormRecToFactRec.CommandType = System.Data.CommandType.StoredProcedure;
this.spCopyNormRecToFactRec.Connection = this.Connection;
this.spCopyNormRecToFactRec.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
this.spCopyNormRecToFactRec.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4));
this.spCopyNormRecToFactRec.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8));
this.spCopyNormRecToFactRec.Parameters.Add(new System.Data.SqlClient.SqlParameter("@DateDoc", System.Data.SqlDbType.DateTime));
// 
// spGetNormRecOsnSyrie
// 
this.spGetNormRecOsnSyrie.CommandText = "dbo.[GetNormRashOsnSyria]";
this.spGetNormRecOsnSyrie.CommandType = System.Data.CommandType.StoredProcedure;
this.spGetNormRecOsnSyrie.Connection = this.Connection;
this.spGetNormRecOsnSyrie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
this.spGetNormRecOsnSyrie.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdNormRec", System.Data.SqlDbType.Int, 4));
// 
// spRecalcRashOS
// 
this.spRecalcRashOS.CommandText = "dbo.[tchRecalcRashOS]";
this.spRecalcRashOS.CommandType = System.Data.CommandType.StoredProcedure;
this.spRecalcRashOS.Connection = this.Connection;
this.spRecalcRashOS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
this.spRecalcRashOS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4));
this.spRecalcRashOS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8));
// 
// spRecalcRashVyhod
// 
this.spRecalcRashVyhod.CommandText = "dbo.[tchRecalcRashVyhod]";
this.spRecalcRashVyhod.CommandType = System.Data.CommandType.StoredProcedure;
this.spRecalcRashVyhod.Connection = this.Connection;
this.spRecalcRashVyhod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
this.spRecalcRashVyhod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4));
this.spRecalcRashVyhod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4));
this.spRecalcRashVyhod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Data", System.Data.SqlDbType.Float, 8));
this.spRecalcRashVyhod.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Vyhod", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Output, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
// 
// spRecalcRashDS
// 
this.spRecalcRashDS.CommandText = "dbo.[tchRecalcRashDS]";
this.spRecalcRashDS.CommandType = System.Data.CommandType.StoredProcedure;
this.spRecalcRashDS.Connection = this.Connection;
this.spRecalcRashDS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null));
this.spRecalcRashDS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFactRec", System.Data.SqlDbType.Int, 4));
this.spRecalcRashDS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4));
this.spRecalcRashDS.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Rash", System.Data.SqlDbType.Float, 8));
// 
// label1
// 
this.label1.Location = new System.Drawing.Point(144, 5);
this.label1.Name = "label1";
this.label1.Size = new System.Drawing.Size(48, 16);
this.label1.TabIndex = 5;
this.label1.Text = "Период:";
// 
// frDateBegin
// 
this.frDateBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
this.frDateBegin.Location = new System.Drawing.Point(200, 2);
this.frDateBegin.Name = "frDateBegin";
this.frDateBegin.Size = new System.Drawing.Size(88, 20);
this.frDateBegin.TabIndex = 6;
this.frDateBegin.CloseUp += new System.EventHandler(this.frDateBegin_CloseUp);
// 
// label2
// 
this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
this.label2.Location = new System.Drawing.Point(296, 5);
this.label2.Name = "label2";
this.label2.Size = new System.Drawing.Size(8, 16);
this.label2.TabIndex = 7;
this.label2.Text = "-";
// 
// frDateEnd
// 
this.frDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
this.frDateEnd.Location = new System.Drawing.Point(312, 2);
this.frDateEnd.Name = "frDateEnd";
this.frDateEnd.Size = new System.Drawing.Size(85, 20);
this.frDateEnd.TabIndex = 8;
this.frDateEnd.CloseUp += new System.EventHandler(this.frDateBegin_CloseUp);
// 
// sqlSelectCommand3
// 
this.sqlSelectCommand3.CommandText = "SELECT IDPriznSyria, NamePriznSyria FROM MainDatabase.dbo.SprPriznSyria";
this.sqlSelectCommand3.Connection = this.Connection;
// 
// sqlInsertCommand3
// 
this.sqlInsertCommand3.CommandText = "INSERT INTO SprPriznSyria(NamePriznSyria) VALUES (@NamePriznSyria); SELECT IDPri" +
	"znSyria, NamePriznSyria FROM SprPriznSyria WHERE (IDPriznSyria = @@IDENTITY)";
this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NamePriznSyria", System.Data.SqlDbType.VarChar, 30, "NamePriznSyria"));
// 
// sqlUpdateCommand3
// 
this.sqlUpdateCommand3.CommandText = @"UPDATE SprPriznSyria SET NamePriznSyria = @NamePriznSyria WHERE (IDPriznSyria = @Original_IDPriznSyria) AND (NamePriznSyria = @Original_NamePriznSyria); 
SELECT IDPriznSyria, NamePriznSyria FROM SprPriznSyria WHERE (IDPriznSyria = @IDPriznSyria)";
this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NamePriznSyria", System.Data.SqlDbType.VarChar, 30, "NamePriznSyria"));
this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IDPriznSyria", System.Data.DataRowVersion.Original, null));
this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_NamePriznSyria", System.Data.SqlDbType.VarChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NamePriznSyria", System.Data.DataRowVersion.Original, null));
this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, "IDPriznSyria"));
// 
// sqlDeleteCommand3
// 
this.sqlDeleteCommand3.CommandText = "DELETE FROM SprPriznSyria WHERE (IDPriznSyria = @Original_IDPriznSyria) AND (Nam" +
	"ePriznSyria = @Original_NamePriznSyria)";
this.sqlDeleteCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IDPriznSyria", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IDPriznSyria", System.Data.DataRowVersion.Original, null));
this.sqlDeleteCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_NamePriznSyria", System.Data.SqlDbType.VarChar, 30, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "NamePriznSyria", System.Data.DataRowVersion.Original, null));
// 
// daPriznSyria
// 
this.daPriznSyria.DeleteCommand = this.sqlDeleteCommand3;
this.daPriznSyria.InsertCommand = this.sqlInsertCommand3;
this.daPriznSyria.SelectCommand = this.sqlSelectCommand3;
this.daPriznSyria.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																					   new System.Data.Common.DataTableMapping("Table", "SprPriznSyria", new System.Data.Common.DataColumnMapping[] {
																																																		 new System.Data.Common.DataColumnMapping("IDPriznSyria", "IDPriznSyria"),
																																																		 new System.Data.Common.DataColumnMapping("NamePriznSyria", "NamePriznSyria")})});
this.daPriznSyria.UpdateCommand = this.sqlUpdateCommand3;
// 
// _FactReception
// 
this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
this.ClientSize = new System.Drawing.Size(804, 405);
this.Controls.Add(this.frDateEnd);
this.Controls.Add(this.label2);
this.Controls.Add(this.frDateBegin);
this.Controls.Add(this.label1);
this.Controls.Add(this.grString);
this.Controls.Add(this.toolBar2);
this.Controls.Add(this.splitter1);
this.Controls.Add(this.grCaption);
this.Controls.Add(this.toolBar1);
this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
this.MinimumSize = new System.Drawing.Size(696, 392);
this.Name = "_FactReception";
this.ShowInTaskbar = false;
this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
this.Text = "Справочник производственных рецептур";
this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
this.Load += new System.EventHandler(this._FactReception_Load);
((System.ComponentModel.ISupportInitialize)(this.grCaption)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
((System.ComponentModel.ISupportInitialize)(this.grString)).EndInit();
this.ResumeLayout(false);
}
#endregion
/// <summary>
/// Sets one-time parameters, binds the header manager and the attribute drop-down, then loads
/// headers for the period.
/// </summary>
private void _FactReception_Load(object sender, System.EventArgs e)
{
if(_callback == null)
{
	frDateBegin.Value = DateTime.Now;
	frDateEnd.Value = DateTime.Now;
}
// Fills SprPriznSyria, which the line grid's attribute drop-down binds to a few lines below.
daPriznSyria.Fill(ds);

daCaption.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;

daString.SelectCommand.Parameters["@IdMetodOcenki"].Value = _Common.MetodOcenki;
daString.SelectCommand.Parameters["@KodSkl"].Value = _Common.IdStock;
// Price and balance columns are computed for this date, which is fixed once per form load.
daString.SelectCommand.Parameters["@Date"].Value = DateTime.Now.Date;

// The caption manager must exist before FillCaptions, because FillStrings reads
// cmCaption.Current.
cmCaption = (CurrencyManager)this.BindingContext[ds, "tbFactRecCaption"];

((Janus.Windows.GridEX.GridEX)grString.DropDowns["PriznSyria"]).SetDataBinding(ds, "SprPriznSyria");
FillCaptions();
}

#region ToolBars
/// <summary>
/// Buttons are told apart by their Tag string; "change" is a toggle, and while it is pushed, Enter
/// in the header grid saves through ApplyCaptionChanges.
/// </summary>
private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
{
	string Tag = (string)e.Button.Tag;

	if(Tag != null)
	{
		switch(Tag)
		{
			case "exit": Close(); break;

			case "add": Add(); break;

			case "change": 
		
				if(tbChange.Pushed)	grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
				else						grCaption.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                break;

			case "delete": Delete(); break;

			case "apply": Apply(); break;

			case "print":  Print();  break;
		}
	}
}

/// <summary>
/// Passes the current header's IdFactRec as the report's IdFactRec parameter and gives the report
/// the form's loaded tables as its data source.
/// </summary>
private void Print()
{
	ReportDocument rd = null;

	rd = new crFactReception();

	ParameterFields param = new ParameterFields();

	ParameterField pField = new ParameterField();
	ParameterDiscreteValue pDiscValue = new ParameterDiscreteValue();

	pDiscValue.Value = ((dsFactReception.tbFactRecCaptionRow)((DataRowView)cmCaption.Current).Row).IdFactRec;
	pField.ParameterFieldName = "IdFactRec";
	pField.CurrentValues.Add(pDiscValue);

	param.Add(pField);

	rd.SetDataSource(ds);
	ReportForm frmReport = new ReportForm(rd,param);
	frmReport.Text = "Производственная рецептура";
	frmReport.ShowDialog();

}

/// <summary>
/// Passes the current header row to the caller's callback; the form does not close itself here.
/// </summary>
private void Apply()
{
	_callback((DataRowView)cmCaption.Current);
}
#endregion

/// <summary>
/// Both bounds are cut to midnight and BETWEEN is inclusive, so headers dated at midnight of the
/// end day, as Add stores them, are included. Lines are cleared before headers because they refer
/// to header rows.
/// </summary>
private void FillCaptions()
{
	ds.tbFactRecString.Clear();
	ds.tbFactRecCaption.Clear();

	daCaption.SelectCommand.Parameters["@DateBegin"].Value = frDateBegin.Value.Date;
	daCaption.SelectCommand.Parameters["@DateEnd"].Value = frDateEnd.Value.Date;

	daCaption.Fill(ds, "tbFactRecCaption");
	FillStrings();
	this.Cursor = Cursors.Arrow;
	CheckButtonState();
}

/// <summary>
/// With no headers the line table stays empty; the cursor is reset whichever branch ran.
/// </summary>
private void FillStrings()
{
	ds.tbFactRecString.Clear();
	if(ds.tbFactRecCaption.Rows.Count > 0)
	{
		this.Cursor = Cursors.WaitCursor;
		DataRowView drv = (DataRowView)cmCaption.Current;
		daString.SelectCommand.Parameters["@IdFactRec"].Value = drv["IdFactRec"];
		daString.Fill(ds, "tbFactRecString");
	}
	this.Cursor = Cursors.Arrow;
}

#region Caption
/// <summary>
/// Fills a placeholder header with zeros so the dialog has values to edit. On OK, the row is not
/// sent through daCaption: tchCopyNormRecToFactRec copies the chosen norm recipe with its yield and
/// date, and FillCaptions clears and reloads the table, so the placeholder row is dropped.
/// </summary>
private void Add()
{
	cmCaption.AddNew();
	int pos = cmCaption.Position;
	DataRowView drv = (DataRowView)cmCaption.Current;
	drv["NumDoc"] = 0;
	drv["DateDoc"] = DateTime.Now.Date;
	drv["PNT"] = 0;
	drv["NameT"] = "";
	drv["IdNormRec"] = 0;
	drv["EdIz"] = "";
	drv["Fasov"] = 0.0;
	drv["Vyhod"] = 0;

	ChangeFactRecCaption frm = new ChangeFactRecCaption(drv,true,frDateBegin.Value, frDateEnd.Value, officeEnglish);

	if(frm.ShowDialog() == DialogResult.OK)
	{
		cmCaption.EndCurrentEdit();
		try
		{
			_support.CheckAndOpenConnection(Connection);

			spCopyNormRecToFactRec.Parameters["@IdNormRec"].Value = Convert.ToInt32(drv["IdNormRec"]);
			spCopyNormRecToFactRec.Parameters["@Vyhod"].Value = Convert.ToDouble(drv["Vyhod"]);
			spCopyNormRecToFactRec.Parameters["@DateDoc"].Value = drv["DateDoc"];
			spCopyNormRecToFactRec.ExecuteNonQuery();

			FillCaptions();

			// Returns the grid to the index the new row had before the reload.
			cmCaption.Position = pos;
		}
		finally
		{
			_support.CloseConnection(Connection);
		}
	}
	else
	{
		cmCaption.CancelCurrentEdit();
				// RejectChanges also reverts any other unsaved header edits in the table.
				ds.tbFactRecCaption.RejectChanges();
	}
	frm.Dispose();
}

/// <summary>
/// Deletes the current header after confirmation and sends only the pending change; on any failure,
/// RejectChanges brings the row back.
/// </summary>
private void Delete() 
{
	if(MessageBox.Show(_Message.String("QUERY_DELETE"),_Message.String("CAPTION_DELETE"),MessageBoxButtons.OKCancel) == DialogResult.OK)
	{
		try
		{
			((DataRowView)cmCaption.Current).Delete();
			DataTable dt = ds.tbFactRecCaption.GetChanges();
			if (dt != null) daCaption.Update(dt);
			ds.tbFactRecCaption.AcceptChanges();
		}
		catch
		{
			MessageBox.Show("Удаление невозможно !!!","Ошибка");
			cmCaption.CancelCurrentEdit();
			ds.tbFactRecCaption.RejectChanges();
		}
	}
}

private void Change()
{
	DataRowView drv = (DataRowView)cmCaption.Current;
	// Read before the dialog, which edits this same row view.
	double oldVyhod = Convert.ToDouble(drv["Vyhod"]);
	ChangeFactRecCaption frm = new ChangeFactRecCaption(drv,false,frDateBegin.Value, frDateEnd.Value, officeEnglish);

	if(frm.ShowDialog() == DialogResult.OK)
	{
		cmCaption.EndCurrentEdit();
		DataTable dt = ds.tbFactRecCaption.GetChanges();
		if(dt != null)
		{
			daCaption.Update(dt);
			ds.tbFactRecCaption.AcceptChanges();
			dt.Dispose();
		}
	}
	else
	{
		cmCaption.CancelCurrentEdit();
				ds.tbFactRecCaption.RejectChanges();
	}

	// After a cancel, RejectChanges has restored the old yield, so the comparison below finds no
	// change and nothing is recalculated.
	double newVyhod = Convert.ToDouble(drv["Vyhod"]);
	if(oldVyhod != newVyhod)
	{
		try
		{
			_support.CheckAndOpenConnection(Connection);

			spRecalcRashOS.Parameters["@IdFactRec"].Value = drv["IdFactRec"];
			spRecalcRashOS.Parameters["@Vyhod"].Value = newVyhod;
			spRecalcRashOS.ExecuteNonQuery();
			ds.tbFactRecString.Clear();
			// Reuses the @IdFactRec left by FillStrings, so it reloads the same header's lines
			// into tbFactRecString through the "Table" mapping.
			daString.Fill(ds);
		}
		catch(SqlException ex)
		{
			_MessageBox.UpdateError(ex.Message);
		}
		finally
		{
			_support.CloseConnection(Connection);
		}
	}
}

private void grCaption_DoubleClick(object sender, System.EventArgs e)
{
	if(tbChange.Enabled)	Change();
}
#endregion

/// <summary>
/// "_change" toggles in-grid editing of lines; while it is on, row changes and Enter save at once.
/// </summary>
private void toolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
{
	string Tag = (string)e.Button.Tag;

	if(Tag != null)
	{
		switch(Tag)
		{
			case "_add": _Add(); break;

			case "addsyrie": _AddSyrie(); break;

			case "_delete": _Delete(); break;

			case "_change": 
		
				if(_tbChange.Pushed)	grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
				else						grString.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
                break;

			case "_zamen": _Zamen(); break;
		}
	}
}

#region String

/// <summary>
/// Adds a raw-material line whose defaults are IdPriznSyria 1 and PriznakCalcWater true. Element
/// lines from _Add default to 0 and false, and this path does not call ReCalcSyrie.
/// </summary>
private void _AddSyrie()             
{
// Commits any pending edit of the current line before AddNew starts a new one.
cmString.EndCurrentEdit();
cmString.AddNew();

DataRowView drv = (DataRowView)cmString.Current;
drv["IdFactRec"] = ((DataRowView)cmCaption.Current)["IdFactRec"];
drv["PNT"] = "0";
drv["NameT"] = "";
drv["EdIz"] = "";
drv["Rash"] = 0.0;
drv["IdPriznSyria"] = 1;
drv["PriznakCalcWater"] = true;
drv["KodGr"] = 0;
					

ChangeFactRecElements frm = new ChangeFactRecElements(drv,true,false, officeEnglish);

if(frm.ShowDialog() == DialogResult.OK)
{
	cmString.EndCurrentEdit();
	DataTable dt = ds.tbFactRecString.GetChanges();
	if(dt != null)
	{
		daString.Update(dt);
		ds.tbFactRecString.Clear();
		// The reload fills the joined columns (name, unit, price, balance) that the insert does
		// not write.
		daString.Fill(ds);
	}
	else
	{
		cmString.CancelCurrentEdit();
		ds.tbFactRecString.RejectChanges();
	}
}
else
{
	cmString.CancelCurrentEdit();
	ds.tbFactRecString.RejectChanges();
}
frm.Dispose();

// Reloads the lines from the database and refreshes button states.
grCaption_SelectionChanged(null,null);

}

/// <summary>
/// Opens the replacement dialog for the current line's product; choosing there calls OnZamen.
/// </summary>
private void _Zamen() 
{
DataRowView drv = (DataRowView)cmString.Current;
int pNt = Convert.ToInt32(drv["PNT"]); 
string pNameT = Convert.ToString(drv["NameT"]);
zamen = new IXTEREN.WareHouse.Produce._Zamen(new IXTEREN.WareHouse.Produce._Zamen.Callback(OnZamen), pNt, pNameT, officeEnglish);
zamen.FindPNT(pNt, pNameT);
zamen.ShowDialog();
}

/// <summary>
/// Puts PNT2 in place of the product and scales consumption by Koeff, so Rash 2.5 with Koeff 0.8
/// becomes 2.0. If there is no pending change, it shows an error. The dialog is closed in both
/// cases.
/// </summary>
private void OnZamen(DataRowView _drv)
{
	DataRowView drv = (DataRowView)cmString.Current;

	drv["PNT"] = _drv["PNT2"];
	drv["NameTov"] = _drv["NameT2"];

	double rash = Convert.ToDouble(drv["Rash"]);
	double koeff = Convert.ToDouble(_drv["Koeff"]);
	drv["Rash"] = rash * koeff;
	cmString.EndCurrentEdit();

	DataTable changes = ds.tbFactRecString.GetChanges();
	if(changes != null)
	{
		daString.Update(changes);
		ds.tbFactRecString.Clear();
		daString.Fill(ds);
	}
	else
	{
		cmString.CancelCurrentEdit();
		ds.tbFactRecString.RejectChanges();
		MessageBox.Show("Ошибка замены !!!");
	}
	zamen.Close();
}

/// <summary>
/// Adds an element line (IdPriznSyria 0). On OK, ReCalcSyrie rescales the raw-material lines, then
/// the new line is committed, saved and reloaded.
/// </summary>
private void _Add()
{
	cmString.EndCurrentEdit();
	cmString.AddNew();

	DataRowView drv = (DataRowView)cmString.Current;
	drv["IdFactRec"] = ((DataRowView)cmCaption.Current)["IdFactRec"];
	drv["PNT"] = "0";
	drv["NameT"] = "";
	drv["EdIz"] = "";
	drv["Rash"] = 0.0;
	drv["IdPriznSyria"] = 0;
	drv["PriznakCalcWater"] = false;
	drv["KodGr"] = 0;

	ChangeFactRecElements frm = new ChangeFactRecElements(drv,true,true, officeEnglish);

	if(frm.ShowDialog() == DialogResult.OK)
	{
		ReCalcSyrie();
		cmString.EndCurrentEdit();

		DataTable dt = ds.tbFactRecString.GetChanges();
		if(dt != null)
		{
			daString.Update(dt);
			ds.tbFactRecString.Clear();
			daString.Fill(ds);
			grCaption_SelectionChanged(null,null);
		}
		else
		{
			cmString.CancelCurrentEdit();
		ds.tbFactRecString.RejectChanges();
		}
	}
	else
	{
		cmString.CancelCurrentEdit();
		ds.tbFactRecString.RejectChanges();
	}
	frm.Dispose();
}

/// <summary>
/// Confirmation, save, recalculation and restore on failure mirror the header Delete. The final
/// refresh runs even when the user cancels.
/// </summary>
private void _Delete() 
{
	if(MessageBox.Show(_Message.String("QUERY_DELETE"),_Message.String("CAPTION_DELETE"),MessageBoxButtons.OKCancel) == DialogResult.OK)
	{
		try
		{
			((DataRowView)cmString.Current).Delete();
			DataTable dt = ds.tbFactRecString.GetChanges();
			if(dt != null)
			{
				daString.Update(dt);
				ds.tbFactRecString.AcceptChanges();
			}
			// After the deleted row has left the table, so the recalculation reads only live rows.
			ReCalcSyrie();
		}
		catch
		{
			MessageBox.Show("Ошибка удаления !!!","Ошибка");
			cmString.CancelCurrentEdit();
		ds.tbFactRecString.RejectChanges();
		}
	}
	grCaption_SelectionChanged(null,null);
}

/// <summary>
/// Opens the dialog in element mode when IdPriznSyria is 0. After saving, a changed Data runs
/// tchRecalcRashVyhod; only when Data is unchanged does a changed Rash run tchRecalcRashDS. For
/// example, Data 12→14 with Rash also changed runs only the first.
/// </summary>
private void _Change()
{
	DataRowView drv = (DataRowView)cmString.Current;

	double oldRash = Convert.ToDouble(drv["Rash"]);
	// A null Data counts as 0, so going from null to 0 is not seen as a change.
	double oldData = 0.0;
	if(drv["Data"] != System.DBNull.Value) oldData = Convert.ToDouble(drv["Data"]);
	else oldData = 0.0;

	ChangeFactRecElements frm = null;
	if(Convert.ToInt32(drv["IdPriznSyria"]) == 0) frm = new ChangeFactRecElements(drv, false, true, officeEnglish);
	else frm = new ChangeFactRecElements(drv, false, false, officeEnglish);

	if(frm.ShowDialog() == DialogResult.OK)
	{
		double newRash = Convert.ToDouble(drv["Rash"]);
		double newData = 0.0;
		if(drv["Data"] != System.DBNull.Value) newData = Convert.ToDouble(drv["Data"]);
		else newData = 0.0;
			
		DataTable dt = ds.tbFactRecString.GetChanges();
		if(dt != null)
		{
			daString.Update(dt);
		}
		else
		{
			cmString.CancelCurrentEdit();
			ds.tbFactRecString.RejectChanges();
		}
		try
		{
			if(oldData != newData)
			{
				_support.CheckAndOpenConnection(Connection);

				spRecalcRashVyhod.Parameters["@IdFactRec"].Value = drv["IdFactRec"];
				spRecalcRashVyhod.Parameters["@PNT"].Value = drv["PNT"];
				spRecalcRashVyhod.Parameters["@Data"].Value = newData;
				spRecalcRashVyhod.ExecuteNonQuery();
				((DataRowView)cmCaption.Current)["Vyhod"] = spRecalcRashVyhod.Parameters["@Vyhod"].Value;
				// This commits Vyhod into the local header table only; daCaption.Update is not
				// called here.
				cmCaption.EndCurrentEdit();
			}
			else
			{
				if(oldRash != newRash)
				{
					_support.CheckAndOpenConnection(Connection);

					spRecalcRashDS.Parameters["@IdFactRec"].Value = drv["IdFactRec"];
					spRecalcRashDS.Parameters["@PNT"].Value = drv["PNT"];
					spRecalcRashDS.Parameters["@Rash"].Value = newRash;
					spRecalcRashDS.ExecuteNonQuery();
		
				}
			}
		
			// Reloads even when neither value changed, which drops any stale local state of the
			// edited row.
			ds.tbFactRecString.Clear();
			daString.Fill(ds);
		}
		catch(SqlException ex)
		{
			_MessageBox.UpdateError(ex.Message);
		}
		finally
		{
			_support.CloseConnection(Connection);
		}
	}
}
private void grString_DoubleClick(object sender, System.EventArgs e)
{
	if(_tbChange.Enabled)	_Change();
}
#endregion

/// <summary>
/// Also called with null arguments as a general refresh. It reloads the lines for the new header,
/// lets the line handler save pending in-grid edits and set the replace button, then updates all
/// buttons.
/// </summary>
private void grCaption_SelectionChanged(object sender, System.EventArgs e)
{
	FillStrings();
	grString_SelectionChanged(null, null);
	CheckButtonState();
}

/// <summary>
/// Header buttons depend on header rows and line buttons on line rows; Apply also needs callback
/// mode.
/// </summary>
private void CheckButtonState()
{
	bool enab = (grCaption.RowCount > 0);
	tbPrint.Enabled = enab;
	tbApply.Enabled = bChecked ? enab : false;

	tbDelete.Enabled = enab;	
	tbChange.Enabled = enab;

	_tbAdd.Enabled = enab;

	enab = (grString.RowCount > 0);

	_tbDelete.Enabled = enab;	
	_tbChange.Enabled = enab;
	_tbZamen.Enabled = enab;
}

private void grString_SelectionChanged(object sender, System.EventArgs e)
{
	// While in-grid editing is on, leaving a line pushes the grid's edit into the table and saves
	// it.
	if(_tbChange.Pushed) 
	{
		grString.UpdateData();
		ApplyStringChanges();
	}

	if(ds.tbFactRecString.Rows.Count > 0)
	{
		DataRowView drv = (DataRowView)cmString.Current;
		// Replacement is allowed only for raw-material lines, that is, those whose IdPriznSyria is
		// not 0.
		_tbZamen.Enabled = Convert.ToInt32(drv["IdPriznSyria"]) == 0 ? false : true;
	}
	else
	{
		_tbZamen.Enabled = false;
	}
}

/// <summary>
/// Takes the Rash-weighted mean of Data over element lines (IdPriznSyria 0), then multiplies every
/// raw-material line marked PriznakCalcWater by norm / (100 − (BaseVlajn − mean)). For example:
/// elements (Data 10, Rash 2) and (Data 16, Rash 1) give 36 / 3 = 12; with BaseVlajn 14, Vyhod 100
/// and norm 49, newOutPutSyrie = 4900 / 98 = 50, so Rash 40 becomes 50 × 40 / 100 = 20.
/// </summary>
private void ReCalcSyrie()
{
	double sum = 0.0;
	double summRat = 0.0;
	for(int i = 0; i < ds.tbFactRecString.Rows.Count; i++)
	{
		if(ds.tbFactRecString[i].IdPriznSyria == 0)  
		{
			sum += ds.tbFactRecString[i].Data * ds.tbFactRecString[i].Rash;
			summRat += ds.tbFactRecString[i].Rash;
		}
	}
	// Without element lines there is no mean moisture (0 / 0) and nothing is rescaled.
	if(summRat == 0) return;
	sum = sum / summRat;

	double newOutPutSyrie = 0.0;
	// Yield and norm recipe id come from grCaption's current row, not from cmCaption. A Vyhod of 0
	// gives non-finite results in this double arithmetic.
	double OutPut = Convert.ToDouble(grCaption.GetValue("Vyhod"));
	double OutPutNorm = 0.0;

	spGetNormRecOsnSyrie.Parameters["@IdNormRec"].Value = grCaption.GetValue("IdNormRec"); 
	try
	{
		_support.CheckAndOpenConnection(Connection);

		spGetNormRecOsnSyrie.ExecuteNonQuery();

		// The stored procedure's return value, read as a float, is the norm figure used in the
		// formula.
		OutPutNorm = Convert.ToDouble(spGetNormRecOsnSyrie.Parameters["@RETURN_VALUE"].Value);
	}
	finally
	{
		_support.CloseConnection(Connection);
	}

	newOutPutSyrie = OutPut * OutPutNorm / (100 - (_Common.BaseVlajn - sum));

	for(int i = 0; i < ds.tbFactRecString.Rows.Count; i++)
	{
		if(ds.tbFactRecString[i].IdPriznSyria != 0 && ds.tbFactRecString[i].PriznakCalcWater)  
		{
			ds.tbFactRecString[i].Rash = (newOutPutSyrie * ds.tbFactRecString[i].Rash) / OutPut;
		}
	}

	// Writes the rescaled lines to the database.
	ApplyStringChanges();
}

#region ApplyChanges
/// <summary>
/// Sends the whole table only when it holds changes. On failure the message is shown, and rows not
/// yet written stay pending.
/// </summary>
private void ApplyCaptionChanges()
{
	this.Cursor = Cursors.WaitCursor;
	DataTable changes = ds.tbFactRecCaption.GetChanges();
	if(changes != null && changes.Rows.Count > 0) 
	{
		try 
		{
			daCaption.Update(ds.tbFactRecCaption);
		}
		catch ( Exception Err ) 
		{
			MessageBox.Show( "Ошибка записи данных:\n\r" +  Err.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
		}
	}
	this.Cursor = Cursors.Arrow;
}

/// <summary>
/// Same pattern as ApplyCaptionChanges, for the line table through daString.
/// </summary>
private void ApplyStringChanges()
{
	this.Cursor = Cursors.WaitCursor;
	DataTable changes = ds.tbFactRecString.GetChanges();
	if(changes != null && changes.Rows.Count > 0) 
	{
		try 
		{
			daString.Update(ds.tbFactRecString);
		}
		catch ( Exception Err ) 
		{
			MessageBox.Show( "Ошибка записи данных:\n\r" +  Err.Message + "\n\r\nСтрока с ошибкой выделена красным.", "GridEX Tutorial", MessageBoxButtons.OK, MessageBoxIcon.Warning ); 
		}
	}
	this.Cursor = Cursors.Arrow;
}

#endregion

/// <summary>
/// Both period pickers share this handler; the list reloads only when a picker's calendar drop-down
/// closes.
/// </summary>
private void frDateBegin_CloseUp(object sender, System.EventArgs e)
{
	FillCaptions();
}

private void grString_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
	// Key value 13 is Enter; it saves in-grid edits only while the change toggle is pushed.
	if(_tbChange.Pushed && e.KeyValue == 13)		
	{
		grString.UpdateData();
		ApplyStringChanges();
	}
}

private void grString_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
{
	// NameTCombined is unbound, so it is built on each row load from the trimmed name and sort.
	e.Row.Cells["NameTCombined"].Text = e.Row.Cells["NameT"].Text.TrimEnd() + 
		" " + e.Row.Cells["NameSort"].Text.TrimEnd();
	// Element lines show a fixed label instead of an attribute, with price and balance blanked.
	if( Convert.ToInt32((e.Row.Cells["IdPriznSyria"].Value)) == 0 )
	{
		e.Row.Cells["IdPriznSyria"].Text = "Элемент рецептуры";
		e.Row.Cells["Cena"].Text = " ";
		e.Row.Cells["Ostatok"].Text = " ";
	}
}

private void grCaption_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
	if(tbChange.Pushed && e.KeyValue == 13)		
	{
		grCaption.UpdateData();
		ApplyCaptionChanges();
	}
}

private void grCaption_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
{
	e.Row.Cells["NameTCombined"].Text = e.Row.Cells["NameT"].Text.TrimEnd() + 
		" " + e.Row.Cells["NameSort"].Text.TrimEnd();
}

private void grCaption_DoubleClick_1(object sender, System.EventArgs e)
{
	// Double-click chooses the header in selection mode, but not while in-grid editing is on.
	if(tbApply.Enabled && !tbChange.Pushed)	Apply();
}

private void grString_Click(object sender, System.EventArgs e)
{
	// With in-grid editing off, a click on the checkbox column flips PriznakCalcWater directly in
	// the table row at the grid's row index and saves it.
	if (grString.CurrentColumn.Key == "PriznakCalcWater" 
		&& grString.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False
		&& grString.GetRow(grString.Row).RowType == Janus.Windows.GridEX.RowType.Record)
	{
			ds.tbFactRecString[grString.Row].PriznakCalcWater = !ds.tbFactRecString[grString.Row].PriznakCalcWater;
			ApplyStringChanges();
	}
}

/// <summary>
/// The caller receives the selected header's row view.
/// </summary>
public delegate void Callback(DataRowView drv);
}
}
