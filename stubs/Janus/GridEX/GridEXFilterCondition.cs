// Stand-in for the Janus Systems GridEX library (Janus.Windows.GridEX): a condition on a column's cell value
// (Equal, Contains, BeginsWith), joined to further conditions by AddCondition(LogicalOperator.And, …). The grid
// shows the rows that meet its table's FilterCondition, and Find moves to the next row that meets one.
// Text is compared without regard to case.
using System;
using System.Collections;
using System.Data;

namespace Janus.Windows.GridEX
{
	public class GridEXFilterCondition
	{
		private GridEXColumn _column;
		private ConditionOperator _operator;
		private object _value;
		private ArrayList _and = new ArrayList();

		public GridEXFilterCondition(GridEXColumn column, ConditionOperator conditionOperator, object value)
		{
			_column = column;
			_operator = conditionOperator;
			_value = value;
		}

		public void AddCondition(LogicalOperator logicalOperator, GridEXFilterCondition condition)
		{
			_and.Add(condition);
		}

		internal bool Matches(GridEX grid, DataRow row)
		{
			if (!MatchesOwn(grid, row))
				return false;
			foreach (GridEXFilterCondition condition in _and)
			{
				if (!condition.Matches(grid, row))
					return false;
			}
			return true;
		}

		private bool MatchesOwn(GridEX grid, DataRow row)
		{
			if (_column == null)
				return true;
			object cell = grid.GetCellValue(row, _column);
			if (_operator == ConditionOperator.Equal)
				return ValuesEqual(cell, _value);
			string text = (cell == null || cell == DBNull.Value) ? "" : cell.ToString();
			string wanted = _value == null ? "" : _value.ToString();
			if (_operator == ConditionOperator.Contains)
				return text.IndexOf(wanted, StringComparison.CurrentCultureIgnoreCase) >= 0;
			return text.StartsWith(wanted, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>Equal values, also when one is an Int32 and the other an Int16, say.</summary>
		internal static bool ValuesEqual(object a, object b)
		{
			bool aNull = a == null || a == DBNull.Value;
			bool bNull = b == null || b == DBNull.Value;
			if (aNull || bNull)
				return aNull && bNull;
			if (a.Equals(b))
				return true;
			if (a is IConvertible && b is IConvertible && !(a is string) && !(b is string))
			{
				try
				{
					return Convert.ToDecimal(a) == Convert.ToDecimal(b);
				}
				catch (Exception)
				{
				}
			}
			return String.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase) == 0;
		}
	}
}
