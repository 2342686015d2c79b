using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		/// <summary>The sort keys and grouped columns; null until the first startSorting.</summary>
		internal iGSortObject sortObject;
		/// <summary>The number of grouped columns when startSorting ran.</summary>
		private int groupCountBeforeSorting;

		/// <summary>
		/// Begins a change of sortObject, which is created on first use; finishSorting applies
		/// the change.
		/// </summary>
		internal void startSorting()
		{
			EndEditing();
			if (sortObject == null)
				sortObject = new iGSortObject(this, ColCount);
			groupCountBeforeSorting = GetSortCount();
		}

		/// <summary>
		/// Applies the change begun by startSorting: grouped columns leave the displayed columns,
		/// and with sortRows the rows are sorted by the keys and grouped again.
		/// </summary>
		internal void finishSorting(bool sortRows)
		{
			int oldWidthSum = columnWidthSum;
			int oldDisplayedCount = shownColCount;
			UpdateDisplayedColumns();
			if (oldDisplayedCount != shownColCount)
				UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnShowCol | iGHdrAutoHeightFlags.OnHideCol, false);
			if (sortRows)
				SortRows(groupCountBeforeSorting > 0);
			if (isVisualReady)
			{
				if (oldWidthSum != columnWidthSum)
					UpdateScrollBars();
				Invalidate();
			}
		}

		/// <summary>
		/// Counts again what depends on which columns are displayed (grouped columns are not):
		/// their width plus one level indent per grouped column, their number and the last one.
		/// </summary>
		private void UpdateDisplayedColumns()
		{
			int widthSum = GetSortIndentWidth();
			int count = 0;
			for (int colIndex = 0; colIndex < ColCount; colIndex++)
			{
				if (IsColumnShown(colIndex))
				{
					widthSum += columns[colIndex].Width;
					count++;
				}
			}
			columnWidthSum = widthSum;
			shownColCount = count;
			lastShownColIndex = GetLastShownColIndex();
		}

		/// <summary>Called by InsertColumns: the sort entries follow the columns.</summary>
		internal void InsertSortColumns(int index, int count)
		{
			if (sortObject != null)
				sortObject.InsertColumns(index, count);
		}

		/// <summary>
		/// Removes the automatic group rows, orders the rows below the frozen ones by the keys
		/// and, while grouped, puts a group row before each run of rows with the same grouped
		/// values. The rows that are not group rows get the level under the last group level,
		/// or level 0 again once the grouping ends.
		/// </summary>
		private void SortRows(bool wasGrouped)
		{
			ColumnSpanInfo[] keys = iGSortObject.GetSortKeys(sortObject);
			int levels = IsGrouped() ? sortObject.Count : 0;
			if (keys.Length == 0 && !wasGrouped)
				return;
			RemoveAutoGroupRows();
			if (levels > 0 || wasGrouped)
			{
				for (int row = FrozenRowCount; row < rowCount; row++)
				{
					RowSlot slot = rowSlots[row];
					if (rowBlocks[slot.Block].GetRow(slot.Offset).Type == iGRowType.Normal)
						rowBlocks[slot.Block].SetLevel(slot.Offset, levels);
				}
			}
			if (keys.Length > 0)
				OrderRows(keys);
			if (levels > 0)
				InsertAutoGroupRows(keys, levels);
			RefreshTreeVisibility();
		}

		private void RemoveAutoGroupRows()
		{
			int row = rowCount - 1;
			while (row >= 0)
			{
				if (GetRowData(row).Type != iGRowType.AutoGroupRow)
				{
					row--;
					continue;
				}
				int last = row;
				while (row > 0 && GetRowData(row - 1).Type == iGRowType.AutoGroupRow)
					row--;
				RemoveRows(row, last - row + 1);
				row--;
			}
		}

		/// <summary>
		/// The sortable rows below the frozen ones take, in sorted order, the places that
		/// sortable rows hold; a row that is not sortable keeps its index. Each row is moved to
		/// its place with ShiftRows, so keys, selection and focus follow it.
		/// </summary>
		private void OrderRows(ColumnSpanInfo[] keys)
		{
			int first = FrozenRowCount;
			List<int> places = new List<int>();
			List<CellEntry> items = new List<CellEntry>();
			for (int row = first; row < rowCount; row++)
			{
				if (!GetRowData(row).Sortable)
					continue;
				places.Add(row);
				CellEntry item = new CellEntry();
				item.Slot = rowSlots[row];
				item.RowIndex = row;
				items.Add(item);
			}
			items.Sort(new CellComparer(this, keys, false));

			// wanted[i] is the current index of the row that belongs at first + i, and current
			// follows those rows as they move.
			List<int> wanted = new List<int>();
			List<int> current = new List<int>();
			for (int row = first; row < rowCount; row++)
			{
				wanted.Add(row);
				current.Add(row);
			}
			for (int k = 0; k < places.Count; k++)
				wanted[places[k] - first] = items[k].RowIndex;
			for (int i = 0; i < wanted.Count; i++)
			{
				int j = current.IndexOf(wanted[i], i);
				if (j == i)
					continue;
				current.RemoveAt(j);
				current.Insert(i, wanted[i]);
				ShiftRows(first + j, 1, first + i, true);
			}
		}

		/// <summary>
		/// Before each sortable row whose grouped values differ from those of the sortable row
		/// before it, inserts one group row per level from the first differing one on. A group
		/// row shows its column's text for that row in its row text cell.
		/// </summary>
		private void InsertAutoGroupRows(ColumnSpanInfo[] keys, int levels)
		{
			int previous = -1;
			for (int row = FrozenRowCount; row < rowCount; row++)
			{
				RowInfo info = GetRowData(row);
				if (info.Type != iGRowType.Normal || !info.Sortable)
					continue;
				int level = 0;
				if (previous >= 0)
				{
					while (level < levels && CompareRows(keys, level, previous, row) == 0)
						level++;
				}
				for (; level < levels; level++)
				{
					string text = GetGroupRowText(row, keys[level].ColIndex);
					RowInfo group = rowPattern.Row;
					group.Type = iGRowType.AutoGroupRow;
					group.Level = level;
					group.TreeButton = iGTreeButtonState.Visible;
					group.Expanded = true;
					group.Visible = true;
					group.TreeVisible = true;
					group.TreeStateSet = true;
					group.Key = null;
					group.Tag = null;
					group.Style = groupRowStyles[0];
					InsertRows(row, 1, group, false);
					SetCellValue(row, GetFirstFrozenColumn(), text);
					row++;
				}
				previous = row;
			}
		}

		private int CompareRows(ColumnSpanInfo[] keys, int keyIndex, int rowX, int rowY)
		{
			int colIndex = keys[keyIndex].ColIndex;
			return CellCompareHelper.CompareCells(this, keys, keyIndex, GetCell(rowX, colIndex), GetCell(rowY, colIndex),
				GetRowData(rowX).Style, GetRowData(rowY).Style, rowX, rowY, rowX, rowY, false, false);
		}

		/// <summary>The cell's text as its column shows it, without the dynamic text event.</summary>
		private string GetGroupRowText(int rowIndex, int colIndex)
		{
			Cell cell = GetCell(rowIndex, colIndex);
			iGCellStyle rowStyle = GetRowData(rowIndex).Style;
			iGCellStyle colStyle = columns[colIndex].CellStyle;
			string text;
			ResolveDisplayString(cell.Value, cell.AuxValue, cell.Style, rowStyle, colStyle,
				PickDrawType(cell.Style, rowStyle, colStyle), PickDrawTypeFlags(cell.Style, rowStyle, colStyle),
				PickDrawFlags(cell.Style, rowStyle, colStyle), PickDropDownControl(cell.Style, rowStyle, colStyle),
				out text);
			return text;
		}

		/// <summary>
		/// Sets every row's TreeVisible in one pass, as IsTreeBranchVisible would, and keeps the
		/// visible row counters in step. The stack holds the rows that can still be the parent (the
		/// nearest row above with a lower level) of a later row.
		/// </summary>
		private void RefreshTreeVisibility()
		{
			List<int> parentLevels = new List<int>();
			List<bool> parentShows = new List<bool>();
			bool layoutChanged = false;
			for (int row = 0; row < rowCount; row++)
			{
				RowInfo info = GetRowData(row);
				while (parentLevels.Count > 0 && parentLevels[parentLevels.Count - 1] >= info.Level)
				{
					parentLevels.RemoveAt(parentLevels.Count - 1);
					parentShows.RemoveAt(parentShows.Count - 1);
				}
				bool treeVisible = parentShows.Count == 0 || parentShows[parentShows.Count - 1];
				layoutChanged |= SetTreeVisible(row, treeVisible);
				parentLevels.Add(info.Level);
				parentShows.Add(info.Expanded && treeVisible);
			}
			if (layoutChanged)
				UpdateScrollBars();
		}

		/// <summary>Rows are grouped while the group box is shown and holds a column.</summary>
		internal bool IsGrouped()
		{
			return hasTreeLayout && sortObject != null && sortObject.Count > 0;
		}

		internal bool IsColumnGrouped(int colIndex)
		{
			return IsGrouped() && sortObject.entries[colIndex].SortOrder != iGSortOrder.None;
		}

		/// <summary>
		/// True when the row must move to keep its sorted place after this part of the cell (or
		/// of the row, when colIndex is -1) changes; only in stay-sorted mode, for a sortable row
		/// below the frozen ones. The row style takes part in every key (UsesDropDownText); of a
		/// key's cell, the value, the style and the whole cell do, while the auxiliary value does
		/// only as drop-down text (DataBoundDropDown with IsDropDownTextSorted) and the image
		/// index does not.
		/// </summary>
		internal bool IsSortedBy(int rowIndex, int colIndex, iGSortType part)
		{
			if (!staySorted)
				return false;
			if (sortObject == null || sortObject.KeyCount == 0 || rowIndex < FrozenRowCount || !GetRowData(rowIndex).Sortable)
				return false;
			if (colIndex < 0)
				return true;
			if (sortObject.GetSortOrder(colIndex) == iGSortOrder.None)
				return false;
			return part != iGSortType.AuxValue && part != iGSortType.ImageIndex;
		}

		/// <summary>The cell's text is its drop-down text, so the cell sorts by that text.</summary>
		internal bool IsDropDownTextSorted(int rowIndex, int colIndex)
		{
			return UsesDropDownText(GetCell(rowIndex, colIndex).Style, GetRowData(rowIndex).Style, columns[colIndex].CellStyle);
		}

		/// <summary>
		/// A cell with these styles shows the text of its auxiliary value (the drop-down item)
		/// when it has one; see ResolveDisplayString.
		/// </summary>
		internal bool UsesDropDownText(iGCellStyle cellStyle, iGCellStyle rowStyle, iGCellStyle colStyle)
		{
			return UsesDropDownControl(PickDrawType(cellStyle, rowStyle, colStyle), PickDropDownControl(cellStyle, rowStyle, colStyle)) &&
				(PickDrawTypeFlags(cellStyle, rowStyle, colStyle) & CellDrawFlags.DisableDropDownText) != CellDrawFlags.DisableDropDownText;
		}

		/// <summary>
		/// Where InsertRows puts a new row (default cells, the given row style) asked for at
		/// index in stay-sorted mode: its sorted place, before the rows it ties with from index
		/// on. An index among the frozen rows is kept, and so is any index while nothing is sorted.
		/// </summary>
		internal int GetSortedInsertIndex(iGRowType type, iGCellStyle style, int index)
		{
			if (index < FrozenRowCount || sortObject == null || sortObject.KeyCount == 0)
				return index;
			return FindSortedPlace(style, defaultCells, index, -1, FrozenRowCount);
		}

		/// <summary>
		/// The index to insert before at which the row at rowIndex belongs with these cells and
		/// row style, among the sortable rows from frozenRowCount on; among equal rows it keeps
		/// its order. The row type and the flag are not read.
		/// </summary>
		internal int FindSortedRowPosition(iGRowType type, iGCellStyle style, Cell[] cells, int rowIndex, int frozenRowCount, bool flag)
		{
			return FindSortedPlace(style, cells, rowIndex, rowIndex, frozenRowCount);
		}

		/// <summary>
		/// The first sortable row from start on, other than skipRow, that the cells come before;
		/// on a tie they come before the rows from tieIndex on. rowCount when there is none.
		/// </summary>
		private int FindSortedPlace(iGCellStyle style, Cell[] cells, int tieIndex, int skipRow, int start)
		{
			ColumnSpanInfo[] keys = iGSortObject.GetSortKeys(sortObject);
			for (int row = start; row < rowCount; row++)
			{
				if (row == skipRow)
					continue;
				RowSlot slot = rowSlots[row];
				GridRow rows = rowBlocks[slot.Block];
				RowInfo info = rows.GetRow(slot.Offset);
				if (!info.Sortable)
					continue;
				int result = 0;
				for (int i = 0; i < keys.Length && result == 0; i++)
				{
					int colIndex = keys[i].ColIndex;
					result = CellCompareHelper.CompareCells(this, keys, i, cells[colIndex], rows.GetCell(slot.Offset, colIndex),
						style, info.Style, tieIndex, row, tieIndex, row, false, false);
				}
				if (result < 0 || result == 0 && tieIndex <= row)
					return row;
			}
			return rowCount;
		}

		/// <summary>
		/// The number of sort keys the column headers show: the keys that are not grouped.
		/// </summary>
		internal int GetSortKeyCount()
		{
			if (sortObject == null)
				return 0;
			return sortObject.KeyCount - sortObject.Count;
		}

		/// <summary>
		/// The column's sort order and the level its header shows: -1 when the column is not a
		/// key, 0 for the arrow alone (a grouped column, or the only key the headers show), and
		/// otherwise its number among the keys the headers show, from 1. The flag is not read.
		/// </summary>
		internal void GetColumnSortInfo(int colIndex, bool flag, int keyCount, out iGSortOrder order, out int level)
		{
			order = GetColumnSortOrder(colIndex);
			if (order == iGSortOrder.None)
				level = -1;
			else if (keyCount > 1 && !sortObject.IsGroupKey(colIndex))
				level = sortObject.GetSortKeyPosition(colIndex) + 1;
			else
				level = 0;
		}

		internal iGSortOrder GetColumnSortOrder(int colIndex)
		{
			if (sortObject == null)
				return iGSortOrder.None;
			return sortObject.GetSortOrder(colIndex);
		}

		/// <summary>
		/// The sort info of the header cell at header level rowIndex over column colIndex, as the
		/// header painting finds it: a cell over several columns keeps the arrow but not the
		/// level, and shows nothing when its displayed columns differ in sort order.
		/// </summary>
		internal void DetectColHeaderSortInfo(int rowIndex, int colIndex, bool flag, out iGSortOrder order, out int level)
		{
			GetColumnSortInfo(colIndex, flag, GetSortKeyCount(), out order, out level);
			int levelOffset = rowIndex * ColCount;
			int cellIndex = cellIndexes[levelOffset + colIndex];
			int spanned = 0;
			for (int other = 0; other < ColCount; other++)
			{
				if (cellIndexes[levelOffset + other] != cellIndex)
					continue;
				spanned++;
				if (level >= 0 && IsColumnShown(other) && GetColumnSortOrder(other) != order)
				{
					order = iGSortOrder.None;
					level = -1;
				}
			}
			if (level > 0 && spanned > 1)
				level = 0;
		}

		internal CellNavigatorList selectedCells;
		internal RowIndexList selectedRows;
	}
}
