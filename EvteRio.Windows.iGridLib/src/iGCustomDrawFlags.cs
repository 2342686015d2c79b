/*
 * Bit flags in which NotSet is zero and None is its own bit, 1.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	[Flags]
	public enum iGCustomDrawFlags
	{
		NotSet = 0,
		None = 1,
		Background = 2,
		Foreground = 4
	}
}
