/*
 * Powers-of-two flags for paint parts, so any set of them combines into one value.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	[Flags]
	public enum iGControlPaintFunctions
	{
		None = 0,
		CheckBox = 1,
		ComboButton = 2,
		EllipsisButton = 4,
		TreeButton = 8,
		Header = 16,
		GroupBoxBackground = 32
	}
}
