// Stands in for the Janus GridEX control suite: the grid's event arguments and handler delegates,
// with the members the project's handlers read.
using System;

namespace Janus.Windows.GridEX
{
	public delegate void RowLoadEventHandler(object sender, RowLoadEventArgs e);
	public delegate void ColumnActionEventHandler(object sender, ColumnActionEventArgs e);
	public delegate void UpdatingCellEventHandler(object sender, UpdatingCellEventArgs e);
	public delegate void DropDownHideEventHandler(object sender, DropDownHideEventArgs e);
	public delegate void RowActionEventHandler(object sender, RowActionEventArgs e);

	/// <summary>LoadingRow: the row being shown, so unbound cells can be computed.</summary>
	public class RowLoadEventArgs : EventArgs
	{
		public RowLoadEventArgs(GridEXRow row) { Row = row; }
		public GridEXRow Row { get; private set; }
	}

	/// <summary>ColumnButtonClick, CellEdited, CellUpdated: the column acted on.</summary>
	public class ColumnActionEventArgs : EventArgs
	{
		public ColumnActionEventArgs(GridEXColumn column) { Column = column; }
		public GridEXColumn Column { get; private set; }
	}

	/// <summary>UpdatingCell: raised before the new value is written; the row still holds the old one.</summary>
	public class UpdatingCellEventArgs : EventArgs
	{
		public UpdatingCellEventArgs(GridEXColumn column, object value) { Column = column; Value = value; }
		public GridEXColumn Column { get; private set; }
		public object Value { get; private set; }
	}

	public class DropDownHideEventArgs : EventArgs
	{
	}

	public class RowActionEventArgs : EventArgs
	{
	}
}
