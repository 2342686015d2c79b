/*
 * None is zero; iGSortObject treats a column whose order is None as not a key.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public enum iGSortOrder
	{
		None = 0,
		Ascending = 1,
		Descending = 2
	}
}
