/*
 * Edits the actual-costing formula lines of the current production type in a grid bound to
 * tbFormRaschFaktCalc, with a costing-item drop-down filled from tbStatPlan and a rounding
 * drop-down built on load. Saving and a confirmed deletion both go through ApplyChanges, which
 * pushes pending grid edits into the table, stops if a changed line has no costing item, and sends
 * the rest through daHandBook. Each row's "№" is computed as it loads from how many saved lines
 * come before it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Janus.Windows.GridEX;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;

namespace Calculation
{
	/// <summary>
	/// Формулы расчета фактической калькуляции (tbFormRaschFaktCalc) of the current production type:
	/// one line per costing item (tbStatPlan, kept in IdStatFaсt), its formula ($OS $DS $GP $WG $NDS,
	/// $Cnn = the result of line nn, % = the entered value / 100 *; empty = the value is entered by
	/// hand), whether it goes into the printed costing and its rounding. The lines are computed in
	/// the order they were added (IdFormula), which the "№" column shows. Changes are sent by
	/// "Сохранить", a deletion at once.
	/// </summary>
	public class FormRaschFactCalc : IXTEREN.HeritableForms.HandBook.handBook
	{
		private IContainer components = null;
		private System.Data.DataTable tbFormRaschFaktCalc;
		private System.Data.DataColumn colIdFormula;
		private System.Data.DataColumn colIdEnterprise;
		private System.Data.DataColumn colIdStatFact;
		private System.Data.DataColumn colFormula;
		private System.Data.DataColumn colUchInDoc;
		private System.Data.DataColumn colIdOkrugl;
		private System.Data.DataTable tbStatPlan;
		private System.Data.DataColumn colIdStatPlan;
		private System.Data.DataColumn colNameStatPlan;
		private System.Data.DataTable tbOkrugl;
		private System.Data.DataColumn colOkruglId;
		private System.Data.DataColumn colNameOkrugl;
		private System.Data.SqlClient.SqlDataAdapter daStatPlan;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;

		#region Конструкторы

		public FormRaschFactCalc(bool officeEnglish)
		{
			// Changes the culture of the whole UI thread, not only this form, and does so before
			// InitializeComponent so the controls are built under it.
			if (officeEnglish)
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			InitializeComponent();
		}

		#endregion

		#region sys form methods

		private void FormRaschFactCalc_Load(object sender, System.EventArgs e)
		{
			// Modes of calcFactCalculation/DataFactCalc Round, by IdOkrugl.
			string[] modes = { "Без округления", "До тысяч", "До сотен", "До десятков", "До целых",
				"До десятых", "До сотых", "До тысячных", "До десятитысячных", "До 10 руб." };
			// Each mode's IdOkrugl is its index, so the list order fixes the stored codes: 0 is no
			// rounding, 4 is whole numbers.
			for (int i = 0; i < modes.Length; i++)
				tbOkrugl.Rows.Add(new object[] { i, modes[i] });
			// A new line belongs to the current production type.
			colIdEnterprise.DefaultValue = _Common.IdEnterprise;
			// Items for every enterprise are loaded; only the formula lines are limited by
			// IdEnterprise.
			daStatPlan.Fill(tbStatPlan);
			daHandBook.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			daHandBook.Fill(tbFormRaschFaktCalc);
			grid.DropDowns["StatPlan"].SetDataBinding(ds, "tbStatPlan");
			grid.DropDowns["Okrugl"].SetDataBinding(ds, "tbOkrugl");
			grid.MoveFirst();
		}

		private void grid_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// The line's number as a formula names it ($C01, $C02, ...): its place in IdFormula order;
			// a line not saved yet comes after the saved ones.
			DataRowView drv = e.Row.DataRow as DataRowView;
			if (drv == null) return;
			// Saved lines are counted by smaller IdFormula: with saved ids 5, 9 and 17, the line
			// with 17 matches 2 rows and shows 3. An unsaved line counts all saved ones, here 3,
			// and shows 4. Select skips deleted rows, so the numbers close up after a deletion.
			string filter = Convert.IsDBNull(drv["IdFormula"]) ? "IdFormula IS NOT NULL" : "IdFormula < " + drv["IdFormula"].ToString();
			e.Row.Cells["Numbers"].Value = tbFormRaschFaktCalc.Select(filter).Length + 1;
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
			// Nothing happens on an empty grid or when the current row is the new-row placeholder
			// or another non-record row.
			if (grid.RecordCount == 0 || grid.GetRow().RowType != RowType.Record) return;
			if (MessageBox.Show(this, "Удалить формулу?\nЕё значения во всех фактических калькуляциях будут удалены.",
				"Калькуляция", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			// Deletion is opened only for this call, so users cannot delete rows in the grid
			// directly.
			grid.AllowDelete = InheritableBoolean.True;
			grid.Delete();
			grid.AllowDelete = InheritableBoolean.False;
			ApplyChanges();
		}

		/// <summary>
		/// Записать изменения. A line without a costing item is not sent; it stays in the grid to
		/// be completed or deleted.
		/// </summary>
		private void ApplyChanges()
		{
			grid.UpdateData();
			DataTable tb = tbFormRaschFaktCalc.GetChanges();
			if (tb == null) return;

			// Deleted rows are skipped because their current values cannot be read. If any other
			// changed line lacks a costing item, nothing is sent, including valid lines and
			// pending deletions.
			foreach (DataRow row in tb.Rows)
				if (row.RowState != DataRowState.Deleted && Convert.IsDBNull(row[colIdStatFact.ColumnName]))
				{
					MessageBox.Show(this, "Не выбрана статья калькуляции.", "Калькуляция",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

			try
			{
				// The insert reads the saved line back, so a new line gets its IdFormula here.
				daHandBook.Update(tbFormRaschFaktCalc);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка обновления tbFormRaschFaktCalc:\n\r" + ex.Message, "Ошибка БД",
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRaschFactCalc));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.ds = new System.Data.DataSet();
			this.tbFormRaschFaktCalc = new System.Data.DataTable();
			this.colIdFormula = new System.Data.DataColumn();
			this.colIdEnterprise = new System.Data.DataColumn();
			this.colIdStatFact = new System.Data.DataColumn();
			this.colFormula = new System.Data.DataColumn();
			this.colUchInDoc = new System.Data.DataColumn();
			this.colIdOkrugl = new System.Data.DataColumn();
			this.tbStatPlan = new System.Data.DataTable();
			this.colIdStatPlan = new System.Data.DataColumn();
			this.colNameStatPlan = new System.Data.DataColumn();
			this.tbOkrugl = new System.Data.DataTable();
			this.colOkruglId = new System.Data.DataColumn();
			this.colNameOkrugl = new System.Data.DataColumn();
			this.con = new System.Data.SqlClient.SqlConnection();
			this.daHandBook = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daStatPlan = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschFaktCalc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).BeginInit();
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
			this.grid.DataMember = "tbFormRaschFaktCalc";
			this.grid.DataSource = this.ds;
			grid_DesignTimeLayout.LayoutString = resources.GetString("grid_DesignTimeLayout.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.Size = new System.Drawing.Size(568, 431);
			this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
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
			this.panel.Size = new System.Drawing.Size(568, 431);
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
			this.ds.DataSetName = "dsFormRaschFaktCalc";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			this.ds.Tables.AddRange(new System.Data.DataTable[] {
			this.tbFormRaschFaktCalc,
			this.tbStatPlan,
			this.tbOkrugl});
			// 
			// tbFormRaschFaktCalc
			// 
			this.tbFormRaschFaktCalc.Columns.AddRange(new System.Data.DataColumn[] {
			this.colIdFormula,
			this.colIdEnterprise,
			this.colIdStatFact,
			this.colFormula,
			this.colUchInDoc,
			this.colIdOkrugl});
			this.tbFormRaschFaktCalc.TableName = "tbFormRaschFaktCalc";
			// 
			// colIdFormula
			// 
			this.colIdFormula.ColumnName = "IdFormula";
			this.colIdFormula.DataType = typeof(int);
			// 
			// colIdEnterprise
			// 
			this.colIdEnterprise.ColumnName = "IdEnterprise";
			this.colIdEnterprise.DataType = typeof(int);
			// 
			// colIdStatFact
			// 
			this.colIdStatFact.ColumnName = "IdStatFaсt";
			this.colIdStatFact.DataType = typeof(int);
			// 
			// colFormula
			// 
			this.colFormula.ColumnName = "Formula";
			this.colFormula.MaxLength = 1000;
			// 
			// colUchInDoc
			// 
			this.colUchInDoc.ColumnName = "UchInDoc";
			this.colUchInDoc.DataType = typeof(bool);
			this.colUchInDoc.DefaultValue = true;
			// 
			// colIdOkrugl
			// 
			this.colIdOkrugl.ColumnName = "IdOkrugl";
			this.colIdOkrugl.DataType = typeof(int);
			this.colIdOkrugl.DefaultValue = 0;
			// 
			// tbStatPlan
			// 
			this.tbStatPlan.Columns.AddRange(new System.Data.DataColumn[] {
			this.colIdStatPlan,
			this.colNameStatPlan});
			this.tbStatPlan.TableName = "tbStatPlan";
			// 
			// colIdStatPlan
			// 
			this.colIdStatPlan.ColumnName = "IdStatPlan";
			this.colIdStatPlan.DataType = typeof(int);
			// 
			// colNameStatPlan
			// 
			this.colNameStatPlan.ColumnName = "NameStatPlan";
			// 
			// tbOkrugl
			// 
			this.tbOkrugl.Columns.AddRange(new System.Data.DataColumn[] {
			this.colOkruglId,
			this.colNameOkrugl});
			this.tbOkrugl.TableName = "tbOkrugl";
			// 
			// colOkruglId
			// 
			this.colOkruglId.ColumnName = "IdOkrugl";
			this.colOkruglId.DataType = typeof(int);
			// 
			// colNameOkrugl
			// 
			this.colNameOkrugl.ColumnName = "NameOkrugl";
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
			new System.Data.Common.DataTableMapping("Table", "tbFormRaschFaktCalc", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
						new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
						new System.Data.Common.DataColumnMapping("IdStatFaсt", "IdStatFaсt"),
						new System.Data.Common.DataColumnMapping("Formula", "Formula"),
						new System.Data.Common.DataColumnMapping("UchInDoc", "UchInDoc"),
						new System.Data.Common.DataColumnMapping("IdOkrugl", "IdOkrugl")})});
			this.daHandBook.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT IdFormula, IdEnterprise, IdStatFaсt, Formula, UchInDoc, IdOkrugl FROM tbFor" +
				"mRaschFaktCalc WHERE (IdEnterprise = @IdEnterprise) ORDER BY IdFormula";
			this.sqlSelectCommand1.Connection = this.con;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbFormRaschFaktCalc (IdEnterprise, IdStatFaсt, Formula, UchInDoc, IdOk" +
				"rugl) VALUES (@IdEnterprise, @IdStatFaсt, @Formula, @UchInDoc, @IdOkrugl); SELECT IdFormula, IdEnterpr" +
				"ise, IdStatFaсt, Formula, UchInDoc, IdOkrugl FROM tbFormRaschFaktCalc WHERE (IdFormula = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.con;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStatFaсt", System.Data.SqlDbType.Int, 4, "IdStatFaсt"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Formula", System.Data.SqlDbType.VarChar, 1000, "Formula"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UchInDoc", System.Data.SqlDbType.Bit, 1, "UchInDoc"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdOkrugl", System.Data.SqlDbType.Int, 4, "IdOkrugl"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE tbFormRaschFaktCalc SET IdStatFaсt = @IdStatFaсt, Formula = @Formula, UchIn" +
				"Doc = @UchInDoc, IdOkrugl = @IdOkrugl WHERE (IdFormula = @Original_IdFormula)";
			this.sqlUpdateCommand1.Connection = this.con;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStatFaсt", System.Data.SqlDbType.Int, 4, "IdStatFaсt"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Formula", System.Data.SqlDbType.VarChar, 1000, "Formula"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UchInDoc", System.Data.SqlDbType.Bit, 1, "UchInDoc"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdOkrugl", System.Data.SqlDbType.Int, 4, "IdOkrugl"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFormula", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFormula", System.Data.DataRowVersion.Original, null));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM tbFormRaschFaktCalc WHERE (IdFormula = @Original_IdFormula)";
			this.sqlDeleteCommand1.Connection = this.con;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFormula", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFormula", System.Data.DataRowVersion.Original, null));
			// 
			// daStatPlan
			// 
			this.daStatPlan.SelectCommand = this.sqlSelectCommand2;
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "SELECT IdStatPlan, NameStatPlan FROM tbStatPlan ORDER BY NameStatPlan";
			this.sqlSelectCommand2.Connection = this.con;
			// 
			// FormRaschFactCalc
			// 
			this.ClientSize = new System.Drawing.Size(695, 431);
			this.Name = "FormRaschFactCalc";
			this.Text = "Формулы расчета фактической калькуляции";
			this.Load += new System.EventHandler(this.FormRaschFactCalc_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschFaktCalc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).EndInit();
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
