using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A sorted set of row indexes (the selected rows, iGrid.selectedRows) that follows rows
	/// as they are inserted, removed and moved. Searches return the position of the row, or the
	/// complement of the position where it would be.
	/// </summary>
	internal class RowIndexList
	{
		private readonly List<int> rows = new List<int>();

		internal int Count()
		{
			return rows.Count;
		}

		internal int FindRow(int row)
		{
			return rows.BinarySearch(row);
		}

		/// <summary>Searches from position start on.</summary>
		internal int FindRow(int row, int start)
		{
			return rows.BinarySearch(start, rows.Count - start, row, null);
		}

		/// <summary>Adds the row at its sorted place; a row in the set already stays once.</summary>
		internal void Add(int row)
		{
			int index = FindRow(row);
			if (index < 0)
				rows.Insert(~index, row);
		}

		internal void Remove(int row)
		{
			int index = FindRow(row);
			if (index >= 0)
				rows.RemoveAt(index);
		}

		internal int GetRow(int index)
		{
			return rows[index];
		}

		internal void OnRowsInserted(int start, int count)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				if (rows[i] >= start)
					rows[i] += count;
			}
		}

		internal void OnRowsRemoved(int start, int count)
		{
			rows.RemoveAll(row => row >= start && row < start + count);
			for (int i = 0; i < rows.Count; i++)
			{
				if (rows[i] >= start + count)
					rows[i] -= count;
			}
		}

		/// <summary>count rows moved from start so that they begin at target.</summary>
		internal void ShiftRows(int start, int target, int count)
		{
			for (int i = 0; i < rows.Count; i++)
				rows[i] = MovedIndex(rows[i], start, target, count);
			rows.Sort();
		}

		internal void ClearAllRows()
		{
			rows.Clear();
		}

		/// <summary>Where row is after count rows moved from start so that they begin at target.</summary>
		internal static int MovedIndex(int row, int start, int target, int count)
		{
			if (row >= start && row < start + count)
				return row - start + target;
			if (target > start && row >= start + count && row < target + count)
				return row - count;
			if (target < start && row >= target && row < start)
				return row + count;
			return row;
		}
	}
}
