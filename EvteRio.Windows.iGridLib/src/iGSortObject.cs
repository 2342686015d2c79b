using System;
using System.Collections.Generic;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The sort keys of a grid (iGrid.sortObject). The grouped columns come first, in the order
	/// of their group box bands; the sort keys after them (set by header clicks) sort the rows
	/// inside the groups and show in the column headers. A column is a key at most once.
	/// </summary>
	internal class iGSortObject
	{
		private readonly iGrid grid;
		/// <summary>The internal column index of each grouped column, by band position.</summary>
		private readonly List<int> groups = new List<int>();
		/// <summary>The sort keys after the grouped columns.</summary>
		private readonly List<ColumnSpanInfo> sortKeys = new List<ColumnSpanInfo>();

		/// <summary>
		/// The group state of each column, by internal column index: its sort order (None when
		/// it is not grouped) and its band position (-1 when it is not grouped).
		/// </summary>
		internal SortEntry[] entries;

		internal iGSortObject(iGrid grid, int columnCount)
		{
			this.grid = grid;
			entries = new SortEntry[0];
			InsertColumns(0, columnCount);
		}

		/// <summary>The number of grouped columns.</summary>
		internal int Count { get { return groups.Count; } }

		/// <summary>The number of keys, grouped columns included.</summary>
		internal int KeyCount { get { return groups.Count + sortKeys.Count; } }

		internal bool IsGroupKey(int colIndex)
		{
			return entries[colIndex].SortOrder != iGSortOrder.None;
		}

		/// <summary>The column's position among the sort keys after the grouped ones, or -1.</summary>
		internal int GetSortKeyPosition(int colIndex)
		{
			return sortKeys.FindIndex(key => key.ColIndex == colIndex);
		}

		/// <summary>The column's order as a grouped column or sort key; None when it is neither.</summary>
		internal iGSortOrder GetSortOrder(int colIndex)
		{
			if (IsGroupKey(colIndex))
				return entries[colIndex].SortOrder;
			int position = GetSortKeyPosition(colIndex);
			return position < 0 ? iGSortOrder.None : sortKeys[position].SortOrder;
		}

		/// <summary>The keys in order, grouped columns first; none when there is no sort object.</summary>
		internal static ColumnSpanInfo[] GetSortKeys(iGSortObject sortObject)
		{
			if (sortObject == null)
				return new ColumnSpanInfo[0];
			List<ColumnSpanInfo> result = new List<ColumnSpanInfo>();
			foreach (int colIndex in sortObject.groups)
				result.Add(new ColumnSpanInfo(colIndex, sortObject.entries[colIndex].SortOrder));
			result.AddRange(sortObject.sortKeys);
			return result.ToArray();
		}

		/// <summary>
		/// Makes the column the grouped column at position, counted without the column itself.
		/// A key keeps its sort order; another column sorts ascending.
		/// </summary>
		internal void MoveGroupColumn(int colIndex, int position)
		{
			iGSortOrder order = TakeKey(colIndex);
			groups.Insert(position, colIndex);
			entries[colIndex].SortOrder = order;
			Renumber();
		}

		/// <summary>
		/// Groups the displayed columns among count display orders from displayStart, in display
		/// order, as the grouped columns from position on. Grouped columns stay where they are;
		/// the others keep their sort order when they are keys and sort ascending otherwise.
		/// </summary>
		internal void InsertGroupColumns(int position, int displayStart, int count)
		{
			for (int order = displayStart; order < displayStart + count; order++)
			{
				int colIndex = grid.ColIndexesByOrder[order];
				if (IsGroupKey(colIndex) || !grid.IsColumnShown(colIndex))
					continue;
				iGSortOrder sortOrder = TakeKey(colIndex);
				groups.Insert(position++, colIndex);
				entries[colIndex].SortOrder = sortOrder;
				Renumber();
			}
		}

		/// <summary>Sets the order of the grouped column at position; None ungroups it.</summary>
		internal void SetSortOrderAt(int position, iGSortOrder order)
		{
			int colIndex = groups[position];
			if (order == iGSortOrder.None)
				TakeKey(colIndex);
			else
				entries[colIndex].SortOrder = order;
		}

		/// <summary>Adds the column, which is not a key, as the last sort key.</summary>
		internal void AddSortKey(int colIndex, iGSortOrder order)
		{
			sortKeys.Add(new ColumnSpanInfo(colIndex, order));
		}

		/// <summary>Sets the order of a sort key that is not grouped.</summary>
		internal void SetSortKeyOrder(int colIndex, iGSortOrder order)
		{
			sortKeys[GetSortKeyPosition(colIndex)] = new ColumnSpanInfo(colIndex, order);
		}

		/// <summary>Removes the sort keys that are not grouped.</summary>
		internal void ClearSortKeys()
		{
			sortKeys.Clear();
		}

		/// <summary>Ungroups every grouped column; they stop being keys.</summary>
		internal void ClearGroups()
		{
			while (groups.Count > 0)
				TakeKey(groups[0]);
		}

		/// <summary>Follows InsertColumns: count columns that are not keys at index.</summary>
		internal void InsertColumns(int index, int count)
		{
			SortEntry[] newEntries = new SortEntry[entries.Length + count];
			Array.Copy(entries, 0, newEntries, 0, index);
			Array.Copy(entries, index, newEntries, index + count, entries.Length - index);
			for (int i = index; i < index + count; i++)
				newEntries[i].Position = -1;
			entries = newEntries;
			for (int i = 0; i < groups.Count; i++)
			{
				if (groups[i] >= index)
					groups[i] += count;
			}
			for (int i = 0; i < sortKeys.Count; i++)
			{
				if (sortKeys[i].ColIndex >= index)
					sortKeys[i] = new ColumnSpanInfo(sortKeys[i].ColIndex + count, sortKeys[i].SortOrder);
			}
		}

		/// <summary>
		/// Removes the column from the keys and returns the order it had, or Ascending when it
		/// was not a key.
		/// </summary>
		private iGSortOrder TakeKey(int colIndex)
		{
			iGSortOrder order = GetSortOrder(colIndex);
			if (IsGroupKey(colIndex))
			{
				groups.RemoveAt(entries[colIndex].Position);
				entries[colIndex].SortOrder = iGSortOrder.None;
				entries[colIndex].Position = -1;
				Renumber();
			}
			else if (order != iGSortOrder.None)
				sortKeys.RemoveAt(GetSortKeyPosition(colIndex));
			return order == iGSortOrder.None ? iGSortOrder.Ascending : order;
		}

		private void Renumber()
		{
			for (int i = 0; i < groups.Count; i++)
				entries[groups[i]].Position = i;
		}
	}
}
