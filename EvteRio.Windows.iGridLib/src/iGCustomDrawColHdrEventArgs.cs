/*
 * Packs one column header's paint request: indexes, drawing surface, bounds and state, all fixed
 * at construction.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCustomDrawColHdrEventArgs : EventArgs
	{
		/// <summary>
		/// There is no DoDefault here, unlike the combo and ellipsis button arguments, so a handler
		/// has nothing to write back.
		/// </summary>
		public iGCustomDrawColHdrEventArgs(int rowIndex, int colIndex, Graphics g, Rectangle bounds, iGControlState state)
		{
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
	}
}
