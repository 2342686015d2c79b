/*
 * Reports a change of column order as three numbers, From, To and Count, fixed once constructed.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGColOrderChangedEventArgs : EventArgs
	{
		public iGColOrderChangedEventArgs(int from, int to, int count)
		{
			From = from;
			To = to;
			Count = count;
		}
		public int From { get; private set; }
		public int To { get; private set; }
		public int Count { get; private set; }
	}
}
