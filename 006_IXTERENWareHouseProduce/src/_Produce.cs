/*
 * A Windows Forms reference form for the produced goods of the current enterprise. It loads lookup
 * tables and product rows into the typed dataset dsSyrie and shows them in a grid. A category
 * tree, filled on expand, filters the grid, and the toolbar edits, deletes, adds and prints rows.
 * All writes go through daTovar, whose commands also maintain the tbProd link rows keyed by
 * enterprise, so _Common.IdEnterprise is set on the matching command before each Update. When
 * built with a callback, the form also acts as a picker that hands the current row, or the checked
 * rows, back to the caller.
 */
using System;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;

using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Settings;

namespace IXTEREN.WareHouse.Produce {
    public class _Produce : System.Windows.Forms.Form {
        #region Components & global declare
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolBarButton tbExit;
        private System.Windows.Forms.ToolBarButton toolBarButton2;
        private System.Windows.Forms.ToolBarButton tbPrint;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        private System.Windows.Forms.ToolBarButton tbCheck;
        private System.Windows.Forms.ToolBarButton toolBarButton6;
        private System.Windows.Forms.ToolBarButton tbAdd;
        private System.Windows.Forms.ToolBarButton tbDelete;
        private System.Windows.Forms.ToolBarButton tbChange;
        private System.Windows.Forms.ToolBarButton tbFind;
        private System.Windows.Forms.ToolBarButton toolBarButton11;
        private System.Windows.Forms.ToolBarButton toolBarButton1;
        private System.Windows.Forms.ToolBarButton tbTree;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlDataAdapter daSort;
        private System.Data.SqlClient.SqlDataAdapter daEdIz;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
        private System.Data.SqlClient.SqlDataAdapter daTovar;
        private Janus.Windows.GridEX.GridEX grid;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
        private System.Data.SqlClient.SqlDataAdapter daPriznNac;
        private System.ComponentModel.IContainer components;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        private System.Windows.Forms.TreeView tree;
        private System.Data.SqlClient.SqlConnection Connection;
        private System.Windows.Forms.ImageList _imageList;
        private System.Data.SqlClient.SqlDataAdapter daPredpr;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand5;
        private dsSyrie dsSyrie;

        /// <summary>
        /// Position over dsSyrie.SprTovar, the same table the grid is bound to, so cm.Current is
        /// the grid's selected row; Change, Delete, Add and single-pick Check all read it.
        /// </summary>
        CurrencyManager cm = null;
        Callback _callback = null;
        Callback2 _callback2 = null;
        /// <summary>
        /// True only when a non-null callback was passed; tbCheck can be enabled only while this is
        /// set.
        /// </summary>
        bool bChecked = false;
        /// <summary>
        /// Multi-pick mode via Callback2; also narrows the certificate column in grid_Resize to
        /// make room for the Selector column.
        /// </summary>
        bool bAllowMultipleSelect = false;

        public _Produce() {
            InitializeComponent();
            // Must follow InitializeComponent, because dsSyrie and its binding are created there.
            cm = (CurrencyManager) this.BindingContext[this.dsSyrie.SprTovar];
        }

        /// <summary>
        /// Single-pick mode; a null callback leaves the form a plain browser with tbCheck never
        /// enabled.
        /// </summary>
        public _Produce(Callback callback) : this() {
            if (callback != null) {
                _callback = callback;
                bChecked = true;
            }
        }

