/*
 * Keeps the raw-material signs table editable in one grid and writes each change to the database
 * as soon as it is made. The public constructor sets up the connection, data set and adapter. Load
 * fills the table and sorts the grid by order. Insert or the add link appends a row with the next
 * code and order; Ctrl+Delete or the delete link removes the current row after a confirmation. A
 * finished edit, a delete and the save link all go through ApplyChanges, which sends pending rows
 * through the adapter.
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
	/// Справочник признаков сырья (SprPriznSyria). Порядок признаков задается полем
	/// "Порядок", по нему отсортирован список.
	/// </summary>
	public class PriznSyria : IXTEREN.HeritableForms.HandBook.handBook
	{
		#region まとめ

		private IContainer components;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Chains to the private constructor so the designer layout exists first, then sets the
		/// inherited con, ds and daHandBook that Load and ApplyChanges rely on.
		/// </summary>
		public PriznSyria(System.Data.SqlClient.SqlConnection con) : this()
		{
			this.con = con;
			this.ds = new DataSet("dsPriznSyria");
			daHandBook = dataBaseConnect.createDA_PriznSyria(con);
		}

		// Конструктор без параметров.
		// Недоступен для вызова
		private PriznSyria()
		{
			InitializeComponent();
		}

		#endregion

		#region События формы

		private void PriznSyria_Load(object sender, System.EventArgs e)
		{
			// Fill creates the table under the name "SprPriznSyria", the name every other method
			// looks it up by.
			daHandBook.Fill(ds, "SprPriznSyria");
			grid.DataSource = ds.Tables["SprPriznSyria"];
			grid.RootTable.SortKeys.Add(new GridEXSortKey(grid.RootTable.Columns["ordnumber"]));
		}

		/// <summary>
		/// Новая строка получает код и порядок на единицу больше наибольших; название вводится в
		/// гриде.
		/// </summary>
		private void AddString()
		{
			DataTable tb = ds.Tables["SprPriznSyria"];
			// Compute returns DBNull on an empty table, so the first row gets code 1 and order 1.
			// Example: codes 3 and 7 with a largest order of 5 give a new row with code 8 and
			// order 6.
			object max = tb.Compute("MAX(IDPriznSyria)", "");
			object maxOrd = tb.Compute("MAX(ordnumber)", "");
			DataRow dr = tb.NewRow();
			dr["IDPriznSyria"] = (max == DBNull.Value) ? 1 : Convert.ToInt32(max) + 1;
			dr["ordnumber"] = (maxOrd == DBNull.Value) ? 1 : Convert.ToInt32(maxOrd) + 1;
			tb.Rows.Add(dr);
			// The grid is sorted by order, so the new row is found by its code rather than by
			// position.
			MoveToNew(Convert.ToInt32(dr["IDPriznSyria"]));
			grid.Focus();
		}

		private void DeleteString()
		{
			if (grid.RecordCount == 0)
				return;
			if (MessageBox.Show(this, "Удалить запись?", "АРМ 'Калькуляция'",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;
			// Deleting through the grid and saving at once means a confirmed delete reaches the
			// database without a separate save.
			grid.Delete();
			ApplyChanges();
		}

		#region Навигация по свойствам: ApplyChanges() и MoveToNew()

		/// <summary>
		/// Пишет в базу все изменения таблицы. Строка, которую база не приняла, остается
		/// измененной, и ее можно исправить или удалить.
		/// </summary>
		private void ApplyChanges()
		{
			// GetChanges returns null when nothing is pending, which skips the database round
			// trip.
			if (ds.Tables["SprPriznSyria"].GetChanges() == null)
				return;
			try
			{
				daHandBook.Update(ds.Tables["SprPriznSyria"]);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка записи в базу. " + ex.Message, "АРМ 'Калькуляция'",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void MoveToNew(int id)
		{
			// Linear scan of the grid rows; the first row with a matching code becomes current,
			// and if none matches the position stays as it was.
			for (int i = 0; i < grid.RecordCount; i++)
			{
				if (Convert.ToInt32(grid.GetRow(i).Cells["IDPriznSyria"].Value) == id)
				{
					grid.MoveTo(i);
					break;
				}
			}
		}

		#endregion

		private void grid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Insert:
					AddString();
					break;
				case Keys.Delete:
					// A plain Delete does nothing here; deletion needs Ctrl held down.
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

		/// <summary>
		/// Every record finished in the grid is saved straight away.
		/// </summary>
		private void grid_RecordUpdated(object sender, System.EventArgs e)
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

		#region まとめ

		/// <summary>
		/// The grid's own new-row line is off, so rows are only added through AddString; Find, copy
		/// and print are hidden, and the key, record, link and load handlers are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriznSyria));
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
			// PriznSyria
			// 
			this.ClientSize = new System.Drawing.Size(654, 363);
			this.Name = "PriznSyria";
			this.Text = "Справочник признаков сырья";
			this.Load += new System.EventHandler(this.PriznSyria_Load);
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
