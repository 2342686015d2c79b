using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The cell type as the painters read it (iGStyleBase.DrawType): Ascending is not set, Descending is a text cell, Centered a check box, and Unsorted shows neither text nor image.
	/// </summary>
	internal enum SortMode
	{
		Ascending = 0,
		Descending = 1,
		Centered = 2,
		Unsorted = 3
	}
}
