using System;
using System.ComponentModel;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		/// <summary>The columns of the grid, without the hidden row text column.</summary>
		[Browsable(false)]
		public iGColCollection Cols { get { return colCollection; } }

		/// <summary>The rows of the grid.</summary>
		[Browsable(false)]
		public iGRowCollection Rows { get { return rowCollection; } }

		/// <summary>The cells of the grid by row index and column index.</summary>
		[Browsable(false)]
		public iGCellCollection Cells { get { return cellCollection; } }

		/// <summary>The pattern Rows.Add and Rows.Insert make new rows from.</summary>
		[Browsable(false)]
		public iGRowPattern DefaultRow { get { return rowPattern; } }

		/// <summary>The pattern Cols.Add and Cols.Insert make new columns from.</summary>
		[Browsable(false)]
		public iGColPattern DefaultCol { get { return colPattern; } }

		/// <summary>The column of the row text cells.</summary>
		[Browsable(false)]
		public iGCol RowTextCol { get { return defaultCol; } }

		/// <summary>The header cell of a column at level 0 (see cellIndexes).</summary>
		internal HeaderItem GetColumnHeader(int colIndex)
		{
			ValidateColIndex(colIndex);
			return getHeaderItem(0, colIndex);
		}

		internal void SetColumnHeader(int colIndex, HeaderItem item)
		{
			ValidateColIndex(colIndex);
			colHdrInfos[cellIndexes[colIndex]] = item;
			if (isVisualReady)
				Invalidate();
			UpdateHeaderAutoHeight(iGHdrAutoHeightFlags.OnContentsChange, true);
		}
	}
}
