/*
 * Carries a key character with its cell indexes; DoDefault starts true and is the only member a
 * handler can set.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGTextBoxKeyPressEventArgs : EventArgs
	{
		public iGTextBoxKeyPressEventArgs(int rowIndex, int colIndex, char keyChar)
		{
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			KeyChar = keyChar;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public char KeyChar { get; private set; }
		public bool DoDefault { get; set; }
	}
}
