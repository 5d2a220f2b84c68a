/*
 * Lets the user view and edit the rows of tbStatPlan in a grid bound to the table in ds; each row
 * holds an integer IdStatPlan and a name of at most 50 characters. On load, daHandBook fills the
 * table. New rows are typed into the grid's new-record row at the bottom. Nothing reaches the
 * server until ApplyChanges runs, either from the save link or right after a confirmed deletion.
 * ApplyChanges holds back the whole batch while any added or edited row has a blank name;
 * otherwise daHandBook.Update sends the inserts, updates and deletes through the SQL commands
 * built in InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Janus.Windows.GridEX;
using System.Data;
using System.Data.SqlClient;

namespace IXTEREN.WareHouse.Handbook
{
	/// <summary>
	/// Справочник статей калькуляции (tbStatPlan). Changes are sent by "Сохранить", a deletion
	/// at once; the planned and actual costing formulas refer to the items by IdStatPlan.
	/// </summary>
	public class CalcItemsForm : IXTEREN.HeritableForms.HandBook.handBook
	{
		private IContainer components = null;
		private System.Data.DataTable tbStatPlan;
		private System.Data.DataColumn colIdStatPlan;
		private System.Data.DataColumn colNameStatPlan;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;

		#region Конструкторы

		public CalcItemsForm()
		{
			InitializeComponent();
		}

		#endregion

		#region sys form methods

		private void CalcItemsForm_Load(object sender, System.EventArgs e)
		{
			// The adapter's mapping from "Table" to tbStatPlan makes Fill load straight into the
			// designer-built table that the grid shows.
			daHandBook.Fill(ds);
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
			// Only a real data row can be deleted: on an empty grid, or with the cursor on the
			// new-record row, nothing happens.
			if (grid.RecordCount == 0 || grid.GetRow().RowType != RowType.Record) return;
			if (MessageBox.Show(this, "Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			// AllowDelete is off by design, so it is opened just for this one Delete call; the
			// removed row is then sent at once.
			grid.AllowDelete = InheritableBoolean.True;
			grid.Delete();
			grid.AllowDelete = InheritableBoolean.False;
			ApplyChanges();
		}

		/// <summary>
		/// Записать изменения. An item without a name is not sent; it stays in the grid to be
		/// named or deleted.
		/// </summary>
		private void ApplyChanges()
		{
			// The row being edited is committed first, so that it is sent with the others.
			grid.UpdateData();
			// GetChanges returns null when no row is added, modified or deleted, so a save with
			// nothing pending does no database work.
			DataTable tb = tbStatPlan.GetChanges();
			if (tb == null) return;

			// Deleted rows are skipped because their current values cannot be read. Example: one
			// new row named "  " trims to empty, so the warning shows and no row is sent, not even
			// the valid ones.
			foreach (DataRow row in tb.Rows)
				if (row.RowState != DataRowState.Deleted && row["NameStatPlan"].ToString().Trim() == "")
				{
					MessageBox.Show(this, "Не задано наименование статьи.", "Калькуляция",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

			try
			{
				// The insert reads the saved row back, so a new item gets its IdStatPlan here.
				daHandBook.Update(tbStatPlan);
			}
			catch (Exception ex)
			{
				// Rows sent before the failing one are accepted; the failing row and any after it
				// stay pending and are tried again on the next save.
				MessageBox.Show(this, "Ошибка обновления tbStatPlan:\n\r" + ex.Message, "Ошибка БД",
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

		/// <summary>
		/// The connection string comes from the Connection.ConnectionString app setting. The update
		/// and delete commands find their row by the Original version of IdStatPlan.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalcItemsForm));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.ds = new System.Data.DataSet();
			this.tbStatPlan = new System.Data.DataTable();
			this.colIdStatPlan = new System.Data.DataColumn();
			this.colNameStatPlan = new System.Data.DataColumn();
			this.con = new System.Data.SqlClient.SqlConnection();
			this.daHandBook = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).BeginInit();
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
			this.grid.DataMember = "tbStatPlan";
			this.grid.DataSource = this.ds;
			grid_DesignTimeLayout.LayoutString = resources.GetString("grid_DesignTimeLayout.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.Size = new System.Drawing.Size(488, 431);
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
			this.panel.Size = new System.Drawing.Size(488, 431);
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
			this.ds.DataSetName = "dsCalcItems";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			this.ds.Tables.AddRange(new System.Data.DataTable[] {
			this.tbStatPlan});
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
			this.colNameStatPlan.MaxLength = 50;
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
			new System.Data.Common.DataTableMapping("Table", "tbStatPlan", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdStatPlan", "IdStatPlan"),
						new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan")})});
			this.daHandBook.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT IdStatPlan, NameStatPlan FROM tbStatPlan";
			this.sqlSelectCommand1.Connection = this.con;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbStatPlan (NameStatPlan) VALUES (@NameStatPlan); SELECT IdStatPlan, " +
				"NameStatPlan FROM tbStatPlan WHERE (IdStatPlan = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.con;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameStatPlan", System.Data.SqlDbType.VarChar, 50, "NameStatPlan"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE tbStatPlan SET NameStatPlan = @NameStatPlan WHERE (IdStatPlan = @Original_" +
				"IdStatPlan)";
			this.sqlUpdateCommand1.Connection = this.con;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameStatPlan", System.Data.SqlDbType.VarChar, 50, "NameStatPlan"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdStatPlan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStatPlan", System.Data.DataRowVersion.Original, null));
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM tbStatPlan WHERE (IdStatPlan = @Original_IdStatPlan)";
			this.sqlDeleteCommand1.Connection = this.con;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdStatPlan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStatPlan", System.Data.DataRowVersion.Original, null));
			// 
			// CalcItemsForm
			// 
			this.ClientSize = new System.Drawing.Size(615, 431);
			this.Name = "CalcItemsForm";
			this.Text = "Справочник статей калькуляции";
			this.Load += new System.EventHandler(this.CalcItemsForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).EndInit();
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
