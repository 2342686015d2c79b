/*
 * Orders cell entries for sorting by comparing their cells under each sort key in turn, returning
 * at the first key that differs and falling back to row index.
 */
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
// Each entry's slot names a row block and an offset within it; cells and the row style both come
// from that block.
GridRow rowsX = grid.rowBlocks[x.Slot.Block];
GridRow rowsY = grid.rowBlocks[y.Slot.Block];

int result = 0;
for (int i = 0; i < this.sortKeys.Length; i++)
{
	Cell cellX = rowsX.GetCell(x.Slot.Offset, this.sortKeys[i].ColIndex);
	Cell cellY = rowsY.GetCell(y.Slot.Offset, this.sortKeys[i].ColIndex);
	// The row's style is fetched again for every key; the helper receives it alongside the key's
	// cells.
	iGCellStyle styleX = rowsX.GetRow(x.Slot.Offset).Style;
	iGCellStyle styleY = rowsY.GetRow(y.Slot.Offset).Style;

	result = CellCompareHelper.CompareCells(grid, this.sortKeys, i, cellX, cellY, styleX, styleY,
		x.RowIndex, y.RowIndex, x.RowIndex, y.RowIndex, false, this.compareFlag);
	if (result != 0)
	{
		return result;
	}
}
// When every key ties, the row index decides, so tied entries keep their current order.
return x.RowIndex.CompareTo(y.RowIndex);
} 
} 
}
