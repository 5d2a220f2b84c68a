/*
 * Builds a maximized, centered form. On the left is a nav bar with an actions group and a search
 * group (a text box plus prior and next buttons), then a splitter, then a panel that a Janus grid
 * fills. The grid allows adding and deleting rows. The constructor runs InitializeComponent, which
 * creates the controls, loads the image list, grid layout and icon from resources, and hooks grid,
 * nav item, search and form events to this class's handlers. Data objects and most controls are
 * protected so subclasses can reach them.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using DevExpress.XtraNavBar;
using Janus.Windows.GridEX;

namespace IXTEREN.HeritableForms.HandBook
{
	public class handBook : System.Windows.Forms.Form
	{
        /// <summary>
        /// The data set, connection string, adapter and connection start null and are never
        /// assigned in this class, so any code that uses them must set them first.
        /// </summary>
        protected DataSet ds = null;
        /// <summary>
        /// Owns the image list, which is created with this container, so disposing the container
        /// also releases the images.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected Janus.Windows.GridEX.GridEX grid;
        protected string ConnectionString = null;
        protected System.Data.SqlClient.SqlDataAdapter daHandBook = null;
        protected System.Data.SqlClient.SqlConnection con = null;
        protected DevExpress.XtraNavBar.NavBarControl navBar;
        protected System.Windows.Forms.Splitter splitter1;
        protected System.Windows.Forms.Panel panel;
        protected DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        protected System.Windows.Forms.TextBox tbFind;
        protected System.Windows.Forms.Button btnFindPrior;
        protected System.Windows.Forms.Button btnFindNext;
        protected System.Windows.Forms.ImageList imageList;
        protected DevExpress.XtraNavBar.NavBarGroup ActionsGroup;
        protected DevExpress.XtraNavBar.NavBarItem AddItem;
        protected DevExpress.XtraNavBar.NavBarItem CopyItem;
        protected DevExpress.XtraNavBar.NavBarItem DeleteItem;
        protected DevExpress.XtraNavBar.NavBarItem PrintItem;
        protected DevExpress.XtraNavBar.NavBarItem SelectItem;
        protected DevExpress.XtraNavBar.NavBarItem navSave;
        protected DevExpress.XtraNavBar.NavBarGroup Find;

        /// <summary>
        /// The controls exist only after InitializeComponent returns.
        /// </summary>
        public handBook()
		{
            InitializeComponent();
        }

        private void InitializeADO()
        {
        }		

		/// <summary>
		/// Releases the components container only when disposing is true; on the finalizer path
		/// managed objects are left alone.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(handBook));
            Janus.Windows.GridEX.GridEXLayout gridEXLayout1 = new Janus.Windows.GridEX.GridEXLayout();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.grid = new Janus.Windows.GridEX.GridEX();
            this.navBar = new DevExpress.XtraNavBar.NavBarControl();
            this.ActionsGroup = new DevExpress.XtraNavBar.NavBarGroup();
            this.AddItem = new DevExpress.XtraNavBar.NavBarItem();
            this.CopyItem = new DevExpress.XtraNavBar.NavBarItem();
            this.DeleteItem = new DevExpress.XtraNavBar.NavBarItem();
            this.PrintItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navSave = new DevExpress.XtraNavBar.NavBarItem();
            this.SelectItem = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.btnFindNext = new System.Windows.Forms.Button();
            this.btnFindPrior = new System.Windows.Forms.Button();
            this.tbFind = new System.Windows.Forms.TextBox();
            this.Find = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
            this.navBar.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Silver;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            // 
            // grid
            // 
            this.grid.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grid.AllowCardSizing = false;
            this.grid.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            gridEXLayout1.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
            this.grid.DesignTimeLayout = gridEXLayout1;
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
            this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.grid.GridLineColor = System.Drawing.SystemColors.Control;
            this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
            this.grid.GroupByBoxVisible = false;
            this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
            this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.grid.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.StartsWith;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.RecordNavigator = true;
            this.grid.RecordNavigatorText = "Запись:|из";
            this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
            this.grid.Size = new System.Drawing.Size(527, 363);
            this.grid.TabIndex = 0;
            this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
            this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordUpdated);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
            // 
            // navBar
            // 
            this.navBar.ActiveGroup = this.ActionsGroup;
            this.navBar.AllowDrop = true;
            this.navBar.Controls.Add(this.navBarGroupControlContainer1);
            this.navBar.Dock = System.Windows.Forms.DockStyle.Left;
            this.navBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.ActionsGroup,
            this.Find});
            this.navBar.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.AddItem,
            this.CopyItem,
            this.DeleteItem,
            this.PrintItem,
            this.SelectItem,
            this.navSave});
            this.navBar.Location = new System.Drawing.Point(0, 0);
            this.navBar.Name = "navBar";
            this.navBar.Size = new System.Drawing.Size(124, 363);
            this.navBar.SmallImages = this.imageList;
            this.navBar.TabIndex = 3;
            this.navBar.Text = "navBarControl1";
            this.navBar.View = new DevExpress.XtraNavBar.ViewInfo.XPExplorerBarViewInfoRegistrator();
            // 
            // ActionsGroup
            // 
            this.ActionsGroup.Caption = "Действия";
            this.ActionsGroup.Expanded = true;
            this.ActionsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsList;
            this.ActionsGroup.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.AddItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.CopyItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.DeleteItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navSave),
            new DevExpress.XtraNavBar.NavBarItemLink(this.PrintItem),
            new DevExpress.XtraNavBar.NavBarItemLink(this.SelectItem)});
            this.ActionsGroup.Name = "ActionsGroup";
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
            this.CopyItem.SmallImageIndex = 1;
            this.CopyItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.CopyItem_LinkClicked);
            // 
            // DeleteItem
            // 
            this.DeleteItem.Caption = "Удалить";
            this.DeleteItem.Name = "DeleteItem";
            this.DeleteItem.SmallImageIndex = 2;
            this.DeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteItem_LinkClicked);
            // 
            // PrintItem
            // 
            this.PrintItem.Caption = "Печать";
            this.PrintItem.Name = "PrintItem";
            this.PrintItem.SmallImageIndex = 3;
            // 
            // navSave
            // 
            this.navSave.Caption = "Сохранить";
            this.navSave.Name = "navSave";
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
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(102, 47);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // btnFindNext
            // 
            this.btnFindNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindNext.ImageIndex = 6;
            this.btnFindNext.ImageList = this.imageList;
            this.btnFindNext.Location = new System.Drawing.Point(52, 24);
            this.btnFindNext.Name = "btnFindNext";
            this.btnFindNext.Size = new System.Drawing.Size(48, 20);
            this.btnFindNext.TabIndex = 4;
            this.btnFindNext.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // btnFindPrior
            // 
            this.btnFindPrior.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFindPrior.ImageIndex = 5;
            this.btnFindPrior.ImageList = this.imageList;
            this.btnFindPrior.Location = new System.Drawing.Point(2, 24);
            this.btnFindPrior.Name = "btnFindPrior";
            this.btnFindPrior.Size = new System.Drawing.Size(48, 20);
            this.btnFindPrior.TabIndex = 3;
            this.btnFindPrior.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnFindPrior.Click += new System.EventHandler(this.btnFindPrior_Click);
            // 
            // tbFind
            // 
            this.tbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFind.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbFind.Location = new System.Drawing.Point(0, 0);
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(102, 20);
            this.tbFind.TabIndex = 2;
            this.tbFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyDown);
            // 
            // Find
            // 
            this.Find.Caption = "Поиск";
            this.Find.ControlContainer = this.navBarGroupControlContainer1;
            this.Find.Expanded = true;
            this.Find.GroupClientHeight = 48;
            this.Find.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.Find.Name = "Find";
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(124, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 363);
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.grid);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(127, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(527, 363);
            this.panel.TabIndex = 0;
            // 
            // handBook
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(654, 363);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.navBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "handBook";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EdIzm_KeyUp);
            this.Load += new System.EventHandler(this.EdIzm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
            this.navBar.ResumeLayout(false);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarGroupControlContainer1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region События формы

        /// <summary>
        /// Wired to the form's Load event; because KeyPreview is true, EdIzm_KeyUp sees key presses
        /// before the focused control does.
        /// </summary>
        private void EdIzm_Load(object sender, System.EventArgs e)
        {
        }

        private void AddString()
        {
        }

		private void CopyString()
		{
            
        }

        private void DeleteString()
        {
        }

        #region Навигация по свойствам: ApplyChanges() и MoveToNew()

        private void ApplyChanges()
		{
        }

		/// <summary>
		/// Returns 1 whatever the state of the form.
		/// </summary>
		private int MoveToNew()
        {
			return 1;
		}

		#endregion
        
        private void HandleSelection() 
		{
		}

		private void EdIzm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
		}

		#endregion

		#region Работа с меню

		/// <summary>
		/// PrintItem and navSave get no LinkClicked handler, and SelectItem is hidden, so its
		/// handler can fire only after a subclass shows it.
		/// </summary>
		private void AddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
		}

		private void CopyItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
		}

		private void DeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
        }

        private void SelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
        }

        #endregion

        #region Работа с функциями поиска

        private void FindPrior(string Str, bool CaseSensitive)
        {
        }

        private void FindNext(string Str, bool CaseSensitive)
        {
		}

		private void tbFind_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void btnFindPrior_Click(object sender, System.EventArgs e)
		{
		}

		private void btnFindNext_Click(object sender, System.EventArgs e)
        {
        }
        #endregion

        #region Записи и их отображение
        /// <summary>
        /// Takes a DataRowView, so a target method receives one grid row's data.
        /// </summary>
        protected delegate void Callback(DataRowView drv);

		/// <summary>
		/// Raised by the grid after an edited record is committed.
		/// </summary>
		private void grid_RecordUpdated(object sender, System.EventArgs e)
		{            
		}

		#endregion
	}
}
