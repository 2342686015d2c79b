/*
 * Carries the row index, level, drawing surface and bounds of an indent paint request; DoDefault
 * alone is writable and starts true.
 */
using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGCustomDrawLevelIndentPartEventArgs : EventArgs
	{
		public iGCustomDrawLevelIndentPartEventArgs(int rowIndex, int level, Graphics g, Rectangle bounds)
		{
			DoDefault = true;
			RowIndex = rowIndex;
			Level = level;
			Graphics = g;
			Bounds = bounds;
		}
		public int RowIndex { get; private set; }
		public int Level { get; private set; }
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public bool DoDefault { get; set; }
	}
}
