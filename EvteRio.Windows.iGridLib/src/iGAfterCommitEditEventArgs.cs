/*
 * Names the cell of a committed edit by row and column; handlers cannot change either.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGAfterCommitEditEventArgs : EventArgs
	{
		public iGAfterCommitEditEventArgs(int rowIndex, int colIndex)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
	}
}
