using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
class CellComparer: IComparer<CellEntry>
{
iGrid grid;
ColumnSpanInfo[] sortKeys;
bool compareFlag;

public CellComparer(iGrid grid, ColumnSpanInfo[] sortKeys, bool compareFlag)
{
	this.grid = grid;
	this.sortKeys = sortKeys;
	this.compareFlag = compareFlag;
} 

public int Compare(CellEntry x, CellEntry y)
{
GridRow rowsX = grid.patternTables[x.wb.a];
GridRow rowsY = grid.patternTables[y.wb.a];

int result = 0;
// Keys apply in order; the first key with a nonzero result decides, and later keys only break
// ties.
for (int i = 0; i < this.sortKeys.Length; i++)
{
	Cell cellX = rowsX.d(x.wb.b, this.sortKeys[i].a);
	Cell cellY = rowsY.d(y.wb.b, this.sortKeys[i].a);
	iGCellStyle styleX = rowsX.c(x.wb.b).n;
	iGCellStyle styleY = rowsY.c(y.wb.b).n;

	result = CellCompareHelper.a(grid, this.sortKeys, i, cellX, cellY, styleX, styleY,
		x.b, y.b, x.b, y.b, false, this.compareFlag);
	if (result != 0)
	{
		return result;
	}
}
// When every key ties, fall back to table index, then row index, so tied entries keep their
// original order.
result = x.wb.a.CompareTo(y.wb.a);
if (result == 0)
	result = x.wb.b.CompareTo(y.wb.b);
return result;
} 
} 
}
