using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The cell type as the painters read it (iGStyleBase.DrawType): NotSet, Text, CheckBox, and None, which shows neither text nor image.
	/// </summary>
	internal enum SortMode
	{
		NotSet = 0,
		Text = 1,
		CheckBox = 2,
		None = 3
	}
}
