/*
 * Carries an ellipsis button's paint request; DoDefault is the only property a handler can change.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCustomDrawEllipsisButtonEventArgs : EventArgs
	{
		public iGCustomDrawEllipsisButtonEventArgs(int rowIndex, int colIndex, Graphics g, Rectangle bounds, iGControlState state)
		{
			// DoDefault starts true, so a handler that leaves it alone keeps it true; only an
			// explicit false changes the answer read back.
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Graphics = g;
			Bounds = bounds;
			State = state;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public iGControlState State { get; private set; }
		public bool DoDefault { get; set; }
	}
}
