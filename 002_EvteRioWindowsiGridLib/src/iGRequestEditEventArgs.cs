using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGRequestEditEventArgs : EventArgs
	{
		public iGRequestEditEventArgs(int rowIndex, int colIndex, char keyChar, string text, bool flag)
		{
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			KeyChar = keyChar;
			Text = text;
			Flag = flag;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public char KeyChar { get; private set; }
		public bool Flag { get; private set; }
		public string Text { get; set; }
		public bool DoDefault { get; set; }
	}
}
