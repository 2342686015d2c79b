/*
 * Combinable bits; Controls together with Images gives 3, and None gives 0.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	[Flags]
	public enum iGHighlightSelCellItems
	{
		None = 0,
		Controls = 1,
		Images = 2
	}
}
