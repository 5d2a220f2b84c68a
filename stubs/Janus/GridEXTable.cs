// Stands in for the Janus GridEX control suite: the grid's tables (RootTable, ChildTables), their
// columns, sort keys, filter condition and format conditions.
using System;
using System.Collections.Generic;

namespace Janus.Windows.GridEX
{
	public class GridEXTable
	{
		internal readonly GridEX Grid;
		internal readonly GridEXTable Parent;
		/// <summary>
		/// Key and Caption are internal fields in this stub, so only the stub itself sets them; in
		/// Janus GridEX they are public properties of GridEXTable.
		/// </summary>
		internal string Key;
		internal string Caption;
		/// <summary>For a child table: the name of the relation from the parent's rows.</summary>
		internal string DataMember;
		GridEXFilterCondition filterCondition;

		internal GridEXTable(GridEX grid, GridEXTable parent)
		{
			Grid = grid;
			Parent = parent;
			Columns = new GridEXColumnCollection(this);
			SortKeys = new GridEXSortKeyCollection(this);
			FormatConditions = new GridEXFormatConditionCollection(this);
			ChildTables = new GridEXTableCollection();
		}

		public GridEXColumnCollection Columns { get; private set; }
		public GridEXSortKeyCollection SortKeys { get; private set; }
		public GridEXFormatConditionCollection FormatConditions { get; private set; }
		public GridEXTableCollection ChildTables { get; private set; }

		/// <summary>Rows that do not meet the condition are hidden; null shows all rows.</summary>
		public GridEXFilterCondition FilterCondition
		{
			get { return filterCondition; }
			set
			{
				filterCondition = value;
				Grid.RowsShapeChanged();
			}
		}
	}

	public class GridEXTableCollection
	{
		readonly List<GridEXTable> tables = new List<GridEXTable>();

		internal GridEXTableCollection() { }

		public GridEXTable this[string key]
		{
			get
			{
				foreach (GridEXTable t in tables)
					if (t.Key == key) return t;
				foreach (GridEXTable t in tables)
					if (string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase)) return t;
				return null;
			}
		}

