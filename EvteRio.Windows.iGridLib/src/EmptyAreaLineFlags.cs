using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Grid lines drawn in the empty area below the rows.
	/// </summary>
	[Flags]
	internal enum EmptyAreaLineFlags
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2
	}
}
