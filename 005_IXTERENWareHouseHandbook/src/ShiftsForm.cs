/*
 * Shows and edits the shift list in a grid on the inherited handbook form. The constructor keeps
 * the connection and binds the grid to the tbShifts table of a new dataset. The Load handler then
 * builds an adapter from that connection and fills the table. The save link writes pending edits
 * back through the same adapter.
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
	public class ShiftsForm : IXTEREN.HeritableForms.HandBook.handBook
	{
		#region まとめ

		private IContainer components;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Chains to the private constructor first, so InitializeComponent has built the grid
		/// before its columns are set up here.
		/// </summary>
		public ShiftsForm(System.Data.SqlClient.SqlConnection con) : this()
		{
			this.con = con;
			this.ds = new IXTEREN.WareHouse.Handbook.ds();
			grid.RootTable.Columns["col1"].Caption = "Код";
			grid.RootTable.Columns["col1"].EditType = EditType.NoEdit;
			grid.RootTable.Columns["col2"].Caption = "Название";
			grid.RootTable.Columns["col3"].Visible = false;
			grid.RootTable.Columns["col4"].Visible = false;
			grid.RootTable.Columns["col1"].DataMember = "Id_Shift";
			grid.RootTable.Columns["col2"].DataMember = "Name_Shift";
			grid.NewRowPosition = NewRowPosition.BottomRow;
			// The grid is bound while the table is still empty; rows show up once Load fills it.
			grid.DataSource = this.ds.Tables["tbShifts"];
		}

		// Конструктор без параметров.
		// Недоступен для вызова
		private ShiftsForm()
		{
			InitializeComponent();
		}

		#endregion

		#region sys form methods

		private void ShiftsForm_Load (object sender, System.EventArgs e)
		{
			// Relies on con from the public constructor; navSave_LinkClicked saves through the
			// adapter kept here.
			daHandBook =  masterDB.createDA_Shifts(con);
			daHandBook.Fill(this.ds.Tables["tbShifts"]);
		}
		private void grid_KeyDown(object sender, KeyEventArgs e)
		{
		}
		// Перейти на добавленную строку
		private int MoveToNew()
		{
			int id = 0;
			int _id = 0;
			int position = 0;
			// Looks for the first row whose code equals id, which stays 0; with no match, position
			// stays 0 and the grid moves to the first row.
			for (int i = 0; i < grid.RecordCount; i++)
			{
				_id = Convert.ToInt32(grid.GetRow(i).Cells["col1"].Value);
				if (id == _id) 
				{ 
					position = grid.GetRow(i).Position; 
					break; 
				}
			}
			grid.MoveTo(position);

			return id;
		}

		#endregion

		/// <summary>
		/// Сохранить все изменения
		/// </summary>
		private void navSave_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
		{
			// GetChanges returns null when nothing was added, edited or deleted, so no database
			// call is made.
			DataTable tb = ds.Tables["tbShifts"].GetChanges();
			if (tb != null)
			{ 
				try
				{
					daHandBook.Update(ds.Tables["tbShifts"]);
					// Update works on the form's own table, so rows saved before a failing row are
					// accepted at once and are not sent again; accepting the rest here keeps the
					// next save from sending the same rows again. If Update throws, this is skipped
					// and the unsaved edits stay pending for another try.
					ds.Tables["tbShifts"].AcceptChanges();
				}
				catch (SqlException ex) 
				{ 
					MessageBox.Show("Ошибка записи в базу. " + ex.Message);
				}
			}
		} 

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

		private void InitializeComponent()
		{
			Janus.Windows.GridEX.GridEXLayout grid_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftsForm));
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBar)).BeginInit();
			this.navBar.SuspendLayout();
			this.panel.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid
			// 
			this.grid.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
			grid_DesignTimeLayout.LayoutString = resources.GetString("gridEXLayout1.LayoutString");
			this.grid.DesignTimeLayout = grid_DesignTimeLayout;
			this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.grid.HeaderFormatStyle.FontBold = Janus.Windows.GridEX.TriState.True;
			this.grid.Size = new System.Drawing.Size(488, 431);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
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
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			// 
			// Find
			// 
			this.Find.Visible = false;
			// 
			// Add
			// 
			this.AddItem.Visible = false;
			// 
			// Copy
			// 
			this.CopyItem.Visible = false;
			// 
			// Delete
			// 
			this.DeleteItem.Visible = false;
			// 
			// navSave
			// 
			this.navSave.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navSave_LinkClicked);
			// 
			// ShiftsForm
			// 
			this.ClientSize = new System.Drawing.Size(615, 431);
			this.Name = "ShiftsForm";
			this.Load += new System.EventHandler(this.ShiftsForm_Load);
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
