using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGRequestEditEventArgs : EventArgs
	{
		public iGRequestEditEventArgs(int rowIndex, int colIndex, char keyChar, string text, bool singleClick)
		{
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			KeyChar = keyChar;
			Text = text;
			SingleClick = singleClick;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public char KeyChar { get; private set; }
		/// <summary>A single mouse click asks for the edit (SingleClickEdit); false for keys and a double click.</summary>
		public bool SingleClick { get; private set; }
		public string Text { get; set; }
		public bool DoDefault { get; set; }
	}
}
