/*
 * Carries a character and its cell indexes; Char alone is writable, so a handler can replace it.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGTextBoxFilterCharEventArgs : EventArgs
	{
		public iGTextBoxFilterCharEventArgs(int rowIndex, int colIndex, char c)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Char = c;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public char Char { get; set; }
	}
}
