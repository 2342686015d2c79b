using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// What a cell shows. The values equal the internal CellStyleResult the painters read.
	/// </summary>
	[Flags]
	public enum iGCellFlags
	{
		NotSet = -1,
		None = 0,
		DisplayImage = 1,
		DisplayText = 2
	}
}
