/*
 * Combinable trigger bits; iGrid.InsertColumns passes OnShowCol to UpdateHeaderAutoHeight.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	[Flags]
	public enum iGHdrAutoHeightFlags
	{
		None = 0,
		OnContentsChange = 1,
		OnHideCol = 2,
		OnResizeCol = 4,
		OnShowCol = 8
	}
}
