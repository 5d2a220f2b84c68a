/*
 * Shows the plan calculation items from tbStatPlan in a grid that can be browsed, edited and used
 * as a picker. The grid is read-only until Add, Change, Insert or Shift+Enter turns editing on.
 * ApplyUpdates turns editing off and sends pending changes through daStatPlan. Leaving the row,
 * resizing the grid, pressing Enter or deleting a row all end in ApplyUpdates. With editing off,
 * Enter or double-click hands the current row to the callback and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace Calculation
{
	/// <summary>
	/// Статьи плановой калькуляции (tbStatPlan). Opened by StatFact as a picker: Enter or
	/// double-click hands the current row to the callback and closes the form.
	/// </summary>
	public class StatPlan : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the chosen row view; the form closes right after the call.
		/// </summary>
		public delegate void Callback(DataRowView drv);
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ImageList imagelist;
		private System.Windows.Forms.ToolBarButton tbApply;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton tbAdd;
		private System.Windows.Forms.ToolBarButton tbDelete;
		private System.Windows.Forms.ToolBarButton tbChange;
		private Janus.Windows.GridEX.GridEX grid;
		/// <summary>
		/// Set only in StatPlan_Load, so every handler that reads it relies on the form having
		/// loaded.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cm = null;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.ComponentModel.IContainer components;

		private StatPlan()
		{
			InitializeComponent();
		}

		private Callback _callback;

		public StatPlan (Callback callback) : this()
		{
			_callback = callback;
		}


		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Код, автоматически созданный конструктором форм Windows

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое этого метода при помощи редактора кода.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter daStatPlan;
		private System.Data.DataSet ds;
		private System.Data.DataTable tbStatPlan;
		private System.Data.DataColumn colIdStatPlan;
		private System.Data.DataColumn colNameStatPlan;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StatPlan));
			Janus.Windows.GridEX.GridEXLayout StatPlan_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbApply = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.tbDelete = new System.Windows.Forms.ToolBarButton();
			this.tbChange = new System.Windows.Forms.ToolBarButton();
			this.imagelist = new System.Windows.Forms.ImageList(this.components);
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.ds = new System.Data.DataSet();
			this.tbStatPlan = new System.Data.DataTable();
			this.colIdStatPlan = new System.Data.DataColumn();
			this.colNameStatPlan = new System.Data.DataColumn();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daStatPlan = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// toolBar
			// 
			this.toolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.tbApply,
																						this.toolBarButton4,
																						this.tbAdd,
																						this.tbDelete,
																						this.tbChange});
			this.toolBar.ButtonSize = new System.Drawing.Size(24, 22);
			this.toolBar.Divider = false;
			this.toolBar.DropDownArrows = true;
			this.toolBar.ImageList = this.imagelist;
			this.toolBar.Location = new System.Drawing.Point(0, 0);
			this.toolBar.Name = "toolBar";
			this.toolBar.ShowToolTips = true;
			this.toolBar.Size = new System.Drawing.Size(434, 26);
			this.toolBar.TabIndex = 1;
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
			// 
			// tbApply
			// 
			this.tbApply.ImageIndex = 4;
			this.tbApply.Tag = "apply";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// tbAdd
			// 
			this.tbAdd.ImageIndex = 6;
			this.tbAdd.Tag = "add";
			// 
			// tbDelete
			// 
			this.tbDelete.ImageIndex = 7;
			this.tbDelete.Tag = "delete";
			// 
			// tbChange
			// 
			this.tbChange.ImageIndex = 5;
			this.tbChange.Tag = "change";
			// 
			// imagelist
			// 
			this.imagelist.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imagelist.ImageSize = new System.Drawing.Size(16, 16);
			this.imagelist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imagelist.ImageStream")));
			this.imagelist.TransparentColor = System.Drawing.Color.Silver;
			// 
			// grid
			// 
			this.grid.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grid.AllowColumnDrag = false;
			this.grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this.grid.DataMember = "tbStatPlan";
			this.grid.DataSource = this.ds;
			StatPlan_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><Caption>tbStatPlan</Caption><Columns Collection=" +
				"\"true\"><Column0 ID=\"NameStatPlan\"><Caption>Наименование статьи</Caption><Ty" +
				"peNameEmptyStringValue>System.String</TypeNameEmptyStringValue><EmptyStringValue" +
				" /><DataMember>NameStatPlan</DataMember><Key>NameStatPlan</Key><Position>0</Posi" +
				"tion><Width>353</Width></Column0><Column1 ID=\"IdStatPlan\"><Caption>IdStatPlan<" +
				"/Caption><TypeNameEmptyStringValue>NULL</TypeNameEmptyStringValue><EmptyStringVa" +
				"lue /><DataMember>IdStatPlan</DataMember><EditType>NoEdit</EditType><Key>IdStatP" +
				"lan</Key><Position>1</Position><Selectable>False</Selectable><Visible>False</Vis" +
				"ible><Width>64</Width></Column1></Columns><GroupCondition ID=\"\" /><Key>tbStatPl" +
				"an</Key><RowHeaderWidth>16</RowHeaderWidth><RowHeight>18</RowHeight><SortKeys Co" +
				"llection=\"true\"><SortKey0 ID=\"SortKey0\"><ColIndex>0</ColIndex></SortKey0></Sor" +
				"tKeys></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = StatPlan_Layout_0;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.EditorsControlStyle.ButtonAppearance = Janus.Windows.GridEX.ButtonAppearance.Regular;
			this.grid.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.TabToNextCell;
			this.grid.FocusCellFormatStyle.BackColor = System.Drawing.Color.Gainsboro;
			this.grid.FocusCellFormatStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			this.grid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.grid.FrozenColumns = -1;
			this.grid.GridLineColor = System.Drawing.SystemColors.Control;
			this.grid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dot;
			this.grid.GroupByBoxVisible = false;
			this.grid.HideSelection = Janus.Windows.GridEX.HideSelection.Highlight;
			this.grid.IncrementalSearchMode = Janus.Windows.GridEX.IncrementalSearchMode.SingleCharacterJump;
			this.grid.Location = new System.Drawing.Point(0, 26);
			this.grid.Name = "grid";
			this.grid.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
			this.grid.RecordNavigator = true;
			this.grid.RecordNavigatorText = "Запись:|из";
			this.grid.RowHeaders = Janus.Windows.GridEX.InheritableBoolean.True;
			this.grid.Size = new System.Drawing.Size(434, 357);
			this.grid.TabIndex = 0;
			this.grid.SelectionChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.RowEditCanceled += new Janus.Windows.GridEX.RowActionEventHandler(this.grid_RowEditCanceled);
			this.grid.SizeChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsStatPlan";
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
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daStatPlan
			// 
			this.daStatPlan.DeleteCommand = this.sqlDeleteCommand1;
			this.daStatPlan.InsertCommand = this.sqlInsertCommand1;
			this.daStatPlan.SelectCommand = this.sqlSelectCommand1;
			this.daStatPlan.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								 new System.Data.Common.DataTableMapping("Table", "tbStatPlan", new System.Data.Common.DataColumnMapping[] {
																																																				new System.Data.Common.DataColumnMapping("IdStatPlan", "IdStatPlan"),
																																																				new System.Data.Common.DataColumnMapping("NameStatPlan", "NameStatPlan")})});
			this.daStatPlan.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = @"DELETE FROM tbStatPlan WHERE (IdStatPlan = @Original_IdStatPlan)";
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdStatPlan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStatPlan", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbStatPlan (NameStatPlan) VALUES (@NameStatPlan); SELECT IdStatPlan, " +
				"NameStatPlan FROM tbStatPlan WHERE (IdStatPlan = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameStatPlan", System.Data.SqlDbType.VarChar, 50, "NameStatPlan"));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT IdStatPlan, NameStatPlan FROM tbStatPlan";
			this.sqlSelectCommand1.Connection = this.Connection;
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = @"UPDATE tbStatPlan SET NameStatPlan = @NameStatPlan WHERE (IdStatPlan = @Original_IdStatPlan)";
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameStatPlan", System.Data.SqlDbType.VarChar, 50, "NameStatPlan"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdStatPlan", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStatPlan", System.Data.DataRowVersion.Original, null));
			// 
			// StatPlan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 383);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.toolBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "StatPlan";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Статьи плановой калькуляции";
			this.Load += new System.EventHandler(this.StatPlan_Load);
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbStatPlan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void StatPlan_Load(object sender, System.EventArgs e)
		{
			daStatPlan.Fill(ds);
			// This manager tracks the grid's current row over the same table, so cm.Current and
			// cm.Position follow the grid.
			cm = (CurrencyManager)BindingContext[ds, tbStatPlan.TableName];
			grid.MoveFirst();
		}

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are told apart by the Tag strings set in InitializeComponent.
			switch ((string)e.Button.Tag)
			{
				case "apply":
					ApplyUpdates();
					break;
				case "add":
					grid.MoveToNewRecord();
					grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
					grid.SelectCurrentCellText();
					break;
				case "delete":
					// A row is deleted only when it is a real record and editing is off, so the
					// new-row line or a half-typed row is never removed; the confirmation defaults
					// to No.
					if( cm.Count > 0 && grid.GetRow().RowType == Janus.Windows.GridEX.RowType.Record &&  grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
					{
						if( MessageBox.Show(this,"Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							// Removing through the currency manager marks the row deleted, and
							// ApplyUpdates sends the DELETE at once.
							cm.RemoveAt(cm.Position);
							ApplyUpdates();
						}
					}
					break;
				case "change":
					grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
					grid.SelectCurrentCellText();
					break;
			}
		}

		private void HandleSelection()
		{
			// An empty list has no current row to return.
			if (cm.Count == 0)
				return;
			_callback(((DataRowView)cm.Current));
			this.Close();
		}

		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				// In edit mode Enter saves; otherwise Shift+Enter starts editing the current row
				// and plain Enter picks it.
				case System.Windows.Forms.Keys.Return:
					if (grid.AllowEdit != Janus.Windows.GridEX.InheritableBoolean.False)
						ApplyUpdates();
					else
					{
						// Marking the key handled keeps the grid's TabToNextCell behaviour from
						// also moving the cell.
						e.Handled = true;
						if(e.Shift)
						{
							grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
							grid.SelectCurrentCellText();
						}
						else
							HandleSelection();
					}

					break;
				case System.Windows.Forms.Keys.Insert:
					if( grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
					{
						grid.MoveToNewRecord();
						grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
						grid.SelectCurrentCellText();
					}
					break;

				case System.Windows.Forms.Keys.Delete:
					if( cm.Count > 0 && grid.GetRow().RowType == Janus.Windows.GridEX.RowType.Record &&  grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
					{
						e.Handled = true;
						if( MessageBox.Show(this,"Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo, 
														MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							cm.RemoveAt(cm.Position);
							ApplyUpdates();
						}
					}

					break;
			}
		}

		private void ApplyUpdates()
		{
			// Edit mode ends even when there is nothing to save or the save fails.
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			
			// GetChanges returns null when no row was added, changed or deleted, so an apply
			// without edits skips the database.
			DataTable tb = tbStatPlan.GetChanges();

			if( tb == null || tb.Rows.Count <= 0)
				return;

			try
			{
				// The adapter runs INSERT, UPDATE or DELETE by row state; the insert re-selects by
				// @@IDENTITY so a new row gets its server IdStatPlan. Rows left unsaved keep their
				// changed state and are sent again on the next apply.
				daStatPlan.Update(tbStatPlan);
			}
			catch (Exception ex)
			{
				MessageBox.Show( "Ошибка обновления tbStatPlan:\n\r" + ex.Message + 
					"\n\r\nСтроки, вызвавшие исключение, будут выделены красным.", "Ошибка БД",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Also wired to the grid's SizeChanged, so resizing while editing saves too; moving off an
		/// edited row saves it before the grid goes back to read-only.
		/// </summary>
		private void grid_SelectionChanged(object sender, System.EventArgs e)
		{
			if(grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.True)
				ApplyUpdates();
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
		}

		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
			// While editing, a double-click stays with the editor instead of picking the row.
			if (grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
				HandleSelection();
		}

		private void grid_RowEditCanceled(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			// Cancelling a row edit only leaves edit mode; nothing is sent to the database.
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
		}

	}


}
