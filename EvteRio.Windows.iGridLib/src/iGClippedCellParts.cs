/*
 * Combinable flags for the parts of a cell; Image and Text together are 3.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	[Flags]
	public enum iGClippedCellParts
	{
		None = 0,
		Image = 1,
		Text = 2
	}
}
