// Stands in for the Janus GridEX control suite: rows and cells as the project reads and writes them
// (GetRow(), GetRow(i), e.Row in LoadingRow, GetRows/GetCheckedRows, SelectedItems[i].GetRow()).
using System.Drawing;

namespace Janus.Windows.GridEX
{
	public class GridEXRow
	{
		readonly GridEX grid;
		internal readonly GridEX.Entry Entry;
		internal readonly GridEXTable Table;
		readonly RowType rowType;
		readonly int position;

		internal GridEXRow(GridEX grid, GridEX.Entry entry, GridEXTable table, RowType rowType, int position)
		{
			this.grid = grid;
			Entry = entry;
			Table = table;
			this.rowType = rowType;
			this.position = position;
			Cells = new GridEXCellCollection(this);
		}

		internal GridEX Grid { get { return grid; } }

		public GridEXCellCollection Cells { get; private set; }

		/// <summary>The bound item (a DataRowView for DataSet sources); null on the empty new-row line.</summary>
		public object DataRow { get { return Entry == null ? null : Entry.Item; } }

		public RowType RowType { get { return rowType; } }

		/// <summary>The row's index in the grid (as GetRow(i) and MoveTo take it).</summary>
		public int Position { get { return position >= 0 || Entry == null ? position : grid.DisplayIndexOf(Entry); } }

		/// <summary>Drops the open cell edit and the row's uncommitted changes.</summary>
		public void CancelEdit()
		{
			grid.CancelRowEdit(Entry);
		}
	}

	public class GridEXCellCollection
	{
		readonly GridEXRow row;

		internal GridEXCellCollection(GridEXRow row) { this.row = row; }

		/// <summary>
		/// The cell of the column with this key. Where the layout has no such column but the row's data
		/// has a field of that name, the cell reads and writes that field.
		/// </summary>
		public GridEXCell this[string key]
		{
			get
			{
				GridEXColumn column = row.Table.Columns[key];
				if (column == null)
				{
					string member = row.Grid.FieldName(row.Entry, key);
					if (member == null) return null;
					column = new GridEXColumn();
					column.key = key;
					column.dataMember = member;
					column.Table = row.Table;
				}
				return new GridEXCell(row, column);
			}
		}

		public GridEXCell this[int index]
		{
			get { return new GridEXCell(row, row.Table.Columns[index]); }
		}

		public GridEXCell this[GridEXColumn column]
		{
			get { return column == null || column.Table != row.Table ? null : new GridEXCell(row, column); }
		}
	}

	public class GridEXCell
	{
		readonly GridEXRow row;
		readonly GridEXColumn column;

		internal GridEXCell(GridEXRow row, GridEXColumn column)
		{
			this.row = row;
			this.column = column;
		}

		/// <summary>
		/// Get: the value shown (a value set for this row, else the data field; null on the empty new-row
		/// line). Set: inside LoadingRow it is a display value for this row only; otherwise an unbound
		/// column keeps it for the row and a bound column writes it to the row's data (the row stays in
		/// edit until it is left or the edit is ended, then RecordUpdated).
		/// </summary>
		public object Value
		{
			get { return row.Grid.CellValue(row.Entry, column); }
			set { row.Grid.SetCellValue(row, column, value); }
		}

		/// <summary>The text shown; setting it shows that text for this row instead of the value.</summary>
		public string Text
		{
			get { return row.Grid.CellText(row.Entry, column); }
			set { row.Grid.SetCellText(row, column, value); }
		}

		/// <summary>An image drawn at the left of the cell for this row.</summary>
		public Image Image
		{
			set { row.Grid.SetCellImage(row, column, value); }
		}

		public GridEXFormatStyle FormatStyle
		{
			set { row.Grid.SetCellStyle(row, column, value); }
		}
	}

	public class GridEXSelectedItem
	{
		readonly GridEXRow row;

		internal GridEXSelectedItem(GridEXRow row) { this.row = row; }

		public GridEXRow GetRow() { return row; }
	}

	/// <summary>The selected rows: the current row.</summary>
	public class GridEXSelectedItemCollection
	{
		readonly GridEX grid;

		internal GridEXSelectedItemCollection(GridEX grid) { this.grid = grid; }

		public GridEXSelectedItem this[int index]
		{
			get
			{
				GridEXRow row = grid.GetRow();
				if (index != 0 || row == null) throw new System.ArgumentOutOfRangeException("index");
				return new GridEXSelectedItem(row);
			}
		}
	}
}
