using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// iGCellFlags as the painters read them (iGStyleBase.DrawFlags).
	/// </summary>
	[Flags]
	internal enum CellStyleResult
	{
		NotSet = -1,
		None = 0,
		ShowImage = 1,
		ShowText = 2
	}
}
