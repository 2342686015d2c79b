using System;
using System.Collections;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal GridRow[] patternTables;
		internal RowSlot[] patternSlots;
		internal Stack pendingRows;
		internal Cell[] defaultCells;
		internal int blockCount;
		internal int blockSize;
		internal int rowCount;
		internal int visibleRowCount;
		internal int visibleRowTotal;
		internal int totalRowHeight;
		internal int groupRowCount;
		internal int cachedIndex;
		internal int FrozenRowCount { get; set; }
		internal ColumnInfo[] columns;
		internal int[] RowIndexes;
		internal int VisibleRowCount { get; set; }
		internal int frozenColumnCount;
		internal int trailingColumns;
		internal int maxHeaderRow;
		internal int columnWidthSum;
		internal int[] columnWidths;
		internal int treeLevel;
		internal KeyIndex pageLayout;
		internal KeyIndex columnTextWrap;
		internal iGRowPattern rowPattern;
		internal iGColPattern colPattern;
		internal iGCol defaultCol;
		internal iGColCollection colCollection;
		internal iGRowCollection rowCollection;
		internal iGCellCollection cellCollection;
		internal iGCellStyle[] groupRowStyles;
		internal const int cDefaultPageCapacity = 0;
		internal void CreatePatternTables()
		{
			throw new NotImplementedException();
		}
		internal void InsertColumns(int index, object pattern, int count, bool flag)
		{
			throw new NotImplementedException();
		}
		internal void MoveRowData(int start, int count, int target)
		{
			throw new NotImplementedException();
		}
		internal void PrepareRowsInsert(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void PrepareRowsRemoval(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void NotifyRowsInserted(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void NotifyRowsRemoved(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal void NotifyRowsCleared()
		{
			throw new NotImplementedException();
		}
		internal void RefreshRow(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal void SetRowHeightAuto(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal void InsertOrRemove(int rowIndex, RowInfo row, bool expand)
		{
			throw new NotImplementedException();
		}
		internal bool IsTreeBranchVisible(int rowIndex, int level)
		{
			throw new NotImplementedException();
		}
		internal bool IsTreeColNotFirst()
		{
			throw new NotImplementedException();
		}
		internal ColumnInfo GetColumnInfo(int colIndex)
		{
			throw new NotImplementedException();
		}
		internal int GetColumnOrder(int colIndex)
		{
			throw new NotImplementedException();
		}
		internal void ValidateColumnWidth(int width, int minWidth, int maxWidth)
		{
			throw new NotImplementedException();
		}
		internal bool TrySetColumnWidth(int colIndex, int width, bool flag)
		{
			throw new NotImplementedException();
		}
		internal void CheckColIndex(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal bool IsKeyCol(int colIndex)
		{
			throw new NotImplementedException();
		}
		internal bool IsScrollableCol(int order)
		{
			throw new NotImplementedException();
		}
		internal bool GetActualUseShowCols()
		{
			throw new NotImplementedException();
		}
	}
}
