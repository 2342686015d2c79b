using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A sorted set of cells (the selected cells, iGrid.selectedCells), ordered by row and then
	/// column, that follows rows as they are inserted, removed and moved. Searches return the
	/// position of the cell, or the complement of the position where it would be.
	/// </summary>
	internal class CellNavigatorList
	{
		private static readonly IComparer<iGCellNavigator> order = Comparer<iGCellNavigator>.Create((x, y) =>
			x.rowIndex != y.rowIndex ? x.rowIndex.CompareTo(y.rowIndex) : x.colIndex.CompareTo(y.colIndex));

		private readonly List<iGCellNavigator> cells = new List<iGCellNavigator>();

		internal int Count()
		{
			return cells.Count;
		}

		internal int IndexOf(iGCellNavigator item)
		{
			return cells.BinarySearch(item, order);
		}

		/// <summary>Searches from position start on.</summary>
		internal int IndexOf(iGCellNavigator item, int start)
		{
			return cells.BinarySearch(start, cells.Count - start, item, order);
		}

		internal iGCellNavigator GetItem(int index)
		{
			return cells[index];
		}

		/// <summary>Adds the cell at its sorted place; a cell in the set already stays once.</summary>
		internal void Add(iGCellNavigator item)
		{
			int index = IndexOf(item);
			if (index < 0)
				cells.Insert(~index, item);
		}

		internal void Remove(iGCellNavigator item)
		{
			int index = IndexOf(item);
			if (index >= 0)
				cells.RemoveAt(index);
		}

		/// <summary>
		/// From position start on, the position of the first cell of row, or the complement of the
		/// position of the first cell after it.
		/// </summary>
		internal int FindNextRow(int row, int start)
		{
			int i = start;
			while (i < cells.Count && cells[i].rowIndex < row)
				i++;
			if (i < cells.Count && cells[i].rowIndex == row)
				return i;
			return ~i;
		}

		/// <summary>count rows moved from start so that they begin at target.</summary>
		internal void MoveRows(int start, int target, int count)
		{
			for (int i = 0; i < cells.Count; i++)
			{
				iGCellNavigator cell = cells[i];
				cell.rowIndex = RowIndexList.MovedIndex(cell.rowIndex, start, target, count);
				cells[i] = cell;
			}
			cells.Sort(order);
		}

		internal void OnRowsInserted(int start, int count)
		{
			for (int i = 0; i < cells.Count; i++)
			{
				if (cells[i].rowIndex >= start)
					cells[i] = new iGCellNavigator(cells[i].rowIndex + count, cells[i].colIndex);
			}
		}

		internal void OnRowsRemoved(int start, int count)
		{
			cells.RemoveAll(cell => cell.rowIndex >= start && cell.rowIndex < start + count);
			for (int i = 0; i < cells.Count; i++)
			{
				if (cells[i].rowIndex >= start + count)
					cells[i] = new iGCellNavigator(cells[i].rowIndex - count, cells[i].colIndex);
			}
		}

		internal void OnRowsCleared()
		{
			cells.Clear();
		}
	}
}
