using System;
using System.Collections;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The cells of a grid (iGrid.Cells) by row index and public column index. It enumerates row
	/// by row.
	/// </summary>
	public class iGCellCollection : IiGEnumerableCollection, IEnumerable
	{
		private iGrid grid;

		internal iGCellCollection(iGrid grid)
		{
			this.grid = grid;
		}

		public int Count { get { return grid.rowCount * (grid.ColCount - 1); } }

		public iGCell this[int rowIndex, int colIndex] { get { return new iGCell(grid, rowIndex, colIndex + 1); } }

		public iGCell this[string rowKey, int colIndex] { get { return new iGCell(grid, grid.GetRowIndexByKey(rowKey, true), colIndex + 1); } }

		object IiGEnumerableCollection.this[int index]
		{
			get
			{
				int colCount = grid.ColCount - 1;
				return this[index / colCount, index % colCount];
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}
	}
}
