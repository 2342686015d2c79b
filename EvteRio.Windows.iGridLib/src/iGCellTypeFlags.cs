using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Flags that change a cell type. The values equal the internal CellDrawFlags the painters read.
	/// </summary>
	[Flags]
	public enum iGCellTypeFlags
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
