/*
 * Loads the lookup lists, then has the derived form fill the raw-material rows through daTovar,
 * with @DOC_TYPE set before and @ValueOut read after into idGrOper. Selecting a tree node narrows
 * the grid with a RowFilter built from the node's depth, and the enabled buttons follow the node
 * depth and the count of visible rows. Add and Change open the dialog chosen by returnChangeSyrie;
 * ApplyChanges saves, reloads the list and puts the cursor back on the saved item by PNT. Check
 * hands the current row, or the checked rows, plus idGrOper to the callback and closes with OK.
 * The picking state is read in Load, so the constructor must set it before the form is shown.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Settings;

namespace IXTEREN.WareHouse.Produce {
    /// <summary>
    /// Raw-materials handbook of an enterprise: the groups tree on the left, the raw materials with
    /// their price and remains on the right. Add, change and delete go through dbo.insSyrie,
    /// dbo.updSyrie and dbo.delSyrie. With a callback it is a picker for one row or, with Callback2,
    /// for the checked rows. The derived forms fill the list (setRawMaterialSettings) and choose the
    /// edit dialog (returnChangeSyrie).
    /// </summary>
    public class _Syrie : System.Windows.Forms.Form {
        #region Components & global declare
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolBarButton tbExit;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton tbCheck;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton tbAdd;
        private System.Windows.Forms.ToolBarButton tbDelete;
        private System.Windows.Forms.ToolBarButton tbChange;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton tbTree;
        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.ImageList _imageList;
        private System.ComponentModel.IContainer components;
        private System.Data.SqlClient.SqlConnection Connection;
        private System.Data.SqlClient.SqlDataAdapter daSort;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlDataAdapter daEdIz;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
        private System.Data.SqlClient.SqlDataAdapter daPriznNac;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
        private System.Data.SqlClient.SqlDataAdapter daRazn1;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
        private System.Data.SqlClient.SqlDataAdapter daRazn2;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand5;
        private System.Data.SqlClient.SqlDataAdapter daCountry;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand6;
        private System.Data.SqlClient.SqlDataAdapter daPredpr;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand7;

        /// <summary>
        /// Shared with derived forms: they fill dsSyrie.SprTovar through daTovar, which the grid is
        /// bound to.
        /// </summary>
        protected Janus.Windows.GridEX.GridEX grid;
        protected System.Data.SqlClient.SqlDataAdapter daTovar;
        protected dsSyrie dsSyrie;

        protected int idEnterprise;
        protected int idStock;
        protected int MetodOcenki;
        protected int accountOper;
        protected byte docType;
        protected bool IsAllSyrie;
        /// <summary>
        /// Passed to the edit dialog, which disables the price field when it is set.
        /// </summary>
        protected bool calcPriceFix;
        protected bool reverseMetodOcenki;
        /// <summary>
        /// Defaults to today when no end date or DateVal is given.
        /// </summary>
        protected DateTime dateVal = DateTime.Now.Date;
        protected Callback _callback = null;
        protected Callback2 _callback2 = null;
        protected XMLini AppSettings;

        /// <summary>
        /// Whether "Выбрать" may be enabled at all; it also adds " (Выбор)" to the title on load.
        /// </summary>
        private bool bChecked = false;
        /// <summary>
        /// Gates add, change and delete; changed through ibChangeStatus so the buttons refresh.
        /// </summary>
        private bool bChangeStatus = true;
        /// <summary>
        /// Item shown first after loading; 0 selects nothing.
        /// </summary>
        private int startPNT = 0;
        private int idGrOper = 0;
        /// <summary>
        /// Column keys hidden after each load; null hides none.
        /// </summary>
        private ArrayList alHide = null;

        public _Syrie(bool allowChoose) {
            InitializeComponent();
            // The derived form sets the callback after this constructor; allowChoose says whether
            // "Выбрать" is offered at all.
            bChecked = allowChoose;
        }

        public _Syrie(bool officeEnglish, byte docType) {
            // Switching the thread culture before InitializeComponent affects number and date
            // formatting for the whole thread, not only this form.
            if (officeEnglish)
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            InitializeComponent();
            this.docType = docType;
            // The store documents' picker works with the warehouse settings.
            getSettings settings = getSettings.GetInstance();
            idEnterprise = settings.ManufactureType;
            idStock = settings.Warehouse;
            MetodOcenki = settings.EstimateMethod;
            calcPriceFix = settings.ChbPriceFix;
        }

        public _Syrie(Callback callback, bool IsAllSyrie, bool officeEnglish, byte docType) : this(officeEnglish, docType) {
            _callback = callback;
            this.IsAllSyrie = IsAllSyrie;
            // Picking is allowed only when a callback was given; a null callback leaves the form
            // as a plain handbook.
            bChecked = callback != null;
        }

        public _Syrie(Callback2 callback2, bool IsAllSyrie, bool officeEnglish, byte docType) : this(officeEnglish, docType) {
            _callback2 = callback2;
            this.IsAllSyrie = IsAllSyrie;
            bChecked = callback2 != null;
        }

        public _Syrie(Callback callback, bool IsAllSyrie, bool officeEnglish, int oper, DateTime endDate, byte docType)
            : this(callback, IsAllSyrie, officeEnglish, docType) {
            // Overrides the constructor's defaults: accountOper stays 0 and dateVal today unless
            // these overloads are used.
            accountOper = oper;
            dateVal = endDate;
        }

        public _Syrie(Callback2 callback2, bool IsAllSyrie, bool officeEnglish, int oper, DateTime endDate, byte docType)
            : this(callback2, IsAllSyrie, officeEnglish, docType) {
            accountOper = oper;
            dateVal = endDate;
        }

        /// <summary>The picker opens on this item.</summary>
        public int StartPNT {
            set { startPNT = value; }
        }

        /// <summary>The planned valuation method (4) is used whatever method was passed.</summary>
        public bool ReverseMetodOcenki {
            set { reverseMetodOcenki = value; }
        }

        /// <summary>Keys of the grid columns to hide.</summary>
        public ArrayList AlHide {
            set { alHide = value; }
        }

        /// <summary>The date the remains and prices are taken at.</summary>
        public DateTime DateVal {
            set { dateVal = value; }
        }

        /// <summary>Whether items may be added, changed and deleted.</summary>
        protected bool ibChangeStatus {
            get { return bChangeStatus; }
            set {
                bChangeStatus = value;
                // The button states are refreshed at once, so a derived form can switch editing
                // off after loading.
                EnableButtons();
            }
        }

        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// tbAdd and tbCheck start disabled until EnableButtons runs. The root node holds the
        /// placeholder "Node1" so it shows as expandable before any children are loaded. The
        /// connection string is read from the application settings, and daRazn1 and daRazn2 select
        /// only the varieties of one group and subgroup.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(_Syrie));
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            Janus.Windows.GridEX.GridEXLayout grid_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbCheck = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.tbAdd = new System.Windows.Forms.ToolBarButton();
            this.tbDelete = new System.Windows.Forms.ToolBarButton();
            this.tbChange = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.tbTree = new System.Windows.Forms.ToolBarButton();
            this.tree = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.grid = new Janus.Windows.GridEX.GridEX();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.daSort = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.daEdIz = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.daPriznNac = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
            this.daRazn1 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
            this.daRazn2 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand5 = new System.Data.SqlClient.SqlCommand();
            this.daCountry = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand6 = new System.Data.SqlClient.SqlCommand();
            this.daPredpr = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand7 = new System.Data.SqlClient.SqlCommand();
            this.dsSyrie = new dsSyrie();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSyrie)).BeginInit();
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ImageSize = new System.Drawing.Size(16, 16);
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // toolBar1
            // 
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(
                new System.Windows.Forms.ToolBarButton[] {
                                                              this.tbExit,
                                                              this.toolBarButton2,
                                                              this.tbCheck,
                                                              this.toolBarButton6,
                                                              this.tbAdd,
                                                              this.tbDelete,
                                                              this.tbChange,
                                                              this.toolBarButton1,
                                                              this.tbTree});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this._imageList;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(792, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // tbExit
            // 
            this.tbExit.ImageIndex = 0;
            this.tbExit.Tag = "exit";
            this.tbExit.Text = "Выход";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbCheck
            // 
            this.tbCheck.Enabled = false;
            this.tbCheck.ImageIndex = 3;
            this.tbCheck.Tag = "check";
            this.tbCheck.Text = "Выбрать";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbAdd
            // 
            this.tbAdd.Enabled = false;
            this.tbAdd.ImageIndex = 1;
            this.tbAdd.Tag = "add";
            this.tbAdd.Text = "Добавить";
            // 
            // tbDelete
            // 
            this.tbDelete.ImageIndex = 4;
            this.tbDelete.Tag = "delete";
            this.tbDelete.Text = "Удалить";
            // 
            // tbChange
            // 
            this.tbChange.ImageIndex = 2;
            this.tbChange.Tag = "change";
            this.tbChange.Text = "Изменить";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbTree
            // 
            this.tbTree.ImageIndex = 6;
            this.tbTree.Pushed = true;
            this.tbTree.Tag = "tree";
            this.tbTree.Text = "Группы";
            // 
            // tree
            // 
            this.tree.Dock = System.Windows.Forms.DockStyle.Left;
            this.tree.HideSelection = false;
            this.tree.ImageIndex = -1;
            this.tree.Location = new System.Drawing.Point(0, 28);
            this.tree.Name = "tree";
            this.tree.Nodes.AddRange(
                new System.Windows.Forms.TreeNode[] {
                                                        new System.Windows.Forms.TreeNode("Сырье и материалы", new System.Windows.Forms.TreeNode[] {
                                                                                                                                               new System.Windows.Forms.TreeNode("Node1")})});
            this.tree.SelectedImageIndex = -1;
            this.tree.Size = new System.Drawing.Size(220, 438);
            this.tree.TabIndex = 1;
            this.tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeSelect);
            this.tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeExpand);
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(220, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 438);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // grid
            // 
            this.grid.DataSource = this.dsSyrie.SprTovar;
            grid_Layout_0.LayoutString = resources.GetString("grid_Layout_0.LayoutString");
            this.grid.DesignTimeLayout = grid_Layout_0;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.GroupByBoxVisible = false;
            this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.grid.HeaderFormatStyle.TextAlignment = Janus.Windows.GridEX.TextAlignment.Center;
            this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.grid.Location = new System.Drawing.Point(223, 28);
            this.grid.Name = "grid";
            this.grid.RecordNavigator = true;
            this.grid.RecordNavigatorText = "Запись:|из";
            this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grid.Size = new System.Drawing.Size(569, 438);
            this.grid.TabIndex = 3;
            this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
            this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordUpdated);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
            this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
            // 
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
            // 
            // daTovar
            // 
            this.daTovar = IXTEREN.WareHouse.Common.dataBaseConnect.createDA_RawMaterial(this.Connection);
            // 
            // daSort
            // 
            this.daSort.SelectCommand = this.sqlSelectCommand1;
            this.daSort.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "tbSort", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdSort", "IdSort"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NameSort", "NameSort")})});
            this.sqlSelectCommand1.CommandText = "SELECT IdSort, NameSort FROM MainDataBase.dbo.tbSort";
            this.sqlSelectCommand1.Connection = this.Connection;
            // 
            // daEdIz
            // 
            this.daEdIz.SelectCommand = this.sqlSelectCommand2;
            this.daEdIz.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "SprEdIz", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("EdIzID", "EdIzID"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("EdIz", "EdIz")})});
            this.sqlSelectCommand2.CommandText = "SELECT EdIzID, EdIz FROM MainDataBase.dbo.SprEdIz";
            this.sqlSelectCommand2.Connection = this.Connection;
            // 
            // daPriznNac
            // 
            this.daPriznNac.SelectCommand = this.sqlSelectCommand3;
            this.daPriznNac.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "tbPriznNac", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                             new System.Data.Common.DataColumnMapping("IdPriznNac", "IdPriznNac"),
                                                                                                                                                                             new System.Data.Common.DataColumnMapping("NamePriznNac", "NamePriznNac")})});
            this.sqlSelectCommand3.CommandText = "SELECT IdPriznNac, NamePriznNac FROM MainDataBase.dbo.tbPriznNac";
            this.sqlSelectCommand3.Connection = this.Connection;
            // 
            // daRazn1
            // 
            this.daRazn1.SelectCommand = this.sqlSelectCommand4;
            this.daRazn1.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "SprRaz1", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodR1", "KodR1"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NameR1", "NameR1")})});
            this.sqlSelectCommand4.CommandText = "SELECT KodGr, KodPGr, KodR1, NameR1 FROM MainDataBase.dbo.SprRaz1 WHERE (KodGr = @KodGr) AND (KodPGr = @KodPGr)";
            this.sqlSelectCommand4.Connection = this.Connection;
            this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"));
            this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr"));
            // 
            // daRazn2
            // 
            this.daRazn2.SelectCommand = this.sqlSelectCommand5;
            this.daRazn2.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "SprRaz2", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodR2", "KodR2"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NameR2", "NameR2")})});
            this.sqlSelectCommand5.CommandText = "SELECT KodGr, KodPGr, KodR2, NameR2 FROM MainDataBase.dbo.SprRaz2 WHERE (KodGr = @KodGr) AND (KodPGr = @KodPGr)";
            this.sqlSelectCommand5.Connection = this.Connection;
            this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"));
            this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr"));
            // 
            // daCountry
            // 
            this.daCountry.SelectCommand = this.sqlSelectCommand6;
            this.daCountry.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "tbCountry", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                            new System.Data.Common.DataColumnMapping("IdCountry", "IdCountry"),
                                                                                                                                                                            new System.Data.Common.DataColumnMapping("nameCountryShort", "nameCountryShort"),
                                                                                                                                                                            new System.Data.Common.DataColumnMapping("nameCountry", "nameCountry")})});
            this.sqlSelectCommand6.CommandText = "SELECT IdCountry, nameCountryShort, nameCountry FROM MainDataBase.dbo.tbCountry";
            this.sqlSelectCommand6.Connection = this.Connection;
            // 
            // daPredpr
            // 
            this.daPredpr.SelectCommand = this.sqlSelectCommand7;
            this.daPredpr.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "tbPredpr", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                           new System.Data.Common.DataColumnMapping("IdPredpr", "IdPredpr"),
                                                                                                                                                                           new System.Data.Common.DataColumnMapping("namePredprShort", "namePredprShort")})});
            this.sqlSelectCommand7.CommandText = "SELECT IdPredpr, namePredprShort FROM MainDataBase.dbo.tbPredpr ORDER BY namePredprShort";
            this.sqlSelectCommand7.Connection = this.Connection;
            // 
            // dsSyrie
            // 
            this.dsSyrie.DataSetName = "dsSyrie";
            this.dsSyrie.Locale = new System.Globalization.CultureInfo("ru-RU");
            // 
            // _Syrie
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(792, 466);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tree);
            this.Controls.Add(this.toolBar1);
            this.MinimumSize = new System.Drawing.Size(700, 415);
            this.Name = "_Syrie";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочник сырья и материалов";
            this.Load += new System.EventHandler(this._Syrie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSyrie)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        private void _Syrie_Load(object sender, System.EventArgs e) {
            // The lists the edit dialog offers.
            daEdIz.Fill(dsSyrie);
            daPriznNac.Fill(dsSyrie);
            daSort.Fill(dsSyrie);
            daCountry.Fill(dsSyrie);
            daPredpr.Fill(dsSyrie);

            if (bChecked)
                this.Text += " (Выбор)";
            // Several rows are picked by their check boxes.
            if (_callback2 != null)
                grid.RootTable.Columns["Selector"].Visible = true;

            // The list must be loaded before MoveToPNT can find the start item.
            LoadSyrie();
            MoveToPNT(startPNT);
        }

        /// <summary>
        /// Fills the list through the derived form and shows the columns the operation asks for.
        /// @ValueOut is the operation's group, handed on to the callbacks.
        /// </summary>
        private void LoadSyrie() {
            // Clearing first keeps rows from an earlier load out of the refreshed list.
            dsSyrie.SprTovar.Clear();
            // Set before the derived form runs the select, which reads it.
            daTovar.SelectCommand.Parameters["@DOC_TYPE"].Value = docType;
            setRawMaterialSettings();
            object valueOut = daTovar.SelectCommand.Parameters["@ValueOut"].Value;
            // @ValueOut is only meaningful after the select has run, so it is read after
            // setRawMaterialSettings.
            idGrOper = (valueOut == null || valueOut == DBNull.Value) ? 0 : Convert.ToInt32(valueOut);
            showHideGridColumns();
            // Cleared before adding so repeated reloads do not stack sort keys.
            grid.RootTable.SortKeys.Clear();
            grid.RootTable.SortKeys.Add(new Janus.Windows.GridEX.GridEXSortKey(grid.RootTable.Columns["NameT"]));
            // The row count has changed, so the change, delete and choose buttons are recomputed.
            EnableButtons();
        }

        /// <summary>
        /// The base form loads no rows; a derived form fills SprTovar here.
        /// </summary>
        protected virtual void setRawMaterialSettings() {
        }

        protected virtual void showHideGridColumns() {
            if (alHide != null)
                foreach (string key in alHide)
                    grid.RootTable.Columns[key].Visible = false;
        }

        /// <summary>
        /// Derived forms override this to open a different dialog; isNew is true only from Add.
        /// </summary>
        protected virtual ChangeSyrie returnChangeSyrie(dsSyrie dsSyrie, DataRowView drv, bool bAddNew, bool bThirdLevel, bool isNew) {
            return new ChangeSyrie(dsSyrie, drv, bAddNew, bThirdLevel, calcPriceFix, isNew);
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            // The strings match the Tag values given to the buttons in InitializeComponent.
            switch ((string)e.Button.Tag) {
                case "add":
                    Add();
                    break;
                case "delete":
                    Delete();
                    break;
                case "change":
                    Change();
                    break;
                case "tree":
                    Tree();
                    break;
                case "check":
                    Check();
                    break;
                case "exit":
                    Close();
                    break;
            }
        }

        private void Check() {
            // Multi-pick: nothing is sent when no box is checked, and the form stays open.
            if (_callback2 != null) {
                Janus.Windows.GridEX.GridEXRow[] rows = grid.GetCheckedRows();

                if (rows.Length == 0) {
                    MessageBox.Show("Не выделена ни одна строка !!!");
                    return;
                }

                // GetLength(0) equals Length for this one-dimensional array.
                int n = rows.GetLength(0);
                DataRowView[] drvs = new DataRowView[n];
                for (int i=0; i<n; i++) {
                    drvs[i] = (DataRowView) rows[i].DataRow;
                }

                _callback2(drvs, idGrOper);
            }
            else if (grid.GetRow() == null) return;
            else _callback((DataRowView) grid.GetRow().DataRow, idGrOper);
            // Reached only after a callback has run.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void Tree() {
            tbTree.Pushed = !tbTree.Pushed;
            tree.Visible = tbTree.Pushed;
        }

        private void Add() {
            TreeNode node = tree.SelectedNode;
            int level = _support.GetNodeLevel(node);
            // tbAdd is enabled only on kind (3) and name (4) nodes, so the parent chain exists.
            if (level == 4) node = node.Parent;
            // Tree depths follow the filters in tree_BeforeSelect: group (1, Tag KodGr), subgroup
            // (2, Tag KodPGr), kind (3, Tag KodVid), name (4). Example: on a name node, node
            // becomes its kind node, so KodGr comes from the kind's grandparent and KodPGr from
            // its parent.
            int KodGr = (int) node.Parent.Parent.Tag;
            int KodPGr = (int) node.Parent.Tag;

            // AddNew starts a pending row in the view; it becomes part of the table only at
            // EndEdit.
            DataRowView drv = dsSyrie.SprTovar.DefaultView.AddNew();
            drv["KodGr"] = KodGr;
            drv["KodPGr"] = KodPGr;
            drv["KodVid"] = (int) node.Tag;
            drv["IdEnterprise"] = idEnterprise;
            // The variety lists are loaded for this group and subgroup before the dialog shows
            // them.
            FillRazn12(KodGr, KodPGr);
            ChangeSyrie frm = returnChangeSyrie(dsSyrie, drv, true, level == 3, true);
            // A name node fixes the name of the new item.
            if (level == 4) {
                drv["NameT"] = tree.SelectedNode.Text;
                drv["NameTov"] = tree.SelectedNode.Text;
                frm.CurrentNodeText = tree.SelectedNode.Text;
            }
            if (frm.ShowDialog(this) == DialogResult.OK) {
                // A variety left unchosen is stored as 0 rather than DBNull.
                if (Convert.IsDBNull(drv["KodR1"])) drv["KodR1"] = 0;
                if (Convert.IsDBNull(drv["KodR2"])) drv["KodR2"] = 0;
                drv.EndEdit();
                // Set on both insert paths, Add and the "Размножить" branch of Change.
                daTovar.InsertCommand.Parameters["@InsTbSyrie"].Value = true;
                ApplyChanges();
            }
            else {
                drv.CancelEdit();
                // RejectChanges drops the cancelled row and also undoes any other pending change
                // in SprTovar.
                dsSyrie.SprTovar.RejectChanges();
            }
        }

        private void Change() {
            // The change button is enabled only when the view has rows, so a current row exists
            // here.
            DataRowView drv = (DataRowView) grid.GetRow().DataRow;
            FillRazn12(Convert.ToInt32(drv["KodGr"]), Convert.ToInt32(drv["KodPGr"]));
            // The third-level flag comes from the selected tree node, not from the row.
            ChangeSyrie frm = returnChangeSyrie(dsSyrie, drv, false, _support.GetNodeLevel(tree.SelectedNode) == 3, false);
            DialogResult result = frm.ShowDialog(this);
            if (result == DialogResult.OK) {
                drv.EndEdit();
                ApplyChanges();
            }
            else if (result == DialogResult.Retry) {
                // "Размножить": the edited values go into a new item, the current one stays.
                DataRowView drvNew = dsSyrie.SprTovar.DefaultView.AddNew();
                // Copied before CancelEdit, because CancelEdit puts the original's old values
                // back.
                drvNew.Row.ItemArray = drv.Row.ItemArray;
                drv.CancelEdit();
                // The original row loses its edits, so only the copy is saved.
                drv.Row.RejectChanges();
                drvNew.EndEdit();
                daTovar.InsertCommand.Parameters["@InsTbSyrie"].Value = true;
                ApplyChanges();
            }
            else {
                drv.CancelEdit();
                dsSyrie.SprTovar.RejectChanges();
            }
        }

        private void Delete() {
            if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            try {
                ((DataRowView) grid.GetRow().DataRow).Delete();
                // Must be set before Update runs the delete command.
                daTovar.DeleteCommand.Parameters["@IdEnterprise"].Value = idEnterprise;
                daTovar.Update(dsSyrie.SprTovar);
            }
            catch {
                MessageBox.Show("Удаление невозможно !!!\nДанное сырье используется в документах производства или в справочнике замен", "Ошибка");
                dsSyrie.SprTovar.RejectChanges();
            }
            // The row count may have changed either way.
            EnableButtons();
        }

        /// <summary>
        /// Saves the pending rows and loads the list again, so the stored values (and the new item's
        /// PNT) show; the cursor stays on the saved item.
        /// </summary>
        private void ApplyChanges() {
            DataTable changes = dsSyrie.SprTovar.GetChanges();
            if (changes == null) return;
            this.Cursor = Cursors.WaitCursor;
            try {
                // Taken before Update, which accepts the rows and clears their Added and Modified
                // states.
                DataRow[] rows = dsSyrie.SprTovar.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                daTovar.Update(dsSyrie.SprTovar);
                // PNT is read after Update, so a value written back into the row during the update
                // is seen. DBNull gives 0, which MoveToPNT ignores.
                int pnt = (rows.Length > 0 && !Convert.IsDBNull(rows[0]["PNT"])) ? Convert.ToInt32(rows[0]["PNT"]) : 0;
                // Reloading shows the values as stored in the database.
                LoadSyrie();
                MoveToPNT(pnt);
            }
            catch (Exception ex) {
                MessageBox.Show("Данная операция не может быть выполнена.\n" + ex.Message,
                    "АРМ 'Калькуляция'", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // On failure every pending change is undone, so the grid shows the last loaded
                // values.
                dsSyrie.SprTovar.RejectChanges();
            }
            // Runs on both paths, so the wait cursor never stays on.
            this.Cursor = Cursors.Default;
        }

        private void FillRazn12(int KodGr, int KodPGr) {
            // Cleared first so the lists hold only the varieties of this group and subgroup.
            dsSyrie.SprRaz1.Clear();
            dsSyrie.SprRaz2.Clear();
            daRazn1.SelectCommand.Parameters["@KodGr"].Value = KodGr;
            daRazn1.SelectCommand.Parameters["@KodPGr"].Value = KodPGr;
            daRazn2.SelectCommand.Parameters["@KodGr"].Value = KodGr;
            daRazn2.SelectCommand.Parameters["@KodPGr"].Value = KodPGr;
            daRazn1.Fill(dsSyrie);
            daRazn2.Fill(dsSyrie);
        }

        private void MoveToPNT(int pnt) {
            // 0 means no item to select.
            if (pnt == 0) return;
            // Scans the grid's visible rows; if the item is filtered out by the tree, the position
            // stays unchanged.
            for (int i = 0; i < grid.RecordCount; i++) {
                if (Convert.ToInt32(grid.GetRow(i).Cells["PNT"].Value) == pnt) {
                    grid.MoveTo(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Add needs a kind or name node; change, delete and choose need a visible row.
        /// </summary>
        private void EnableButtons() {
            int level = _support.GetNodeLevel(tree.SelectedNode);
            // Counts only rows passing the current tree filter. Example: a kind node with no items
            // enables add but leaves change, delete and choose disabled.
            bool enabled = (dsSyrie.SprTovar.DefaultView.Count > 0);
            tbAdd.Enabled = bChangeStatus && level >= 3;
            tbDelete.Enabled = bChangeStatus && enabled;
            tbChange.Enabled = bChangeStatus && enabled;
            // Choosing needs picking allowed, a callback, and at least one visible row.
            tbCheck.Enabled = bChecked && (_callback != null || _callback2 != null) && enabled;
        }

        private void tree_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            string strAdd = " INNER JOIN dbo.tbSyrie syr ON t.PNT = syr.PNT ";
            // Children are loaded on each expand; names are those on the enterprise's list.
            _support.FillTreeNode( e.Node, Connection, "Syrie.xml", 3, strAdd );
        }

        private void tree_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            // The filter is set before the selection moves, and tree_AfterSelect then refreshes
            // the buttons. Example: a subgroup node with Tag 5 under a group with Tag 8 gives
            // "KodGr = 8 AND KodPGr = 5".
            switch (_support.GetNodeLevel(e.Node)) {
                case 0:
                    dsSyrie.SprTovar.DefaultView.RowFilter = "";
                    break;
                case 1:
                    dsSyrie.SprTovar.DefaultView.RowFilter = "KodGr = " + (int) e.Node.Tag;
                    break;
                case 2:
                    dsSyrie.SprTovar.DefaultView.RowFilter = "KodGr = " + (int) e.Node.Parent.Tag +
                        " AND KodPGr = " + (int) e.Node.Tag;
                    break;
                case 3:
                    dsSyrie.SprTovar.DefaultView.RowFilter = "KodGr = " + (int) e.Node.Parent.Parent.Tag +
                        " AND KodPGr = " + (int) e.Node.Parent.Tag +
                        " AND KodVid = " + (int) e.Node.Tag;
                    break;
                case 4 :
                    dsSyrie.SprTovar.DefaultView.RowFilter = "KodGr = " + (int) e.Node.Parent.Parent.Parent.Tag +
                        " AND KodPGr = " + (int) e.Node.Parent.Parent.Tag +
                        " AND KodVid = " + (int) e.Node.Parent.Tag +
                        " AND NameT = '" + e.Node.Text.Replace("'", "''") + "'";
                    break;
            }
        }

        private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e) {
            EnableButtons();
        }

        private void grid_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e) {
            // Group 8 shows the fat content, group 21 the moisture.
            switch (Convert.ToInt32(e.Row.Cells["KodGr"].Value)) {
                case 8:
                    // Other groups leave VlajnJirn as loaded.
                    e.Row.Cells["VlajnJirn"].Value = e.Row.Cells["Jirn"].Value;
                    break;
                case 21:
                    e.Row.Cells["VlajnJirn"].Value = e.Row.Cells["Vlajn"].Value;
                    break;
            }
        }

        private void grid_RecordUpdated(object sender, System.EventArgs e) {
            // A cell edited in the grid (when the settings allow it) is saved at once.
            ApplyChanges();
        }

        private void grid_SelectionChanged(object sender, System.EventArgs e) {
            EnableButtons();
        }

        private void grid_DoubleClick(object sender, System.EventArgs e) {
            // Double-click picks when picking is possible and edits otherwise.
            if (tbCheck.Enabled) Check();
            else if (tbChange.Enabled) Change();
        }

        private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
            if (e.KeyCode == Keys.Return && tbCheck.Enabled) {
                // Only Enter while picking is handled here; other keys keep their grid behaviour.
                e.Handled = true;
                Check();
            }
        }

        public delegate void Callback(DataRowView drv, int idGrOper);
        public delegate void Callback2(DataRowView[] drvs, int idGrOper);
    }
}
