using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// iGCellTypeFlags as the painters read them (iGStyleBase.DrawTypeFlags).
	/// </summary>
	[Flags]
	internal enum CellDrawFlags
	{
		NotSet = -1,
		None = 0,
		AllowThreeStates = 1,
		HasEllipsisButton = 2,
		DisableDropDownText = 4,
		Multiline = 8,
		NoTextSubstitution = 16,
		ComboButtonAlwaysActive = 32
	}
}
