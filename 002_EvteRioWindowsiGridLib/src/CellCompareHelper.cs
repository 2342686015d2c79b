using System;

namespace EvteRio.Windows.iGridLib
{
	internal static class CellCompareHelper
	{
		internal static int a(iGrid grid, ColumnSpanInfo[] sortKeys, int keyIndex, Cell cellX, Cell cellY, iGCellStyle rowStyleX, iGCellStyle rowStyleY, int x1, int y1, int x2, int y2, bool flag, bool compareFlag)
		{
			throw new NotImplementedException();
		}
	}
}
