using System;
using System.Collections;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The columns of a grid (iGrid.Cols), by public index: the hidden row text column is not
	/// part of it.
	/// </summary>
	public class iGColCollection : IiGEnumerableCollection, IEnumerable
	{
		private iGrid grid;

		internal iGColCollection(iGrid grid)
		{
			this.grid = grid;
		}

		public int Count { get { return grid.ColCount - 1; } }

		public iGCol this[int index] { get { return new iGCol(grid, index + 1); } }

		object IiGEnumerableCollection.this[int index] { get { return this[index]; } }

		/// <summary>Adds a column made from the grid's DefaultCol at the end.</summary>
		public iGCol Add()
		{
			return Insert(Count);
		}

		public iGCol Add(string text)
		{
			return Insert(Count, text);
		}

		public iGCol Add(iGColPattern pattern)
		{
			return Insert(Count, pattern);
		}

		public iGCol Insert(int index)
		{
			return Insert(index, grid.colPattern);
		}

		public iGCol Insert(int index, string text)
		{
			iGCol col = Insert(index);
			col.Text = text;
			return col;
		}

		/// <summary>Inserts a column made from pattern; a null pattern gives a default column.</summary>
		public iGCol Insert(int index, iGColPattern pattern)
		{
			// Internal column 0 is the row text column, so a new column never goes before it.
			if (index < 0)
				throw new ArgumentOutOfRangeException("index");
			grid.InsertColumns(index + 1, pattern, 1, true);
			if (pattern != null)
				grid.ReplaceColumn(index + 1, pattern.CreateColumnInfo());
			return this[index];
		}

		public IEnumerator GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}
	}
}
