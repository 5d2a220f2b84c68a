/*
 * A Windows Forms dialog lists the rows of table tbStatFact in a Janus grid and lets the user add,
 * rename and delete them, writing each change back through a SqlDataAdapter. Load fills the
 * dataset and takes the CurrencyManager, which the toolbar, key and double-click handlers use to
 * reach the current row. Editing stays off until the user asks for it; leaving the row, pressing
 * Enter or deleting sends pending changes to the database. When built with a callback, the form
 * also works as a picker: Enter or double-click hands the current row to the callback and closes
 * the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace Calculation
{
	public class StatFact : System.Windows.Forms.Form
	{
		/// <summary>
		/// Receives the row the user picks when the form runs as a picker.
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
		/// Set in StatFact_Load; the handlers that read Count, Position or Current assume Load has
		/// already run.
		/// </summary>
		private System.Windows.Forms.CurrencyManager cm = null;
		private System.Data.SqlClient.SqlConnection Connection;
		private System.ComponentModel.IContainer components;

		public StatFact()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Null after the parameterless constructor; in that case Enter and double-click start
		/// editing instead of picking a row.
		/// </summary>
		private Callback _callback;
		public StatFact (Callback callback) : this()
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
		private System.Data.SqlClient.SqlDataAdapter daStatFact;
		private dsStatFact ds;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StatFact));
			Janus.Windows.GridEX.GridEXLayout StatFact_Layout_0 = new Janus.Windows.GridEX.GridEXLayout();
			System.Configuration.AppSettingsReader configurationAppSettings = new System.Configuration.AppSettingsReader();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.tbApply = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tbAdd = new System.Windows.Forms.ToolBarButton();
			this.tbDelete = new System.Windows.Forms.ToolBarButton();
			this.tbChange = new System.Windows.Forms.ToolBarButton();
			this.imagelist = new System.Windows.Forms.ImageList(this.components);
			this.grid = new Janus.Windows.GridEX.GridEX();
			this.ds = new dsStatFact();
			this.Connection = new System.Data.SqlClient.SqlConnection();
			this.daStatFact = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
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
			this.grid.DataMember = "tbStatFact";
			this.grid.DataSource = this.ds;
			StatFact_Layout_0.LayoutString = "<GridEXLayoutData><RootTable><Caption>tbStatFact</Caption><Columns Collection=" +
				"\"true\"><Column0 ID=\"NameStatFact\"><ButtonStyle>Ellipsis</ButtonStyle><C" +
				"aption>Наименование статьи</Caption><TypeNameEmptyStringValue>System.String</T" +
				"ypeNameEmptyStringValue><EmptyStringValue /><DataMember>NameStatFact</DataMember" +
				"><Key>NameStatFact</Key><Position>0</Position><Width>353</Width></Column0><Column" +
				"1 ID=\"IdStatFact\"><Caption>IdStatFact</Caption><TypeNameEmptyStringValue>NULL<" +
				"/TypeNameEmptyStringValue><EmptyStringValue /><DataMember>IdStatFact</DataMember" +
				"><EditType>NoEdit</EditType><Key>IdStatFact</Key><Position>1</Position><Selecta" +
				"ble>False</Selectable><Visible>False</Visible><Width>64</Width></Column1></Colu" +
				"mns><GroupCondition ID=\"\" /><Key>tbStatFact</Key><RowHeaderWidth>16</RowHeaderWid" +
				"th><RowHeight>18</RowHeight><SortKeys Collection=\"true\"><SortKey0 ID=\"SortKey0\"" +
				"><ColIndex>0</ColIndex></SortKey0></SortKeys></RootTable></GridEXLayoutData>";
			this.grid.DesignTimeLayout = StatFact_Layout_0;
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
			this.grid.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.grid_ColumnButtonClick);
			this.grid.RowEditCanceled += new Janus.Windows.GridEX.RowActionEventHandler(this.grid_RowEditCanceled);
			this.grid.SizeChanged += new System.EventHandler(this.grid_SelectionChanged);
			this.grid.DoubleClick += new System.EventHandler(this.grid_DoubleClick);
			this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
			// 
			// ds
			// 
			this.ds.DataSetName = "dsStatFact";
			this.ds.Locale = new System.Globalization.CultureInfo("ru-RU");
			// 
			// Connection
			// 
			this.Connection.ConnectionString = ((string)(configurationAppSettings.GetValue("Connection.ConnectionString", typeof(string))));
			// 
			// daStatFact
			// 
			this.daStatFact.DeleteCommand = this.sqlDeleteCommand1;
			this.daStatFact.InsertCommand = this.sqlInsertCommand1;
			this.daStatFact.SelectCommand = this.sqlSelectCommand1;
			this.daStatFact.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								 new System.Data.Common.DataTableMapping("Table", "tbStatFact", new System.Data.Common.DataColumnMapping[] {
																																																				new System.Data.Common.DataColumnMapping("IdStatFact", "IdStatFact"),
																																																				new System.Data.Common.DataColumnMapping("NameStatFact", "NameStatFact")})});
			this.daStatFact.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = @"DELETE FROM tbStatFact WHERE (IdStatFact = @Original_IdStatFact)";
			this.sqlDeleteCommand1.Connection = this.Connection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdStatFact", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStatFact", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO tbStatFact (NameStatFact) VALUES (@NameStatFact); SELECT IdStatFact, NameStatFact FROM tbStatFact WHERE (IdStatFact = @@IDENTITY)";
			this.sqlInsertCommand1.Connection = this.Connection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameStatFact", System.Data.SqlDbType.VarChar, 50, "NameStatFact"));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT IdStatFact, NameStatFact FROM tbStatFact";
			this.sqlSelectCommand1.Connection = this.Connection;
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = @"UPDATE tbStatFact SET NameStatFact = @NameStatFact WHERE (IdStatFact = @Original_IdStatFact)";
			this.sqlUpdateCommand1.Connection = this.Connection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@NameStatFact", System.Data.SqlDbType.VarChar, 50, "NameStatFact"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_IdStatFact", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "IdStatFact", System.Data.DataRowVersion.Original, null));
			// 
			// StatFact
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 383);
			this.Controls.Add(this.grid);
			this.Controls.Add(this.toolBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "StatFact";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Статьи фактической калькуляции";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.StatFact_Load);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void StatFact_Load(object sender, System.EventArgs e)
		{
			daStatFact.Fill(ds);
			// The binding key must match the grid's DataSource and DataMember, so that cm follows
			// the same current row the grid shows.
			cm = (CurrencyManager)BindingContext[ds, ds.tbStatFact.TableName];
			grid.MoveFirst();
		}

		private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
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
					// Deletes only a real record, and only while no edit is in progress; the
					// confirmation defaults to No.
					if( cm.Count > 0 && grid.GetRow().RowType == Janus.Windows.GridEX.RowType.Record &&  grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
					{
						if( MessageBox.Show(this,"Удалить запись?", "Калькуляция", MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
						{
							// Removing the row only marks it deleted; ApplyUpdates then sends the
							// DELETE, keyed on the original IdStatFact.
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
			// The caller gets the current DataRowView before the form closes.
			_callback(((DataRowView)cm.Current));
			this.Close();
		}

		private void grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.Return:
					if (grid.AllowEdit != Janus.Windows.GridEX.InheritableBoolean.False)
						ApplyUpdates();
					else
					{
						e.Handled = true;
						// Shift+Enter starts editing even in picker mode.
						if(_callback == null || e.Shift)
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

				case System.Windows.Forms.Keys.F4:
					// F4 opens the StatPlan picker only while editing, and only when the cursor is
					// in the name column.
					if( grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.True )
						switch( grid.RootTable.Columns[grid.Col].Key )
						{
							case "NameStatFact":
								SelectStatPlan();
								break;
						
						}
					break;
			}
		}

		private void ApplyUpdates()
		{
			// Edit mode is switched off first, so the grid leaves editing even when there is
			// nothing to save.
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			
			DataTable tb = ds.tbStatFact.GetChanges();

			// GetChanges returns null when nothing is pending, so no database call is made.
			if( tb == null || tb.Rows.Count <= 0)
				return;

			try
			{
				// Runs the INSERT, UPDATE or DELETE command matching each changed row's state; the
				// INSERT also reads back the new IdStatFact.
				daStatFact.Update(ds.tbStatFact);
			}
			catch (Exception ex)
			{
				// The error is only shown; rows that were not written keep their pending state, so
				// a later apply tries them again.
				MessageBox.Show( "Ошибка обновления tbStatFact:\n\r" + ex.Message + 
					"\n\r\nСтроки, вызвавшие исключение, будут выделены красным.", "Ошибка БД",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}

		/// <summary>
		/// Also wired to the grid's SizeChanged event, so resizing the grid during an edit saves
		/// the row and ends editing too.
		/// </summary>
		private void grid_SelectionChanged(object sender, System.EventArgs e)
		{
			if(grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.True)
				ApplyUpdates();
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
		}

		private void grid_DoubleClick(object sender, System.EventArgs e)
		{
			if (grid.AllowEdit == Janus.Windows.GridEX.InheritableBoolean.False)
			{
				if(_callback == null)
				{
					grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.True;
					grid.SelectCurrentCellText();
				}
				else
					HandleSelection();
			}
		}

		private void StatPlanCallback(System.Data.DataRowView drv)
		{
			// Copies the chosen plan item's NameStatPlan into the current row's name cell; the row
			// is saved later by ApplyUpdates.
			grid.SetValue("NameStatFact", drv["NameStatPlan"]);
		}

		private void SelectStatPlan()
		{
			// The child form is shown modally and disposed once it closes.
			StatPlan child = new StatPlan( new StatPlan.Callback(this.StatPlanCallback));
			child.ShowDialog(this);
			child.Dispose();
		}

		private void grid_RowEditCanceled(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			// Cancelling a row edit leaves edit mode without saving.
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
		}

		private void grid_ColumnButtonClick(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			switch( e.Column.Key )
			{
				case "NameStatFact":
					SelectStatPlan();
					break;
						
			}
		}

	}


}