		internal int Count { get { return tables.Count; } }
		internal GridEXTable this[int index] { get { return tables[index]; } }
		internal void Add(GridEXTable table) { tables.Add(table); }
	}

	public class GridEXColumnCollection
	{
		readonly GridEXTable table;
		readonly List<GridEXColumn> columns = new List<GridEXColumn>();

		internal GridEXColumnCollection(GridEXTable table) { this.table = table; }

		/// <summary>The column with this key (exact spelling first, then ignoring case); null if none.</summary>
		public GridEXColumn this[string key]
		{
			get
			{
				foreach (GridEXColumn c in columns)
					if (c.key == key) return c;
				foreach (GridEXColumn c in columns)
					if (string.Equals(c.key, key, StringComparison.OrdinalIgnoreCase)) return c;
				return null;
			}
		}

		public GridEXColumn this[int index] { get { return columns[index]; } }

		public int Count { get { return columns.Count; } }

		/// <summary>Appends a column (shown after the others); its key and settings may follow.</summary>
		public void Add(GridEXColumn column)
		{
			int position = 0;
			foreach (GridEXColumn c in columns) position = Math.Max(position, c.position + 1);
			column.position = position;
			AddFromLayout(column);
			table.Grid.ColumnsChanged();
		}

		internal void AddFromLayout(GridEXColumn column)
		{
			column.Table = table;
			columns.Add(column);
		}

		internal int IndexOf(GridEXColumn column) { return columns.IndexOf(column); }
		internal List<GridEXColumn> List { get { return columns; } }
	}

	public class GridEXColumn
	{
		internal GridEXTable Table;
		internal string key = "";
		internal string caption = "";
		internal string dataMember;
		internal bool visible = true;
		internal bool bound = true;
		internal bool selectable = true;
		internal bool actAsSelector;
		internal bool checkBox;
		internal int position;
		internal int width = 100;
		internal int dropDownIndex = -1;
		internal EditType editType = EditType.TextBox;
		internal ButtonStyle buttonStyle = ButtonStyle.NoButton;
		internal TextAlignment textAlignment = TextAlignment.Near;
		internal bool alignmentSet;
		internal string formatString;
		internal string headerToolTip;
		/// <summary>Layout TypeNameEmptyStringValue System.String: an emptied cell stores "" instead of DBNull.</summary>
		internal bool emptyAsString;

		public GridEXColumn() { }

		public string Key { get { return key; } set { key = value ?? ""; Changed(false); } }
		public string Caption { get { return caption; } set { caption = value ?? ""; Changed(false); } }
		public bool Visible { get { return visible; } set { visible = value; Changed(false); } }
		/// <summary>The data field shown in the column; changing it rebinds the column.</summary>
		public string DataMember { get { return dataMember; } set { dataMember = value; Changed(true); } }
		public EditType EditType { get { return editType; } set { editType = value; Changed(false); } }
		public ButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; Changed(false); } }
		public int Width { get { return width; } set { width = value; Changed(false); } }
		public bool Selectable { get { return selectable; } set { selectable = value; Changed(false); } }
		/// <summary>False: the column holds values the code sets (per row), not a data field.</summary>
		public bool Bound { get { return bound; } set { bound = value; Changed(true); } }
		public string HeaderToolTip { get { return headerToolTip; } set { headerToolTip = value; Changed(false); } }
		public TextAlignment TextAlignment { get { return textAlignment; } set { textAlignment = value; alignmentSet = true; Changed(false); } }

		/// <summary>A column that shows a data field (bound and with a DataMember).</summary>
		internal bool IsDataColumn { get { return bound && !actAsSelector && !string.IsNullOrEmpty(dataMember); } }

		void Changed(bool structure)
		{
			if (Table == null) return;
			if (structure) Table.Grid.ColumnsChanged();
			else Table.Grid.ColumnLookChanged(this);
		}
	}

	public class GridEXSortKey
	{
		internal bool descending;

		public GridEXSortKey(GridEXColumn column) { Column = column; }

		internal GridEXColumn Column { get; private set; }
	}

	public class GridEXSortKeyCollection
	{
		readonly GridEXTable table;
		readonly List<GridEXSortKey> keys = new List<GridEXSortKey>();

		internal GridEXSortKeyCollection(GridEXTable table) { this.table = table; }

		public void Add(GridEXSortKey key)
		{
			if (key == null || key.Column == null) throw new ArgumentNullException("key");
			keys.Add(key);
			table.Grid.RowsShapeChanged();
		}

		public void Clear()
		{
			keys.Clear();
			table.Grid.RowsShapeChanged();
		}

		internal void AddSilently(GridEXSortKey key) { keys.Add(key); }
		internal List<GridEXSortKey> List { get { return keys; } }
	}

	/// <summary>A test of one column's value: Contains (text, any case), Equal, IsNull.</summary>
	public class GridEXFilterCondition
	{
		public GridEXFilterCondition(GridEXColumn column, ConditionOperator conditionOperator, object value)
		{
			Column = column;
			Operator = conditionOperator;
			Value = value;
		}

		internal GridEXColumn Column { get; private set; }
		internal ConditionOperator Operator { get; private set; }
		internal object Value { get; private set; }

		internal bool Matches(GridEX grid, GridEX.Entry entry)
		{
			return Test(grid, entry, Column, Operator, Value);
		}

		internal static bool Test(GridEX grid, GridEX.Entry entry, GridEXColumn column, ConditionOperator op, object value)
		{
			if (column == null || entry == null || column.Table != entry.Table) return false;
			object cell = grid.CellValue(entry, column);
			switch (op)
			{
				case ConditionOperator.IsNull:
					return GridEX.IsNull(cell);
				case ConditionOperator.Contains:
					string text = grid.CellText(entry, column);
					string part = Convert.ToString(value) ?? "";
					return text.IndexOf(part, StringComparison.CurrentCultureIgnoreCase) >= 0;
				// Every operator except IsNull and Contains lands here and is tested as equality;
				// Janus GridEX also evaluates operators such as NotEqual, GreaterThan and Between,
				// which this stub does not.
				default:
					if (GridEX.IsNull(value)) return GridEX.IsNull(cell);
					if (GridEX.IsNull(cell)) return false;
					if (value is string && !(cell is string))
						return string.Equals(grid.CellText(entry, column).Trim(), ((string)value).Trim(), StringComparison.CurrentCultureIgnoreCase)
							|| GridEX.ValuesEqual(cell, value);
					if (cell is string && value is string)
						return string.Equals(((string)cell).TrimEnd(), ((string)value).TrimEnd(), StringComparison.CurrentCulture);
					return GridEX.ValuesEqual(cell, value);
			}
		}
	}

	/// <summary>Rows whose column value meets the condition are drawn with FormatStyle.</summary>
	public class GridEXFormatCondition
	{
		public GridEXFormatCondition(GridEXColumn column, ConditionOperator conditionOperator, object value)
		{
			Column = column;
			Operator = conditionOperator;
			Value = value;
			FormatStyle = new GridEXFormatStyle();
		}

		public GridEXFormatStyle FormatStyle { get; private set; }
		internal GridEXColumn Column { get; private set; }
		internal ConditionOperator Operator { get; private set; }
		internal object Value { get; private set; }

		internal bool Matches(GridEX grid, GridEX.Entry entry)
		{
			return GridEXFilterCondition.Test(grid, entry, Column, Operator, Value);
		}
	}

	public class GridEXFormatConditionCollection
	{
		readonly GridEXTable table;
		readonly List<GridEXFormatCondition> conditions = new List<GridEXFormatCondition>();

		internal GridEXFormatConditionCollection(GridEXTable table) { this.table = table; }

		public void Add(GridEXFormatCondition condition)
		{
			conditions.Add(condition);
			table.Grid.InvalidateView();
		}

		public void Clear()
		{
			conditions.Clear();
			table.Grid.InvalidateView();
		}

		internal List<GridEXFormatCondition> List { get { return conditions; } }
	}
}