        public _Produce(Callback2 callback2) : this() {
            if (callback2 != null) {
                _callback2 = callback2;
                bChecked = true;
                bAllowMultipleSelect = true;

                // The Selector column's check boxes are what grid.GetCheckedRows reads in Check.
                grid.RootTable.Columns["Selector"].Visible = true;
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(_Produce));
            Janus.Windows.GridEX.GridEXLayout grid_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.tbExit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.tbPrint = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tbFind = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton11 = new System.Windows.Forms.ToolBarButton();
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
            this.daSort = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.Connection = new System.Data.SqlClient.SqlConnection();
            this.daEdIz = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.daTovar = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            this.daPriznNac = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
            this.daPredpr = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlSelectCommand5 = new System.Data.SqlClient.SqlCommand();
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
                                                              this.tbPrint,
                                                              this.toolBarButton4,
                                                              this.tbFind,
                                                              this.toolBarButton11,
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
            this.toolBar1.Size = new System.Drawing.Size(692, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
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
            this.tbPrint.ImageIndex = 5;
            this.tbPrint.Tag = "print";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbFind
            // 
            this.tbFind.ImageIndex = 7;
            this.tbFind.Tag = "find";
            // 
            // toolBarButton11
            // 
            this.toolBarButton11.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbCheck
            // 
            this.tbCheck.Enabled = false;
            this.tbCheck.ImageIndex = 3;
            this.tbCheck.Tag = "check";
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
            // 
            // tbDelete
            // 
            this.tbDelete.ImageIndex = 4;
            this.tbDelete.Tag = "delete";
            // 
            // tbChange
            // 
            this.tbChange.ImageIndex = 2;
            this.tbChange.Tag = "change";
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbTree
            // 
            this.tbTree.ImageIndex = 6;
            this.tbTree.Tag = "tree";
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
                                                        new System.Windows.Forms.TreeNode("Продукция", new System.Windows.Forms.TreeNode[] {
                                                                                                                                               new System.Windows.Forms.TreeNode("Node1")})});
            this.tree.SelectedImageIndex = -1;
            this.tree.Size = new System.Drawing.Size(200, 360);
            this.tree.TabIndex = 1;
            this.tree.Visible = false;
            this.tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeSelect);
            this.tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeExpand);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 28);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 360);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // grid
            // 
            this.grid.AllowColumnDrag = false;
            this.grid.DataSource = this.dsSyrie.SprTovar;
            grid_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"Selector\"><A" +
                "llowDrag>False</AllowDrag><AllowGroup>False</AllowGroup><Bound>False</Bound><Key" +
                ">Selector</Key><Position>0</Position><Visible>False</Visible><Width>30</Width><A" +
                "ctAsSelector>True</ActAsSelector></Column0><Column1 ID=\"Column1\"><Caption>Наиме" +
                "нование</Caption><DataMember>NameTov</DataMember><Key>Column1</Key><Position>1</" +
                "Position><Selectable>False</Selectable><Width>166</Width></Column1><Column2 ID=\"" +
                "Column2\"><Caption>Ед. изм.</Caption><DataMember>EdIz</DataMember><Key>Column2</K" +
                "ey><Position>2</Position><Selectable>False</Selectable><Width>54</Width></Column" +
                "2><Column3 ID=\"Column5\"><Caption>Развес</Caption><DataMember>Fasov</DataMember><" +
                "Key>Column5</Key><Position>3</Position><Selectable>False</Selectable><Width>54</" +
                "Width></Column3><Column4 ID=\"Column3\"><Caption>Сорт</Caption><DataMember>NameSor" +
                "t</DataMember><Key>Column3</Key><Position>4</Position><Selectable>False</Selecta" +
                "ble><Width>37</Width></Column4><Column5 ID=\"Column6\"><Caption>Цена</Caption><Dat" +
                "aMember>CenO</DataMember><Key>Column6</Key><Position>5</Position><Selectable>Fal" +
                "se</Selectable><Width>45</Width></Column5><Column6 ID=\"Column4\"><Caption>Сертифи" +
                "кат</Caption><DataMember>Sertif</DataMember><Key>Column4</Key><Position>6</Posit" +
                "ion><Selectable>False</Selectable><Width>146</Width></Column6></Columns><GroupCo" +
                "ndition ID=\"\" /><SortKeys Collection=\"true\"><SortKey0 ID=\"SortKey0\"><ColIndex>1" +
                "</ColIndex></SortKey0></SortKeys></RootTable><SearchColumnIndex>1</SearchColumnI" +
                "ndex></GridEXLayoutData>";
            this.grid.DesignTimeLayout = grid_Layout_0;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grid.GroupByBoxVisible = false;
            this.grid.Location = new System.Drawing.Point(203, 28);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(489, 360);
            this.grid.TabIndex = 3;
            this.grid.Resize += new System.EventHandler(this.grid_Resize);
            this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
            this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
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
            // Connection
            // 
            this.Connection.ConnectionString = ((string)(new System.Configuration.AppSettingsReader().GetValue("Connection.ConnectionString", typeof(string))));
            // 
            // daEdIz
            // 
            this.daEdIz.SelectCommand = this.sqlSelectCommand2;
            this.daEdIz.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "SprEdIz", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("EdIzID", "EdIzID"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("EdIz", "EdIz"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("EdIzDop", "EdIzDop"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Koeff", "Koeff"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Ves", "Ves")})});
            this.sqlSelectCommand2.CommandText = "SELECT EdIzID, EdIz FROM MainDataBase.dbo.SprEdIz";
            this.sqlSelectCommand2.Connection = this.Connection;
            // 
            // daTovar
            // 
            this.daTovar.DeleteCommand = this.sqlDeleteCommand1;
            this.daTovar.InsertCommand = this.sqlInsertCommand1;
            this.daTovar.SelectCommand = this.sqlSelectCommand3;
            this.daTovar.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "SprTovar", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodGr", "KodGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodPGr", "KodPGr"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("KodVid", "KodVid"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("PNT", "PNT"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NameTov", "NameTov"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Art", "Art"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("EdIzID", "EdIzID"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Sertif", "Sertif"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Ves", "Ves"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("CenO", "CenO"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdPriznNac", "IdPriznNac"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NDS", "NDS"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("IdSort", "IdSort"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("Fasov", "Fasov"),
                                                                                                                                                                          new System.Data.Common.DataColumnMapping("NalProd", "NalProd")})});
            this.daTovar.UpdateCommand = this.sqlUpdateCommand1;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "DELETE FROM MainDataBase.dbo.SprTovar WHERE (PNT = @Original_PNT); DELETE FROM dbo" +
                ".tbProd WHERE (PNT = @Original_PNT AND IdEnterprise = @IdEnterprise)";
            this.sqlDeleteCommand1.Connection = this.Connection;
            this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Default, null));
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = @"INSERT INTO MainDataBase.dbo.SprTovar (KodGr, KodPGr, KodVid, NameTov, Art, EdIzID, Sertif, Ves, CenO, IdPriznNac, NDS, IdSort, Fasov, NalProd) VALUES (@KodGr, @KodPGr, @KodVid, @NameTov, @Art, @EdIzID, @Sertif, @Ves, @CenO, @IdPriznNac, @NDS, @IdSort, @Fasov, @NalProd); DECLARE @NewPNT int; SET @NewPNT = @@IDENTITY; INSERT INTO dbo.tbProd(PNT, IdEnterprise) VALUES (@NewPNT, @IdEnterprise); SELECT st.KodGr, st.KodPGr, st.KodVid, st.PNT, st.NameTov, st.Art, st.EdIzID, st.Sertif, st.Ves, st.CenO, st.IdPriznNac, st.NDS, st.IdSort, st.Fasov, st.NalProd, e.EdIz, s.NameSort FROM MainDataBase.dbo.SprTovar st LEFT OUTER JOIN MainDataBase.dbo.tbSort s ON s.IdSort = st.IdSort LEFT OUTER JOIN MainDataBase.dbo.SprEdIz e ON e.EdIzID = st.EdIzID INNER JOIN dbo.tbProd p ON p.PNT = st.PNT WHERE (p.IdEnterprise = @IdEnterprise) AND (st.PNT = @NewPNT)";
            this.sqlInsertCommand1.Connection = this.Connection;
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodGr", System.Data.SqlDbType.Int, 1, "KodGr"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodPGr", System.Data.SqlDbType.Int, 1, "KodPGr"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@KodVid", System.Data.SqlDbType.Int, 1, "KodVid"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameTov", System.Data.SqlDbType.VarChar, 30, "NameTov"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.VarChar, 30, "Art"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.Int, 1, "EdIzID"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.VarChar, 255, "Sertif"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ves", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(2)), "Ves", System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Decimal, 9, System.Data.ParameterDirection.Input, false, ((System.Byte)(18)), ((System.Byte)(3)), "CenO", System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.Int, 1, "IdPriznNac"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "NDS", System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.Int, 1, "IdSort"));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Fasov", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, ((System.Byte)(7)), ((System.Byte)(3)), "Fasov", System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalProd", System.Data.SqlDbType.Decimal, 5, System.Data.ParameterDirection.Input, false, ((System.Byte)(5)), ((System.Byte)(2)), "NalProd", System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Default, null));
            // 
            // sqlSelectCommand3
            // 
            this.sqlSelectCommand3.CommandText = "SELECT st.KodGr, st.KodPGr, st.KodVid, st.KodR1, st.KodR2, st.GlKod, st.NameT, st." +
                "NameTov, st.PNT, st.Art, st.Sertif, st.Ves, st.EdIzID, e.EdIz, st.IdSort, s.Name" +
                "Sort, st.Jirn, st.Vlajn, st.MinUp, st.VidUp, st.Fasov, st.IdPredpr, st.IdCountry" +
                ", st.PNTTar1, st.PNTTar2, st.DatePrih, st.SrokGodn, st.PriznSyria, st.CenO, st.I" +
                "dPriznNac, st.NDS, p.IdEnterprise FROM MainDataBase.dbo.SprTovar st LEFT OUTER JO" +
                "IN MainDataBase.dbo.tbSort s ON s.IdSort = st.IdSort LEFT OUTER JOIN MainDataBase" +
                ".dbo.SprEdIz e ON e.EdIzID = st.EdIzID INNER JOIN dbo.tbProd p ON p.PNT = st.PNT" +
                " WHERE (p.IdEnterprise = @IdEnterprise)";
            this.sqlSelectCommand3.Connection = this.Connection;
            this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = @"UPDATE MainDataBase.dbo.SprTovar SET Art = @Art, EdIzID = @EdIzID, Sertif = @Sertif, CenO = @CenO, IdPriznNac = @IdPriznNac, NDS = @NDS, IdSort = @IdSort, NalProd = @NalProd WHERE (PNT = @Original_PNT); SELECT st.KodGr, st.KodPGr, st.KodVid, st.PNT, st.NameTov, st.Art, st.EdIzID, st.Sertif, st.Ves, st.CenO, st.IdPriznNac, st.NDS, st.IdSort, st.Fasov, st.NalProd, e.EdIz, s.NameSort FROM MainDataBase.dbo.SprTovar st LEFT OUTER JOIN MainDataBase.dbo.tbSort s ON s.IdSort = st.IdSort LEFT OUTER JOIN MainDataBase.dbo.SprEdIz e ON e.EdIzID = st.EdIzID INNER JOIN dbo.tbProd p ON p.PNT = st.PNT WHERE (p.IdEnterprise = @IdEnterprise) AND (st.PNT = @PNT)";
            this.sqlUpdateCommand1.Connection = this.Connection;
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Art", System.Data.SqlDbType.Text, 30, "Art"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzID", System.Data.SqlDbType.Int, 1, "EdIzID"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Sertif", System.Data.SqlDbType.Text, 255, "Sertif"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CenO", System.Data.SqlDbType.Real, 9, "CenO"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPriznNac", System.Data.SqlDbType.Int, 1, "IdPriznNac"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NDS", System.Data.SqlDbType.Real, 5, "NDS"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.Int, 1, "IdSort"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NalProd", System.Data.SqlDbType.Real, 5, "NalProd"));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_PNT", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PNT", System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Default, null));
            this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@PNT", System.Data.SqlDbType.Int, 4, "PNT"));
            // 
            // daPriznNac
            // 
            this.daPriznNac.SelectCommand = this.sqlSelectCommand4;
            this.daPriznNac.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "tbPriznNac", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                             new System.Data.Common.DataColumnMapping("IdPriznNac", "IdPriznNac"),
                                                                                                                                                                             new System.Data.Common.DataColumnMapping("NamePriznNac", "NamePriznNac")})});
            this.sqlSelectCommand4.CommandText = "SELECT IdPriznNac, NamePriznNac FROM MainDataBase.dbo.tbPriznNac";
            this.sqlSelectCommand4.Connection = this.Connection;
            // 
            // daPredpr
            // 
            this.daPredpr.SelectCommand = this.sqlSelectCommand5;
            this.daPredpr.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                                                              new System.Data.Common.DataTableMapping("Table", "tbPredpr", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                           new System.Data.Common.DataColumnMapping("idPredpr", "idPredpr"),
                                                                                                                                                                           new System.Data.Common.DataColumnMapping("namePredpr", "namePredpr")})});
            this.sqlSelectCommand5.CommandText = @"SELECT idPredpr, namePredpr FROM MainDataBase.dbo.tbPredpr WHERE (idPredpr = @IdPredpr)";
            this.sqlSelectCommand5.Connection = this.Connection;
            this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdPredpr", System.Data.SqlDbType.Int, 4, "idPredpr"));
            // 
            // dsSyrie
            // 
            this.dsSyrie.DataSetName = "dsSyrie";
            this.dsSyrie.Locale = new System.Globalization.CultureInfo("ru-RU");
            // 
            // _Produce
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(692, 388);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tree);
            this.Controls.Add(this.toolBar1);
            this.MinimumSize = new System.Drawing.Size(700, 415);
            this.Name = "_Produce";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Справочник выпускаемой продукции";
            this.Load += new System.EventHandler(this._Syrie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsSyrie)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        /// <summary>
        /// Lookup tables are filled before the product rows. The product query is then narrowed to
        /// the groups listed for Produce.xml: groups 3 and 7 build "st.KodGr = 3 OR st.KodGr = 7 OR
        /// ", and the trailing " OR " is cut to give " AND (st.KodGr = 3 OR st.KodGr = 7)". An
        /// empty group list leaves the query unchanged.
        /// </summary>
        private void _Syrie_Load(object sender, System.EventArgs e) {
            daEdIz.Fill(dsSyrie);
            daPriznNac.Fill(dsSyrie);
            daSort.Fill(dsSyrie);
            
            System.Collections.ArrayList al = _support.GetGroups("Produce.xml");
            string cond = "";
            for (int i=0; i<al.Count; i++)
                cond += String.Format("st.KodGr = {0} OR ", Convert.ToInt32(al[i]));

            if (cond.Length > 0)
                cond = " AND (" + cond.Remove( cond.Length-4, 4 ) + ")";
            // The extended text is stored back into the command, so the re-Fill in Add uses the
            // same group filter.
            cond = daTovar.SelectCommand.CommandText + cond;

            daTovar.SelectCommand.CommandText = cond;
            // @IdEnterprise has a source column but is given its value here before the first Fill.
            daTovar.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
            daTovar.Fill(dsSyrie);
        }

        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            // Dispatch is by the Tag strings assigned in InitializeComponent.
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
                case "find":
                    Find();
                    break;
                case "check":
                    Check();
                    break;
                case "exit":
                    Close();
                    break;
                case "print":
                    Print();
                    break;
            }
        }

        /// <summary>
        /// The enterprise row is fetched only on the first print and reused afterwards. The report
        /// is bound to the whole dataset.
        /// </summary>
        private void Print() {
            if (dsSyrie.tbPredpr.Count == 0) {
                dsSyrie.tbPredpr.Clear();
                daPredpr.SelectCommand.Parameters["@IdPredpr"].Value = _Common.IdPredpr;
                daPredpr.Fill(dsSyrie);
            }

            ReportDocument cr = null;
            cr = new crProduce();
            cr.SetDataSource(dsSyrie);

            ReportForm frm = new ReportForm(cr);
            frm.Text = "Перечень выпускаемой продукции";
            frm.ShowDialog();
        }

        /// <summary>
        /// In multi-pick mode every checked grid row is collected and passed at once, and an empty
        /// selection only shows a message without calling back. Otherwise the single current row
        /// goes to _callback.
        /// </summary>
        private void Check() {
            if (bAllowMultipleSelect) {
                Janus.Windows.GridEX.GridEXRow[] rows = grid.GetCheckedRows();

                if (rows.Length == 0) {
                    MessageBox.Show("Не выделена ни одна строка !!!");
                    return;
                }

                int n = rows.GetLength(0);
                DataRowView[] drvs = new DataRowView[n];
                for (int i=0; i<n; i++) {
                    drvs[i] = (DataRowView) rows[i].DataRow;
                }

                _callback2(drvs);
            }
            else _callback((DataRowView) cm.Current);
        }

        private void Find() {
        }

        private void OnFind() {
        }

        /// <summary>
        /// Drops any grid filter and releases the find button.
        /// </summary>
        private void OnClose() {
            grid.RootTable.FilterCondition = null;
            tbFind.Pushed = false;
        }

        /// <summary>
        /// The button's pushed state drives the tree's visibility, so both always agree.
        /// </summary>
        private void Tree() {
            tbTree.Pushed = !tbTree.Pushed;
            tree.Visible = tbTree.Pushed;
        }

        /// <summary>
        /// The dialog edits drv in place. On OK, the combo texts are copied into the joined display
        /// columns NameSort and EdIz so the grid shows them without a refetch. EndCurrentEdit
        /// commits the edit so GetChanges can see it. Cancel rolls every pending change back.
        /// </summary>
        private void Change() {
            DataRowView drv = (DataRowView) cm.Current;
            ChangeProduce frm = new ChangeProduce(dsSyrie, drv, false);
            if (frm.ShowDialog() == DialogResult.OK) {
                drv["NameSort"] = frm.cbSort.Text;
                drv["EdIz"] = frm.cbEdIzm.Text;
                cm.EndCurrentEdit();
                DataTable changes = dsSyrie.SprTovar.GetChanges();
                if (changes != null) {
                    // The update command's trailing SELECT filters by enterprise, so this value
                    // must be set before Update.
                    daTovar.UpdateCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
                    daTovar.Update(changes);
                }
                dsSyrie.SprTovar.AcceptChanges();
            }
            else dsSyrie.SprTovar.RejectChanges();
        }

        /// <summary>
        /// Any exception during delete or save is reported as the item being used in documents, and
        /// RejectChanges brings the row back.
        /// </summary>
        private void Delete() {
            if (MessageBox.Show(_Message.String("QUERY_DELETE"), _Message.String("CAPTION_DELETE"),
                MessageBoxButtons.OKCancel) == DialogResult.OK) {
                    try {
                        ((DataRowView) cm.Current).Delete();
                        DataTable changes = dsSyrie.SprTovar.GetChanges();
                        if (changes != null) {
                            daTovar.DeleteCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
                            daTovar.Update(changes);
                        }
                        dsSyrie.SprTovar.AcceptChanges();
                    }
                    catch {
                        MessageBox.Show("Удаление невозможно !!!\nДанное сырье присутствует в документах", "Ошибка");
                        dsSyrie.SprTovar.RejectChanges();
                    }
            }
        }

        /// <summary>
        /// Adds a row prefilled with group, subgroup and kind codes from the selected tree node. A
        /// level-4 node also fixes NameT and locks the name box. Any other node is read as level 3,
        /// which matches tree_BeforeSelect enabling tbAdd only on levels 3 and 4.
        /// </summary>
        private void Add() {
            cm.AddNew();
            DataRowView drv = (DataRowView) cm.Current;
            ChangeProduce frm = new ChangeProduce(dsSyrie, drv, true);
            TreeNode node = tree.SelectedNode;
            if (_support.GetNodeLevel(node) == 4) {
                drv["KodGr"] = (int) node.Parent.Parent.Parent.Tag;
                drv["KodPGr"] = (int) node.Parent.Parent.Tag;
                drv["KodVid"] = (int) node.Parent.Tag;
                drv["NameT"] = node.Text;
                frm.tbNameProduce.Enabled = false;
            }
            else {
                drv["KodGr"] = (int) node.Parent.Parent.Tag;
                drv["KodPGr"] = (int) node.Parent.Tag;
                drv["KodVid"] = (int) node.Tag;
            }
            if (frm.ShowDialog() == DialogResult.OK) {
                drv["NameSort"] = frm.cbSort.Text;
                drv["EdIz"] = frm.cbEdIzm.Text;
                cm.EndCurrentEdit();
                DataTable changes = dsSyrie.SprTovar.GetChanges();
                if (changes != null) {
                    daTovar.InsertCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
                    daTovar.Update(changes);
                    // The table is cleared and refilled so the new row appears with its
                    // server-assigned PNT.
                    dsSyrie.SprTovar.Clear();
                    daTovar.Fill(dsSyrie);
                }
            }
            else {
                // Cancelling removes the row created by AddNew.
                cm.CancelCurrentEdit();
                dsSyrie.SprTovar.RejectChanges();
            }
        }

        private void tree_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            string strAdd = " INNER JOIN dbo.tbProd pr ON t.PNT = pr.PNT ";
            // The extra join limits the tree's entries to items that have tbProd rows.
            _support.FillTreeNode( e.Node, Connection, "Produce.xml", 3, strAdd );
        }

        /// <summary>
        /// Each tree level narrows the grid through a RowFilter built from node tags. For example,
        /// a level-2 node tagged 5 under a group tagged 2 gives "KodGr = 2 AND KodPGr = 5", and the
        /// root shows every row.
        /// </summary>
        private void tree_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e) {
            int nLevel = _support.GetNodeLevel(e.Node);

            tbAdd.Enabled = false;

            switch (nLevel) {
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
                    tbAdd.Enabled = true;
                    break;
                case 4 :
                    dsSyrie.SprTovar.DefaultView.RowFilter = "KodGr = " + (int) e.Node.Parent.Parent.Parent.Tag +
                        " AND KodPGr = " + (int) e.Node.Parent.Parent.Tag +
                        " AND KodVid = " + (int) e.Node.Parent.Tag +
                        " AND TRIM(NameT) = '" + e.Node.Text.Trim().Replace("'", "''") + "'";
                    tbAdd.Enabled = true;
                    break;
            }

            // Find, delete and change need at least one visible row; check additionally needs
            // picker mode.
            bool enabled = (dsSyrie.SprTovar.DefaultView.Count > 0);
            tbFind.Enabled = enabled;
            tbDelete.Enabled = enabled;
            tbChange.Enabled = enabled;
            tbCheck.Enabled = bChecked ? enabled : false;
        }

        /// <summary>
        /// Each share is a design column width divided by 473, e.g. 30/473 for the selector. 17
        /// pixels of grid width are excluded, so a grid 490 pixels wide gives n = 473 and a
        /// selector width of exactly 30. The certificate share is 146/473, or 116/473 when the
        /// Selector column is shown.
        /// </summary>
        private void grid_Resize(object sender, System.EventArgs e) {
            double nameShare, unitShare, weightShare, sortShare, certificateShare, selectorShare, priceShare;
            priceShare = 0.10570824524312897; 
            selectorShare = 0.06342494714587738;  
            nameShare = 0.35306553911205074;  
            unitShare = 0.11416490486257928;  
            weightShare = 0.14799154334038056;  
            sortShare = 0.07610993657505286;  
            certificateShare = (bAllowMultipleSelect ? 116 : 146) / 473d; 

            int n = grid.Width - 17;
            grid.RootTable.Columns[0].Width = (int) (n * selectorShare);
            grid.RootTable.Columns[1].Width = (int) (n * nameShare);
            grid.RootTable.Columns[2].Width = (int) (n * unitShare);
            grid.RootTable.Columns[3].Width = (int) (n * weightShare);
            grid.RootTable.Columns[4].Width = (int) (n * sortShare);
            grid.RootTable.Columns[5].Width = (int) (n * priceShare);
            grid.RootTable.Columns[6].Width = (int) (n * certificateShare);
        }

        private void grid_DoubleClick(object sender, System.EventArgs e) {
            // Editing by double-click happens only when the change button is enabled, i.e. rows
            // are visible.
            if (tbChange.Enabled) Change();
        }

        private void grid_SelectionChanged(object sender, System.EventArgs e) {
            tbCheck.Enabled = bChecked && dsSyrie.SprTovar.DefaultView.Count > 0;
        }

        /// <summary>
        /// Returns the kind name for the selected node: a level-3 node's own text, or the parent's
        /// text for a level-4 node. For any other level it returns "".
        /// </summary>
        public string GetVidName() {
            TreeNode node = tree.SelectedNode;
            string name = "";
            switch (_support.GetNodeLevel(node)) {
                case 3 :
                    name = node.Text;
                    break;
                case 4 :
                    name = node.Parent.Text;
                    break;
            }

            return name;
        }

        /// <summary>
        /// Callback receives a single chosen row; Callback2 receives every checked row in
        /// multi-pick mode.
        /// </summary>
        public delegate void Callback(DataRowView drv);
        public delegate void Callback2(DataRowView[] drvs);
    }
}
