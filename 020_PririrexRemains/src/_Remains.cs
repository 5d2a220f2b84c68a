/*
 * Shows warehouse stock remains as of a chosen date in a grid, with a category tree, totals,
 * search and a printable report. At load, and whenever the date or the operative/bookkeeping
 * choice changes, remainsPrepare recalculates into the shared dsRemains goods table. It then
 * rebuilds the tree through btr, which calls calcSum back to refresh the raw-material and tare
 * totals. Printing narrows the dataset's group, subgroup and assortment tables to the selected
 * tree node, or reloads all of them from the database, shows a modal preview, then restores those
 * tables from btr. The handlers that trigger recalculation are attached only when the form is
 * activated, so the relative order of Load and Activated decides which date changes recalculate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraNavBar;
using Janus.Windows.GridEX;
using Fenrator.Common;
using WareHouse.CalcAvrPrice;

using IXTEREN.WareHouse.Settings;
using FindForm = IXTEREN.WareHouse.Common.FindForm;

namespace Pririrex.Remains
{
	public class _Remains : System.Windows.Forms.Form
	{
        #region Поля
        private System.ComponentModel.IContainer components;

		private Label				lbDoc;
		private Panel				pnlCaption;
		private Splitter			splitter1;
		private Panel				pnlDoc;
		private ImageList _imageList;

		private Label	 lbRemains;

		private Panel	 pnlRemains;
		private Panel	 pnlTree;

		private NavBarControl	 navBar;
		private NavBarGroupControlContainer navBarGroupControlContainer1;
		private NavBarGroup navBarGrOper;
		private NavBarItem ibExit;
		private NavBarGroup navBarGrTree;
        private NavBarItem ibPrint;
		
		private Panel	 pnlTotal;
		private Label	 lbTare;
		private Label	 lbGood;
		private Label	 lbTareCaption;
		private Label	 lbGoodCaption;
		private NavBarGroup				navBarGrChoice;
		private NavBarGroupControlContainer navBarGroupControlContainer2;
		private DateTimePicker			dtpDate;
		private Label		 lbPeriod;
		private RadioButton				rbOperative;
		private RadioButton				rbBookkeeper;


		/// <summary>
		/// Prefix of the connection string taken from settings; every connection made here appends
		/// a database name to it.
		/// </summary>
		private string conStr;
		private SqlConnection con;
		private GridEX			grRemains;

		/// <summary>
		/// Search dialog created by Find; findSyrie reads its name box and filter checkbox, so it
		/// must exist before that callback runs.
		/// </summary>
		private FindForm		find;
		private NavBarGroup		navBarFind;
		private NavBarGroupControlContainer navBarGroupControlContainer3;
		private TextBox			 tbFind;
		private Label			 lbFind;
		private Button			 btnPrev;
		private Button			 btnNext;
		private TreeView tvSyrie;
		/// <summary>
		/// Dataset shared by the grid, the average-price calculation, the tree builder and the
		/// report; it is created in Load.
		/// </summary>
		private WareHouse.DataSets.dsRemains dsRemains;
		private Label lbSumValue;
		private Label lbSumRawMaterial;
		/// <summary>
		/// Holds the table whose schema buildTableWithGoods creates; it is a separate object from
		/// the dataset's tbGoods table.
		/// </summary>
		private DataTable tbGoods;
        
		/// <summary>
		/// Replaced on every remainsPrepare; Print and its helpers read its group tables and
		/// CodeGroups, so they follow the latest date and kind.
		/// </summary>
		private WareHouseTree.TreeRawMaterial.buildTreeReport btr;

        /// <summary>
        /// Settings singleton supplying the connection prefix and the warehouse and enterprise
        /// names printed in the report.
        /// </summary>
        private getSettings globalSettings;
        #endregion
        
#region Конструктор
        public _Remains()
		{
            // Settings are read before InitializeComponent, so conStr is set before any event
            // handler can run.
            globalSettings = getSettings.GetInstance();
            conStr = globalSettings.ConStr;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
#endregion

#region Освобождение ресурсов
        /// <summary>
        /// Disposes the designer's component container, which owns the image list, only on explicit
        /// disposal, then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			
            base.Dispose(disposing);
		}
#endregion
        
#region Инициализация
        /// <summary>
        /// The grid layout binds column key NameSyrie to NAME, KolF to AMOUNT, CenAvg to AVR_PRICE
        /// and a hidden IS_IT_PACKAGE column; calcSum reads cells by these keys. The nav bar items
        /// carry the Tag strings that navBar_LinkClicked switches on. The date and radio-button
        /// change handlers are deliberately not wired here.
        /// </summary>
        private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Pririrex.Remains._Remains));
            Janus.Windows.GridEX.GridEXLayout grRemains_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this.lbDoc = new System.Windows.Forms.Label();
            this.pnlCaption = new System.Windows.Forms.Panel();
            this.pnlRemains = new System.Windows.Forms.Panel();
            this.grRemains = new Janus.Windows.GridEX.GridEX();
            this.pnlTotal = new System.Windows.Forms.Panel();
            this.lbTare = new System.Windows.Forms.Label();
            this.lbGood = new System.Windows.Forms.Label();
            this.lbSumValue = new System.Windows.Forms.Label();
            this.lbTareCaption = new System.Windows.Forms.Label();
            this.lbGoodCaption = new System.Windows.Forms.Label();
            this.lbSumRawMaterial = new System.Windows.Forms.Label();
            this.pnlDoc = new System.Windows.Forms.Panel();
            this.lbRemains = new System.Windows.Forms.Label();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGrOper = new DevExpress.XtraNavBar.NavBarGroup();
            this.ibExit = new DevExpress.XtraNavBar.NavBarItem();
            this.ibPrint = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.tvSyrie = new System.Windows.Forms.TreeView();
            this.navBarGroupControlContainer2 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.rbBookkeeper = new System.Windows.Forms.RadioButton();
            this.rbOperative = new System.Windows.Forms.RadioButton();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lbPeriod = new System.Windows.Forms.Label();
            this.navBarGroupControlContainer3 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.lbFind = new System.Windows.Forms.Label();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.navBarGrChoice = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGrTree = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarFind = new DevExpress.XtraNavBar.NavBarGroup();
            this.pnlCaption.SuspendLayout();
            this.pnlRemains.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grRemains)).BeginInit();
            this.pnlTotal.SuspendLayout();
            this.pnlDoc.SuspendLayout();
            this.pnlTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.navBarGroupControlContainer2.SuspendLayout();
            this.navBarGroupControlContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ImageSize = new System.Drawing.Size(16, 16);
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lbDoc
            // 
            this.lbDoc.Location = new System.Drawing.Point(8, 3);
            this.lbDoc.Name = "lbDoc";
            this.lbDoc.Size = new System.Drawing.Size(68, 13);
            this.lbDoc.TabIndex = 0;
            // 
            // pnlCaption
            // 
            this.pnlCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCaption.Controls.Add(this.pnlRemains);
            this.pnlCaption.Controls.Add(this.splitter1);
            this.pnlCaption.Controls.Add(this.pnlTree);
            this.pnlCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCaption.Location = new System.Drawing.Point(0, 0);
            this.pnlCaption.Name = "pnlCaption";
            this.pnlCaption.Size = new System.Drawing.Size(720, 541);
            this.pnlCaption.TabIndex = 14;
            // 
            // pnlRemains
            // 
            this.pnlRemains.Controls.Add(this.grRemains);
            this.pnlRemains.Controls.Add(this.pnlTotal);
            this.pnlRemains.Controls.Add(this.pnlDoc);
            this.pnlRemains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRemains.Location = new System.Drawing.Point(219, 0);
            this.pnlRemains.Name = "pnlRemains";
            this.pnlRemains.Size = new System.Drawing.Size(497, 537);
            this.pnlRemains.TabIndex = 2;
            // 
            // grRemains
            // 
            grRemains_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><Columns Collection=\"true\"><Column0 ID=\"NameSyrie\"><Caption>Наименование, сорт, влажность</Caption><DataMember>NAME</DataMember><Key>NameSyrie</Key><Position>0</Position><Selectable>False</Selectable><Width>280</Width></Column0><Column1 ID=\"KolF\"><Caption>Количество</Caption><DataMember>AMOUNT</DataMember><FormatString>0.00</FormatString><Key>KolF</Key><Position>1</Position><Selectable>False</Selectable><Width>106</Width></Column1><Column2 ID=\"CenAvg\"><Caption>Цена средневз.</Caption><DataMember>AVR_PRICE</DataMember><FormatString>0.00</FormatString><Key>CenAvg</Key><Position>2</Position><Selectable>False</Selectable></Column2><Column3 ID=\"IS_IT_PACKAGE\"><DataMember>IS_IT_PACKAGE</DataMember><Key>IS_IT_PACKAGE</Key><Position>3</Position><Visible>False</Visible></Column3></Columns><GroupCondition ID=\"\" /><SortKeys Collection=\"true\"><SortKey0 ID=\"SortKey0\"><ColIndex>1</ColIndex></SortKey0></SortKeys></RootTable></GridEXLayoutData>";
            this.grRemains.DesignTimeLayout = grRemains_Layout_0;
            this.grRemains.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grRemains.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grRemains.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.grRemains.GroupByBoxVisible = false;
            this.grRemains.Location = new System.Drawing.Point(0, 16);
            this.grRemains.Name = "grRemains";
            this.grRemains.Size = new System.Drawing.Size(497, 473);
            this.grRemains.TabIndex = 13;
            this.grRemains.SelectionChanged += new System.EventHandler(this.grRemains_SelectionChanged);
            // 
            // pnlTotal
            // 
            this.pnlTotal.Controls.Add(this.lbTare);
            this.pnlTotal.Controls.Add(this.lbGood);
            this.pnlTotal.Controls.Add(this.lbSumValue);
            this.pnlTotal.Controls.Add(this.lbTareCaption);
            this.pnlTotal.Controls.Add(this.lbGoodCaption);
            this.pnlTotal.Controls.Add(this.lbSumRawMaterial);
            this.pnlTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTotal.Location = new System.Drawing.Point(0, 489);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(497, 48);
            this.pnlTotal.TabIndex = 12;
            // 
            // lbTare
            // 
            this.lbTare.Location = new System.Drawing.Point(112, 24);
            this.lbTare.Name = "lbTare";
            this.lbTare.Size = new System.Drawing.Size(65, 13);
            this.lbTare.TabIndex = 5;
            this.lbTare.Text = "0";
            // 
            // lbGood
            // 
            this.lbGood.Location = new System.Drawing.Point(392, 8);
            this.lbGood.Name = "lbGood";
            this.lbGood.Size = new System.Drawing.Size(65, 13);
            this.lbGood.TabIndex = 4;
            this.lbGood.Text = "0";
            this.lbGood.Visible = false;
            // 
            // lbSumValue
            // 
            this.lbSumValue.Location = new System.Drawing.Point(112, 8);
            this.lbSumValue.Name = "lbSumValue";
            this.lbSumValue.Size = new System.Drawing.Size(65, 13);
            this.lbSumValue.TabIndex = 3;
            this.lbSumValue.Text = "0";
            // 
            // lbTareCaption
            // 
            this.lbTareCaption.Location = new System.Drawing.Point(8, 24);
            this.lbTareCaption.Name = "lbTareCaption";
            this.lbTareCaption.Size = new System.Drawing.Size(72, 13);
            this.lbTareCaption.TabIndex = 2;
            this.lbTareCaption.Text = "Сумма тары";
            // 
            // lbGoodCaption
            // 
            this.lbGoodCaption.Location = new System.Drawing.Point(312, 8);
            this.lbGoodCaption.Name = "lbGoodCaption";
            this.lbGoodCaption.Size = new System.Drawing.Size(65, 13);
            this.lbGoodCaption.TabIndex = 1;
            this.lbGoodCaption.Text = "В т.ч. товар";
            this.lbGoodCaption.Visible = false;
            // 
            // lbSumRawMaterial
            // 
            this.lbSumRawMaterial.Location = new System.Drawing.Point(8, 8);
            this.lbSumRawMaterial.Name = "lbSumRawMaterial";
            this.lbSumRawMaterial.Size = new System.Drawing.Size(80, 13);
            this.lbSumRawMaterial.TabIndex = 0;
            this.lbSumRawMaterial.Text = "Сумма сырья:";
            // 
            // pnlDoc
            // 
            this.pnlDoc.Controls.Add(this.lbRemains);
            this.pnlDoc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDoc.Location = new System.Drawing.Point(0, 0);
            this.pnlDoc.Name = "pnlDoc";
            this.pnlDoc.Size = new System.Drawing.Size(497, 16);
            this.pnlDoc.TabIndex = 2;
            // 
            // lbRemains
            // 
            this.lbRemains.Location = new System.Drawing.Point(2, 2);
            this.lbRemains.Name = "lbRemains";
            this.lbRemains.Size = new System.Drawing.Size(48, 12);
            this.lbRemains.TabIndex = 0;
            this.lbRemains.Text = "Остатки";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(216, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 537);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // pnlTree
            // 
            this.pnlTree.Controls.Add(this.navBar);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTree.Location = new System.Drawing.Point(0, 0);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(216, 537);
            this.pnlTree.TabIndex = 0;
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.navBarGrOper;
            this.navBar.AllowDrop = true;
            this.navBar.Controls.Add(this.navBarGroupControlContainer1);
            this.navBar.Controls.Add(this.navBarGroupControlContainer2);
            this.navBar.Controls.Add(this.navBarGroupControlContainer3);
            this.navBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBar.ExplorerBarGroupOuterIndent = 2;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGrOper,
            this.navBarGrChoice,
            this.navBarGrTree,
            this.navBarFind});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.ibExit,
            this.ibPrint});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(216, 537);
            this.navBar.SmallImages = this._imageList;
            this.navBar.TabIndex = 2;
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            this.navBar.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBar_LinkClicked);
            // 
            // navBarGrOper
            // 
            this.navBarGrOper.Caption = "Операции";
            this.navBarGrOper.Expanded = true;
            this.navBarGrOper.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navBarGrOper.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibExit),
            new DevExpress.XtraNavBar.NavBarItemLink(this.ibPrint)});
            this.navBarGrOper.Name = "navBarGrOper";
            // 
            // ibExit
            // 
            this.ibExit.Caption = "Выход";
            this.ibExit.Name = "ibExit";
            this.ibExit.SmallImageIndex = 0;
            this.ibExit.Tag = "exit";
            // 
            // ibPrint
            // 
            this.ibPrint.Caption = "Печать";
            this.ibPrint.Name = "ibPrint";
            this.ibPrint.SmallImageIndex = 5;
            this.ibPrint.Tag = "print";
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.tvSyrie);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(194, 245);
            this.navBarGroupControlContainer1.TabIndex = 1;
            // 
            // tvSyrie
            // 
            this.tvSyrie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvSyrie.ImageIndex = -1;
            this.tvSyrie.Location = new System.Drawing.Point(0, 0);
            this.tvSyrie.Name = "tvSyrie";
            this.tvSyrie.SelectedImageIndex = -1;
            this.tvSyrie.Size = new System.Drawing.Size(194, 245);
            this.tvSyrie.TabIndex = 2;
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Controls.Add(this.rbBookkeeper);
            this.navBarGroupControlContainer2.Controls.Add(this.rbOperative);
            this.navBarGroupControlContainer2.Controls.Add(this.dtpDate);
            this.navBarGroupControlContainer2.Controls.Add(this.lbPeriod);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(210, 75);
            this.navBarGroupControlContainer2.TabIndex = 2;
            // 
            // rbBookkeeper
            // 
            this.rbBookkeeper.BackColor = System.Drawing.Color.Transparent;
            this.rbBookkeeper.Location = new System.Drawing.Point(108, 53);
            this.rbBookkeeper.Name = "rbBookkeeper";
            this.rbBookkeeper.Size = new System.Drawing.Size(100, 15);
            this.rbBookkeeper.TabIndex = 10;
            this.rbBookkeeper.Text = "Бухгалтерские";
            // 
            // rbOperative
            // 
            this.rbOperative.BackColor = System.Drawing.Color.Transparent;
            this.rbOperative.Checked = true;
            this.rbOperative.Location = new System.Drawing.Point(7, 52);
            this.rbOperative.Name = "rbOperative";
            this.rbOperative.Size = new System.Drawing.Size(94, 15);
            this.rbOperative.TabIndex = 9;
            this.rbOperative.TabStop = true;
            this.rbOperative.Text = "Оперативные";
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(54, 8);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(152, 20);
            this.dtpDate.TabIndex = 3;
            this.dtpDate.Value = new System.DateTime(2006, 1, 6, 0, 0, 0, 0);
            // 
            // lbPeriod
            // 
            this.lbPeriod.BackColor = System.Drawing.Color.Transparent;
            this.lbPeriod.Location = new System.Drawing.Point(0, 8);
            this.lbPeriod.Name = "lbPeriod";
            this.lbPeriod.Size = new System.Drawing.Size(46, 13);
            this.lbPeriod.TabIndex = 2;
            this.lbPeriod.Text = "На дату";
            // 
            // navBarGroupControlContainer3
            // 
            this.navBarGroupControlContainer3.Controls.Add(this.btnNext);
            this.navBarGroupControlContainer3.Controls.Add(this.btnPrev);
            this.navBarGroupControlContainer3.Controls.Add(this.lbFind);
            this.navBarGroupControlContainer3.Controls.Add(this.tbFind);
            this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
            this.navBarGroupControlContainer3.Size = new System.Drawing.Size(210, 69);
            this.navBarGroupControlContainer3.TabIndex = 3;
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(165, 29);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(37, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = ">";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(122, 29);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(38, 23);
            this.btnPrev.TabIndex = 2;
            this.btnPrev.Text = "<";
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // lbFind
            // 
            this.lbFind.BackColor = System.Drawing.Color.Transparent;
            this.lbFind.Location = new System.Drawing.Point(8, 8);
            this.lbFind.Name = "lbFind";
            this.lbFind.Size = new System.Drawing.Size(40, 16);
            this.lbFind.TabIndex = 1;
            this.lbFind.Text = "Найти";
            // 
            // tbFind
            // 
            this.tbFind.Location = new System.Drawing.Point(56, 4);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(146, 20);
            this.tbFind.TabIndex = 0;
            this.tbFind.Text = "";
            // 
            // navBarGrChoice
            // 
            this.navBarGrChoice.Caption = "Остатки";
            this.navBarGrChoice.ControlContainer = this.navBarGroupControlContainer2;
            this.navBarGrChoice.Expanded = true;
            this.navBarGrChoice.GroupClientHeight = 76;
            this.navBarGrChoice.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGrChoice.Name = "navBarGrChoice";
            // 
            // navBarGrTree
            // 
            this.navBarGrTree.Caption = "Дерево";
            this.navBarGrTree.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGrTree.GroupClientHeight = 246;
            this.navBarGrTree.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGrTree.Name = "navBarGrTree";
            // 
            // navBarFind
            // 
            this.navBarFind.Caption = "Поиск";
            this.navBarFind.ControlContainer = this.navBarGroupControlContainer3;
            this.navBarFind.Expanded = true;
            this.navBarFind.GroupClientHeight = 70;
            this.navBarFind.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarFind.Name = "navBarFind";
            // 
            // _Remains
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(720, 541);
            this.Controls.Add(this.pnlCaption);
            this.Name = "_Remains";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Остатки";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this._Remains_Load);
            this.Activated += new System.EventHandler(this._Remains_Activated);
            this.pnlCaption.ResumeLayout(false);
            this.pnlRemains.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grRemains)).EndInit();
            this.pnlTotal.ResumeLayout(false);
            this.pnlDoc.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer2.ResumeLayout(false);
            this.navBarGroupControlContainer3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
#endregion

        #region Работа с таблицей остатков
#region Загрузка формы
        private void _Remains_Load(object sender, EventArgs e)
		{
			// Made first: under Mono an MDI child is activated before its Load, so the date
			// assignments below already recalculate into it.
			dsRemains = new WareHouse.DataSets.dsRemains();
			dtpDate.Value = DateTime.Now;
			mapTbGoodsToGridGoods();
			// Called directly because, when Load runs before Activated, no ValueChanged handler is
			// attached yet and the date assignments recalculate nothing.
			remainsPrepare();

			con = new SqlConnection(conStr + "MainDatabase");
			// Sets the date again with the time part stripped; if Activated has already attached
			// the handler, this recalculates once more for midnight of today.
			dtpDate.Value = DateTime.Now.Date;
			// Rebinds the grid through the typed table property once preparation is done.
			grRemains.DataSource = dsRemains.tbGoods;
		}
#endregion

#region Даты
        private void remainsPrepare( )
		{
			// 0 selects operative remains and 1 bookkeeping; for example, with rbBookkeeper
			// checked, kindRemains becomes 1 and is passed to the average-price calculation.
			int kindRemains = 0;
			if (!rbOperative.Checked)
				kindRemains = 1;

			CalcAvrPriseForReport calcAvrPrice = new CalcAvrPriseForReport( dtpDate.Value, kindRemains);
			calcAvrPrice.startCalc(dsRemains.Tables["tbGoods"]);
			// The tree builder receives the tree view, the goods table, a date range ending at the
			// chosen date, and calcSum as its callback.
			btr = new WareHouseTree.TreeRawMaterial.buildTreeReport("Syrie.xml", tvSyrie, dsRemains.Tables["tbGoods"], (new DateTime(2000,4,4)).Date, dtpDate.Value,new WareHouseTree.TreeRawMaterial.buildTreeReport.Callback(calcSum));
		}
#endregion

#region Подсчет суммы
        /// <summary>
        /// Walks the grid's rows through GetRow and multiplies the KolF and CenAvg cells of each
        /// row.
        /// </summary>
        private void calcSum()
		{
			decimal					sum = 0;
			decimal					sumTare = 0;
			int							count = grRemains.RowCount;
			for (int j=0; j<count;j++)
            {
                GridEXRow row = grRemains.GetRow(j);
                // An IS_IT_PACKAGE value of 0 counts as raw material and any other value as tare;
                // for example, a row with KolF 2.50 and CenAvg 4.00 adds 10.00 to sum when the
                // flag is 0, and to sumTare otherwise.
                if ((int)grRemains.GetRow(j).Cells["IS_IT_PACKAGE"].Value == 0)
                    sum += (decimal)row.Cells["KolF"].Value * (decimal)row.Cells["CenAvg"].Value;
                else
                    sumTare += (decimal)row.Cells["KolF"].Value * (decimal)row.Cells["CenAvg"].Value;
            }
			// Totals use the decimal's default string format, not the grid's 0.00 format string.
			lbSumValue.Text	=	sum.ToString();
			lbTare.Text		=	sumTare.ToString();
		}
#endregion
        
#region Сопоставление таблиц
        private void mapTbGoodsToGridGoods( )
		{
			// Binds the grid to the goods table by name before the first calculation fills it.
			grRemains.DataSource = dsRemains.Tables["tbGoods"];
		}
#endregion

#region Смена параметров ведомости остатков
        /// <summary>
        /// Attached only from _Remains_Activated; recalculates for the new date with the kind
        /// currently selected.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
		{
			remainsPrepare();
		}
#endregion
        #endregion

        #region Работа с клавишами навигации
#region Выход
        private void Exit()
		{
			Close();
		}
#endregion

#region Печать
        /// <summary>
        /// Passes four report parameters, narrows the dataset to the selected tree node, shows a
        /// modal preview, and then restores the group tables.
        /// </summary>
        private void Print()
		{
			CrystalDecisions.CrystalReports.Engine.ReportDocument reportDoc = null;

			reportDoc = new global::Remains.crRemains();
			
			// Параметры для запроса
			string goodsFilter = dsRemains.tbGoods.DefaultView.RowFilter;
            
			CrystalDecisions.Shared.ParameterFields paramFields = null;
			paramFields = new CrystalDecisions.Shared.ParameterFields();

			CrystalDecisions.Shared.ParameterField paramField = new CrystalDecisions.Shared.ParameterField();
			paramField.ParameterFieldName = "KindRemains";
			CrystalDecisions.Shared.ParameterDiscreteValue paramDiscreteValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
			// KindRemains receives the title text from GetKindRemains, not the numeric kind used
			// by the calculation.
			paramDiscreteValue.Value = GetKindRemains();
			paramField.CurrentValues.Add(paramDiscreteValue);
			paramFields.Add(paramField);

			paramField = new CrystalDecisions.Shared.ParameterField();
			paramField.ParameterFieldName = "NameSkl";
			paramDiscreteValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
            paramDiscreteValue.Value = globalSettings.WarehouseName;
			paramField.CurrentValues.Add(paramDiscreteValue);
			paramFields.Add(paramField);

			paramField = new CrystalDecisions.Shared.ParameterField();
			paramField.ParameterFieldName = "EnterpriseName";
			paramDiscreteValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
			paramDiscreteValue.Value =globalSettings.EnterpriseName;
			paramField.CurrentValues.Add(paramDiscreteValue);
			paramFields.Add(paramField);

			paramField = new CrystalDecisions.Shared.ParameterField();
			paramDiscreteValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
			// Only the date part is passed, so the report date carries no time of day.
			paramDiscreteValue.Value = dtpDate.Value.Date ;
			paramField.CurrentValues.Add(paramDiscreteValue);
			paramField.ParameterFieldName = "Date";
			paramFields.Add(paramField);

			// References to btr's tables are taken before selectPrintGroups replaces the dataset's
			// contents; they are used after the preview closes to put the full rows back.
			DataTable tbGroups = btr.TbGroups;
			DataTable tbSubGroup = btr.TbSubGroup;
			DataTable tbAssortment = btr.TbAssortment;
			// Выбор групп для печати
			selectPrintGroups();
			// The report is bound to the whole dataset, so it sees the goods together with the
			// narrowed group tables.
			reportDoc.SetDataSource(dsRemains);

			IXTEREN.WareHouse.Common.ReportForm form = new IXTEREN.WareHouse.Common.ReportForm(reportDoc,paramFields);
			form.Text = "Предварительный просмотр";
			// ShowDialog blocks until the preview closes, so the restore below runs only after the
			// report has finished with the data.
			form.ShowDialog();
			
			// Возлращаем первоначальное состояние
			dsRemains.Tables["tbGroups"].Clear();
			foreach (DataRow r in tbGroups.Rows)
				dsRemains.Tables["tbGroups"].ImportRow(r);

			dsRemains.Tables["tbSubGroup"].Clear();
			foreach (DataRow r in tbSubGroup.Rows)
				dsRemains.Tables["tbSubGroup"].ImportRow(r);

			dsRemains.Tables["tbAssortment"].Clear();
			foreach (DataRow r in tbAssortment.Rows)
				dsRemains.Tables["tbAssortment"].ImportRow(r);

			tbGroups=null;
			tbSubGroup=null;
			tbAssortment=null;
		}
#endregion

#region Подготовка для печати
        /// <summary>
        /// Chooses which groups, subgroups and assortments the report covers, based on the node
        /// selected in tvSyrie.
        /// </summary>
        private void selectPrintGroups()
		{
			DataTable tbGroups = btr.TbGroups;
			
			WareHouseTree.TreeRawMaterial.TreeNodeDescription node = (WareHouseTree.TreeRawMaterial.TreeNodeDescription)tvSyrie.SelectedNode;
			// A null selection or a node without a parent prints everything. Any deeper node keeps
			// only its own group, then passes its depth to the subgroup and assortment helpers.
			if (node!=null && node.Parent!=null)
			{
				int codeGr = node.CodeGr;

				dsRemains.Tables["tbGroups"].Clear();
				foreach (DataRow r in tbGroups.Rows)
					if ( Convert.ToInt32(r["CODE_GR"]) ==  codeGr)
						dsRemains.Tables["tbGroups"].ImportRow(r);

				getSubGroups(node.Level, node.CodeGr, node.CodeSubGr);
				getAssortment(node.Level, node.CodeGr, node.CodeSubGr, node.CodeAssortment);
			}
			else
				// Выберем все
				getAllGoodsRemains();
		}
#endregion

#region Для выбора печати всех групп
        /// <summary>
        /// Fills all three group tables from the database, for the group codes that btr reports,
        /// with one query per table.
        /// </summary>
        private void getAllGoodsRemains()
		{
			SqlDataReader helpReader = null;
			dsRemains.Tables["tbGroups"].Clear();
			dsRemains.Tables["tbSubGroup"].Clear();
			dsRemains.Tables["tbAssortment"].Clear();

			SqlCommand	cmd = new SqlCommand();
			cmd.Connection = new SqlConnection(conStr + "Maindatabase");
			// One connection serves all three queries and is closed at the end.
			cmd.Connection.Open();
			cmd.CommandText = "SELECT kodgr,namegr FROM maindatabase.dbo.sprgrup WHERE kodgr IN (" + btr.CodeGroups+")";
			helpReader = cmd.ExecuteReader();
			// The buffer is sized to the target table, and Rows.Add maps values by position. Each
			// SELECT's column order must therefore match the column order of the table it fills.
			object [] arr = new object[dsRemains.Tables["tbGroups"].Columns.Count];

			while(helpReader.Read())
			{
				helpReader.GetValues(arr);
				dsRemains.Tables["tbGroups"].Rows.Add(arr);
			}
			// Closed before the next ExecuteReader, because a connection holds only one open
			// reader unless multiple active result sets are enabled.
			helpReader.Close();

			dsRemains.Tables["tbSubGroup"].Clear();
			cmd.CommandText = "SELECT subgr.kodgr,subgr.kodpgr,subgr.namepgr FROM maindatabase.dbo.sprgrup gr INNER JOIN maindatabase.dbo.sprpgrup subgr ON subgr.kodgr = gr.kodgr AND gr.kodgr IN ("+btr.CodeGroups+")";
			helpReader = cmd.ExecuteReader();
			arr = new object[dsRemains.Tables["tbSubGroup"].Columns.Count];
			while(helpReader.Read())
			{
				helpReader.GetValues(arr);
				dsRemains.Tables["tbSubGroup"].Rows.Add(arr);
			}
			helpReader.Close();

			dsRemains.Tables["tbAssortment"].Clear();
			cmd.CommandText = "SELECT assort.kodgr,assort.kodpgr,assort.kodvid,assort.namevid FROM maindatabase.dbo.sprgrup gr INNER JOIN maindatabase.dbo.sprpgrup subgr ON gr.kodgr = subgr.kodgr AND gr.kodgr IN ("+btr.CodeGroups+") INNER JOIN maindatabase.dbo.sprvid assort ON subgr.kodpgr = assort.kodpgr AND assort.kodgr = gr.kodgr AND assort.kodgr = subgr.kodgr";
			helpReader = cmd.ExecuteReader();
			arr = new object[dsRemains.Tables["tbAssortment"].Columns.Count];

			while(helpReader.Read())
			{
				helpReader.GetValues(arr);
				dsRemains.Tables["tbAssortment"].Rows.Add(arr);
			}
			helpReader.Close();

			cmd.Connection.Close();

		}
#endregion

#region Для выбора печати
        /// <summary>
        /// Fills the dataset's subgroup table either from btr's rows or from the database,
        /// depending on how deep the selected node is.
        /// </summary>
        private void getSubGroups(int level, int codeGr, int codeSubGr)
		{
			DataTable tbSubGroup = btr.TbSubGroup;
			
			dsRemains.Tables["tbSubGroup"].Clear();
			// A depth above 1 keeps only btr's subgroup rows whose CODE_SUBGR matches. A shallower
			// node queries every subgroup of codeGr instead.
			if (level>1)
			{
				dsRemains.Tables["tbSubGroup"].Clear();
				foreach (DataRow r in tbSubGroup.Rows)
					if ( Convert.ToInt32(r["CODE_SUBGR"]) ==  codeSubGr)
						dsRemains.Tables["tbSubGroup"].ImportRow(r);

			}
			else
			{
				// Заполняем все подгруппы
				SqlDataReader helpReader = null;
				SqlCommand	cmd = new SqlCommand();
				cmd.Connection = new SqlConnection(conStr + "Maindatabase");
				cmd.Connection.Open();
				cmd.CommandText = "SELECT kodgr,kodpgr,namepgr FROM sprpgrup WHERE kodgr = @codeGr";
				cmd.Parameters.AddWithValue("@codeGr", codeGr);
				// CloseConnection makes closing the reader close the connection as well, so the
				// explicit Close afterwards has no further effect.
				helpReader = cmd.ExecuteReader( CommandBehavior.CloseConnection);
				object [] arr = new object[dsRemains.Tables["tbSubGroup"].Columns.Count];

				while(helpReader.Read())
				{
					helpReader.GetValues(arr);
					dsRemains.Tables["tbSubGroup"].Rows.Add(arr);
				}
				helpReader.Close();				
				cmd.Connection.Close();
			}
		}
#endregion

#region Для выбора печати
        /// <summary>
        /// Fills the dataset's assortment table for the selected node, from btr's rows or from the
        /// database.
        /// </summary>
        private void getAssortment(int level, int codeGr, int codeSubGr, int codeAssortment)
		{
			DataTable tbAssortment = btr.TbAssortment;
			
			dsRemains.Tables["tbAssortment"].Clear();

			// A depth above 2 keeps only btr's assortment rows whose CODE_ASSORTMENT matches
			// codeAssortment.
			if (level>2)
			{
				dsRemains.Tables["tbAssortment"].Clear();
				foreach (DataRow r in tbAssortment.Rows)
					if ( Convert.ToInt32(r["CODE_ASSORTMENT"]) ==  codeAssortment)
						dsRemains.Tables["tbAssortment"].ImportRow(r);
			}
			else
			{
				// Заполняем весь ассортимент
				SqlDataReader helpReader = null;
				SqlCommand	cmd = new SqlCommand();
				cmd.Connection = new SqlConnection(conStr + "Maindatabase");
				cmd.Connection.Open();
				cmd.CommandText = "SELECT kodgr,kodpgr,kodvid,namevid FROM sprvid WHERE kodgr = @codeGr";
				cmd.Parameters.AddWithValue("@codeGr", codeGr);
				// A negative subgroup code leaves the query at group level. For example, codeGr 3
				// with codeSubGr -1 loads every assortment of group 3, while codeSubGr 2 narrows
				// it to subgroup 2.
				if (codeSubGr>=0)
				{
					cmd.CommandText = cmd.CommandText + " AND kodpgr = @codeSubGr";
					cmd.Parameters.AddWithValue("@codeSubGr", codeSubGr);
				}

				helpReader = cmd.ExecuteReader( CommandBehavior.CloseConnection);
				object [] arr = new object[dsRemains.Tables["tbAssortment"].Columns.Count];

				while(helpReader.Read())
				{
					helpReader.GetValues(arr);
					dsRemains.Tables["tbAssortment"].Rows.Add(arr);
				}
				helpReader.Close();				
				cmd.Connection.Close();
			}
		}
#endregion

        /// <summary>
        /// Returns the report title for the selected kind of remains; operative is used whenever
        /// rbOperative is checked.
        /// </summary>
        private string GetKindRemains()
		{
            string kindRemains = rbOperative.Checked ? 
				"Ведомость оперативных остатков" : 
				"Ведомость бухгалтерских остатков";

            return (kindRemains);
		}
#region Применить
        private void Apply()
		{
		}
#endregion
#region Найти
        private void Find()
		{
			// The first callback runs the search and the second runs when the dialog closes; the
			// owner is set so the dialog stays with this form.
			find = new FindForm(new FindForm.Callback(findSyrie),
				new FindForm.Callback(OnClose));
			find.Owner = this;
			find.Show();
		}
#endregion

#region Вызывается при закрытии формы поиска
        private void OnClose()
		{
			// Clears any filter so that all rows show again once the search dialog closes.
			grRemains.RootTable.FilterCondition = null;
		}
#endregion

#region Найти 
        // Найти сырья
        private void findSyrie()
		{
			// Matches rows whose NameSyrie column contains the text typed in the dialog.
			GridEXFilterCondition filter = new GridEXFilterCondition(grRemains.RootTable.Columns["NameSyrie"],
				  ConditionOperator.Contains,find.tbName.Text);

			// With the filter box checked, only matching rows stay visible. Otherwise the filter
			// is cleared and FindAll locates the matches among all rows.
			if ( find.cbFilter.Checked )
				grRemains.RootTable.FilterCondition = filter;
			else
			{
				grRemains.RootTable.FilterCondition = null;
				grRemains.FindAll(filter);
			}
		}

#endregion

#region Выпадающие кнопки

        private void navBar_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			NavBarItem item = e.Link.Item;
			// Dispatches on the item's Tag string; a Tag with no matching case does nothing.
			switch ((string)item.Tag)
			{
				case "exit":
					Exit();
					break;
				case "print":
					Print();
					break;
				case "apply":
					Apply();
					break;
				case "find":
					Find();
					break;
			}		
		}
#endregion
        #endregion

#region Навигация по выборке остатков
        private void btnPrev_Click(object sender, EventArgs e)
		{
			// _support searches grRemains for the text in tbFind; this button goes backward and
			// btnNext_Click goes forward.
			_support.FindPrior(grRemains,tbFind.Text, false);

		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			_support.FindNext(grRemains,tbFind.Text, false);
		}
#endregion

        private void tvSyrie_AfterSelect(object sender, TreeViewEventArgs e)
		{

		}

#region построение таблицы с товарами
        // построение таблицы с товарами
        private void buildTableWithGoods()
		{
			// Создание схемы таблицы
			tbGoods = new DataTable("tbGoods");
	
			// Builds a nine-column schema. Group, subgroup and assortment codes are Int16,
			// PNT_AS_KEY is Int32, NAME and UNIT are strings, AMOUNT and AVR_PRICE are decimals,
			// and DATE is a DateTime.
			DataColumn dataColumn = new DataColumn();
			// Type.GetType with a full name resolves core types such as System.Int16.
			dataColumn.DataType = System.Type.GetType("System.Int16");
			dataColumn.ColumnName = "CODE_GR";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Int16");
			dataColumn.ColumnName = "CODE_SUBGR";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Int16");
			dataColumn.ColumnName = "CODE_ASSORTMENT";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Int32");
			dataColumn.ColumnName = "PNT_AS_KEY";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "NAME";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Decimal");
			dataColumn.ColumnName = "AMOUNT";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Decimal");
			dataColumn.ColumnName = "AVR_PRICE";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "UNIT";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.DateTime");
			dataColumn.ColumnName = "DATE";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			// Добавление в таблицу столбца
			tbGoods.Columns.Add(dataColumn);

		}
#endregion

#region Действия после активации формы
        private void _Remains_Activated(object sender, EventArgs e)
		{
			// Each handler is removed before being added, so repeated activations leave exactly
			// one subscription. Removing a handler that was never attached has no effect.
			dtpDate.ValueChanged -= new EventHandler(dtpDate_ValueChanged);
			rbOperative.CheckedChanged -= new EventHandler(rbOperative_CheckedChanged);
			rbBookkeeper.CheckedChanged -= new EventHandler(rbBookkeeper_CheckedChanged);
			dtpDate.ValueChanged += new EventHandler(dtpDate_ValueChanged);
			rbOperative.CheckedChanged += new EventHandler(rbOperative_CheckedChanged);
			rbBookkeeper.CheckedChanged += new EventHandler(rbBookkeeper_CheckedChanged);
		}

#endregion

#region Отображение цены и суммы
        private void grRemains_SelectionChanged(object sender, EventArgs e)
		{
		}
#endregion

#region Смена вид остатков
        private void rbOperative_CheckedChanged(object sender, EventArgs e)
		{
			// Switching radio buttons raises CheckedChanged on both; checking Checked makes only
			// the newly selected one recalculate, so one switch gives one remainsPrepare.
			if ( rbOperative.Checked )
				remainsPrepare();
		}

		private void rbBookkeeper_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors rbOperative_CheckedChanged for the bookkeeping choice.
			if ( rbBookkeeper.Checked )
				remainsPrepare();
		}

		#endregion

    }
}
