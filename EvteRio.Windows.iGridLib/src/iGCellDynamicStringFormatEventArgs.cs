/*
 * Offers a cell's StringFormat to a handler, which may replace it; the row and column indexes are
 * fixed at construction.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCellDynamicStringFormatEventArgs : EventArgs
	{
		public iGCellDynamicStringFormatEventArgs(int rowIndex, int colIndex, StringFormat format)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			StringFormat = format;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public StringFormat StringFormat { get; set; }
	}
}
