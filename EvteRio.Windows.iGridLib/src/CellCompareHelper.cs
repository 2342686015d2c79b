using System;

namespace EvteRio.Windows.iGridLib
{
	internal static class CellCompareHelper
	{
		/// <summary>
		/// Compares two cells of the column of sort key keyIndex, in that key's order: below zero
		/// when cellX comes first. A cell whose text is drop-down text (iGrid.UsesDropDownText)
		/// compares by that text, other cells by value. The row indexes (passed twice) and the two
		/// flags are not read: the order depends only on the cells, their row styles and the key.
		/// </summary>
		internal static int CompareCells(iGrid grid, ColumnSpanInfo[] sortKeys, int keyIndex, Cell cellX, Cell cellY, iGCellStyle rowStyleX, iGCellStyle rowStyleY, int rowX, int rowY, int rowX2, int rowY2, bool flag, bool compareFlag)
		{
			ColumnSpanInfo key = sortKeys[keyIndex];
			iGCellStyle colStyle = grid.GetColumnInfo(key.ColIndex).CellStyle;
			int result = CompareValues(grid, GetSortValue(grid, cellX, rowStyleX, colStyle),
				GetSortValue(grid, cellY, rowStyleY, colStyle));
			if (key.SortOrder == iGSortOrder.Descending)
				result = -result;
			return result;
		}

		private static object GetSortValue(iGrid grid, Cell cell, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			if (cell.AuxValue != null && grid.UsesDropDownText(cell.Style, rowStyle, colStyle))
				return cell.AuxValue.ToString();
			return cell.Value;
		}

		/// <summary>
		/// Empty values (null, DBNull) come first. Numbers compare by amount whatever their type,
		/// text by the current culture, other values of one type by their own order, and values
		/// of different types by their text.
		/// </summary>
		private static int CompareValues(iGrid grid, object x, object y)
		{
			bool emptyX = x == null || x is DBNull;
			bool emptyY = y == null || y is DBNull;
			if (emptyX || emptyY)
				return emptyX == emptyY ? 0 : (emptyX ? -1 : 1);
			if (grid.IsNumericType(x.GetType()) && grid.IsNumericType(y.GetType()))
			{
				if (x is double || x is float || y is double || y is float)
					return Convert.ToDouble(x).CompareTo(Convert.ToDouble(y));
				return Convert.ToDecimal(x).CompareTo(Convert.ToDecimal(y));
			}
			if (x is string || y is string || x.GetType() != y.GetType() || !(x is IComparable))
				return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
			return ((IComparable)x).CompareTo(y);
		}
	}
}
