/*
 * Reports pointer movement over a column header cell with the button, bounds and location; it
 * carries no modifier keys and no DoDefault, so a handler can change nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGColHdrMouseMoveEventArgs : EventArgs
	{
		public iGColHdrMouseMoveEventArgs(int rowIndex, int colIndex, int extraRow, MouseButtons button, Rectangle bounds, Point location)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			ExtraRow = extraRow;
			Button = button;
			Bounds = bounds;
			Location = location;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public int ExtraRow { get; private set; }
		public MouseButtons Button { get; private set; }
		public Rectangle Bounds { get; private set; }
		public Point Location { get; private set; }
	}
}
