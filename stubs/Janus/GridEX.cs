// Stands in for the Janus GridEX control suite: GridEX, the data grid of the project's forms, built
// on a WinForms DataGridView (virtual mode). Its columns come from the GridEXLayout XML; it binds
// through the form's BindingContext (so the grid and the form's CurrencyManagers share the current
// row, master/detail relation paths included); rows are read and written through GetValue/SetValue,
// GetRow(i).Cells, DataRow; edits go to the bound DataRowView and are committed when the row is left,
// on UpdateData or when AllowEdit is set, raising the events the forms' logic hangs on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	public class GridEX : Control, ISupportInitialize
	{
		/// <summary>One row on screen: a bound item of the root table or of a child table.</summary>
		internal sealed class Entry
		{
			public object Item;
			public GridEXTable Table;
			/// <summary>Index in the bound list (root rows); -1 for the row being added.</summary>
			public int ListIndex;
			public Entry Parent;
		}

		/// <summary>What the grid keeps per data row: cells set by code, checked mark, loaded flag.</summary>
		sealed class RowState
		{
			public readonly Dictionary<GridEXColumn, object> Values = new Dictionary<GridEXColumn, object>();
			public readonly Dictionary<GridEXColumn, string> Texts = new Dictionary<GridEXColumn, string>();
			public readonly Dictionary<GridEXColumn, Image> Images = new Dictionary<GridEXColumn, Image>();
			public readonly Dictionary<GridEXColumn, GridEXFormatStyle> Styles = new Dictionary<GridEXColumn, GridEXFormatStyle>();
			public bool Loaded;
			public bool Checked;

			public void ClearShown()
			{
				Values.Clear();
				Texts.Clear();
				Images.Clear();
				Styles.Clear();
			}
		}

		sealed class GridView : DataGridView
		{
			readonly GridEX owner;

			public GridView(GridEX owner)
			{
				this.owner = owner;
				DoubleBuffered = true;
			}

			/// <summary>
			/// Enter and Esc that the grid would act on at once (also from a cell editor) reach the
			/// grid's KeyDown handlers first; a handler that sets e.Handled keeps the default action away.
			/// </summary>
			protected override bool ProcessDialogKey(Keys keyData)
			{
				Keys code = keyData & Keys.KeyCode;
				if (code == Keys.Enter || code == Keys.Escape)
				{
					KeyEventArgs e = new KeyEventArgs(keyData);
					owner.ProcessUserMove();
					owner.OnKeyDown(e);
					if (e.Handled) return true;
				}
				return base.ProcessDialogKey(keyData);
			}

			/// <summary>A key a KeyDown handler of the grid took (e.Handled) gets no default action.</summary>
			protected override bool ProcessDataGridViewKey(KeyEventArgs e)
			{
				return e.Handled || base.ProcessDataGridViewKey(e);
			}

			/// <summary>
			/// Makes a cell current. Mono's scroll to a row below the rows shown reads row -1 when no whole
			/// row fits the grid, so then the cell is made current without that scroll.
			/// </summary>
			public void MakeCurrent(int column, int row)
			{
				if (DisplayedRowCount(false) > 0) CurrentCell = this[column, row];
				else SetCurrentCellAddressCore(column, row, true, false, false);
			}
		}

		static readonly object NewRowKey = new object();
		const int ButtonWidth = 18;

		readonly GridView view;
		bool initializing;
		object dataSource;
		string dataMember = "";
		GridEXLayout designTimeLayout;
		GridEXTable rootTable;
		bool layoutHasTable;
		internal InheritableBoolean allowEdit = InheritableBoolean.True;
		internal InheritableBoolean allowAddNew = InheritableBoolean.False;
		internal InheritableBoolean allowDelete = InheritableBoolean.False;
		internal InheritableBoolean rowHeaders = InheritableBoolean.False;
		internal string layoutDisplayMember;
		internal string layoutValueMember;
		internal string layoutKey;
		bool hierarchical;
		int frozenColumns;
		Font boldFont;

		CurrencyManager cm;
		CurrencyManager waitingMaster;
		DataTable rootDataTable;
		BindingContext boundContext;
		readonly List<DataTable> hookedChildTables = new List<DataTable>();
		readonly List<Entry> entries = new List<Entry>();
		readonly Dictionary<int, int> listToDisplay = new Dictionary<int, int>();
		readonly Dictionary<object, RowState> states = new Dictionary<object, RowState>();
		bool dirty = true;
		bool columnsDirty = true;
		bool rebuilding;

		DataRowView pendingNew;
		DataRowView pendingEdit;
		bool onNewRow;
		Entry currentChild;
		GridEXColumn curCol;
		bool addingNew;
		bool committing;
		bool endingCellEdit;
		GridEXColumn editedColumn;
		RowState loadingState;

		object lastSelection;
		bool selectionKnown;
		bool silentSelection;

		int syncing;
		int inViewEvent;
		bool flushPosted;
		bool applying;
		int pendingUserRow = -1;
		bool userMovePosted;
		readonly List<Control> hookedEditors = new List<Control>();
		bool buttonDown;
		bool dropDownOpen;

		public GridEX()
		{
			SetStyle(ControlStyles.Selectable, false);
			rootTable = new GridEXTable(this, null);
			DropDowns = new GridEXDropDownCollection();
			FormatStyles = new GridEXFormatStyleCollection();
			SelectedItems = new GridEXSelectedItemCollection(this);
			HeaderFormatStyle = new GridEXFormatStyle();
			TableHeaderFormatStyle = new GridEXFormatStyle();
			FocusCellFormatStyle = new GridEXFormatStyle();
			EditorsControlStyle = new GridEXControlStyle();
			RecordNavigatorText = "";

			view = new GridView(this);
			view.Dock = DockStyle.Fill;
			view.VirtualMode = true;
			view.AutoGenerateColumns = false;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			view.MultiSelect = true;
			view.RowHeadersVisible = false;
			view.RowHeadersWidth = 22;
			view.BackgroundColor = SystemColors.Window;
			view.BorderStyle = BorderStyle.Fixed3D;
			view.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			view.RowTemplate.Height = 18;

			view.CellValueNeeded += View_CellValueNeeded;
			view.CellValuePushed += View_CellValuePushed;
			view.CellFormatting += View_CellFormatting;
			view.CellParsing += View_CellParsing;
			view.CellValidating += View_CellValidating;
			view.CellBeginEdit += View_CellBeginEdit;
			view.CellEndEdit += View_CellEndEdit;
			view.CellPainting += View_CellPainting;
			view.CellMouseDown += View_CellMouseDown;
			view.CellMouseClick += View_CellMouseClick;
			view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
			view.CurrentCellChanged += View_CurrentCellChanged;
			view.CurrentCellDirtyStateChanged += View_CurrentCellDirtyStateChanged;
			view.DataError += View_DataError;
			view.EditingControlShowing += View_EditingControlShowing;
			view.KeyDown += View_KeyDown;
			view.KeyUp += View_KeyUp;
			view.KeyPress += View_KeyPress;
			view.MouseUp += View_MouseUp;
			view.Click += View_Click;
			view.DoubleClick += View_DoubleClick;
			Controls.Add(view);
		}

		#region ISupportInitialize

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			if (dataSource != null) Bind(true);
			else ScheduleFlush();
		}

		#endregion

		#region Designer-set appearance

		public bool AllowCardSizing { get; set; }

		public bool AllowColumnDrag
		{
			get { return view.AllowUserToOrderColumns; }
			set { view.AllowUserToOrderColumns = value; }
		}

		public GridEXControlStyle EditorsControlStyle { get; private set; }
		/// <summary>
		/// EnterKeyBehavior is only stored. Enter keeps the DataGridView's own handling unless a
		/// KeyDown handler takes it. In Janus GridEX this setting chooses where Enter moves the
		/// focus.
		/// </summary>
		public EnterKeyBehavior EnterKeyBehavior { get; set; }
		public GridEXFormatStyle FocusCellFormatStyle { get; private set; }

		/// <summary>The number of leading visible columns kept in place when scrolling sideways.</summary>
		public int FrozenColumns
		{
			get { return frozenColumns; }
			set { frozenColumns = value; columnsDirty = true; ScheduleFlush(); }
		}

		public Color GridLineColor
		{
			get { return view.GridColor; }
			set { view.GridColor = value; }
		}

		/// <summary>
		/// The line style is only stored. This stub draws the DataGridView's solid grid lines in
		/// GridLineColor, whereas Janus GridEX draws the chosen line style.
		/// </summary>
		public GridLineStyle GridLineStyle { get; set; }
		/// <summary>
		/// Only stored. This stub never shows a group-by box, unlike Janus GridEX, which shows that
		/// box above the rows when this is true.
		/// </summary>
		public bool GroupByBoxVisible { get; set; }
		public GridEXFormatStyle HeaderFormatStyle { get; private set; }
		public GridEXFormatStyle TableHeaderFormatStyle { get; private set; }
		public HideSelection HideSelection { get; set; }
		/// <summary>
		/// Only stored. Typing does no incremental search here, unlike Janus GridEX, which searches
		/// the rows as keys are typed in the chosen mode.
		/// </summary>
		public IncrementalSearchMode IncrementalSearchMode { get; set; }
		/// <summary>
		/// RecordNavigator and RecordNavigatorText are only stored. This stub never shows a record
		/// navigator bar, unlike Janus GridEX.
		/// </summary>
		public bool RecordNavigator { get; set; }
		public string RecordNavigatorText { get; set; }
		/// <summary>
		/// Only stored. The new-row line is always the screen row after the last data row (index
		/// entries.Count), whatever position is set.
		/// </summary>
		public NewRowPosition NewRowPosition { get; set; }

		public InheritableBoolean RowHeaders
		{
			get { return rowHeaders; }
			set { rowHeaders = value; ScheduleFlush(); }
		}

		/// <summary>Shows the rows of RootTable.ChildTables under each row of the root table.</summary>
		public bool Hierarchical
		{
			get { return hierarchical; }
			set
			{
				hierarchical = value;
				if (!initializing && dataSource != null) Bind(false);
			}
		}

		#endregion

		#region Data source and layout

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				if (!initializing) Bind(false);
			}
		}

		/// <summary>A table name, or a relation path "Master.MasterDetailRelation" for a detail grid.</summary>
		public string DataMember
		{
			get { return dataMember; }
			set
			{
				dataMember = value ?? "";
				if (!initializing && dataSource != null) Bind(false);
			}
		}

		public void SetDataBinding(object dataSource, string dataMember)
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember ?? "";
			if (!initializing) Bind(false);
		}

		/// <summary>The layout: columns, sort keys, drop-downs, styles (see GridEXLayout).</summary>
		public GridEXLayout DesignTimeLayout
		{
			get { return designTimeLayout; }
			set
			{
				if (designTimeLayout != null) designTimeLayout.Changed -= Layout_Changed;
				designTimeLayout = value;
				if (designTimeLayout != null) designTimeLayout.Changed += Layout_Changed;
				ApplyLayout();
			}
		}

		void Layout_Changed(object sender, EventArgs e)
		{
			ApplyLayout();
		}

		void ApplyLayout()
		{
			rootTable = new GridEXTable(this, null);
			DropDowns.Clear();
			FormatStyles.Clear();
			curCol = null;
			layoutHasTable = LayoutReader.Apply(this, designTimeLayout == null ? null : designTimeLayout.LayoutString);
			if (cm != null)
			{
				if (!layoutHasTable) AutoColumns();
				if (!initializing) Bind(false);
			}
			ColumnsChanged();
		}

		public GridEXTable RootTable
		{
			get { return rootTable; }
		}

		public GridEXDropDownCollection DropDowns { get; private set; }

		public GridEXFormatStyleCollection FormatStyles { get; private set; }

		public GridEXSelectedItemCollection SelectedItems { get; private set; }

		void Bind(bool silent)
		{
			Unbind();
			states.Clear();
			entries.Clear();
			listToDisplay.Clear();
			pendingNew = null;
			pendingEdit = null;
			onNewRow = false;
			currentChild = null;
			dirty = true;
			columnsDirty = true;

			BindingContext context = BindingContext;
			if (!initializing && dataSource != null && context != null)
			{
				cm = Manager(context);
				boundContext = context;
			}
			if (cm != null)
			{
				cm.ListChanged += Cm_ListChanged;
				cm.PositionChanged += Cm_PositionChanged;
				if (cm.List is DataView)
				{
					rootDataTable = ((DataView)cm.List).Table;
					rootDataTable.RowChanged += RootTable_RowChanged;
				}
				HookChildTables();
				if (!layoutHasTable && rootTable.Columns.Count == 0) AutoColumns();
			}

			bool before = silentSelection;
			silentSelection = silent;
			try { NotifySelection(); }
			finally { silentSelection = before; }
			ScheduleFlush();
		}

		/// <summary>
		/// The form's CurrencyManager for DataSource/DataMember. Mono cannot make the manager of a
		/// relation path while the master list is empty; the grid then stays empty and binds as soon
		/// as the master gets rows.
		/// </summary>
		CurrencyManager Manager(BindingContext context)
		{
			try
			{
				return (CurrencyManager)context[dataSource, dataMember];
			}
			catch (IndexOutOfRangeException)
			{
				int dot = dataMember.LastIndexOf('.');
				if (dot < 0) throw;
				waitingMaster = (CurrencyManager)context[dataSource, dataMember.Substring(0, dot)];
				waitingMaster.ListChanged += WaitingMaster_ListChanged;
				waitingMaster.PositionChanged += WaitingMaster_PositionChanged;
				return null;
			}
		}

		void WaitingMaster_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (waitingMaster != null && waitingMaster.Count > 0) Bind(false);
		}

		// The master's first row becomes current only after its ListChanged.
		void WaitingMaster_PositionChanged(object sender, EventArgs e)
		{
			WaitingMaster_ListChanged(sender, null);
		}

		void Unbind()
		{
			if (waitingMaster != null)
			{
				waitingMaster.ListChanged -= WaitingMaster_ListChanged;
				waitingMaster.PositionChanged -= WaitingMaster_PositionChanged;
				waitingMaster = null;
			}
			if (cm != null)
			{
				cm.ListChanged -= Cm_ListChanged;
				cm.PositionChanged -= Cm_PositionChanged;
				cm = null;
			}
			boundContext = null;
			if (rootDataTable != null)
			{
				rootDataTable.RowChanged -= RootTable_RowChanged;
				rootDataTable = null;
			}
			foreach (DataTable t in hookedChildTables)
			{
				t.RowChanged -= ChildTable_RowChanged;
				t.RowDeleted -= ChildTable_RowChanged;
				t.TableCleared -= ChildTable_TableCleared;
			}
			hookedChildTables.Clear();
		}

		void HookChildTables()
		{
			if (!hierarchical) return;
			for (int i = 0; i < rootTable.ChildTables.Count; i++)
			{
				DataRelation relation = RelationOf(rootTable.ChildTables[i]);
				if (relation == null || hookedChildTables.Contains(relation.ChildTable)) continue;
				relation.ChildTable.RowChanged += ChildTable_RowChanged;
				relation.ChildTable.RowDeleted += ChildTable_RowChanged;
				relation.ChildTable.TableCleared += ChildTable_TableCleared;
				hookedChildTables.Add(relation.ChildTable);
			}
		}

		DataRelation RelationOf(GridEXTable child)
		{
			if (string.IsNullOrEmpty(child.DataMember)) return null;
			DataSet ds = dataSource as DataSet;
			if (ds == null && dataSource is DataTable) ds = ((DataTable)dataSource).DataSet;
			if (ds == null && cm != null && cm.List is DataView) ds = ((DataView)cm.List).Table.DataSet;
			return ds != null && ds.Relations.Contains(child.DataMember) ? ds.Relations[child.DataMember] : null;
		}

		/// <summary>Without a layout the grid shows every field of the bound list.</summary>
		void AutoColumns()
		{
			int position = 0;
			foreach (PropertyDescriptor pd in cm.GetItemProperties())
			{
				if (typeof(IList).IsAssignableFrom(pd.PropertyType)) continue;
				GridEXColumn col = new GridEXColumn();
				col.key = pd.Name;
				col.caption = pd.Name;
				col.dataMember = pd.Name;
				col.position = position++;
				rootTable.Columns.AddFromLayout(col);
			}
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			if (dataSource != null && !initializing && BindingContext != boundContext) Bind(true);
		}

		void Cm_ListChanged(object sender, ListChangedEventArgs e)
		{
			dirty = true;
			if (addingNew) return;
			switch (e.ListChangedType)
			{
				case ListChangedType.Reset:
					// a detail list replaced (its master moved) or the table reloaded: an edit or a
					// new row still open in the grid is committed first
					if ((pendingEdit != null || pendingNew != null) && !committing) CommitPending();
					states.Clear();
					break;
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorChanged:
				case ListChangedType.PropertyDescriptorDeleted:
					columnsDirty = true;
					break;
				case ListChangedType.ItemAdded:
				case ListChangedType.ItemDeleted:
				case ListChangedType.ItemMoved:
					// the rows shown moved under their places: they are loaded again (LoadingRow)
					foreach (RowState st in states.Values) st.Loaded = false;
					break;
			}
			if (pendingNew != null && !pendingNew.IsNew)
			{
				// the row being added was ended or dropped by other code
				pendingNew = null;
				onNewRow = false;
			}
			DataChanged();
			NotifySelection();
			ScheduleFlush();
		}

		void Cm_PositionChanged(object sender, EventArgs e)
		{
			if (syncing > 0 || addingNew || cm == null) return;
			// Mono's manager can stay at -1 when an emptied list is filled again: the first row becomes current
			if (cm.Position < 0 && cm.Count > 0) SetCmPosition(0);
			// moved by other code (a CurrencyManager of the form) or by a change of the list, whose
			// ListChanged may still be on its way
			dirty = true;
			onNewRow = pendingNew != null && Equals(KeyOf(CurrentItemOfManager()), KeyOf(pendingNew));
			currentChild = null;
			FollowRelatedManagers();
			NotifySelection();
			ScheduleFlush();
		}

		/// <summary>
		/// Mono's managers of the relation paths below this one follow its position in the order they
		/// were made, maybe after this grid; the selection handlers read them, so they follow first.
		/// </summary>
		void FollowRelatedManagers()
		{
			if (rootDataTable == null || BindingContext == null || cm.Position < 0 || cm.Position >= cm.Count) return;
			foreach (DataRelation rel in rootDataTable.ChildRelations)
			{
				string path = dataMember + "." + rel.RelationName;
				if (!BindingContext.Contains(dataSource, path)) continue;
				BindingManagerBase related = BindingContext[dataSource, path];
				System.Reflection.MethodInfo follow = related.GetType().GetMethod("parent_PositionChanged",
					System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
				if (follow != null) follow.Invoke(related, new object[] { cm, EventArgs.Empty });
			}
		}

		/// <summary>A changed data row is loaded again (LoadingRow) the next time it is shown or read.</summary>
		void RootTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			RowState st;
			if (states.TryGetValue(e.Row, out st)) st.Loaded = false;
		}

		void ChildTable_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			RowState st;
			if (states.TryGetValue(e.Row, out st)) st.Loaded = false;
			dirty = true;
			ScheduleFlush();
		}

		void ChildTable_TableCleared(object sender, DataTableClearEventArgs e)
		{
			dirty = true;
			ScheduleFlush();
		}

		/// <summary>Called when the bound list changes (a drop-down repaints the grid that uses it).</summary>
		internal virtual void DataChanged()
		{
		}

		object CurrentItemOfManager()
		{
			try
			{
				return cm != null && cm.Position >= 0 && cm.Position < cm.Count ? cm.Current : null;
			}
			catch (IndexOutOfRangeException)
			{
				return null;
			}
		}

		#endregion

		#region Rows on screen

		void Sync()
		{
			ProcessUserMove();
			EnsureFresh();
		}

		void EnsureFresh()
		{
			if (dirty && !rebuilding) Rebuild();
		}

		void Rebuild()
		{
			rebuilding = true;
			try
			{
				dirty = false;
				entries.Clear();
				listToDisplay.Clear();
				if (cm == null) return;
				if (pendingNew != null && !pendingNew.IsNew)
				{
					pendingNew = null;
					onNewRow = false;
				}
				IList list = cm.List;
				object newKey = pendingNew == null ? null : KeyOf(pendingNew);
				List<Entry> roots = new List<Entry>(list.Count);
				for (int i = 0; i < list.Count; i++)
				{
					object item = list[i];
					if (newKey != null && Equals(KeyOf(item), newKey)) continue;
					Entry e = new Entry();
					e.Item = item;
					e.Table = rootTable;
					e.ListIndex = i;
					roots.Add(e);
				}
				GridEXFilterCondition filter = rootTable.FilterCondition;
				if (filter != null) roots = roots.FindAll(e => filter.Matches(this, e));
				if (rootTable.SortKeys.List.Count > 0) roots = Sorted(roots, rootTable.SortKeys.List);

				foreach (Entry root in roots)
				{
					listToDisplay[root.ListIndex] = entries.Count;
					entries.Add(root);
					// Child rows are listed flat, right under their root row and always visible.
					// Unlike the expandable parent rows of Janus GridEX's hierarchical view, there
					// is no expand or collapse. BuildViewColumns puts the child tables' columns to
					// the right of the root's, and a row leaves the other table's cells blank.
					if (!hierarchical) continue;
					DataRowView drv = root.Item as DataRowView;
					if (drv == null) continue;
					for (int t = 0; t < rootTable.ChildTables.Count; t++)
					{
						GridEXTable child = rootTable.ChildTables[t];
						if (RelationOf(child) == null) continue;
						DataView children = drv.CreateChildView(child.DataMember);
						for (int k = 0; k < children.Count; k++)
						{
							Entry c = new Entry();
							c.Item = children[k];
							c.Table = child;
							c.ListIndex = k;
							c.Parent = root;
							entries.Add(c);
						}
					}
				}

				if (currentChild != null) currentChild = FindEntry(KeyOf(currentChild.Item));
				if (!onNewRow && currentChild == null && entries.Count > 0 && cm.Position >= 0 && !listToDisplay.ContainsKey(cm.Position))
				{
					// the current row is filtered out: the first shown row becomes current
					SetCmPosition(entries[0].ListIndex);
					NotifySelection();
				}
			}
			finally
			{
				rebuilding = false;
			}
		}

		List<Entry> Sorted(List<Entry> rows, List<GridEXSortKey> keys)
		{
			// stable: rows equal on every key keep the order of the bound list
			List<KeyValuePair<Entry, object[]>> keyed = new List<KeyValuePair<Entry, object[]>>(rows.Count);
			foreach (Entry e in rows)
			{
				object[] values = new object[keys.Count];
				for (int i = 0; i < keys.Count; i++)
					values[i] = keys[i].Column.Table == rootTable ? CellValue(e, keys[i].Column) : null;
				keyed.Add(new KeyValuePair<Entry, object[]>(e, values));
			}
			List<int> order = new List<int>(keyed.Count);
			for (int i = 0; i < keyed.Count; i++) order.Add(i);
			order.Sort((a, b) =>
			{
				for (int i = 0; i < keys.Count; i++)
				{
					int c = CompareValues(keyed[a].Value[i], keyed[b].Value[i]);
					if (c != 0) return keys[i].descending ? -c : c;
				}
				return a.CompareTo(b);
			});
			List<Entry> result = new List<Entry>(rows.Count);
			foreach (int i in order) result.Add(keyed[i].Key);
			return result;
		}

		static int CompareValues(object a, object b)
		{
			bool na = IsNull(a), nb = IsNull(b);
			if (na || nb) return na == nb ? 0 : (na ? -1 : 1);
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
			if (a is string || b is string)
				return string.Compare(Convert.ToString(a).TrimEnd(), Convert.ToString(b).TrimEnd(), StringComparison.CurrentCultureIgnoreCase);
			if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
			return string.Compare(Convert.ToString(a), Convert.ToString(b), StringComparison.CurrentCulture);
		}

		Entry FindEntry(object key)
		{
			foreach (Entry e in entries)
				if (Equals(KeyOf(e.Item), key)) return e;
			return null;
		}

		internal int DisplayIndexOf(Entry entry)
		{
			if (entry == null) return -1;
			if (pendingNew != null && Equals(KeyOf(entry.Item), KeyOf(pendingNew))) return entries.Count;
			int i = entries.IndexOf(entry);
			return i >= 0 ? i : entries.IndexOf(FindEntry(KeyOf(entry.Item)));
		}

		Entry PendingEntry()
		{
			if (pendingNew == null) return null;
			Entry e = new Entry();
			e.Item = pendingNew;
			e.Table = rootTable;
			e.ListIndex = -1;
			return e;
		}

		/// <summary>The entry shown on screen row r; null for the empty new-row line.</summary>
		Entry EntryAtView(int r)
		{
			if (r >= 0 && r < entries.Count) return entries[r];
			if (r == entries.Count) return PendingEntry();
			return null;
		}

		bool HasNewRow
		{
			get { return allowAddNew == InheritableBoolean.True && cm != null && !hierarchical; }
		}

		int CurrentIndex()
		{
			if (onNewRow) return HasNewRow ? entries.Count : -1;
			if (currentChild != null) return entries.IndexOf(currentChild);
			if (cm == null) return -1;
			int d;
			return listToDisplay.TryGetValue(cm.Position, out d) ? d : -1;
		}

		object CurrentKey()
		{
			if (onNewRow) return NewRowKey;
			if (currentChild != null) return KeyOf(currentChild.Item);
			return KeyOf(CurrentItemOfManager());
		}

		bool IsCurrentItem(object item)
		{
			if (item == null) return false;
			if (onNewRow) return pendingNew != null && Equals(KeyOf(item), KeyOf(pendingNew));
			return Equals(KeyOf(item), CurrentKey());
		}

		void NotifySelection()
		{
			// a manager passing through position -1 while its list has rows is in the middle of a change
			if (!onNewRow && currentChild == null && cm != null && cm.Position < 0 && cm.Count > 0) return;
			object key = CurrentKey();
			if (selectionKnown && Equals(key, lastSelection)) return;
			lastSelection = key;
			selectionKnown = true;
			// a list emptied (a master moved to a row without children) leaves no row to select
			if (silentSelection || (!onNewRow && cm != null && cm.Count == 0)) return;
			if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
		}

		GridEXRow RowAt(int i)
		{
			Entry e = entries[i];
			return new GridEXRow(this, e, e.Table, RowType.Record, i);
		}

		GridEXRow NewRowObject()
		{
			return new GridEXRow(this, PendingEntry(), rootTable, RowType.NewRecord, entries.Count);
		}

		static object KeyOf(object item)
		{
			DataRowView drv = item as DataRowView;
			return drv != null ? drv.Row : item;
		}

		RowState State(object item, bool create)
		{
			object key = KeyOf(item);
			if (key == null) return null;
			RowState st;
			if (!states.TryGetValue(key, out st) && create)
			{
				st = new RowState();
				states[key] = st;
			}
			return st;
		}

		/// <summary>Raises LoadingRow once for a row, after the data or the row's values were reloaded.</summary>
		void EnsureLoaded(Entry entry)
		{
			if (entry == null) return;
			RowState st = State(entry.Item, true);
			if (st.Loaded) return;
			st.Loaded = true;
			st.ClearShown();
			if (LoadingRow == null) return;
			RowState before = loadingState;
			loadingState = st;
			try
			{
				RowType type = pendingNew != null && Equals(KeyOf(entry.Item), KeyOf(pendingNew)) ? RowType.NewRecord : RowType.Record;
				LoadingRow(this, new RowLoadEventArgs(new GridEXRow(this, entry, entry.Table, type, -1)));
			}
			finally
			{
				loadingState = before;
			}
		}

		#endregion

		#region Cells

		internal object CellValue(Entry entry, GridEXColumn column)
		{
			if (entry == null || column == null) return null;
			EnsureLoaded(entry);
			RowState st = State(entry.Item, false);
			object v;
			if (st != null && st.Values.TryGetValue(column, out v)) return v;
			if (column.actAsSelector) return st != null && st.Checked;
			if (!column.IsDataColumn) return null;
			return ReadField(entry.Item, column.dataMember);
		}

		internal string CellText(Entry entry, GridEXColumn column)
		{
			if (entry == null || column == null) return "";
			EnsureLoaded(entry);
			RowState st = State(entry.Item, false);
			string text;
			if (st != null && st.Texts.TryGetValue(column, out text)) return text ?? "";
			return FormatValue(column, CellValue(entry, column));
		}

		string FormatValue(GridEXColumn column, object v)
		{
			if (IsNull(v)) return "";
			GridEXDropDown dd = DropDownOf(column);
			if (dd != null)
			{
				string shown = dd.DisplayFor(v);
				if (shown != null) return shown;
			}
			if (v is string) return (string)v;
			if (!string.IsNullOrEmpty(column.formatString) && v is IFormattable)
			{
				try { return ((IFormattable)v).ToString(column.formatString, CultureInfo.CurrentCulture); }
				catch (FormatException) { }
			}
			if (v is DateTime)
			{
				DateTime d = (DateTime)v;
				return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString(CultureInfo.CurrentCulture);
			}
			return Convert.ToString(v, CultureInfo.CurrentCulture);
		}

		internal void SetCellValue(GridEXRow row, GridEXColumn column, object value)
		{
			if (column == null) return;
			// a value set by code while a cell editor is open: the edit is ended first, so the editor's
			// old text cannot later be written over the value (or into a row that moved to its place)
			if (loadingState == null && !endingCellEdit && view.IsCurrentCellInEditMode) EndCellEdit();
			Entry entry = row.Entry;
			if (entry == null)
			{
				// a value typed or set on the empty new-row line starts the new record
				if (!HasNewRow) return;
				StartNewRecord();
				entry = PendingEntry();
				if (entry == null) return;
			}
			RowState st = State(entry.Item, true);
			if (loadingState == st)
			{
				st.Values[column] = value;
				return;
			}
			EnsureLoaded(entry);
			if (column.actAsSelector)
			{
				st.Checked = ToBool(value);
			}
			else if (!column.IsDataColumn)
			{
				st.Values[column] = value;
			}
			else
			{
				st.Values.Remove(column);
				WriteField(entry, column, value);
			}
			InvalidateView();
		}

		internal void SetCellText(GridEXRow row, GridEXColumn column, string text)
		{
			if (row.Entry == null || column == null) return;
			if (loadingState != State(row.Entry.Item, true)) EnsureLoaded(row.Entry);
			State(row.Entry.Item, true).Texts[column] = text;
			InvalidateView();
		}

		internal void SetCellImage(GridEXRow row, GridEXColumn column, Image image)
		{
			if (row.Entry == null || column == null) return;
			if (loadingState != State(row.Entry.Item, true)) EnsureLoaded(row.Entry);
			State(row.Entry.Item, true).Images[column] = image;
			InvalidateView();
		}

		internal void SetCellStyle(GridEXRow row, GridEXColumn column, GridEXFormatStyle style)
		{
			if (row.Entry == null || column == null) return;
			if (loadingState != State(row.Entry.Item, true)) EnsureLoaded(row.Entry);
			State(row.Entry.Item, true).Styles[column] = style;
			InvalidateView();
		}

		internal object ReadField(object item, string member)
		{
			if (item == null || string.IsNullOrEmpty(member)) return null;
			DataRowView drv = item as DataRowView;
			if (drv != null)
			{
				DataColumn column = drv.Row.Table.Columns[member];
				// the row being added holds its values in the Default version only
				if (column == null || !drv.Row.HasVersion(drv.RowVersion) && !drv.Row.HasVersion(DataRowVersion.Default)) return null;
				return drv[column.Ordinal];
			}
			PropertyDescriptor pd = TypeDescriptor.GetProperties(item).Find(member, true);
			return pd == null ? null : pd.GetValue(item);
		}

		/// <summary>Writes a data field; on the current row the row goes into edit until it is committed.</summary>
		void WriteField(Entry entry, GridEXColumn column, object value)
		{
			object v = value ?? DBNull.Value;
			DataRowView drv = entry.Item as DataRowView;
			if (drv == null)
			{
				PropertyDescriptor pd = TypeDescriptor.GetProperties(entry.Item).Find(column.dataMember, true);
				if (pd != null) pd.SetValue(entry.Item, value);
				return;
			}
			DataColumn dc = drv.Row.Table.Columns[column.dataMember];
			if (dc == null) return;
			bool isNew = pendingNew != null && Equals(KeyOf(drv), KeyOf(pendingNew));
			if (!isNew && IsCurrentItem(drv))
			{
				if (pendingEdit == null || !Equals(KeyOf(pendingEdit), KeyOf(drv)))
				{
					if (pendingEdit != null) CommitPending();
					drv.BeginEdit();
					pendingEdit = drv;
				}
			}
			drv[dc.Ordinal] = v;
		}

		/// <summary>The data field name for a key that is not a column of the layout; null if none.</summary>
		internal string FieldName(Entry entry, string key)
		{
			if (string.IsNullOrEmpty(key)) return null;
			DataRowView drv = (entry == null ? null : entry.Item) as DataRowView;
			if (drv != null)
			{
				DataColumn dc = drv.Row.Table.Columns[key];
				return dc == null ? null : dc.ColumnName;
			}
			if (entry != null)
			{
				PropertyDescriptor p = TypeDescriptor.GetProperties(entry.Item).Find(key, true);
				return p == null ? null : p.Name;
			}
			if (cm == null) return null;
			PropertyDescriptor pd = cm.GetItemProperties().Find(key, true);
			return pd == null ? null : pd.Name;
		}

		Type FieldType(GridEXColumn column)
		{
			if (column == null) return null;
			if (column.actAsSelector) return typeof(bool);
			if (!column.IsDataColumn) return null;
			if (column.Table == rootTable)
			{
				if (cm == null) return null;
				PropertyDescriptor pd = cm.GetItemProperties().Find(column.dataMember, true);
				return pd == null ? null : pd.PropertyType;
			}
			DataRelation relation = RelationOf(column.Table);
			if (relation == null) return null;
			DataColumn dc = relation.ChildTable.Columns[column.dataMember];
			return dc == null ? null : dc.DataType;
		}

		GridEXDropDown DropDownOf(GridEXColumn column)
		{
			if (column == null || column.dropDownIndex < 0 || column.dropDownIndex >= DropDowns.Count) return null;
			return DropDowns[column.dropDownIndex];
		}

		internal static bool IsNull(object v)
		{
			return v == null || v is DBNull;
		}

		static bool IsNumber(object v)
		{
			return v is byte || v is sbyte || v is short || v is ushort || v is int || v is uint || v is long
				|| v is ulong || v is decimal || v is double || v is float;
		}

		internal static bool ValuesEqual(object a, object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			if (IsNumber(a) && IsNumber(b))
			{
				try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); }
				catch (OverflowException) { return Convert.ToDouble(a) == Convert.ToDouble(b); }
			}
			if (a.Equals(b)) return true;
			return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
		}

		static bool ToBool(object v)
		{
			if (v is bool) return (bool)v;
			if (IsNull(v)) return false;
			try { return Convert.ToBoolean(v, CultureInfo.InvariantCulture); }
			catch (FormatException) { return false; }
			catch (InvalidCastException) { return false; }
		}

		#endregion

		#region Editing and commit

		void StartNewRecord()
		{
			if (pendingNew != null || cm == null) return;
			if (pendingEdit != null)
			{
				// another row's edit is committed; the cell being typed into stays open
				bool before = endingCellEdit;
				endingCellEdit = true;
				try { CommitPending(); }
				finally { endingCellEdit = before; }
			}
			addingNew = true;
			try
			{
				cm.AddNew();
				pendingNew = CurrentItemOfManager() as DataRowView;
			}
			finally
			{
				addingNew = false;
			}
			onNewRow = pendingNew != null;
			currentChild = null;
			dirty = true;
			ScheduleFlush();
		}

		/// <summary>
		/// Ends the open cell edit and commits the row being edited or added: AddingRecord, then the
		/// row is ended in the data (RecordAdded), or RecordUpdated for an edited row.
		/// </summary>
		bool CommitPending()
		{
			if (committing) return true;
			committing = true;
			try
			{
				if (!endingCellEdit && view.IsCurrentCellInEditMode) EndCellEdit();
				if (pendingNew != null)
				{
					DataRowView drv = pendingNew;
					CancelEventArgs ce = new CancelEventArgs();
					if (AddingRecord != null) AddingRecord(this, ce);
					if (ce.Cancel)
					{
						CancelNew();
						return false;
					}
					pendingNew = null;
					onNewRow = false;
					try
					{
						drv.EndEdit();
					}
					catch (Exception ex)
					{
						pendingNew = drv;
						onNewRow = true;
						ShowError(ex);
						return false;
					}
					dirty = true;
					NotifySelection();
					if (RecordAdded != null) RecordAdded(this, EventArgs.Empty);
					ScheduleFlush();
				}
				else if (pendingEdit != null)
				{
					DataRowView drv = pendingEdit;
					pendingEdit = null;
					if (drv.Row.RowState == DataRowState.Detached || drv.Row.RowState == DataRowState.Deleted) return true;
					try
					{
						drv.EndEdit();
					}
					catch (Exception ex)
					{
						pendingEdit = drv;
						ShowError(ex);
						return false;
					}
					if (RecordUpdated != null) RecordUpdated(this, EventArgs.Empty);
					ScheduleFlush();
				}
				return true;
			}
			finally
			{
				committing = false;
			}
		}

		void EndCellEdit()
		{
			endingCellEdit = true;
			try
			{
				if (!view.EndEdit()) view.CancelEdit();
			}
			finally
			{
				endingCellEdit = false;
			}
		}

		void CancelNew()
		{
			DataRowView drv = pendingNew;
			pendingNew = null;
			if (drv == null) return;
			addingNew = true;
			try { drv.CancelEdit(); }
			finally { addingNew = false; }
			dirty = true;
			ScheduleFlush();
		}

		internal void CancelRowEdit(Entry entry)
		{
			if (view.IsCurrentCellInEditMode) view.CancelEdit();
			editedColumn = null;
			bool had = pendingNew != null || pendingEdit != null;
			if (pendingNew != null) CancelNew();
			else if (pendingEdit != null)
			{
				DataRowView drv = pendingEdit;
				pendingEdit = null;
				drv.CancelEdit();
				RowState st = State(drv, false);
				if (st != null) st.Loaded = false;
			}
			InvalidateView();
			if (had && RowEditCanceled != null) RowEditCanceled(this, new RowActionEventArgs());
		}

		void ShowError(Exception ex)
		{
			MessageBox.Show(FindForm(), ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>A user's change of a cell: UpdatingCell, the value is written, CellUpdated.</summary>
		void UserSetsCell(Entry entry, GridEXColumn column, object value)
		{
			if (ValuesEqual(CellValue(entry, column), value)) return;
			if (UpdatingCell != null) UpdatingCell(this, new UpdatingCellEventArgs(column, value));
			SetCellValue(new GridEXRow(this, entry, entry.Table, RowType.Record, -1), column, value);
			editedColumn = column;
			if (CellUpdated != null) CellUpdated(this, new ColumnActionEventArgs(column));
		}

		bool CanEdit(GridEXColumn column, Entry entry, bool newLine)
		{
			if (column == null) return false;
			if (newLine)
			{
				if (!HasNewRow || column.Table != rootTable) return false;
			}
			else
			{
				if (entry == null || column.Table != entry.Table) return false;
				if (column.actAsSelector) return true;
				if (allowEdit != InheritableBoolean.True) return false;
			}
			if (column.actAsSelector) return true;
			if (column.editType == EditType.NoEdit || !column.selectable) return false;
			return true;
		}

		static bool TryParse(string text, Type type, GridEXColumn column, out object value)
		{
			value = DBNull.Value;
			if (text == null) return true;
			if (text.Trim().Length == 0)
			{
				// an emptied cell holds DBNull, or "" where the layout gives System.String as the empty value
				if (!column.IsDataColumn) value = null;
				else if (column.emptyAsString && (type == null || type == typeof(string))) value = "";
				return true;
			}
			if (type == null || type == typeof(string) || type == typeof(object))
			{
				value = text;
				return true;
			}
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			string s = text.Trim();
			if (t == typeof(bool))
			{
				bool b;
				if (bool.TryParse(s, out b)) { value = b; return true; }
				if (s == "1" || s == "0") { value = s == "1"; return true; }
				return false;
			}
			if (t == typeof(double) || t == typeof(float) || t == typeof(decimal) || t == typeof(int) || t == typeof(short)
				|| t == typeof(byte) || t == typeof(long) || t == typeof(sbyte) || t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong))
			{
				s = s.Replace(" ", "").Replace("\u00A0", "");
				decimal d;
				double f;
				if (t == typeof(double) || t == typeof(float))
				{
					if (!double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out f)
						&& !double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return false;
					value = Convert.ChangeType(f, t, CultureInfo.InvariantCulture);
					return true;
				}
				if (!decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out d)
					&& !decimal.TryParse(s.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return false;
				if (t != typeof(decimal) && d != decimal.Truncate(d)) return false;
				try { value = Convert.ChangeType(d, t, CultureInfo.InvariantCulture); return true; }
				catch (OverflowException) { return false; }
			}
			if (t == typeof(DateTime))
			{
				DateTime dt;
				if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)
					|| DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) { value = dt; return true; }
				return false;
			}
			try
			{
				value = Convert.ChangeType(s, t, CultureInfo.CurrentCulture);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion

		#region Current row

		void SetCmPosition(int position)
		{
			if (cm == null) return;
			syncing++;
			try
			{
				if (cm.Position != position) cm.Position = position;
			}
			finally
			{
				syncing--;
			}
		}

		/// <summary>Makes a row (or the new-row line) current; a pending edit of another row is committed first.</summary>
		void MoveToTarget(Entry target, bool toNew)
		{
			object targetKey = toNew ? NewRowKey : KeyOf(target.Item);
			object pendingKey = pendingNew != null ? NewRowKey : pendingEdit != null ? KeyOf(pendingEdit) : null;
			if (pendingKey != null && !Equals(pendingKey, targetKey) && !CommitPending()) return;
			EnsureFresh();
			if (toNew)
			{
				onNewRow = true;
				currentChild = null;
			}
			else
			{
				Entry e = FindEntry(targetKey);
				if (e == null) return;
				onNewRow = false;
				if (e.Parent == null)
				{
					currentChild = null;
					SetCmPosition(e.ListIndex);
				}
				else
				{
					currentChild = e;
					SetCmPosition(e.Parent.ListIndex);
					SyncChildManager(e);
				}
			}
			NotifySelection();
		}

		/// <summary>A child row made current also moves the form's CurrencyManager of that relation path, if it has one.</summary>
		void SyncChildManager(Entry child)
		{
			if (string.IsNullOrEmpty(dataMember) || BindingContext == null) return;
			string path = dataMember + "." + child.Table.DataMember;
			if (!BindingContext.Contains(dataSource, path)) return;
			try
			{
				CurrencyManager ccm = BindingContext[dataSource, path] as CurrencyManager;
				if (ccm == null) return;
				object key = KeyOf(child.Item);
				for (int i = 0; i < ccm.Count; i++)
					if (Equals(KeyOf(ccm.List[i]), key)) { ccm.Position = i; break; }
			}
			catch (ArgumentException)
			{
			}
		}

		void SetCurrentRow(int index)
		{
			Sync();
			if (index == entries.Count && HasNewRow) MoveToTarget(null, true);
			else if (index >= 0 && index < entries.Count) MoveToTarget(entries[index], false);
			else return;
			ApplyToViewSafe();
		}

		internal void ProcessUserMove()
		{
			if (pendingUserRow < 0) return;
			int r = pendingUserRow;
			pendingUserRow = -1;
			if (r < entries.Count) MoveToTarget(entries[r], false);
			else if (r == entries.Count && HasNewRow) MoveToTarget(null, true);
		}

		void DoUserMove()
		{
			userMovePosted = false;
			if (IsDisposed) return;
			ProcessUserMove();
			ApplyToViewSafe();
		}

		#endregion

		#region Screen

		void ScheduleFlush()
		{
			if (flushPosted || !IsHandleCreated || IsDisposed) return;
			flushPosted = true;
			BeginInvoke(new MethodInvoker(Flush));
		}

		void Flush()
		{
			flushPosted = false;
			if (IsDisposed) return;
			ProcessUserMove();
			ApplyToView();
		}

		void ApplyToViewSafe()
		{
			if (inViewEvent > 0) ScheduleFlush();
			else ApplyToView();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			flushPosted = false;
			ScheduleFlush();
		}

		/// <summary>Brings the DataGridView in line: columns, row count, current cell.</summary>
		void ApplyToView()
		{
			if (applying || !IsHandleCreated) return;
			applying = true;
			syncing++;
			try
			{
				EnsureFresh();
				if (columnsDirty) BuildViewColumns();
				view.RowHeadersVisible = rowHeaders == InheritableBoolean.True;
				int want = view.Columns.Count == 0 ? 0 : RowCountCore();
				if (view.RowCount != want) view.RowCount = want;
				int r = CurrentIndex();
				if (r >= 0 && r < view.RowCount)
				{
					int c = ViewIndexOf(curCol);
					if (c < 0 || !view.Columns[c].Visible) c = FirstVisibleViewColumn();
					if (c >= 0)
					{
						if (curCol == null) curCol = (GridEXColumn)view.Columns[c].Tag;
						if (view.CurrentCell == null || view.CurrentCell.RowIndex != r || view.CurrentCell.ColumnIndex != c)
							view.MakeCurrent(c, r);
						if (!view.Rows[r].Selected && view.SelectedRows.Count <= 1)
						{
							view.ClearSelection();
							view.Rows[r].Selected = true;
						}
					}
				}
				view.Invalidate();
			}
			finally
			{
				syncing--;
				applying = false;
			}
		}

		void BuildViewColumns()
		{
			columnsDirty = false;
			if (view.IsCurrentCellInEditMode) view.EndEdit();
			view.Columns.Clear();
			List<GridEXColumn> cols = ByPosition(rootTable.Columns.List);
			if (hierarchical)
				for (int t = 0; t < rootTable.ChildTables.Count; t++)
					cols.AddRange(ByPosition(rootTable.ChildTables[t].Columns.List));
			DataGridViewCellStyle header = view.ColumnHeadersDefaultCellStyle;
			// Only FontBold and TextAlignment of HeaderFormatStyle reach the column headers.
			// TableHeaderFormatStyle, FocusCellFormatStyle and EditorsControlStyle are kept on the
			// grid but never applied in this stub, whereas Janus GridEX uses them when drawing.
			if (HeaderFormatStyle.FontBold == TriState.True) header.Font = BoldFont();
			if (HeaderFormatStyle.alignmentSet) header.Alignment = Alignment(HeaderFormatStyle.TextAlignment);
			int frozen = 0;
			foreach (GridEXColumn col in cols)
			{
				Type type = FieldType(col);
				DataGridViewColumn dc;
				if (col.actAsSelector || col.checkBox || col.editType == EditType.CheckBox || type == typeof(bool))
					dc = new DataGridViewCheckBoxColumn();
				else
					dc = new DataGridViewTextBoxColumn();
				dc.Tag = col;
				dc.Name = col.key;
				dc.SortMode = DataGridViewColumnSortMode.Programmatic;
				view.Columns.Add(dc);
				ApplyColumnLook(dc, col);
				if (dc.Visible && frozen < frozenColumns)
				{
					dc.Frozen = true;
					frozen++;
				}
			}
		}

		static List<GridEXColumn> ByPosition(List<GridEXColumn> columns)
		{
			List<GridEXColumn> list = new List<GridEXColumn>(columns);
			List<GridEXColumn> original = columns;
			list.Sort((a, b) =>
			{
				int c = a.position.CompareTo(b.position);
				return c != 0 ? c : original.IndexOf(a).CompareTo(original.IndexOf(b));
			});
			return list;
		}

		void ApplyColumnLook(DataGridViewColumn dc, GridEXColumn col)
		{
			dc.HeaderText = col.caption;
			dc.Width = Math.Max(col.width, 5);
			dc.Visible = col.visible;
			dc.ToolTipText = col.headerToolTip ?? "";
			bool newLineEditable = HasNewRow && col.Table == rootTable && col.editType != EditType.NoEdit && col.selectable;
			dc.ReadOnly = !col.actAsSelector && !newLineEditable
				&& (allowEdit != InheritableBoolean.True || col.editType == EditType.NoEdit || !col.selectable);
		}

		internal void ColumnsChanged()
		{
			columnsDirty = true;
			dirty = true;
			ScheduleFlush();
		}

		internal void ColumnLookChanged(GridEXColumn col)
		{
			if (columnsDirty) return;
			int i = ViewIndexOf(col);
			if (i >= 0)
			{
				syncing++;
				try { ApplyColumnLook(view.Columns[i], col); }
				finally { syncing--; }
			}
			InvalidateView();
		}

		void RefreshColumnLooks()
		{
			if (columnsDirty) return;
			syncing++;
			try
			{
				foreach (DataGridViewColumn dc in view.Columns)
					if (dc.Tag is GridEXColumn) ApplyColumnLook(dc, (GridEXColumn)dc.Tag);
			}
			finally
			{
				syncing--;
			}
			InvalidateView();
		}

		internal void RowsShapeChanged()
		{
			dirty = true;
			ScheduleFlush();
		}

		internal void InvalidateView()
		{
			if (view.IsHandleCreated) view.Invalidate();
		}

		int ViewIndexOf(GridEXColumn col)
		{
			if (col == null) return -1;
			for (int i = 0; i < view.Columns.Count; i++)
				if (view.Columns[i].Tag == col) return i;
			return -1;
		}

		int FirstVisibleViewColumn()
		{
			int best = -1;
			foreach (DataGridViewColumn dc in view.Columns)
				if (dc.Visible && (best < 0 || dc.DisplayIndex < view.Columns[best].DisplayIndex)) best = dc.Index;
			return best;
		}

		GridEXColumn ColumnAtView(int index)
		{
			return index >= 0 && index < view.Columns.Count ? view.Columns[index].Tag as GridEXColumn : null;
		}

		Font BoldFont()
		{
			if (boldFont == null || !boldFont.FontFamily.Equals(Font.FontFamily) || boldFont.Size != Font.Size)
				boldFont = new Font(Font, FontStyle.Bold);
			return boldFont;
		}

		static DataGridViewContentAlignment Alignment(TextAlignment a)
		{
			switch (a)
			{
				case TextAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
				case TextAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
				default: return DataGridViewContentAlignment.MiddleLeft;
			}
		}

		/// <summary>
		/// Only the fore color, back color, bold flag and alignment of a format style are applied
		/// here. Other settings a style may hold do not change the cell.
		/// </summary>
		void ApplyStyle(DataGridViewCellStyle cellStyle, GridEXFormatStyle style)
		{
			if (style == null) return;
			if (!style.ForeColor.IsEmpty) cellStyle.ForeColor = style.ForeColor;
			if (!style.BackColor.IsEmpty) cellStyle.BackColor = style.BackColor;
			if (style.FontBold == TriState.True) cellStyle.Font = BoldFont();
			if (style.alignmentSet) cellStyle.Alignment = Alignment(style.TextAlignment);
		}

		void ShowDropDown(int r, GridEXColumn column)
		{
			ProcessUserMove();
			GridEXDropDown dd = DropDownOf(column);
			int c = ViewIndexOf(column);
			// a click on the current cell also starts its edit: the list is opened once
			if (dd == null || c < 0 || r >= view.RowCount || dropDownOpen) return;
			Entry entry = EntryAtView(r);
			object current = entry == null ? null : CellValue(entry, column);
			// Janus GridEX opens a GridEXDropDown as a multi-column grid under the cell. This stub
			// instead shows a one-column menu of the drop-down's display texts, with the item
			// equal to the cell's current value checked.
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.ShowImageMargin = false;
			menu.ShowCheckMargin = true;
			foreach (KeyValuePair<object, string> choice in dd.Choices())
			{
				ToolStripMenuItem item = new ToolStripMenuItem(choice.Value);
				item.Tag = choice.Key;
				item.Checked = ValuesEqual(choice.Key, current);
				menu.Items.Add(item);
			}
			menu.ItemClicked += (s, e) =>
			{
				Entry target = EntryAtView(r);
				if (target == null)
				{
					if (!HasNewRow) return;
					StartNewRecord();
					target = PendingEntry();
					if (target == null) return;
				}
				UserSetsCell(target, column, e.ClickedItem.Tag);
				if (editedColumn != null)
				{
					GridEXColumn edited = editedColumn;
					editedColumn = null;
					if (CellEdited != null) CellEdited(this, new ColumnActionEventArgs(edited));
				}
			};
			menu.Closed += (s, e) => BeginInvoke(new MethodInvoker(() =>
			{
				dropDownOpen = false;
				if (DropDownHide != null) DropDownHide(this, new DropDownHideEventArgs());
				menu.Dispose();
			}));
			Rectangle rect = view.GetCellDisplayRectangle(c, r, false);
			dropDownOpen = true;
			menu.Show(view, new Point(rect.Left, rect.Bottom));
		}

		#endregion

		#region DataGridView events

		void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			inViewEvent++;
			try
			{
				GridEXColumn col = ColumnAtView(e.ColumnIndex);
				if (col == null) return;
				bool check = view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn;
				Entry entry = EntryAtView(e.RowIndex);
				if (entry == null || col.Table != entry.Table)
				{
					e.Value = check ? (object)false : null;
					return;
				}
				object v = CellValue(entry, col);
				e.Value = check ? ToBool(v) : v;
			}
			finally
			{
				inViewEvent--;
			}
		}

		void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			inViewEvent++;
			bool before = endingCellEdit;
			endingCellEdit = true;
			try
			{
				GridEXColumn col = ColumnAtView(e.ColumnIndex);
				if (col == null) return;
				Entry entry = EntryAtView(e.RowIndex);
				if (entry == null)
				{
					// an editor closed empty on the new-row line adds no record
					if (e.RowIndex != entries.Count || !HasNewRow || IsNull(e.Value) || "".Equals(e.Value)) return;
					StartNewRecord();
					entry = PendingEntry();
					if (entry == null) return;
				}
				if (col.Table != entry.Table) return;
				if (col.actAsSelector)
				{
					State(entry.Item, true).Checked = ToBool(e.Value);
					return;
				}
				object value = e.Value;
				if (view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) value = ToBool(value);
				UserSetsCell(entry, col, value);
			}
			finally
			{
				endingCellEdit = before;
				inViewEvent--;
			}
		}

		void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			inViewEvent++;
			try
			{
				GridEXColumn col = ColumnAtView(e.ColumnIndex);
				if (col == null || e.RowIndex < 0) return;
				Entry entry = EntryAtView(e.RowIndex);
				bool check = view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn;
				if (!check)
				{
					e.Value = entry == null || col.Table != entry.Table ? "" : CellText(entry, col);
					e.FormattingApplied = true;
				}
				if (col.alignmentSet) e.CellStyle.Alignment = Alignment(col.textAlignment);
				else if (!check && IsNumber(entry == null ? null : CellValue(entry, col)) && DropDownOf(col) == null)
					e.CellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				if (entry == null) return;
				if (entry.Parent != null) e.CellStyle.BackColor = Color.FromArgb(240, 244, 250);
				foreach (GridEXFormatCondition fc in entry.Table.FormatConditions.List)
					if (fc.Matches(this, entry)) ApplyStyle(e.CellStyle, fc.FormatStyle);
				RowState st = State(entry.Item, false);
				GridEXFormatStyle style;
				if (st != null && st.Styles.TryGetValue(col, out style)) ApplyStyle(e.CellStyle, style);
			}
			finally
			{
				inViewEvent--;
			}
		}

		void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			inViewEvent++;
			try
			{
				GridEXColumn col = ColumnAtView(e.ColumnIndex);
				if (col == null) return;
				Entry entry = EntryAtView(e.RowIndex);
				bool otherTable = entry != null && col.Table != entry.Table;
				Image image = null;
				RowState st = entry == null || otherTable ? null : State(entry.Item, false);
				if (st != null) st.Images.TryGetValue(col, out image);
				bool button = !otherTable && ButtonShown(col) && view.CurrentCell != null && view.CurrentCell.RowIndex == e.RowIndex;
				bool check = view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn;
				if (!otherTable && image == null && !button) return;
				bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
				using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
					e.Graphics.FillRectangle(back, e.CellBounds);
				if (otherTable || (check && image == null && !button))
				{
					GridLines(e);
					e.Handled = true;
					return;
				}
				Rectangle content = new Rectangle(e.CellBounds.X + 2, e.CellBounds.Y, e.CellBounds.Width - 4, e.CellBounds.Height - 1);
				if (image != null)
				{
					int h = Math.Min(image.Height, content.Height - 2);
					int w = image.Height == 0 ? 0 : image.Width * h / image.Height;
					e.Graphics.DrawImage(image, content.X, content.Y + (content.Height - h) / 2, w, h);
					content.X += w + 2;
					content.Width -= w + 2;
				}
				if (button)
				{
					Rectangle b = new Rectangle(e.CellBounds.Right - ButtonWidth, e.CellBounds.Y + 1, ButtonWidth - 1, e.CellBounds.Height - 3);
					ControlPaint.DrawButton(e.Graphics, b, ButtonState.Normal);
					TextRenderer.DrawText(e.Graphics, "...", e.CellStyle.Font, b, SystemColors.ControlText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
					content.Width -= ButtonWidth;
				}
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
				DataGridViewContentAlignment a = e.CellStyle.Alignment;
				if (a == DataGridViewContentAlignment.MiddleRight || a == DataGridViewContentAlignment.TopRight || a == DataGridViewContentAlignment.BottomRight)
					flags |= TextFormatFlags.Right;
				else if (a == DataGridViewContentAlignment.MiddleCenter || a == DataGridViewContentAlignment.TopCenter || a == DataGridViewContentAlignment.BottomCenter)
					flags |= TextFormatFlags.HorizontalCenter;
				string text = check ? "" : Convert.ToString(e.FormattedValue);
				TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, content,
					selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, flags);
				GridLines(e);
				e.Handled = true;
			}
			finally
			{
				inViewEvent--;
			}
		}

		void GridLines(DataGridViewCellPaintingEventArgs e)
		{
			using (Pen pen = new Pen(view.GridColor))
			{
				e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
				e.Graphics.DrawLine(pen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
			}
		}

		bool ButtonShown(GridEXColumn col)
		{
			return col.buttonStyle == ButtonStyle.Ellipsis && allowEdit == InheritableBoolean.True;
		}

		bool OnButton(DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex < 0 || e.Button != MouseButtons.Left) return false;
			GridEXColumn col = ColumnAtView(e.ColumnIndex);
			if (col == null || !ButtonShown(col)) return false;
			Entry entry = EntryAtView(e.RowIndex);
			if (entry != null && col.Table != entry.Table) return false;
			return e.X >= view.Columns[e.ColumnIndex].Width - ButtonWidth;
		}

		bool PressOnButton(GridEXColumn col, int c, int r)
		{
			if (buttonDown) return true;
			if (col == null || !ButtonShown(col) || (Control.MouseButtons & MouseButtons.Left) == 0) return false;
			Rectangle cell = view.GetCellDisplayRectangle(c, r, false);
			Point p = view.PointToClient(Control.MousePosition);
			return cell.Contains(p) && p.X >= cell.Right - ButtonWidth;
		}

		void View_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			buttonDown = OnButton(e);
			if (!view.ContainsFocus && view.CanFocus) view.Focus();
		}

		void View_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			bool hit = buttonDown && OnButton(e);
			buttonDown = false;
			GridEXColumn col = ColumnAtView(e.ColumnIndex);
			if (!hit)
			{
				// a click on an editable cell of a drop-down column opens its list
				int r = e.RowIndex;
				if (r < 0 || e.Button != MouseButtons.Left || DropDownOf(col) == null || col.editType == EditType.TextBox) return;
				ProcessUserMove();
				bool newLine = r >= entries.Count;
				if (CanEdit(col, newLine ? null : entries[r], newLine)) BeginInvoke(new MethodInvoker(() => ShowDropDown(r, col)));
				return;
			}
			ProcessUserMove();
			if (ColumnButtonClick != null) ColumnButtonClick(this, new ColumnActionEventArgs(col));
			InvalidateView();
		}

		void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			GridEXColumn col = ColumnAtView(e.ColumnIndex);
			if (col == null || col.Table != rootTable || e.Button != MouseButtons.Left) return;
			ProcessUserMove();
			List<GridEXSortKey> keys = rootTable.SortKeys.List;
			bool descending = keys.Count == 1 && keys[0].Column == col && !keys[0].descending;
			keys.Clear();
			GridEXSortKey key = new GridEXSortKey(col);
			key.descending = descending;
			keys.Add(key);
			foreach (DataGridViewColumn dc in view.Columns) dc.HeaderCell.SortGlyphDirection = SortOrder.None;
			view.Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = descending ? SortOrder.Descending : SortOrder.Ascending;
			RowsShapeChanged();
		}

		void View_CurrentCellChanged(object sender, EventArgs e)
		{
			if (syncing > 0) return;
			DataGridViewCell cell = view.CurrentCell;
			if (cell == null) return;
			GridEXColumn col = ColumnAtView(cell.ColumnIndex);
			if (col != null) curCol = col;
			if (cell.RowIndex == CurrentIndex() && pendingUserRow < 0) return;
			// the person moved to another row: applied after the grid's own event, or before any call
			pendingUserRow = cell.RowIndex;
			if (!userMovePosted && IsHandleCreated)
			{
				userMovePosted = true;
				BeginInvoke(new MethodInvoker(DoUserMove));
			}
		}

		void View_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (!view.IsCurrentCellDirty || !(view.CurrentCell is DataGridViewCheckBoxCell)) return;
			view.CommitEdit(DataGridViewDataErrorContexts.Commit);
			if (editedColumn != null)
			{
				GridEXColumn edited = editedColumn;
				editedColumn = null;
				if (CellEdited != null) CellEdited(this, new ColumnActionEventArgs(edited));
			}
		}

		void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			inViewEvent++;
			try
			{
				ProcessUserMove();
				GridEXColumn col = ColumnAtView(e.ColumnIndex);
				bool newLine = e.RowIndex >= entries.Count;
				if (PressOnButton(col, e.ColumnIndex, e.RowIndex))
				{
					// a press on the column button does not open the cell editor
					e.Cancel = true;
					return;
				}
				Entry entry = newLine ? null : entries[e.RowIndex];
				if (!CanEdit(col, entry, newLine))
				{
					e.Cancel = true;
					return;
				}
				if (DropDownOf(col) != null && col.editType != EditType.TextBox)
				{
					e.Cancel = true;
					int r = e.RowIndex;
					BeginInvoke(new MethodInvoker(() => ShowDropDown(r, col)));
				}
			}
			finally
			{
				inViewEvent--;
			}
		}

		void View_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (!view.IsCurrentCellInEditMode || view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) return;
			GridEXColumn col = ColumnAtView(e.ColumnIndex);
			object v;
			if (col != null && !TryParse(e.FormattedValue as string, FieldType(col), col, out v)) e.Cancel = true;
		}

		void View_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
		{
			if (view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) return;
			GridEXColumn col = ColumnAtView(e.ColumnIndex);
			object v;
			if (col != null && TryParse(e.Value as string, FieldType(col), col, out v))
			{
				e.Value = v;
				e.ParsingApplied = true;
			}
		}

		void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			inViewEvent++;
			try
			{
				if (editedColumn != null)
				{
					GridEXColumn edited = editedColumn;
					editedColumn = null;
					if (CellEdited != null) CellEdited(this, new ColumnActionEventArgs(edited));
				}
				InvalidateView();
				if (IsHandleCreated) BeginInvoke(new MethodInvoker(KeepFocus));
			}
			finally
			{
				inViewEvent--;
			}
		}

		/// <summary>A cell editor closed by Esc or Enter leaves the focus in the grid.</summary>
		void KeepFocus()
		{
			Form form = FindForm();
			if (form != null && !form.ContainsFocus && view.CanFocus) view.Focus();
		}

		void View_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			e.ThrowException = false;
		}

		void View_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			Control editor = e.Control;
			if (editor == null || hookedEditors.Contains(editor)) return;
			hookedEditors.Add(editor);
			editor.KeyDown += (s, k) => OnKeyDown(k);
			editor.KeyUp += (s, k) => OnKeyUp(k);
			editor.KeyPress += (s, k) => OnKeyPress(k);
			editor.LostFocus += (s, k) => { if (IsHandleCreated) BeginInvoke(new MethodInvoker(KeepFocus)); };
		}

		void View_KeyDown(object sender, KeyEventArgs e)
		{
			ProcessUserMove();
			OnKeyDown(e);
			if (e.Handled) return;
			if (e.KeyCode == Keys.Escape && !view.IsCurrentCellInEditMode && (pendingNew != null || pendingEdit != null))
			{
				CancelRowEdit(null);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete && e.Modifiers == Keys.None && !view.IsCurrentCellInEditMode
				&& allowDelete == InheritableBoolean.True)
			{
				Delete();
				e.Handled = true;
			}
		}

		void View_KeyUp(object sender, KeyEventArgs e)
		{
			ProcessUserMove();
			OnKeyUp(e);
		}

		void View_KeyPress(object sender, KeyPressEventArgs e)
		{
			OnKeyPress(e);
		}

		void View_MouseUp(object sender, MouseEventArgs e)
		{
			ProcessUserMove();
			OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta));
		}

		void View_Click(object sender, EventArgs e)
		{
			ProcessUserMove();
			OnClick(e);
		}

		void View_DoubleClick(object sender, EventArgs e)
		{
			ProcessUserMove();
			OnDoubleClick(e);
		}

		#endregion

		#region Public rows and navigation

		/// <summary>Rows shown, with the new-row line when adding is allowed.</summary>
		public int RowCount
		{
			get
			{
				Sync();
				return RowCountCore();
			}
		}

		int RowCountCore()
		{
			return entries.Count + (HasNewRow ? 1 : 0);
		}

		/// <summary>Data rows shown (root table).</summary>
		public int RecordCount
		{
			get
			{
				Sync();
				if (!hierarchical) return entries.Count;
				int n = 0;
				foreach (Entry e in entries) if (e.Parent == null) n++;
				return n;
			}
		}

		/// <summary>Index of the current row (the new-row line is RecordCount); -1 when there is none.</summary>
		public int Row
		{
			get
			{
				Sync();
				return CurrentIndex();
			}
			set { SetCurrentRow(value); }
		}

		public GridEXRow GetRow()
		{
			Sync();
			if (onNewRow) return HasNewRow ? NewRowObject() : null;
			int r = CurrentIndex();
			return r < 0 ? null : RowAt(r);
		}

		public GridEXRow GetRow(int index)
		{
			Sync();
			if (index >= 0 && index < entries.Count) return RowAt(index);
			if (index == entries.Count && HasNewRow) return NewRowObject();
			return null;
		}

		public GridEXRow[] GetRows()
		{
			Sync();
			GridEXRow[] rows = new GridEXRow[entries.Count];
			for (int i = 0; i < entries.Count; i++) rows[i] = RowAt(i);
			return rows;
		}

		/// <summary>Rows whose selector (ActAsSelector column) is checked.</summary>
		public GridEXRow[] GetCheckedRows()
		{
			Sync();
			List<GridEXRow> rows = new List<GridEXRow>();
			for (int i = 0; i < entries.Count; i++)
			{
				RowState st = State(entries[i].Item, false);
				if (st != null && st.Checked) rows.Add(RowAt(i));
			}
			return rows.ToArray();
		}

		/// <summary>The value of the current row's cell with this column key (or data field).</summary>
		public object GetValue(string key)
		{
			GridEXRow row = GetRow();
			if (row == null) return null;
			GridEXCell cell = row.Cells[key];
			if (cell == null) throw new ArgumentException("The grid has no column or field '" + key + "'.", "key");
			return cell.Value;
		}

		public void SetValue(string key, object value)
		{
			GridEXRow row = GetRow();
			if (row == null) return;
			GridEXCell cell = row.Cells[key];
			if (cell == null) throw new ArgumentException("The grid has no column or field '" + key + "'.", "key");
			cell.Value = value;
		}

		public void MoveTo(int index)
		{
			SetCurrentRow(index);
		}

		public void MoveFirst()
		{
			SetCurrentRow(0);
		}

		public void MoveLast()
		{
			Sync();
			SetCurrentRow(entries.Count - 1);
		}

		public void MoveToNewRecord()
		{
			Sync();
			if (HasNewRow) SetCurrentRow(entries.Count);
		}

		/// <summary>Index in RootTable.Columns of the current column; -1 when none.</summary>
		public int Col
		{
			get
			{
				GridEXColumn c = CurrentColumn;
				return c == null ? -1 : c.Table.Columns.IndexOf(c);
			}
			set
			{
				if (value >= 0 && value < rootTable.Columns.Count) CurrentColumn = rootTable.Columns[value];
			}
		}

		public GridEXColumn CurrentColumn
		{
			get
			{
				Sync();
				if (curCol == null && CurrentIndex() >= 0)
				{
					foreach (GridEXColumn c in ByPosition(rootTable.Columns.List))
						if (c.visible) { curCol = c; break; }
				}
				return curCol;
			}
			set
			{
				curCol = value;
				ApplyToViewSafe();
			}
		}

		public EditMode EditMode
		{
			get { return view.IsCurrentCellInEditMode ? EditMode.EditOn : EditMode.EditOff; }
		}

		/// <summary>Setting it (to either value) first ends the open cell edit and commits the row.</summary>
		public InheritableBoolean AllowEdit
		{
			get { return allowEdit; }
			set
			{
				allowEdit = value;
				if (initializing) return;
				Sync();
				CommitPending();
				RefreshColumnLooks();
			}
		}

		public InheritableBoolean AllowDelete
		{
			get { return allowDelete; }
			set { allowDelete = value; }
		}

		public InheritableBoolean AllowAddNew
		{
			get { return allowAddNew; }
			set
			{
				allowAddNew = value;
				dirty = true;
				RefreshColumnLooks();
				ScheduleFlush();
			}
		}

		/// <summary>Deletes the current row (when AllowDelete is True) and raises RecordsDeleted.</summary>
		public void Delete()
		{
			Sync();
			if (allowDelete != InheritableBoolean.True || cm == null) return;
			if (onNewRow)
			{
				if (pendingNew != null) CancelRowEdit(null);
				return;
			}
			int r = CurrentIndex();
			if (r < 0) return;
			Entry entry = entries[r];
			if (view.IsCurrentCellInEditMode) view.CancelEdit();
			editedColumn = null;
			if (pendingEdit != null && Equals(KeyOf(pendingEdit), KeyOf(entry.Item)))
			{
				pendingEdit.CancelEdit();
				pendingEdit = null;
			}
			if (entry.Parent == null) cm.RemoveAt(entry.ListIndex);
			else ((DataRowView)entry.Item).Delete();
			currentChild = null;
			dirty = true;
			NotifySelection();
			if (RecordsDeleted != null) RecordsDeleted(this, EventArgs.Empty);
			ScheduleFlush();
		}

		/// <summary>Ends the open cell edit and commits the current row.</summary>
		public void UpdateData()
		{
			Sync();
			CommitPending();
		}

		/// <summary>Selects every row meeting the condition and moves to the first; returns how many.</summary>
		public int FindAll(GridEXFilterCondition condition)
		{
			Sync();
			List<int> found = new List<int>();
			for (int i = 0; i < entries.Count; i++)
				if (condition != null && condition.Matches(this, entries[i])) found.Add(i);
			if (found.Count == 0) return 0;
			SetCurrentRow(found[0]);
			if (IsHandleCreated && !applying)
			{
				ApplyToView();
				view.ClearSelection();
				foreach (int i in found)
					if (i < view.RowCount) view.Rows[i].Selected = true;
			}
			return found.Count;
		}

		/// <summary>Puts the current cell into edit with its text selected.</summary>
		public void SelectCurrentCellText()
		{
			Sync();
			ApplyToView();
			if (view.CurrentCell == null) return;
			view.Focus();
			view.BeginEdit(true);
		}

		public new bool Focus()
		{
			return view.Focus();
		}

		/// <summary>True when the grid (or its cell editor) has the focus.</summary>
		public new bool Focused
		{
			get { return ContainsFocus; }
		}

		/// <summary>The focus leaving the grid for another control commits the open edit and the current row.</summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (initializing || IsDisposed || Disposing) return;
			Sync();
			CommitPending();
		}

		public override void Refresh()
		{
			foreach (RowState st in states.Values) st.Loaded = false;
			dirty = true;
			Sync();
			ApplyToView();
			base.Refresh();
		}

		#endregion

		#region Events

		/// <summary>Raised when a row is loaded for showing or reading, so unbound cells can be filled.</summary>
		public event RowLoadEventHandler LoadingRow;
		/// <summary>Raised when the current row changes (by the person, by code, or by a reload of the data).</summary>
		public event EventHandler SelectionChanged;
		public event EventHandler RecordUpdated;
		public event EventHandler RecordsDeleted;
		public event EventHandler RecordAdded;
		/// <summary>Raised before a new row is added to the data; values set now go into the new row.</summary>
		public event CancelEventHandler AddingRecord;
		public event ColumnActionEventHandler ColumnButtonClick;
		public event ColumnActionEventHandler CellEdited;
		public event ColumnActionEventHandler CellUpdated;
		public event UpdatingCellEventHandler UpdatingCell;
		public event DropDownHideEventHandler DropDownHide;
		public event RowActionEventHandler RowEditCanceled;

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Unbind();
				if (designTimeLayout != null) designTimeLayout.Changed -= Layout_Changed;
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A drop-down list of a grid (layout DropDowns): the values a column picks from.</summary>
	public class GridEXDropDown : GridEX
	{
		readonly GridEX owner;

		internal GridEXDropDown(GridEX owner)
		{
			this.owner = owner;
			BindingContext = new BindingContext();
		}

		internal string Key { get { return layoutKey; } }

		internal override void DataChanged()
		{
			owner.InvalidateView();
		}

		string ValueField
		{
			get
			{
				if (!string.IsNullOrEmpty(layoutValueMember)) return layoutValueMember;
				return RootTable.Columns.Count > 0 ? RootTable.Columns[0].dataMember : null;
			}
		}

		string DisplayField
		{
			get
			{
				if (!string.IsNullOrEmpty(layoutDisplayMember)) return layoutDisplayMember;
				for (int i = 0; i < RootTable.Columns.Count; i++)
					if (RootTable.Columns[i].visible && RootTable.Columns[i].IsDataColumn) return RootTable.Columns[i].dataMember;
				return ValueField;
			}
		}

		internal List<KeyValuePair<object, string>> Choices()
		{
			List<KeyValuePair<object, string>> list = new List<KeyValuePair<object, string>>();
			string valueField = ValueField, displayField = DisplayField;
			foreach (GridEXRow row in GetRows())
				list.Add(new KeyValuePair<object, string>(ReadField(row.DataRow, valueField),
					Convert.ToString(ReadField(row.DataRow, displayField), CultureInfo.CurrentCulture)));
			return list;
		}

		internal string DisplayFor(object value)
		{
			foreach (KeyValuePair<object, string> choice in Choices())
				if (ValuesEqual(choice.Key, value)) return choice.Value;
			return null;
		}
	}

	public class GridEXDropDownCollection
	{
		readonly List<GridEXDropDown> items = new List<GridEXDropDown>();

		internal GridEXDropDownCollection() { }

		/// <summary>The drop-down with this key; null if the layout has none.</summary>
		public GridEXDropDown this[string key]
		{
			get
			{
				foreach (GridEXDropDown d in items)
					if (d.Key == key) return d;
				foreach (GridEXDropDown d in items)
					if (string.Equals(d.Key, key, StringComparison.OrdinalIgnoreCase)) return d;
				return null;
			}
		}

		internal GridEXDropDown this[int index] { get { return items[index]; } }
		internal int Count { get { return items.Count; } }
		internal void Add(GridEXDropDown dropDown) { items.Add(dropDown); }
		internal void Clear() { items.Clear(); }
	}
}
