/*
 * Packs one cell's paint request: its row and column indexes, the drawing surface, bounds, control
 * state and two selection flags, none of which a handler can change.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCustomDrawCellEventArgs : EventArgs
	{
		public iGCustomDrawCellEventArgs(int rowIndex, int colIndex, Graphics g, Rectangle bounds, iGControlState state, bool selected, bool rowSelected)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Graphics = g;
			Bounds = bounds;
			State = state;
			Selected = selected;
			RowSelected = rowSelected;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public iGControlState State { get; private set; }
		/// <summary>
		/// Selected and RowSelected arrive as separate arguments, so a handler must read each one
		/// and cannot derive either from the other.
		/// </summary>
		public bool Selected { get; private set; }
		public bool RowSelected { get; private set; }
	}
}
