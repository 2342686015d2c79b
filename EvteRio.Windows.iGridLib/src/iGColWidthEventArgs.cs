/*
 * Carries a column's width with its row and column index; all three are fixed once constructed.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGColWidthEventArgs : EventArgs
	{
		public iGColWidthEventArgs(int rowIndex, int colIndex, int width)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Width = width;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public int Width { get; private set; }
	}
}
