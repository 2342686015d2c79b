using System;
using System.Collections;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The rows of a grid (iGrid.Rows).
	/// </summary>
	public class iGRowCollection : IiGEnumerableCollection, IEnumerable
	{
		private iGrid grid;

		internal iGRowCollection(iGrid grid)
		{
			this.grid = grid;
		}

		public int Count { get { return grid.rowCount; } }

		public iGRow this[int index] { get { return new iGRow(grid, index); } }

		/// <summary>The row with the given key; an unknown key throws ArgumentException.</summary>
		public iGRow this[string key] { get { return new iGRow(grid, grid.GetRowIndexByKey(key, true)); } }

		object IiGEnumerableCollection.this[int index] { get { return this[index]; } }

		public bool KeyExists(string key)
		{
			return grid.ContainsRowKey(key);
		}

		/// <summary>
		/// Adds a row made from the grid's DefaultRow. In stay-sorted mode it goes where it sorts,
		/// so the returned row is not always the last one.
		/// </summary>
		public iGRow Add()
		{
			return Insert(Count);
		}

		public iGRow Add(iGRowPattern pattern)
		{
			return Insert(Count, pattern);
		}

		public iGRow Insert(int index)
		{
			return new iGRow(grid, grid.InsertDefaultRows(index, 1));
		}

		public iGRow Insert(int index, iGRowPattern pattern)
		{
			return new iGRow(grid, grid.InsertRowsByPattern(index, 1, pattern));
		}

		public iGRow[] AddRange(int count)
		{
			return InsertRange(Count, count);
		}

		/// <summary>Inserts count rows made from the grid's DefaultRow as one block.</summary>
		public iGRow[] InsertRange(int index, int count)
		{
			index = grid.InsertDefaultRows(index, count);
			iGRow[] rows = new iGRow[count];
			for (int i = 0; i < count; i++)
				rows[i] = new iGRow(grid, index + i);
			return rows;
		}

		public void RemoveAt(int index)
		{
			grid.RemoveRows(index, 1);
		}

		public void RemoveRange(int index, int count)
		{
			grid.RemoveRows(index, count);
		}

		public void Remove(iGRow row)
		{
			grid.RemoveRows(row.RowIndex, 1);
		}

		public void Clear()
		{
			grid.ClearRows();
		}

		public IEnumerator GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}
	}
}
