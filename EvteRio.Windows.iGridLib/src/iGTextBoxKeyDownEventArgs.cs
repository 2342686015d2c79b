/*
 * Carries key data with its cell indexes; DoDefault starts true and is the only member a handler
 * can set.
 */
using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGTextBoxKeyDownEventArgs : EventArgs
	{
		public iGTextBoxKeyDownEventArgs(int rowIndex, int colIndex, Keys keyData)
		{
			DoDefault = true;
			RowIndex = rowIndex;
			ColIndex = colIndex;
			KeyData = keyData;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public Keys KeyData { get; private set; }
		public bool DoDefault { get; set; }
	}
}
