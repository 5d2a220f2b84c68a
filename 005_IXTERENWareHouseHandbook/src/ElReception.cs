/*
 * Shows the recipe elements of tbElRec in a grid bound to ds, together with unit and sort names
 * taken from the SprEdIz and tbSort lookup tables of MainDataBase. Load fills both lookup tables
 * and the main table, then binds the lookups to the grid's EdIz and Sort drop-downs. Edits stay in
 * ds until ApplyChanges runs, which happens from the save link, after a confirmed deletion and at
 * the start of each selection. ApplyChanges holds back the batch while any live row lacks a name
 * or a unit. In picker mode, HandleSelection passes the current saved row to the callback and
 * closes the form.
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
	/// Справочник элементов рецептуры (tbElRec). Opened without a callback it is the handbook
	/// itself; with a callback it is the picker of the recipe forms: "Выбрать" or a double-click
	/// hands the current element to the callback and closes the form. Changes are sent by
	/// "Сохранить", a deletion at once.
	/// </summary>
	public class ElReception : IXTEREN.HeritableForms.HandBook.handBook
	{
		/// <summary>
		/// The callback receives the grid's DataRowView, so the receiver can read IdElRec, EdIzId,
		/// EdIz and the other columns of the chosen row.
		/// </summary>
		public new delegate void Callback(DataRowView drv);
		/// <summary>
		/// Null when the form is opened as a plain handbook; in that case grid_DoubleClick starts
		/// no selection.
		/// </summary>
		private Callback _callback = null;

		private IContainer components = null;
		private System.Data.DataTable tbElRec;
		private System.Data.DataColumn colIdElRec;
		private System.Data.DataColumn colNameElRec;
		private System.Data.DataColumn colEdIzId;
		private System.Data.DataColumn colEdIz;
		private System.Data.DataColumn colIdSort;
		private System.Data.DataColumn colNameSort;
		private System.Data.DataTable tbSprEdIz;
		private System.Data.DataColumn colSprEdIzEdIzID;
		private System.Data.DataColumn colSprEdIzEdIz;
		private System.Data.DataTable tbSort;
		private System.Data.DataColumn colSortIdSort;
		private System.Data.DataColumn colSortNameSort;
		private System.Data.SqlClient.SqlDataAdapter daEdIz;
		private System.Data.SqlClient.SqlDataAdapter daSort;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;

		#region Конструкторы

		public ElReception()
		{
			InitializeComponent();
		}

		/// <param name="callback">Процедура обратного вызова для возвращения выбранного элемента</param>
		public ElReception(Callback callback) : this()
		{
			this.SelectItem.Visible = true;
			_callback = callback;
		}

		#endregion

		#region sys form methods

		private void ElReception_Load(object sender, System.EventArgs e)
		{
			// Each adapter's table mapping sends its rows to SprEdIz, tbSort or tbElRec, the
			// tables the grid and its drop-downs are bound to.
			daEdIz.Fill(ds);
			daSort.Fill(ds);
			daHandBook.Fill(ds);
			((GridEX)grid.DropDowns["EdIz"]).SetDataBinding(ds, "SprEdIz");
			((GridEX)grid.DropDowns["Sort"]).SetDataBinding(ds, "tbSort");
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
			// A deletion needs a real data row under the cursor; on an empty grid or on the
			// new-record row nothing happens.
			if (grid.RecordCount == 0 || grid.GetRow().RowType != RowType.Record) return;
			if (MessageBox.Show(this, "Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			// AllowDelete is off by design and is opened only for this call, so deletion always
			// goes through the prompt above.
			grid.AllowDelete = InheritableBoolean.True;
			grid.Delete();
			grid.AllowDelete = InheritableBoolean.False;
			ApplyChanges();
		}

		/// <summary>
		/// Записать изменения. The recipe forms read the unit of an element (EdIzId), so an element
		/// is sent only with a name and a unit; until then it stays in the grid.
		/// </summary>
		private void ApplyChanges()
		{
			// The row being edited is committed first, so that it is sent with the others.
			grid.UpdateData();
			// GetChanges returns null when nothing is pending, so nothing is sent.
			DataTable tb = tbElRec.GetChanges();
			if (tb == null) return;

			// Example: a new row named "Sugar" with no unit picked still has EdIzId set to DBNull,
			// so the warning shows and nothing is sent, not even the valid rows.
			foreach (DataRow row in tb.Rows)
				if (row.RowState != DataRowState.Deleted &&
					(row["NameElRec"].ToString().Trim() == "" || row["EdIzId"] == DBNull.Value))
				{
					MessageBox.Show(this, "Укажите наименование и единицу измерения элемента.", "Калькуляция",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

			try
			{
				// The insert and update commands read the saved row back, so IdElRec, EdIz and
				// NameSort come from the server.
				daHandBook.Update(tbElRec);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка обновления tbElRec:\n\r" + ex.Message, "Ошибка БД",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Only a saved element is handed back, since the recipe line keeps its IdElRec; pending
		/// changes are saved first.
		/// </summary>
		private void HandleSelection()
		{
			ApplyChanges();
			// ApplyChanges may have refused the batch or failed, so the row is checked afterwards.
			// A new row that was never saved still has a DBNull IdElRec; it is not handed back,
			// and the form stays open.
			if (grid.RecordCount == 0 || grid.GetRow().RowType != RowType.Record) return;
			DataRowView drv = (DataRowView)grid.GetRow().DataRow;
			if (drv["IdElRec"] == DBNull.Value) return;
			// The callback runs before Close, while the form and its data set are still alive.
			_callback(drv);
			Close();
		}

		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
			if (_callback != null)
				HandleSelection();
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

		private void SelectItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			HandleSelection();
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
		/// All of daHandBook's commands and both lookup selects share one connection, read from the
		/// Connection.ConnectionString app setting. The main select left-joins the two lookups, so
		/// an element with no unit or sort still appears, with empty names.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElReception));
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.ds = new System.Data.DataSet();
			this.tbElRec = new System.Data.DataTable();
			this.colIdElRec = new System.Data.DataColumn();
			this.colNameElRec = new System.Data.DataColumn();
			this.colEdIzId = new System.Data.DataColumn();
			this.colEdIz = new System.Data.DataColumn();
			this.colIdSort = new System.Data.DataColumn();
			this.colNameSort = new System.Data.DataColumn();
			this.tbSprEdIz = new System.Data.DataTable();
			this.colSprEdIzEdIzID = new System.Data.DataColumn();
			this.colSprEdIzEdIz = new System.Data.DataColumn();
			this.tbSort = new System.Data.DataTable();
			this.colSortIdSort = new System.Data.DataColumn();
			this.colSortNameSort = new System.Data.DataColumn();
			this.con = new System.Data.SqlClient.SqlConnection();
			this.daHandBook = new System.Data.SqlClient.SqlDataAdapter();
			this.daEdIz = new System.Data.SqlClient.SqlDataAdapter();
			this.daSort = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbElRec)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSprEdIz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSort)).BeginInit();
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
			this.grid.DataMember = "tbElRec";
			this.grid.DataSource = this.ds;
			grid_DesignTimeLayout.LayoutString = resources.GetString("grid_DesignTimeLayout.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.Size = new System.Drawing.Size(488, 431);
			this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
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
			// SelectItem
			// 
			this.SelectItem.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.SelectItem_LinkClicked);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsElReception";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			this.ds.Tables.AddRange(new System.Data.DataTable[] {
			this.tbElRec,
			this.tbSprEdIz,
			this.tbSort});
			// 
			// tbElRec
			// 
			this.tbElRec.Columns.AddRange(new System.Data.DataColumn[] {
			this.colIdElRec,
			this.colNameElRec,
			this.colEdIzId,
			this.colEdIz,
			this.colIdSort,
			this.colNameSort});
			this.tbElRec.TableName = "tbElRec";
			// 
			// colIdElRec
			// 
			this.colIdElRec.ColumnName = "IdElRec";
			this.colIdElRec.DataType = typeof(int);
			// 
			// colNameElRec
			// 
			this.colNameElRec.ColumnName = "NameElRec";
			this.colNameElRec.MaxLength = 50;
			// 
			// colEdIzId
			// 
			this.colEdIzId.ColumnName = "EdIzId";
			this.colEdIzId.DataType = typeof(short);
			// 
			// colEdIz
			// 
			this.colEdIz.ColumnName = "EdIz";
			// 
			// colIdSort
			// 
			this.colIdSort.ColumnName = "IdSort";
			this.colIdSort.DataType = typeof(byte);
			// 
			// colNameSort
			// 
			this.colNameSort.ColumnName = "NameSort";
			// 
			// tbSprEdIz
			// 
			this.tbSprEdIz.Columns.AddRange(new System.Data.DataColumn[] {
			this.colSprEdIzEdIzID,
			this.colSprEdIzEdIz});
			this.tbSprEdIz.TableName = "SprEdIz";
			// 
			// colSprEdIzEdIzID
			// 
			this.colSprEdIzEdIzID.ColumnName = "EdIzID";
			this.colSprEdIzEdIzID.DataType = typeof(short);
			// 
			// colSprEdIzEdIz
			// 
			this.colSprEdIzEdIz.ColumnName = "EdIz";
			// 
			// tbSort
			// 
			this.tbSort.Columns.AddRange(new System.Data.DataColumn[] {
			this.colSortIdSort,
			this.colSortNameSort});
			this.tbSort.TableName = "tbSort";
			// 
			// colSortIdSort
			// 
			this.colSortIdSort.ColumnName = "IdSort";
			this.colSortIdSort.DataType = typeof(byte);
			// 
			// colSortNameSort
			// 
			this.colSortNameSort.ColumnName = "NameSort";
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
			new System.Data.Common.DataTableMapping("Table", "tbElRec", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdElRec", "IdElRec"),
						new System.Data.Common.DataColumnMapping("NameElRec", "NameElRec"),
						new System.Data.Common.DataColumnMapping("EdIzId", "EdIzId"),
						new System.Data.Common.DataColumnMapping("EdIz", "EdIz"),
						new System.Data.Common.DataColumnMapping("IdSort", "IdSort"),
						new System.Data.Common.DataColumnMapping("NameSort", "NameSort")})});
			this.daHandBook.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// daEdIz
			// 
			this.daEdIz.SelectCommand = this.sqlSelectCommand2;
			this.daEdIz.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "SprEdIz", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("EdIzID", "EdIzID"),
						new System.Data.Common.DataColumnMapping("EdIz", "EdIz")})});
			// 
			// daSort
			// 
			this.daSort.SelectCommand = this.sqlSelectCommand3;
			this.daSort.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
			new System.Data.Common.DataTableMapping("Table", "tbSort", new System.Data.Common.DataColumnMapping[] {
						new System.Data.Common.DataColumnMapping("IdSort", "IdSort"),
						new System.Data.Common.DataColumnMapping("NameSort", "NameSort")})});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT er.IdElRec, er.NameElRec, er.EdIzId, ei.EdIz, er.IdSort, ss.NameSort FROM " +
				"tbElRec er LEFT OUTER JOIN MainDataBase.dbo.SprEdIz ei ON ei.EdIzID = er.EdIzId " +
				"LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON ss.IdSort = er.IdSort";
			this.sqlSelectCommand1.Connection = this.con;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbElRec (NameElRec, EdIzId, IdSort) VALUES (@NameElRec, @EdIzId, @IdS" +
				"ort); SELECT er.IdElRec, er.NameElRec, er.EdIzId, ei.EdIz, er.IdSort, ss.NameSor" +
				"t FROM tbElRec er LEFT OUTER JOIN MainDataBase.dbo.SprEdIz ei ON ei.EdIzID = er." +
				"EdIzId LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON ss.IdSort = er.IdSort WHERE" +
				" (er.IdElRec = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.con;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameElRec", System.Data.SqlDbType.VarChar, 50, "NameElRec"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzId", System.Data.SqlDbType.SmallInt, 2, "EdIzId"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
			this.sqlInsertCommand1.UpdatedRowSource = System.Data.UpdateRowSource.FirstReturnedRecord;
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE tbElRec SET NameElRec = @NameElRec, EdIzId = @EdIzId, IdSort = @IdSort WHE" +
				"RE (IdElRec = @Original_IdElRec); SELECT er.IdElRec, er.NameElRec, er.EdIzId, ei" +
				".EdIz, er.IdSort, ss.NameSort FROM tbElRec er LEFT OUTER JOIN MainDataBase.dbo.S" +
				"prEdIz ei ON ei.EdIzID = er.EdIzId LEFT OUTER JOIN MainDataBase.dbo.tbSort ss ON" +
				" ss.IdSort = er.IdSort WHERE (er.IdElRec = @Original_IdElRec)";
			this.sqlUpdateCommand1.Connection = this.con;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameElRec", System.Data.SqlDbType.VarChar, 50, "NameElRec"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EdIzId", System.Data.SqlDbType.SmallInt, 2, "EdIzId"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IdSort", System.Data.SqlDbType.TinyInt, 1, "IdSort"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdElRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdElRec", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand1.UpdatedRowSource = System.Data.UpdateRowSource.FirstReturnedRecord;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM tbElRec WHERE (IdElRec = @Original_IdElRec)";
			this.sqlDeleteCommand1.Connection = this.con;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdElRec", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdElRec", System.Data.DataRowVersion.Original, null));
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "SELECT EdIzID, EdIz FROM MainDataBase.dbo.SprEdIz";
			this.sqlSelectCommand2.Connection = this.con;
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = "SELECT IdSort, NameSort FROM MainDataBase.dbo.tbSort";
			this.sqlSelectCommand3.Connection = this.con;
			// 
			// ElReception
			// 
			this.ClientSize = new System.Drawing.Size(615, 431);
			this.Name = "ElReception";
			this.Text = "Справочник элементов рецептуры";
			this.Load += new System.EventHandler(this.ElReception_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbElRec)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSprEdIz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbSort)).EndInit();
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
