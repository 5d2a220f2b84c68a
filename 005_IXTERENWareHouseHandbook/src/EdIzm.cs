/*
 * Edits the unit-of-measure table SprEdIz over a connection string passed in by the caller. The
 * adapter comes from dataBaseConnect.createDA_EdIz and gets its delete command here. On load the
 * adapter fills table SprEdIz in ds, and the grid is bound to it. The grid cannot add rows itself,
 * so AddString, reached by the Insert key or the add link, appends a row with the next code and
 * moves the cursor onto it. Ctrl+Delete or the delete link removes the current row after a prompt.
 * ApplyChanges sends pending changes when a grid record is updated, after a deletion and from the
 * save link.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Janus.Windows.GridEX;
using System.Data;
using System.Data.SqlClient;
using IXTEREN.WareHouse.Common;

namespace IXTEREN.WareHouse.Handbook
{
	/// <summary>
	/// Справочник единиц измерения (SprEdIz). Изменения пишутся в базу при выходе из строки
	/// и по "Сохранить".
	/// </summary>
	public class EdIzm : IXTEREN.HeritableForms.HandBook.handBook
	{
		#region まとめ

		private IContainer components;

		#endregion

		#region Конструкторы

		/// <summary>
		/// The private constructor builds the controls first; this one then sets the inherited con,
		/// ds and daHandBook that the Load handler relies on.
		/// </summary>
		public EdIzm(string conStr) : this()
		{
			this.con = new SqlConnection(conStr);
			this.ds = new DataSet("dsEdIzm");
			daHandBook = dataBaseConnect.createDA_EdIz(con);
			// The adapter comes without a delete text.
			daHandBook.DeleteCommand.CommandText = "DELETE FROM dbo.SprEdIz WHERE (EdIzID = @Original_EdIzID)";
			daHandBook.DeleteCommand.Connection = con;
			// The key is read from the row's Original version of EdIzID, so a row whose code was
			// edited before deletion is still found by its stored code.
			daHandBook.DeleteCommand.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_EdIzID", System.Data.SqlDbType.SmallInt, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EdIzID", System.Data.DataRowVersion.Original, null));
		}

		// Конструктор без параметров.
		// Недоступен для вызова
		private EdIzm()
		{
			InitializeComponent();
		}

		#endregion

		#region События формы

		private void EdIzm_Load(object sender, System.EventArgs e)
		{
			daHandBook.Fill(ds, "SprEdIz");
			grid.DataSource = ds.Tables["SprEdIz"];
		}

		/// <summary>
		/// Новая строка получает код на единицу больше наибольшего; остальное вводится в гриде.
		/// </summary>
		private void AddString()
		{
			DataTable tb = ds.Tables["SprEdIz"];
			object max = tb.Compute("MAX(EdIzID)", "");
			DataRow dr = tb.NewRow();
			// MAX over an empty table gives DBNull, so the first code is 1; with codes 1, 2 and 5
			// present, the new row gets 6. Only the rows in the local table are counted.
			dr["EdIzID"] = (max == DBNull.Value) ? 1 : Convert.ToInt32(max) + 1;
			tb.Rows.Add(dr);
			// The code is read back from the new row so that MoveToNew can find it by value,
			// wherever the grid has placed the row.
			MoveToNew(Convert.ToInt32(dr["EdIzID"]));
			grid.Focus();
		}

		private void DeleteString()
		{
			if (grid.RecordCount == 0)
				return;
			if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			grid.Delete();
			ApplyChanges();
		}

		#region Навигация по свойствам: ApplyChanges() и MoveToNew()

		/// <summary>
		/// Пишет в базу все изменения таблицы. Строка, которую база не приняла (например, код,
		/// который уже есть), остается измененной, и ее можно исправить или удалить.
		/// </summary>
		private void ApplyChanges()
		{
			if (ds.Tables["SprEdIz"].GetChanges() == null)
				return;
			try
			{
				daHandBook.Update(ds.Tables["SprEdIz"]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка записи в базу. " + ex.Message, "АРМ 'Калькуляция'",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MoveToNew(int id)
		{
			// A linear scan over the grid's records; if no record holds the id, the cursor stays
			// where it was.
			for (int i = 0; i < grid.RecordCount; i++)
			{
				if (Convert.ToInt32(grid.GetRow(i).Cells["EdIzID"].Value) == id)
				{
					grid.MoveTo(i);
					break;
				}
			}
		}

		#endregion

		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Plain Delete is not handled here; only Ctrl+Delete calls DeleteString, and that
			// still asks before deleting.
			switch (e.KeyCode)
			{
				case Keys.Insert:
					AddString();
					break;
				case Keys.Delete:
					if (e.Control)
						DeleteString();
					break;
			}
		}

		#endregion

		#region Работа с меню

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

		#region Записи и их отображение

		private void grid_RecordUpdated(object sender, System.EventArgs e)
		{
			// Each committed grid edit is written immediately; a row the database rejects stays
			// pending and is tried again on the next edit or save.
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

		#region まとめ

		/// <summary>
		/// Only the grid settings and event hookups are set here; the connection, data set and
		/// adapter come from the public constructor.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdIzm));
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.panel.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
			grid_DesignTimeLayout.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grid_KeyUp);
			this.grid.RecordUpdated += new System.EventHandler(this.grid_RecordUpdated);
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
			// EdIzm
			// 
			this.ClientSize = new System.Drawing.Size(654, 363);
			this.Name = "EdIzm";
			this.Text = "Справочник единиц измерения";
			this.Load += new System.EventHandler(this.EdIzm_Load);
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
