using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The type of a cell. The values equal the internal SortMode the painters read.
	/// </summary>
	public enum iGCellType
	{
		NotSet = 0,
		Text = 1,
		CheckBox = 2,
		None = 3
	}
}
