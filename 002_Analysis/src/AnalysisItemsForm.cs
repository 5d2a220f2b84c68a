/*
 * Edits the analysis items of the current enterprise in a grid. On load, the rounding-mode table
 * is built from NamesOkrugl and the costing-item and formula lookups are read and bound to the
 * grid's drop-downs. daHandBook then fills tbAnalysisItems for _Common.IdEnterprise. Adding a row
 * moves the grid to its new-record row. Deleting asks for confirmation and sends the change at
 * once through ApplyChanges, and saving sends every pending change. ApplyChanges sends nothing
 * while any added or changed row lacks a costing item or either formula. An update failure is only
 * reported, and the form stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Janus.Windows.GridEX;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Threading;
using IXTEREN.WareHouse.Common;

namespace Analysis
{
	/// <summary>
	/// Статьи анализа (tbAnalysisItems) of the current production type: which costing items the
	/// deviation analysis shows, each with the formula whose result is its planned value, the
	/// formula whose result is its actual value, and the rounding (_support.Round mode) of both.
	/// The analysis sheets list the items in this order. Changes are sent by "Сохранить", a
	/// deletion at once.
	/// </summary>
	public class AnalysisItemsForm : IXTEREN.HeritableForms.HandBook.handBook
	{
		private IContainer components = null;
		private System.Data.DataTable tbAnalysisItems;
		private System.Data.DataColumn colIdAnalysisItem;
		private System.Data.DataColumn colIdEnterprise;
		private System.Data.DataColumn colIdStat;
		private System.Data.DataColumn colIdOkrugl;
		private System.Data.DataColumn colIdFormPlan;
		private System.Data.DataColumn colIdFormFact;
		private System.Data.DataTable tbStatPlan;
		private System.Data.DataColumn colStatPlanIdStatPlan;
		private System.Data.DataColumn colStatPlanNameStatPlan;
		private System.Data.DataTable tbFormRaschPlanCalc;
		private System.Data.DataColumn colFormPlanIdFormula;
		private System.Data.DataColumn colFormPlanNameStatPlan;
		private System.Data.DataColumn colFormPlanFormula;
		private System.Data.DataColumn colFormPlanNameFormula;
		private System.Data.DataTable tbFormRaschFaktCalc;
		private System.Data.DataColumn colFormFactIdFormula;
		private System.Data.DataColumn colFormFactNameStatPlan;
		private System.Data.DataColumn colFormFactFormula;
		private System.Data.DataColumn colFormFactNameFormula;
		private System.Data.DataTable tbOkrugl;
		private System.Data.DataColumn colOkruglIdOkrugl;
		private System.Data.DataColumn colOkruglNameOkrugl;
		private System.Data.SqlClient.SqlDataAdapter daStatPlan;
		private System.Data.SqlClient.SqlDataAdapter daFormPlan;
		private System.Data.SqlClient.SqlDataAdapter daFormFact;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand4;

		/// <summary>
		/// The rounding modes of _support.Round, by mode number (named as in FormRaschFactCalc).
		/// </summary>
		private static readonly string[] NamesOkrugl = { "Без округления", "До тысяч", "До сотен", "До десятков", "До целых",
			"До десятых", "До сотых", "До тысячных", "До десятитысячных", "До 10 руб." };

		#region Конструкторы

		public AnalysisItemsForm(bool officeEnglish)
		{
			// With officeEnglish the thread culture becomes en-US before the controls are built,
			// so the form's number and date formatting follows it.
			if (officeEnglish) Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			InitializeComponent();
		}

		#endregion

		#region sys form methods

		private void AnalysisItemsForm_Load(object sender, System.EventArgs e)
		{
			int IdEnterprise = _Common.IdEnterprise;

			// Each rounding mode becomes one row whose IdOkrugl is its array index, so mode 0,
			// "Без округления", is the one colIdOkrugl gives a new row by default.
			for (int i = 0; i < NamesOkrugl.Length; i++)
				tbOkrugl.Rows.Add(new object[] { i, NamesOkrugl[i] });
			// tbStatPlan is read unfiltered, while both formula lists are limited to the
			// enterprise through @IdEnterprise.
			daStatPlan.Fill(ds);
			daFormPlan.SelectCommand.Parameters["@IdEnterprise"].Value = IdEnterprise;
			daFormPlan.Fill(ds);
			daFormFact.SelectCommand.Parameters["@IdEnterprise"].Value = IdEnterprise;
			daFormFact.Fill(ds);
			// A new item belongs to the current production type.
			colIdEnterprise.DefaultValue = IdEnterprise;
			daHandBook.SelectCommand.Parameters["@IdEnterprise"].Value = IdEnterprise;
			daHandBook.Fill(ds);
			((GridEX)grid.DropDowns["StatPlan"]).SetDataBinding(ds, "tbStatPlan");
			((GridEX)grid.DropDowns["FormPlan"]).SetDataBinding(ds, "tbFormRaschPlanCalc");
			((GridEX)grid.DropDowns["FormFact"]).SetDataBinding(ds, "tbFormRaschFaktCalc");
			((GridEX)grid.DropDowns["Okrugl"]).SetDataBinding(ds, "tbOkrugl");
			grid.MoveFirst();
		}

		#endregion

		#region Работа с записями

		private void AddString()
		{
			grid.MoveToNewRecord();
			grid.Focus();
		}

		private void DeleteString()
		{
			// There is nothing to delete when the grid is empty or the current row is not a record
			// row, for example the new-record row at the bottom.
			if (grid.RecordCount == 0 || grid.GetRow().RowType != RowType.Record) return;
			if (MessageBox.Show(this, "Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			// The designer sets AllowDelete to False, so rows can't be removed from the grid
			// directly. Deletion is switched on just for this call and off again.
			grid.AllowDelete = InheritableBoolean.True;
			grid.Delete();
			grid.AllowDelete = InheritableBoolean.False;
			// The deletion is sent at once. If another pending row is incomplete, ApplyChanges
			// warns and the deletion stays pending along with that row.
			ApplyChanges();
		}

		/// <summary>
		/// Записать изменения. The analysis takes an item's values from its two formulas, so an
		/// item is sent only with the costing item and both formulas chosen; until then it stays
		/// in the grid.
		/// </summary>
		private void ApplyChanges()
		{
			// The row being edited is committed first, so that it is sent with the others.
			grid.UpdateData();
			// GetChanges returns null when no row was added, changed or deleted since the last
			// accepted update.
			DataTable tb = tbAnalysisItems.GetChanges();
			if (tb == null) return;

			// RowState is checked first because a deleted row's current values can't be read. The
			// first incomplete row stops the whole save, so none of the pending changes, deletions
			// included, are sent.
			foreach (DataRow row in tb.Rows)
				if (row.RowState != DataRowState.Deleted &&
					(row["IdStat"] == DBNull.Value || row["IdFormPlan"] == DBNull.Value || row["IdFormFact"] == DBNull.Value))
				{
					MessageBox.Show(this, "Укажите статью, формулы плановой и фактической калькуляции.", "Калькуляция",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

			// Update is given the whole table, not tb, so the rows it sends are accepted in
			// tbAnalysisItems itself. If a row fails, the rows sent before it stay accepted and
			// the rest remain pending for the next save.
			try
			{
				// The insert reads the saved row back, so a new item gets its IdAnalysisItem here.
				daHandBook.Update(tbAnalysisItems);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка обновления tbAnalysisItems:\n\r" + ex.Message, "Ошибка БД",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void AddItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			AddString();
		}

		private void DeleteItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			DeleteString();
		}

		private void navSave_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			ApplyChanges();
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisItemsForm));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.ds = new System.Data.DataSet();
			this.tbAnalysisItems = new System.Data.DataTable();
			this.colIdAnalysisItem = new System.Data.DataColumn();
			this.colIdEnterprise = new System.Data.DataColumn();
			this.colIdStat = new System.Data.DataColumn();
			this.colIdOkrugl = new System.Data.DataColumn();
			this.colIdFormPlan = new System.Data.DataColumn();
			this.colIdFormFact = new System.Data.DataColumn();
			this.tbStatPlan = new System.Data.DataTable();
			this.colStatPlanIdStatPlan = new System.Data.DataColumn();
			this.colStatPlanNameStatPlan = new System.Data.DataColumn();
			this.tbFormRaschPlanCalc = new System.Data.DataTable();
			this.colFormPlanIdFormula = new System.Data.DataColumn();
			this.colFormPlanNameStatPlan = new System.Data.DataColumn();
			this.colFormPlanFormula = new System.Data.DataColumn();
			this.colFormPlanNameFormula = new System.Data.DataColumn();
			this.tbFormRaschFaktCalc = new System.Data.DataTable();
			this.colFormFactIdFormula = new System.Data.DataColumn();
			this.colFormFactNameStatPlan = new System.Data.DataColumn();
			this.colFormFactFormula = new System.Data.DataColumn();
			this.colFormFactNameFormula = new System.Data.DataColumn();
			this.tbOkrugl = new System.Data.DataTable();
			this.colOkruglIdOkrugl = new System.Data.DataColumn();
			this.colOkruglNameOkrugl = new System.Data.DataColumn();
			this.con = new System.Data.SqlClient.SqlConnection();
			this.daHandBook = new System.Data.SqlClient.SqlDataAdapter();
			this.daStatPlan = new System.Data.SqlClient.SqlDataAdapter();
			this.daFormPlan = new System.Data.SqlClient.SqlDataAdapter();
			this.daFormFact = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAnalysisItems)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschPlanCalc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschFaktCalc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOkrugl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.panel.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grid.DataMember = "tbAnalysisItems";
			this.grid.DataSource = this.ds;
			grid_DesignTimeLayout.LayoutString = resources.GetString("grid_DesignTimeLayout.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.Size = new System.Drawing.Size(668, 431);
			// 
			// navBar
			// 
			this.navBar.Size = new System.Drawing.Size(124, 431);
			// 
			// splitter1
			// 
			this.splitter1.Size = new System.Drawing.Size(3, 431);
			// 
			// panel
			// 
			this.panel.Size = new System.Drawing.Size(668, 431);
			// 
			// Find
			// 
			this.Find.Visible = false;
			// 
			// AddItem
			// 
			this.AddItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.AddItem_LinkClicked);
			// 
			// CopyItem
			// 
			this.CopyItem.Visible = false;
			// 
			// DeleteItem
			// 
			this.DeleteItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.DeleteItem_LinkClicked);
			// 
			// PrintItem
			// 
			this.PrintItem.Visible = false;
			// 
			// navSave
			// 
			this.navSave.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navSave_LinkClicked);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsAnalysisItems";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			this.ds.Tables.AddRange(new System.Data.DataTable[] {
			this.tbAnalysisItems,
			this.tbStatPlan,
			this.tbFormRaschPlanCalc,
			this.tbFormRaschFaktCalc,
			this.tbOkrugl});
			// 
			// tbAnalysisItems
			// 
			this.tbAnalysisItems.Columns.AddRange(new System.Data.DataColumn[] {
			this.colIdAnalysisItem,
			this.colIdEnterprise,
			this.colIdStat,
			this.colIdOkrugl,
			this.colIdFormPlan,
			this.colIdFormFact});
			this.tbAnalysisItems.Constraints.AddRange(new System.Data.Constraint[] {
			new System.Data.UniqueConstraint("Constraint1", new string[] {
						"IdAnalysisItem"}, true)});
			this.tbAnalysisItems.PrimaryKey = new System.Data.DataColumn[] {
			this.colIdAnalysisItem};
			this.tbAnalysisItems.TableName = "tbAnalysisItems";
			// 
			// colIdAnalysisItem
			// 
			this.colIdAnalysisItem.AllowDBNull = false;
			this.colIdAnalysisItem.AutoIncrement = true;
			this.colIdAnalysisItem.AutoIncrementSeed = ((long)(-1));
			this.colIdAnalysisItem.AutoIncrementStep = ((long)(-1));
			this.colIdAnalysisItem.ColumnName = "IdAnalysisItem";
			this.colIdAnalysisItem.DataType = typeof(int);
			// 
			// colIdEnterprise
			// 
			this.colIdEnterprise.ColumnName = "IdEnterprise";
			this.colIdEnterprise.DataType = typeof(int);
			// 
			// colIdStat
			// 
			this.colIdStat.ColumnName = "IdStat";
			this.colIdStat.DataType = typeof(int);
			// 
			// colIdOkrugl
			// 
			this.colIdOkrugl.ColumnName = "IdOkrugl";
			this.colIdOkrugl.DataType = typeof(int);
			this.colIdOkrugl.DefaultValue = 0;
			// 
			// colIdFormPlan
			// 
			this.colIdFormPlan.ColumnName = "IdFormPlan";
			this.colIdFormPlan.DataType = typeof(int);
			// 
			// colIdFormFact
			// 
			this.colIdFormFact.ColumnName = "IdFormFact";
			this.colIdFormFact.DataType = typeof(int);
			// 
			// tbStatPlan
			// 
			this.tbStatPlan.Columns.AddRange(new System.Data.DataColumn[] {
			this.colStatPlanIdStatPlan,
			this.colStatPlanNameStatPlan});
			this.tbStatPlan.TableName = "tbStatPlan";
			// 
			// colStatPlanIdStatPlan
			// 
			this.colStatPlanIdStatPlan.ColumnName = "IdStatPlan";
			this.colStatPlanIdStatPlan.DataType = typeof(int);
			// 
			// colStatPlanNameStatPlan
			// 
			this.colStatPlanNameStatPlan.ColumnName = "NameStatPlan";
			// 
			// tbFormRaschPlanCalc
			// 
			this.tbFormRaschPlanCalc.Columns.AddRange(new System.Data.DataColumn[] {
			this.colFormPlanIdFormula,
			this.colFormPlanNameStatPlan,
			this.colFormPlanFormula,
			this.colFormPlanNameFormula});
			this.tbFormRaschPlanCalc.TableName = "tbFormRaschPlanCalc";
			// 
			// colFormPlanIdFormula
			// 
			this.colFormPlanIdFormula.ColumnName = "IdFormula";
			this.colFormPlanIdFormula.DataType = typeof(int);
			// 
			// colFormPlanNameStatPlan
			// 
			this.colFormPlanNameStatPlan.ColumnName = "NameStatPlan";
			// 
			// colFormPlanFormula
			// 
			this.colFormPlanFormula.ColumnName = "Formula";
			// 
			// colFormPlanNameFormula
			// 
			this.colFormPlanNameFormula.ColumnName = "NameFormula";
			this.colFormPlanNameFormula.Expression = "ISNULL(NameStatPlan, \'\') + \': \' + ISNULL(Formula, \'\')";
			this.colFormPlanNameFormula.ReadOnly = true;
			// 
			// tbFormRaschFaktCalc
			// 
			this.tbFormRaschFaktCalc.Columns.AddRange(new System.Data.DataColumn[] {
			this.colFormFactIdFormula,
			this.colFormFactNameStatPlan,
			this.colFormFactFormula,
			this.colFormFactNameFormula});
			this.tbFormRaschFaktCalc.TableName = "tbFormRaschFaktCalc";
			// 
			// colFormFactIdFormula
			// 
			this.colFormFactIdFormula.ColumnName = "IdFormula";
			this.colFormFactIdFormula.DataType = typeof(int);
			// 
			// colFormFactNameStatPlan
			// 
			this.colFormFactNameStatPlan.ColumnName = "NameStatPlan";
			// 
			// colFormFactFormula
			// 
			this.colFormFactFormula.ColumnName = "Formula";
			// 
			// colFormFactNameFormula
			// 
			this.colFormFactNameFormula.ColumnName = "NameFormula";
			this.colFormFactNameFormula.Expression = "ISNULL(NameStatPlan, \'\') + \': \' + ISNULL(Formula, \'\')";
			this.colFormFactNameFormula.ReadOnly = true;
			// 
			// tbOkrugl
			// 
			this.tbOkrugl.Columns.AddRange(new System.Data.DataColumn[] {
			this.colOkruglIdOkrugl,
			this.colOkruglNameOkrugl});
			this.tbOkrugl.TableName = "tbOkrugl";
			// 
			// colOkruglIdOkrugl
			// 
			this.colOkruglIdOkrugl.ColumnName = "IdOkrugl";
			this.colOkruglIdOkrugl.DataType = typeof(int);
			// 
			// colOkruglNameOkrugl
			// 
			this.colOkruglNameOkrugl.ColumnName = "NameOkrugl";
			// 
			// con
			// 
			this.con.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daHandBook
			// 
			this.daHandBook.DeleteCommand = this.sqlDeleteCommand1;
			this.daHandBook.InsertCommand = this.sqlInsertCommand1;
			this.daHandBook.SelectCommand = this.sqlSelectCommand1;
			this.daHandBook.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "tbAnalysisItems", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdAnalysisItem", "IdAnalysisItem"),
						new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
						new System.Data.Common.DataColumnMapping("IdStat", "IdStat"),
						new System.Data.Common.DataColumnMapping("IdOkrugl", "IdOkrugl"),
						new System.Data.Common.DataColumnMapping("IdFormPlan", "IdFormPlan"),
						new System.Data.Common.DataColumnMapping("IdFormFact", "IdFormFact")})});
			this.daHandBook.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT IdAnalysisItem, IdEnterprise, IdStat, IdOkrugl, IdFormPlan, IdFormFact FROM t" +
				"bAnalysisItems WHERE (IdEnterprise = @IdEnterprise) ORDER BY IdAnalysisItem";
			this.sqlSelectCommand1.Connection = this.con;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbAnalysisItems (IdEnterprise, IdStat, IdOkrugl, IdFormPlan, IdFormFact) VA" +
				"LUES (@IdEnterprise, @IdStat, @IdOkrugl, @IdFormPlan, @IdFormFact); SELECT IdAnalysisItem, IdEnterpri" +
				"se, IdStat, IdOkrugl, IdFormPlan, IdFormFact FROM tbAnalysisItems WHERE (IdAnalysisItem = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.con;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStat", System.Data.SqlDbType.Int, 4, "IdStat"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdOkrugl", System.Data.SqlDbType.Int, 4, "IdOkrugl"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFormPlan", System.Data.SqlDbType.Int, 4, "IdFormPlan"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFormFact", System.Data.SqlDbType.Int, 4, "IdFormFact"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE tbAnalysisItems SET IdStat = @IdStat, IdOkrugl = @IdOkrugl, IdFormPlan = @IdFor" +
				"mPlan, IdFormFact = @IdFormFact WHERE (IdAnalysisItem = @Original_IdAnalysisItem)";
			this.sqlUpdateCommand1.Connection = this.con;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStat", System.Data.SqlDbType.Int, 4, "IdStat"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdOkrugl", System.Data.SqlDbType.Int, 4, "IdOkrugl"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFormPlan", System.Data.SqlDbType.Int, 4, "IdFormPlan"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdFormFact", System.Data.SqlDbType.Int, 4, "IdFormFact"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdAnalysisItem", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdAnalysisItem", System.Data.DataRowVersion.Original, null));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM tbAnalysisItems WHERE (IdAnalysisItem = @Original_IdAnalysisItem)";
			this.sqlDeleteCommand1.Connection = this.con;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdAnalysisItem", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdAnalysisItem", System.Data.DataRowVersion.Original, null));
			// 
			// daStatPlan
			// 
			this.daStatPlan.SelectCommand = this.sqlSelectCommand2;
			this.daStatPlan.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "tbStatPlan", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdStatPlan", "IdStatPlan"),
						new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan")})});
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "SELECT IdStatPlan, NameStatPlan FROM tbStatPlan ORDER BY NameStatPlan";
			this.sqlSelectCommand2.Connection = this.con;
			// 
			// daFormPlan
			// 
			this.daFormPlan.SelectCommand = this.sqlSelectCommand3;
			this.daFormPlan.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "tbFormRaschPlanCalc", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
						new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan"),
						new System.Data.Common.DataColumnMapping("Formula", "Formula")})});
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = "SELECT f.IdFormula, sp.NameStatPlan, f.Formula FROM tbFormRaschPlanCalc f LEFT OUTER J" +
				"OIN tbStatPlan sp ON sp.IdStatPlan = f.IdStatPlan WHERE (f.IdEnterprise = @IdEnterprise) ORDER BY sp.NameStatPlan";
			this.sqlSelectCommand3.Connection = this.con;
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// daFormFact
			// 
			this.daFormFact.SelectCommand = this.sqlSelectCommand4;
			this.daFormFact.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "tbFormRaschFaktCalc", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
						new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan"),
						new System.Data.Common.DataColumnMapping("Formula", "Formula")})});
			// 
			// sqlSelectCommand4
			// 
			this.sqlSelectCommand4.CommandText = "SELECT f.IdFormula, sp.NameStatPlan, f.Formula FROM tbFormRaschFaktCalc f LEFT OUTER J" +
				"OIN tbStatPlan sp ON sp.IdStatPlan = f.IdStatFaсt WHERE (f.IdEnterprise = @IdEnterprise) ORDER BY sp.NameStatPlan";
			this.sqlSelectCommand4.Connection = this.con;
			this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// AnalysisItemsForm
			// 
			this.ClientSize = new System.Drawing.Size(795, 431);
			this.Name = "AnalysisItemsForm";
			this.Text = "Статьи анализа";
			this.Load += new System.EventHandler(this.AnalysisItemsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbAnalysisItems)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschPlanCalc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschFaktCalc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOkrugl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).EndInit();
			this.navBar.ResumeLayout(false);
			this.panel.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			this.navBarGroupControlContainer1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
