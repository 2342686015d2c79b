using System;
using System.Collections;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The cells of one row (iGRow.Cells) by public column index, without the row text cell.
	/// </summary>
	public class iGRowCellCollection : IiGEnumerableCollection, IEnumerable
	{
		private iGRow row;

		internal iGRowCellCollection(iGRow row)
		{
			this.row = row;
		}

		public int Count { get { return row.OwnerGrid.ColCount - 1; } }

		public iGCell this[int colIndex] { get { return new iGCell(row.OwnerGrid, row.RowIndex, colIndex + 1); } }

		object IiGEnumerableCollection.this[int index] { get { return this[index]; } }

		public IEnumerator GetEnumerator()
		{
			return new CollectionEnumerator(this);
		}
	}
}
