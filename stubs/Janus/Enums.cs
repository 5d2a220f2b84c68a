// Stands in for the Janus GridEX control suite: the enumerations the project's forms and the grid
// layouts (GridEXLayout.LayoutString) name. Only the values that occur there.
namespace Janus.Windows.GridEX
{
	public enum InheritableBoolean { False, True }

	public enum TriState { Empty, False, True }

	/// <summary>How a column's cells are edited; the last four come from layout strings.</summary>
	public enum EditType { NoEdit, TextBox, DropDownList, MultiColumnDropDown, CalendarCombo, CalendarDropDown, CheckBox }

	public enum EditMode { EditOff, EditOn }

	public enum ButtonStyle { NoButton, Ellipsis }

	public enum ButtonAppearance { Regular, Flat, Hidden }

	public enum ComboStyle { DropDownList }

	public enum ConditionOperator { Equal, Contains, IsNull }

	public enum EnterKeyBehavior { ControlLeave, CurrentCellOrNextCellOrNewRow, MoveToNextCell, NextCell, NextCellOrNewRecord, NextControl, TabToNextCell }

	public enum GridLineStyle { Dot, Dotted, Flat, Flat3D, Solid }

	public enum HideSelection { Highlight, HighlightInactive, EmptyValues }

	public enum ImageVerticalAlignment { Center }

	public enum IncrementalSearchMode { AllColumns, CurrentColumn, SingleCharacterJump, StartsWith }

	public enum NewRowPosition { BottomRow }

	/// <summary>Record is a data row; NewRecord is the empty line for adding a row.</summary>
	public enum RowType { Record, NewRecord }

	public enum TextAlignment { Near, Center, Far }
}
