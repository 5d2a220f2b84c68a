/*
 * Runs the calculation program's main MDI window, whose menu of handbooks, recipes, calculation,
 * warehouse and settings entries opens child or modal forms. Most handlers follow one path:
 * refresh, show a wait cursor, build the form, then ask ChildOpened whether a child with the same
 * Name exists; if so the new form is disposed and the existing one is brought forward, otherwise
 * it becomes an MDI child and is shown. The constructor copies the connection string once
 * InitializeComponent has loaded it and, while ManualMode is set, writes that flag to
 * Calculation.xml. Handlers share officeEnglish, ManualMode, conStr and the two connections.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Configuration;

using IXTEREN.WareHouse.Common;
using IXTEREN.WareHouse.Handbook;
using IXTEREN.WareHouse.Produce;
using Fenrator.Settings;

namespace Calculation
{
	/// <summary>
	/// The MDI container for every non-modal form the menu opens, so those forms appear in the
	/// window list item, which has MdiList set.
	/// </summary>
	public class _Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu _menu;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem40;
		private System.Windows.Forms.MenuItem menuItem41;
		private System.Windows.Forms.MenuItem menuItem42;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.StatusBar _statusBar;
		private System.Windows.Forms.StatusBarPanel panel1;
		private System.Windows.Forms.StatusBarPanel panel2;
		private System.Windows.Forms.StatusBarPanel panel3;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItemNormReception;
		private System.Windows.Forms.MenuItem menuItemProizvZadan;
		private System.Windows.Forms.MenuItem menuItem21;
		/// <summary>
		/// Its string comes from the app setting Connection.ConnectionString. Settings handlers
		/// pass this object to CheckAndOpenConnection, but the settings dialogs themselves get a
		/// new SqlConnection built from conStr.
		/// </summary>
		public System.Data.SqlClient.SqlConnection Connection;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		/// <summary>
		/// Loaded from the app setting ConnectionMDB.ConnectionString and handed as an object, not
		/// a string, to the raw material attribute form and the production settings dialog.
		/// </summary>
		public System.Data.SqlClient.SqlConnection ConnectionMDB;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem26;
		private System.Windows.Forms.MenuItem menuItem27;
		public System.Windows.Forms.ImageList ImageList;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem23;
		private System.Windows.Forms.MenuItem menuItem28;
		private System.Windows.Forms.MenuItem menuItemDir;
		private System.Windows.Forms.MenuItem menuItem1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem29;
		private System.Windows.Forms.MenuItem menuItem30;
		private System.Windows.Forms.MenuItem menuItem32;
		private System.Windows.Forms.MenuItem menuItem33;
		private System.Windows.Forms.MenuItem menuItem34;
		private System.Windows.Forms.MenuItem menuItem35;
		private System.Windows.Forms.MenuItem menuItem31;
		private System.Windows.Forms.MenuItem menuItem36;
		private System.Windows.Forms.MenuItem menuItem37;
		private System.Windows.Forms.MenuItem menuItem38;
		private System.Windows.Forms.MenuItem menuItem43;
		private System.Windows.Forms.MenuItem menuItem44;
		private System.Windows.Forms.MenuItem menuItem45;
		private System.Windows.Forms.MenuItem menuItem46;
		private System.Windows.Forms.MenuItem menuItem47;
		private System.Windows.Forms.MenuItem menuItem48;
		private System.Windows.Forms.MenuItem menuItem49;
		/// <summary>
		/// Null until the constructor copies it from Connection; handlers pass it to forms that
		/// take a connection string rather than a connection.
		/// </summary>
		private string conStr = null;
		/// <summary>
		/// Stays false in the shown code; it is passed to most child form constructors.
		/// </summary>
		private bool officeEnglish = false;
		//Тестовый режим ввода данных
		private bool ManualMode = true;

		public _Main()
		{
			//
			// Required for Windows Form Designer support
			//
            
			InitializeComponent();

			// Must come after InitializeComponent, which creates Connection and sets its string
			// from configuration; before that call Connection is null and this line would throw.
			conStr = Connection.ConnectionString;
			//Если тестовый режим, то записываем соответствующий параметр в ini_файл.
			if (ManualMode)
			{
				// The flag goes under section Settings, key ManualNamePredpr, and Commit is called
				// after the write.
				XMLini iniItem = new XMLini("Calculation.xml");
				iniItem.WriteBoolean("Settings","ManualNamePredpr", ManualMode);
				iniItem.Commit();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not on the finalizer
			// path; the base class runs in both cases.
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
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(_Main));
			this._menu = new System.Windows.Forms.MainMenu();
			this.menuItemDir = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem32 = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItem34 = new System.Windows.Forms.MenuItem();
			this.menuItem35 = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItemNormReception = new System.Windows.Forms.MenuItem();
			this.menuItemProizvZadan = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem40 = new System.Windows.Forms.MenuItem();
			this.menuItem41 = new System.Windows.Forms.MenuItem();
			this.menuItem42 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem36 = new System.Windows.Forms.MenuItem();
			this.menuItem37 = new System.Windows.Forms.MenuItem();
			this.menuItem38 = new System.Windows.Forms.MenuItem();
			this.menuItem43 = new System.Windows.Forms.MenuItem();
			this.menuItem44 = new System.Windows.Forms.MenuItem();
			this.menuItem45 = new System.Windows.Forms.MenuItem();
			this.menuItem46 = new System.Windows.Forms.MenuItem();
			this.menuItem47 = new System.Windows.Forms.MenuItem();
			this.menuItem48 = new System.Windows.Forms.MenuItem();
			this.menuItem49 = new System.Windows.Forms.MenuItem();
			this._statusBar = new System.Windows.Forms.StatusBar();
			this.panel1 = new System.Windows.Forms.StatusBarPanel();
			this.panel2 = new System.Windows.Forms.StatusBarPanel();
			this.panel3 = new System.Windows.Forms.StatusBarPanel();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.ConnectionMDB = new System.Data.SqlClient.SqlConnection();
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			this.SuspendLayout();
			// 
			// _menu
			// 
			this._menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.menuItemDir,
																				  this.menuItem15,
																				  this.menuItem3,
																				  this.menuItem36,
																				  this.menuItem4,
																				  this.menuItem5,
																				  this.menuItem6,
																				  this.menuItem1});
			// 
			// menuItemDir
			// 
			this.menuItemDir.Index = 0;
			this.menuItemDir.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem13,
																						 this.menuItem14,
																						 this.menuItem32,
																						 this.menuItem33,
																						 this.menuItem31,
																						 this.menuItem30,
																						 this.menuItem25,
																						 this.menuItem26,
																						 this.menuItem27,
																						 this.menuItem23,
																						 this.menuItem28,
																						 this.menuItem34,
																						 this.menuItem35});
			this.menuItemDir.Text = "Справочники";
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 0;
			this.menuItem13.Text = "Справочник готовой продукции";
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click_1);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 1;
			this.menuItem14.Text = "Справочник сырья и материалов";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click_1);
			// 
			// menuItem32
			// 
			this.menuItem32.Index = 2;
			this.menuItem32.Text = "Формирование справочника готовой продукции";
			this.menuItem32.Click += new System.EventHandler(this.menuItem32_Click);
			// 
			// menuItem33
			// 
			this.menuItem33.Index = 3;
			this.menuItem33.Text = "Формирование справочника сырья и материалов";
			this.menuItem33.Click += new System.EventHandler(this.menuItem33_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.Index = 4;
			this.menuItem30.Text = "-";
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 5;
			this.menuItem25.Text = "Справочник замен";
			this.menuItem25.Click += new System.EventHandler(this.menuItem25_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 6;
			this.menuItem26.Text = "Справочник единиц измерения";
			this.menuItem26.Click += new System.EventHandler(this.menuItem26_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 7;
			this.menuItem27.Text = "Справочник признаков сырья";
			this.menuItem27.Click += new System.EventHandler(this.menuItem27_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 8;
			this.menuItem23.Text = "Справочник статей калькуляции";
			this.menuItem23.Click += new System.EventHandler(this.menuItem23_Click_1);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 9;
			this.menuItem28.Text = "Справочник элементов рецептуры";
			this.menuItem28.Click += new System.EventHandler(this.menuItem28_Click);
			// 
			// menuItem34
			// 
			this.menuItem34.Index = 10;
			this.menuItem34.Text = "Справочник статей фактической калькуляции";
			this.menuItem34.Click += new System.EventHandler(this.menuItem34_Click);
			// 
			// menuItem35
			// 
			this.menuItem35.Index = 11;
			this.menuItem35.Text = "Справочник смен";
			this.menuItem35.Click += new System.EventHandler(this.menuItem35_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 4;
			this.menuItem31.Text = "Формирование справочников предприятия";
			this.menuItem31.Click += new System.EventHandler(this.menuItem31_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 1;
			this.menuItem15.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem16,
																					   this.menuItem20,
																					   this.menuItemNormReception,
																					   this.menuItemProizvZadan});
			this.menuItem15.Text = "Рецептуры";
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 0;
			this.menuItem16.Text = "Справочник нормативных рецептур";
			this.menuItem16.Click += new System.EventHandler(this.menuItem16_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 1;
			this.menuItem20.Text = "Справочник производственных рецептур";
			this.menuItem20.Click += new System.EventHandler(this.menuItem20_Click);
			// 
			// menuItemNormReception
			// 
			this.menuItemNormReception.Index = 2;
			this.menuItemNormReception.Text = "Нормативные рецептуры (прежний справочник)";
			this.menuItemNormReception.Click += new System.EventHandler(this.menuItemNormReception_Click);
			// 
			// menuItemProizvZadan
			// 
			this.menuItemProizvZadan.Index = 3;
			this.menuItemProizvZadan.Text = "Производственные задания";
			this.menuItemProizvZadan.Click += new System.EventHandler(this.menuItemProizvZadan_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7,
																					  this.menuItem8,
																					  this.menuItem9});
			this.menuItem3.Text = "Калькуляция";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem11,
																					  this.menuItem12,
																					  this.menuItem21});
			this.menuItem7.Text = "Плановая";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 0;
			this.menuItem11.Text = "Формулы расчета статей плановой калькуляции";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 1;
			this.menuItem12.Text = "Расчет статей плановой калькуляции";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 2;
			this.menuItem21.Text = "Реестр розничных цен";
			this.menuItem21.Click += new System.EventHandler(this.menuItem21_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem24,
																					  this.menuItem22});
			this.menuItem8.Text = "Фактическая";
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 0;
			this.menuItem24.Text = "Формулы расчета фактической калькуляции";
			this.menuItem24.Click += new System.EventHandler(this.menuItem24_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 1;
			this.menuItem22.Text = "Расчет статей фактической калькуляции";
			this.menuItem22.Click += new System.EventHandler(this.menuItem22_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 2;
			this.menuItem9.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem2,
																					  this.menuItem10,
																					  this.menuItem29});
			this.menuItem9.Text = "Анализ отклонений";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "Статьи анализа";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click_1);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "На единицу расчета плановой калькуляции";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click_2);
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 2;
			this.menuItem29.Text = "На выпуск готовой продукции";
			this.menuItem29.Click += new System.EventHandler(this.menuItem29_Click);
			// 
			// menuItem36
			// 
			this.menuItem36.Index = 3;
			this.menuItem36.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.menuItem37,
																					   this.menuItem38,
																					   this.menuItem43,
																					   this.menuItem44,
																					   this.menuItem45,
																					   this.menuItem46,
																					   this.menuItem47,
																					   this.menuItem48,
																					   this.menuItem49});
			this.menuItem36.Text = "Склад";
			// 
			// menuItem37
			// 
			this.menuItem37.Index = 0;
			this.menuItem37.Text = "Поступление сырья";
			this.menuItem37.Click += new System.EventHandler(this.menuItem37_Click);
			// 
			// menuItem38
			// 
			this.menuItem38.Index = 1;
			this.menuItem38.Text = "Выбытие сырья";
			this.menuItem38.Click += new System.EventHandler(this.menuItem38_Click);
			// 
			// menuItem43
			// 
			this.menuItem43.Index = 2;
			this.menuItem43.Text = "-";
			// 
			// menuItem44
			// 
			this.menuItem44.Index = 3;
			this.menuItem44.Text = "Остатки сырья";
			this.menuItem44.Click += new System.EventHandler(this.menuItem44_Click);
			// 
			// menuItem45
			// 
			this.menuItem45.Index = 4;
			this.menuItem45.Text = "Инвентаризационная опись";
			this.menuItem45.Click += new System.EventHandler(this.menuItem45_Click);
			// 
			// menuItem46
			// 
			this.menuItem46.Index = 5;
			this.menuItem46.Text = "Движение сырья по наименованиям";
			this.menuItem46.Click += new System.EventHandler(this.menuItem46_Click);
			// 
			// menuItem47
			// 
			this.menuItem47.Index = 6;
			this.menuItem47.Text = "Средневзвешенная цена";
			this.menuItem47.Click += new System.EventHandler(this.menuItem47_Click);
			// 
			// menuItem48
			// 
			this.menuItem48.Index = 7;
			this.menuItem48.Text = "Реестр средневзвешенных цен";
			this.menuItem48.Click += new System.EventHandler(this.menuItem48_Click);
			// 
			// menuItem49
			// 
			this.menuItem49.Index = 8;
			this.menuItem49.Text = "Оборотная ведомость";
			this.menuItem49.Click += new System.EventHandler(this.menuItem49_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 4;
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem40,
																					  this.menuItem41,
																					  this.menuItem42});
			this.menuItem4.Text = "Настройки";
			// 
			// menuItem40
			// 
			this.menuItem40.Index = 0;
			this.menuItem40.Text = "Установки и настройки";
			this.menuItem40.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem41
			// 
			this.menuItem41.Index = 1;
			this.menuItem41.Text = "Настройки по вкладкам";
			this.menuItem41.Click += new System.EventHandler(this.menuItem41_Click);
			// 
			// menuItem42
			// 
			this.menuItem42.Index = 2;
			this.menuItem42.Text = "Настройки склада";
			this.menuItem42.Click += new System.EventHandler(this.menuItem42_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 5;
			this.menuItem5.MdiList = true;
			this.menuItem5.Text = "Окна";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 6;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem17,
																					  this.menuItem19,
																					  this.menuItem18});
			this.menuItem6.Text = "Помощь";
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 0;
			this.menuItem17.Text = "Помощь";
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 1;
			this.menuItem19.Text = "-";
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 2;
			this.menuItem18.Text = "О программе...";
			this.menuItem18.Click += new System.EventHandler(this.menuItem18_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 7;
			this.menuItem1.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItem1.Text = "Выход (Alt+F4)";
			this.menuItem1.Click += new System.EventHandler(this.menuItem10_Click_1);
			// 
			// _statusBar
			// 
			this._statusBar.Location = new System.Drawing.Point(0, 291);
			this._statusBar.Name = "_statusBar";
			this._statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.panel1,
																						  this.panel2,
																						  this.panel3});
			this._statusBar.ShowPanels = true;
			this._statusBar.Size = new System.Drawing.Size(648, 22);
			this._statusBar.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.panel1.Text = "F10 - меню";
			this.panel1.Width = 432;
			// 
			// panel2
			// 
			this.panel2.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// panel3
			// 
			this.panel3.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			this.Connection.InfoMessage += new System.Data.SqlClient.SqlInfoMessageEventHandler(this.Connection_InfoMessage);
			// 
			// ConnectionMDB
			// 
			this.ConnectionMDB.ConnectionString = ((string)(configurationAppSettings.GetValue("ConnectionMDB.ConnectionString", typeof(string))));
			// 
			// ImageList
			// 
			this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList.ImageStream")));
			this.ImageList.TransparentColor = System.Drawing.Color.Silver;
			// 
			// _Main
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 313);
			this.Controls.Add(this._statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this._menu;
			this.Name = "_Main";
			this.Text = "[Калькуляция]";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this._Main_Closing);
			this.Load += new System.EventHandler(this._Main_Load);
			this.Enter += new System.EventHandler(this._Main_Enter);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop on this form; the process ends when it closes, for example
			// through the exit item, which calls Close.
			Application.Run(new Calculation._Main());
		}

        #region Events
        /// <summary>
		/// О программе...
		/// </summary>
		private void menuItem18_Click(object sender, System.EventArgs e)
		{
            IXTEREN.WareHouse.Common.About frm = new IXTEREN.WareHouse.Common.About();
            frm.ShowDialog();
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The form is built before the duplicate check because its Name is only known from an
		/// instance, so each repeated click builds a form and disposes it again.
		/// </summary>
		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			FormRaschPlanCalc frm = new FormRaschPlanCalc(officeEnglish);
			// ChildOpened also restores and focuses the existing window, so after the dispose
			// branch the earlier window is in front.
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			// This form and the recipe forms below take ManualMode as well as officeEnglish.
			FactRecipe.CalcPlanItemsForm frm = new FactRecipe.CalcPlanItemsForm(officeEnglish, ManualMode);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem16_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			// Checking a literal name first means a repeat click doesn't build the form at all;
			// the check after construction still covers a form whose Name differs from this
			// literal.
			if (ChildOpened ("NormRecipeForm"))
				return;

			this.Cursor = Cursors.WaitCursor;

			NormRecipe.NormRecipeForm	frm = new NormRecipe.NormRecipeForm(officeEnglish,ManualMode);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			FactRecipe.FactRecipeForm	frm = new FactRecipe.FactRecipeForm(officeEnglish, ManualMode);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Opens the window create makes as a child of the main window, or brings forward the open
		/// one of its name.
		/// </summary>
		private void ShowChild(Func<Form> create)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			// The factory may set Name itself, as the warehouse document handlers do, so the
			// lookup uses whatever name it left on the form; the cursor is reset on both branches.
			Form frm = create();
			if (ChildOpened(frm.Name))
				frm.Dispose();
			else
			{
				frm.MdiParent = this;
				frm.Show();
			}
			this.Cursor = Cursors.Default;
		}

		private void menuItemNormReception_Click(object sender, System.EventArgs e)
		{
			// The lambda reads officeEnglish when ShowChild invokes it, during the click.
			ShowChild(() => new Fenrator.Reception._NormReception(officeEnglish));
		}

		private void menuItemProizvZadan_Click(object sender, System.EventArgs e)
		{
			ShowChild(() => new Fenrator.Reception.ProizvZadan(officeEnglish));
		}

		private void menuItem13_Click_1(object sender, System.EventArgs e)
		{
			this.Refresh();
			if (ChildOpened ("ProductionForm"))
				return;

			this.Cursor = Cursors.WaitCursor;

			Production.ProductionForm frm = new Production.ProductionForm(officeEnglish);
			// The form gets the connection string right after construction, before it is either
			// shown or disposed.
			frm.ConStr = conStr;
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

        private void menuItem14_Click_1(object sender, EventArgs e)
        {
            this.Refresh();
            this.Cursor = Cursors.WaitCursor;

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRawMaterialCalc));
            System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
            // The first argument is true only when _Common.MetodOcenki equals 4; the same value is
            // also passed unchanged, with the enterprise and stock ids read from _Common.
            frmRawMaterialCalc frm = new frmRawMaterialCalc((IXTEREN.WareHouse.Common._Common.MetodOcenki == 4), officeEnglish, 
                                    IXTEREN.WareHouse.Common._Common.IdEnterprise, IXTEREN.WareHouse.Common._Common.IdStock, IXTEREN.WareHouse.Common._Common.MetodOcenki, false);
            if (ChildOpened(frm.Name))
            {
                frm.Dispose();
                this.Cursor = Cursors.Default;
            }
            else
            {
                frm.MdiParent = this;
                frm.Show();
                this.Cursor = Cursors.Default;
            }
         }

		private void menuItem21_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			ReestrRoznCen frm = new ReestrRoznCen(officeEnglish,ManualMode);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem23_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem24_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;
			FormRaschFactCalc	frm = new FormRaschFactCalc(officeEnglish);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
		}

		private void menuItem25_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			IXTEREN.WareHouse.Produce._Zamen frm = new IXTEREN.WareHouse.Produce._Zamen(officeEnglish);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem26_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			// This form takes the connection string, while the next one takes the ConnectionMDB
			// object.
			EdIzm frm = new EdIzm(conStr);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem27_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			PriznSyria	frm = new PriznSyria(ConnectionMDB);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem22_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			// Same early literal check as the normative recipe handler, so repeat clicks cost no
			// construction.
			if (ChildOpened ("CalcFactItemsForm"))
				return;

			this.Cursor = Cursors.WaitCursor;

			FactRecipe.CalcFactItemsForm frm = new FactRecipe.CalcFactItemsForm(officeEnglish, ManualMode);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem23_Click_1(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			IXTEREN.WareHouse.Handbook.CalcItemsForm frm = new IXTEREN.WareHouse.Handbook.CalcItemsForm();
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}

		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			// Settings open only when no MDI child is active; otherwise a stop message asks to
			// close all windows and nothing else happens.
			if (ActiveMdiChild != null)
				MessageBox.Show(this,"Для произведения корректной настройки необходимо закрыть "+
					"все окна.","АРМ <Калькуляция>", MessageBoxButtons.OK,
					MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			else
			{
				this.Refresh();
				this.Cursor = Cursors.WaitCursor;

                // The dialog opens only when CheckAndOpenConnection returns true for Connection;
                // it receives a separate SqlConnection built from conStr plus ConnectionMDB, and
                // starts on the Production tab.
                if (_support.CheckAndOpenConnection(Connection))
                {
					SettingsNew settingsForm = new Fenrator.Settings.SettingsNew(new SqlConnection(conStr),ManualMode,
						Fenrator.Settings.SettingsTabs.Production,ConnectionMDB);
					// Modal, so the wait cursor set above stays on the main window until the
					// dialog closes.
					settingsForm.ShowDialog();
				}

				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem41_Click(object sender, System.EventArgs e)
		{
			if (ActiveMdiChild != null)
				MessageBox.Show(this,"Для произведения корректной настройки необходимо закрыть "+
					"все окна.","АРМ <Калькуляция>", MessageBoxButtons.OK,
					MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			else
			{
				this.Refresh();
				this.Cursor = Cursors.WaitCursor;

				if (_support.CheckAndOpenConnection(Connection))
				{
					// Same guard, but this dialog shows all tabs and takes no ConnectionMDB.
					Fenrator.Settings.Settings settingsForm = new Fenrator.Settings.Settings(new SqlConnection(conStr),ManualMode,
						Fenrator.Settings.SettingsTabs.All);
					settingsForm.ShowDialog();
				}

				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem42_Click(object sender, System.EventArgs e)
		{
			if (ActiveMdiChild != null)
				MessageBox.Show(this,"Для произведения корректной настройки необходимо закрыть "+
					"все окна.","АРМ <Калькуляция>", MessageBoxButtons.OK,
					MessageBoxIcon.Stop,MessageBoxDefaultButton.Button1);
			else
			{
				this.Refresh();
				this.Cursor = Cursors.WaitCursor;

				if (_support.CheckAndOpenConnection(Connection))
				{
					// Built with no arguments; the connection check above only decides whether it
					// opens.
					IXTEREN.WareHouse.Settings.Settings settingsForm = new IXTEREN.WareHouse.Settings.Settings();
					settingsForm.ShowDialog();
				}

				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Wired to the exit item with the Alt+F4 shortcut.
		/// </summary>
		private void menuItem10_Click_1(object sender, System.EventArgs e)
		{
			// Close raises Closing, whose handler cancels nothing, so the form closes and
			// Application.Run returns.
			this.Close();
		}

		private void _Main_Load(object sender, System.EventArgs e)
		{
		}

		private void menuItem28_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			IXTEREN.WareHouse.Handbook.ElReception frm = new IXTEREN.WareHouse.Handbook.ElReception();
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}

		}

		private void menuItem34_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			// StatFact and ElReception take no arguments, so they ignore officeEnglish.
			StatFact frm = new StatFact();
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem35_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			// Gets the Connection object itself rather than conStr.
			ShiftsForm frm = new ShiftsForm(Connection);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void _Main_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		///проверка на открытости дочерней формы и присвайвание фокуса
		/// <returns>bool</returns>
		/// </summary>
		private bool ChildOpened(string ChildName)
		{
			// Linear scan of MdiChildren comparing Form.Name with string equality, which is exact
			// and case-sensitive; the first match wins. Example: with children named "A" and
			// "NormRecipeForm", a call with "NormRecipeForm" matches at i = 1 and returns true.
			for(int i=0; i<MdiChildren.Length;i++)
				if(MdiChildren[i].Name == ChildName)
				{
					// A minimized match is maximized rather than restored to its earlier size,
					// then activated and focused.
					if(MdiChildren[i].WindowState == FormWindowState.Minimized)
						MdiChildren[i].WindowState = FormWindowState.Maximized;
					MdiChildren[i].Activate();
					MdiChildren[i].Focus();					
					return true;
				}
			// No match, including when there are no children, returns false and changes nothing.
			return false;
		}

        private void _Main_Enter(object sender, System.EventArgs e)
        {
        }

		private void Connection_InfoMessage(object sender, System.Data.SqlClient.SqlInfoMessageEventArgs e)
		{
		}

		private void menuItem2_Click_1(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			Analysis.AnalysisItemsForm	frm = new Analysis.AnalysisItemsForm(officeEnglish);
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem10_Click_2(object sender, System.EventArgs e)
		{
			this.Refresh();

			// Modal, so the menu can't be used again while it is open and no duplicate check is
			// needed; a form shown with ShowDialog isn't disposed on close, hence the explicit
			// Dispose.
			Analysis.DeviationCalcForm frm = new Analysis.DeviationCalcForm(officeEnglish);
			frm.ShowDialog();
			frm.Dispose();
		}

		private void menuItem29_Click(object sender, System.EventArgs e)
		{
			this.Refresh();

			// Same modal open-then-dispose pattern as the per-unit deviation form.
			Analysis.DeviationReleaseForm frm = new Analysis.DeviationReleaseForm(officeEnglish);
			frm.ShowDialog();
			frm.Dispose();
		}

		private void menuItem31_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			ExportDirectoryForm frm = new ExportDirectoryForm();
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem32_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			Production.ExportProductionForm frm = new Production.ExportProductionForm();
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		private void menuItem33_Click(object sender, System.EventArgs e)
		{
			this.Refresh();
			this.Cursor = Cursors.WaitCursor;

			Production.ExportRawMaterialsForm frm = new Production.ExportRawMaterialsForm();
			if (ChildOpened(frm.Name))
			{
				frm.Dispose();
				this.Cursor = Cursors.Default;
			}
			else
			{
				frm.MdiParent = this;
				frm.Show();
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Документы склада: поступление (1) и выбытие (2) сырья. Both are windows of one form
		/// class, so each is named by its kind to be found again among the open windows.
		/// </summary>
		private void menuItem37_Click(object sender, System.EventArgs e)
		{
			// Example: with _Document1 open, clicking disposal builds a form named _Document2,
			// finds no match and opens a second window; clicking receipt again builds another
			// _Document1, finds the open one, disposes the new form and focuses the old.
			ShowChild(() =>
			{
				Pririrex.Document._Document frm = new Pririrex.Document._Document(1);
				frm.Name = "_Document1";
				return frm;
			});
		}

		private void menuItem38_Click(object sender, System.EventArgs e)
		{
			ShowChild(() =>
			{
				Pririrex.Document._Document frm = new Pririrex.Document._Document(2);
				frm.Name = "_Document2";
				return frm;
			});
		}

		/// <summary>
		/// Остатки сырья на дату, оперативные или бухгалтерские.
		/// </summary>
		private void menuItem44_Click(object sender, System.EventArgs e)
		{
			// No constructor arguments, so the form's own Name is the lookup key.
			ShowChild(() => new Pririrex.Remains._Remains());
		}

		/// <summary>
		/// Инвентаризационная опись: the form takes the connection prefix and appends the catalog name.
		/// </summary>
		private void menuItem45_Click(object sender, System.EventArgs e)
		{
			// The connection string comes from the getSettings instance, not from conStr.
			ShowChild(() => new Pririrex.Accounts.Inventory(IXTEREN.WareHouse.Settings.getSettings.GetInstance().ConStr));
		}

		private void menuItem46_Click(object sender, System.EventArgs e)
		{
			this.Refresh();

			// Modal like the analysis forms, and disposed after the dialog returns.
			Pririrex.Accounts.repMovingRawMaterialByName frm = new Pririrex.Accounts.repMovingRawMaterialByName();
			// ShowDialog blocks until the report form closes, after which it is disposed.
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// Расчет и сохранение средневзвешенных цен за период.
		/// </summary>
		private void menuItem47_Click(object sender, System.EventArgs e)
		{
			// Opened through ShowChild under the form's own Name.
			ShowChild(() => new Storeroom.fWeightPrise());
		}

		/// <summary>
		/// Реестр средневзвешенных цен (formType 1) с начала месяца по сегодня; named apart from the other registers of the same template.
		/// </summary>
		private void menuItem48_Click(object sender, System.EventArgs e)
		{
			ShowChild(() =>
			{
				IXTEREN.WareHouse.Settings.getSettings settings = IXTEREN.WareHouse.Settings.getSettings.GetInstance();
				// The range runs from midnight on the first day of the current month to today's
				// date, with the time dropped by Date; the connection, enterprise, warehouse and
				// production type all come from the getSettings instance.
				Storeroom.fGoodsAvrPriceReport frm = new Storeroom.fGoodsAvrPriceReport(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), DateTime.Now.Date,
					settings.ConStr, settings.Enterprise, settings.Warehouse, settings.ManufactureType, "Syrie.xml", 1);
				// Setting the Name here makes repeated clicks find this register rather than build
				// a second one.
				frm.Name = "fGoodsAvrPriceReport";
				return frm;
			});
		}

		/// <summary>
		/// Оборотная ведомость склада из настроек за выбранный период: цены на начало и конец периода,
		/// обороты, печать.
		/// </summary>
		private void menuItem49_Click(object sender, System.EventArgs e)
		{
			// Nothing is calculated unless the period dialog returns OK.
			SelectPeriodForm period = new SelectPeriodForm();
			if (period.ShowDialog() != DialogResult.OK)
				return;
			WareHouse.Reports.dsReportData ds = new WareHouse.Reports.dsReportData();
			// The calculator is given the warehouse id from settings, the procedure name,
			// ds.tbGoods and the chosen period; the same ds later goes to PrepareReport, so what
			// the calculator leaves in tbGoods reaches the sheet.
			WareHouse.CalcAvrPrice.CalcAvrPriceTurnoverBalanceSheet calc = new WareHouse.CalcAvrPrice.CalcAvrPriceTurnoverBalanceSheet(
				IXTEREN.WareHouse.Settings.getSettings.GetInstance().Warehouse, false, "dbo.countWeightedAveragePriceTurn", ds.tbGoods, period.DateBegin, period.DateEnd);
			// These three calls run in this fixed order, and all finish before the heading row is
			// added.
			calc.startCalcPriceStart();
			calc.startCalcPriceEnd();
			calc.startCalc();
			// The sheet's heading: the period, the production type and the store, as the movement report gives them.
			IXTEREN.WareHouse.Settings.getSettings s = IXTEREN.WareHouse.Settings.getSettings.GetInstance();
			string enterprise, wareHouse;
			// Both lookups turn the ids from settings into names through out parameters, using the
			// connection string from the same settings instance.
			IXTEREN.WareHouse.Common.dataBaseConnect.getEnterprise(s.Enterprise, out enterprise, s.ConStr);
			IXTEREN.WareHouse.Common.dataBaseConnect.getWarehouse(s.Warehouse, out wareHouse, s.ConStr);
			// A single parameter row: the period dates without their time part, then the
			// enterprise and warehouse names, in the column order of tbReportParam.
			ds.tbReportParam.Rows.Add(period.DateBegin.Date, period.DateEnd.Date, enterprise, wareHouse);
			// Constructed only for its effect on ds; the instance isn't kept.
			new WareHouse.Reports.PrepareReport(ds);
		}

		#endregion

	}
}
