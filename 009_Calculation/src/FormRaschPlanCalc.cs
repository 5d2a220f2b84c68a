/*
 * Edits the planned-costing formula lines of the current enterprise in a grid bound to
 * tbFormRaschPlanCalc, with a costing-item drop-down filled from tbStatPlan and a rounding
 * drop-down built on load. Leaving an added or changed row, the save link and a confirmed deletion
 * all call ApplyChanges. It pushes the grid's pending edits into the table, stops if a changed
 * line has no costing item, and otherwise sends every change through daHandBook. The updating flag
 * keeps ApplyChanges from re-entering itself during its own UpdateData call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Janus.Windows.GridEX;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;

namespace Calculation
{
	/// <summary>
	/// Формулы расчета статей плановой калькуляции предприятия (tbFormRaschPlanCalc). Each
	/// formula computes one costing item; DataPlanCalcForm numbers the items in the order shown
	/// here, so a formula refers to an earlier item's result as $C01, $C02, ... and to the
	/// recipe's figures as $OS, $DS, $WG, $NDS. An empty formula lets the value be entered, a
	/// formula with % takes the entered value as the percent. IdOkrugl is the rounding mode,
	/// UchInDoc puts the item into the printed costing, Reestr into the retail-price register.
	/// Changes are sent when a row is left and by "Сохранить", a deletion at once.
	/// </summary>
	public class FormRaschPlanCalc : IXTEREN.HeritableForms.HandBook.handBook
	{
		private IContainer components = null;
		private bool officeEnglish;
		/// <summary>
		/// Set while ApplyChanges runs grid.UpdateData, so a nested call returns at once.
		/// </summary>
		private bool updating;
		private System.Data.DataTable tbFormRaschPlanCalc;
		private System.Data.DataColumn colIdFormula;
		private System.Data.DataColumn colIdEnterprise;
		private System.Data.DataColumn colIdStatPlan;
		private System.Data.DataColumn colFormula;
		private System.Data.DataColumn colUchInDoc;
		private System.Data.DataColumn colIdOkrugl;
		private System.Data.DataColumn colReestr;
		private System.Data.DataTable tbStatPlan;
		private System.Data.DataColumn colStatPlanId;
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

		public FormRaschPlanCalc(bool officeEnglish)
		{
			this.officeEnglish = officeEnglish;
			InitializeComponent();
		}

		#endregion

		#region sys form methods

		private void FormRaschPlanCalc_Load(object sender, System.EventArgs e)
		{
			// Режимы округления (DataPlanCalcForm.Round).
			string[] modes = new string[] {"Без округления", "До тысяч", "До сотен", "До десятков", "До целого",
				"До 1 знака после запятой", "До 2 знаков после запятой", "До 3 знаков после запятой",
				"До 4 знаков после запятой", "До десятков (без ограничения)"};
			// Rounding codes are list indices 0 to 9, so reordering the list changes what stored
			// IdOkrugl values mean.
			for (int i = 0; i < modes.Length; i++)
				tbOkrugl.Rows.Add(new object[] {i, modes[i]});
			daStatPlan.Fill(tbStatPlan);
			grid.DropDowns["StatPlan"].SetDataBinding(tbStatPlan, "");
			grid.DropDowns["Okrugl"].SetDataBinding(tbOkrugl, "");
			// A new formula belongs to the current enterprise.
			colIdEnterprise.DefaultValue = _Common.IdEnterprise;
			// Only this enterprise's formulas are loaded, ordered by IdFormula, which fixes their
			// numbering.
			daHandBook.SelectCommand.Parameters["@IdEnterprise"].Value = _Common.IdEnterprise;
			daHandBook.Fill(tbFormRaschPlanCalc);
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
			// Returns without asking when there is no record under the cursor.
			if (grid.RecordCount == 0 || grid.GetRow().RowType != RowType.Record) return;
			if (MessageBox.Show(this, "Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			// AllowDelete is opened only around this call, and the deletion is sent at once by
			// ApplyChanges.
			grid.AllowDelete = InheritableBoolean.True;
			grid.Delete();
			grid.AllowDelete = InheritableBoolean.False;
			ApplyChanges();
		}

		/// <summary>
		/// Записать изменения. A formula without its costing item is not sent; it stays in the
		/// grid to be completed or deleted.
		/// </summary>
		private void ApplyChanges()
		{
			// UpdateData raises RecordAdded/RecordUpdated, which call here again: that call does nothing.
			if (updating) return;
			updating = true;
			// The finally block clears the flag even when UpdateData throws, so later saves are
			// not blocked.
			try { grid.UpdateData(); } finally { updating = false; }
			DataTable tb = tbFormRaschPlanCalc.GetChanges();
			if (tb == null) return;

			// One changed line without IdStatPlan stops the whole send, pending deletions
			// included; deleted rows are skipped since their current values cannot be read.
			foreach (DataRow row in tb.Rows)
				if (row.RowState != DataRowState.Deleted && row["IdStatPlan"] == DBNull.Value)
				{
					MessageBox.Show(this, "Не выбрана статья калькуляции.", "Калькуляция",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

			try
			{
				// On an error the message is shown and unsent changes stay pending in the table,
				// so the next save tries them again.
				daHandBook.Update(tbFormRaschPlanCalc);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка обновления tbFormRaschPlanCalc:\n\r" + ex.Message, "Ошибка БД",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Numbering follows grid position, so the row at position 1 shows 2 and later formulas
		/// refer to it as $C02.
		/// </summary>
		private void grid_LoadingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			// The number a later formula refers to this item by ($C01, $C02, ...).
			e.Row.Cells["Numbers"].Value = e.Row.Position + 1;
		}

		/// <summary>
		/// Handles both RecordAdded and RecordUpdated, so leaving a new or changed row sends it
		/// without pressing Save.
		/// </summary>
		private void grid_RecordChanged(object sender, System.EventArgs e)
		{
			ApplyChanges();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRaschPlanCalc));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.ds = new System.Data.DataSet();
			this.tbFormRaschPlanCalc = new System.Data.DataTable();
			this.colIdFormula = new System.Data.DataColumn();
			this.colIdEnterprise = new System.Data.DataColumn();
			this.colIdStatPlan = new System.Data.DataColumn();
			this.colFormula = new System.Data.DataColumn();
			this.colUchInDoc = new System.Data.DataColumn();
			this.colIdOkrugl = new System.Data.DataColumn();
			this.colReestr = new System.Data.DataColumn();
			this.tbStatPlan = new System.Data.DataTable();
			this.colStatPlanId = new System.Data.DataColumn();
			this.colNameStatPlan = new System.Data.DataColumn();
			this.tbOkrugl = new System.Data.DataTable();
			this.colOkruglId = new System.Data.DataColumn();
			this.colNameOkrugl = new System.Data.DataColumn();
			this.con = new System.Data.SqlClient.SqlConnection();
			this.daHandBook = new System.Data.SqlClient.SqlDataAdapter();
			this.daStatPlan = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschPlanCalc)).BeginInit();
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
			this.grid.DataMember = "tbFormRaschPlanCalc";
			this.grid.DataSource = this.ds;
			grid_DesignTimeLayout.LayoutString = resources.GetString("grid_DesignTimeLayout.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.Size = new System.Drawing.Size(713, 431);
			this.grid.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.grid_LoadingRow);
			this.grid.RecordAdded += new System.EventHandler(this.grid_RecordChanged);
			this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordChanged);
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
			this.panel.Size = new System.Drawing.Size(713, 431);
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
			this.ds.DataSetName = "dsFormRaschPlanCalc";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			this.ds.Tables.AddRange(new System.Data.DataTable[] {
			this.tbFormRaschPlanCalc,
			this.tbStatPlan,
			this.tbOkrugl});
			// 
			// tbFormRaschPlanCalc
			// 
			this.tbFormRaschPlanCalc.Columns.AddRange(new System.Data.DataColumn[] {
			this.colIdFormula,
			this.colIdEnterprise,
			this.colIdStatPlan,
			this.colFormula,
			this.colUchInDoc,
			this.colIdOkrugl,
			this.colReestr});
			this.tbFormRaschPlanCalc.TableName = "tbFormRaschPlanCalc";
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
			// colIdStatPlan
			// 
			this.colIdStatPlan.ColumnName = "IdStatPlan";
			this.colIdStatPlan.DataType = typeof(int);
			// 
			// colFormula
			// 
			this.colFormula.ColumnName = "Formula";
			this.colFormula.DefaultValue = "";
			this.colFormula.MaxLength = 1000;
			// 
			// colUchInDoc
			// 
			this.colUchInDoc.ColumnName = "UchInDoc";
			this.colUchInDoc.DataType = typeof(bool);
			this.colUchInDoc.DefaultValue = false;
			// 
			// colIdOkrugl
			// 
			this.colIdOkrugl.ColumnName = "IdOkrugl";
			this.colIdOkrugl.DataType = typeof(int);
			this.colIdOkrugl.DefaultValue = 0;
			// 
			// colReestr
			// 
			this.colReestr.ColumnName = "Reestr";
			this.colReestr.DataType = typeof(bool);
			this.colReestr.DefaultValue = false;
			// 
			// tbStatPlan
			// 
			this.tbStatPlan.Columns.AddRange(new System.Data.DataColumn[] {
			this.colStatPlanId,
			this.colNameStatPlan});
			this.tbStatPlan.TableName = "tbStatPlan";
			// 
			// colStatPlanId
			// 
			this.colStatPlanId.ColumnName = "IdStatPlan";
			this.colStatPlanId.DataType = typeof(int);
			// 
			// colNameStatPlan
			// 
			this.colNameStatPlan.ColumnName = "NameStatPlan";
			this.colNameStatPlan.MaxLength = 50;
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
			new System.Data.Common.DataTableMapping("Table", "tbFormRaschPlanCalc", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdFormula", "IdFormula"),
						new System.Data.Common.DataColumnMapping("IdEnterprise", "IdEnterprise"),
						new System.Data.Common.DataColumnMapping("IdStatPlan", "IdStatPlan"),
						new System.Data.Common.DataColumnMapping("Formula", "Formula"),
						new System.Data.Common.DataColumnMapping("UchInDoc", "UchInDoc"),
						new System.Data.Common.DataColumnMapping("IdOkrugl", "IdOkrugl"),
						new System.Data.Common.DataColumnMapping("Reestr", "Reestr")})});
			this.daHandBook.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT IdFormula, IdEnterprise, IdStatPlan, Formula, UchInDoc, IdOkrugl, Reestr FR" +
				"OM tbFormRaschPlanCalc WHERE (IdEnterprise = @IdEnterprise) ORDER BY IdFormula";
			this.sqlSelectCommand1.Connection = this.con;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbFormRaschPlanCalc (IdEnterprise, IdStatPlan, Formula, UchInDoc, IdO" +
				"krugl, Reestr) VALUES (@IdEnterprise, @IdStatPlan, @Formula, @UchInDoc, @IdOkrug" +
				"l, @Reestr); SELECT IdFormula, IdEnterprise, IdStatPlan, Formula, UchInDoc, IdOk" +
				"rugl, Reestr FROM tbFormRaschPlanCalc WHERE (IdFormula = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.con;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdEnterprise", System.Data.SqlDbType.Int, 4, "IdEnterprise"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStatPlan", System.Data.SqlDbType.Int, 4, "IdStatPlan"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Formula", System.Data.SqlDbType.VarChar, 1000, "Formula"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UchInDoc", System.Data.SqlDbType.Bit, 1, "UchInDoc"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdOkrugl", System.Data.SqlDbType.Int, 4, "IdOkrugl"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reestr", System.Data.SqlDbType.Bit, 1, "Reestr"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE tbFormRaschPlanCalc SET IdStatPlan = @IdStatPlan, Formula = @Formula, UchI" +
				"nDoc = @UchInDoc, IdOkrugl = @IdOkrugl, Reestr = @Reestr WHERE (IdFormula = @Ori" +
				"ginal_IdFormula)";
			this.sqlUpdateCommand1.Connection = this.con;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdStatPlan", System.Data.SqlDbType.Int, 4, "IdStatPlan"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Formula", System.Data.SqlDbType.VarChar, 1000, "Formula"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@UchInDoc", System.Data.SqlDbType.Bit, 1, "UchInDoc"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdOkrugl", System.Data.SqlDbType.Int, 4, "IdOkrugl"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Reestr", System.Data.SqlDbType.Bit, 1, "Reestr"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdFormula", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdFormula", System.Data.DataRowVersion.Original, null));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM tbFormRaschPlanCalc WHERE (IdFormula = @Original_IdFormula)";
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
			// FormRaschPlanCalc
			// 
			this.ClientSize = new System.Drawing.Size(840, 431);
			this.Name = "FormRaschPlanCalc";
			this.Text = "Формулы расчета статей плановой калькуляции";
			this.Load += new System.EventHandler(this.FormRaschPlanCalc_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbFormRaschPlanCalc)).EndInit();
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
