// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): the enumerations that the grid's callers
// (frmBaseValues, FixedMultipleTextAttributeControl, LibrarySearchFrm) set and test, written from those calls.
using System;

namespace Janus.Windows.GridEX
{
	/// <summary>True or False, or Default where the grid's own default applies.</summary>
	public enum InheritableBoolean
	{
		Default,
		True,
		False
	}

	/// <summary>How a cell is edited. CheckBox comes from a layout string; TextBox is the default.</summary>
	public enum EditType
	{
		TextBox,
		NoEdit,
		CheckBox,
		DropDownList
	}

	public enum ConditionOperator
	{
		Equal,
		Contains,
		BeginsWith
	}

	public enum LogicalOperator
	{
		And
	}

	public enum SortOrder
	{
		Ascending,
		Descending
	}

	/// <summary>Every row the grid hands out is a record.</summary>
	public enum RowType
	{
		Record
	}

	/// <summary>NextControl: Tab leaves the grid; NextCellWithinRow: Tab moves to the next cell.</summary>
	public enum TabKeyBehavior
	{
		NextCellWithinRow,
		NextControl
	}

	/// <summary>Horizontal: lines between rows only.</summary>
	public enum GridLines
	{
		Default,
		Horizontal
	}

	// Look settings, kept as they are set.
	public enum ButtonAppearance
	{
		Regular
	}

	public enum EnterKeyBehavior
	{
		ControlCharacter
	}

	public enum FocusStyle
	{
		Default
	}

	public enum HideSelection
	{
		Highlight
	}
}
