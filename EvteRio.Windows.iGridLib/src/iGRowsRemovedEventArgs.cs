/*
 * Reports a block of removed rows by its first index and its count, both read-only.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGRowsRemovedEventArgs : EventArgs
	{
		public iGRowsRemovedEventArgs(int start, int count)
		{
			Start = start;
			Count = count;
		}
		public int Start { get; private set; }
		public int Count { get; private set; }
	}
}
