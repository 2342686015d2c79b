/*
 * One args type serves both entering and leaving a column header cell; it gives row, column, extra
 * row and bounds, all read-only.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGColHdrMouseEnterLeaveEventArgs : EventArgs
	{
		public iGColHdrMouseEnterLeaveEventArgs(int rowIndex, int colIndex, int extraRow, Rectangle bounds)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			ExtraRow = extraRow;
			Bounds = bounds;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public int ExtraRow { get; private set; }
		public Rectangle Bounds { get; private set; }
	}
}
