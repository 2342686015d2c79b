using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal bool isVisualReady;
		internal int columnWidth;
		internal int buttonPadding;
		internal int pivotRowIndex;
		internal int parityCount;
		internal int scrollOffset;
		internal int suspendCount;
		internal int dragStartIndex;
		internal int groupCount;
		internal int borderWidth;
		internal float dpiY;
		internal bool autoFitColumns;
		internal bool autoFitCells;
		internal bool isScrolling;
		internal bool isScrollBarVisible;
		internal bool horzScrollFrozen;
		internal bool hasTreeLayout;
		internal bool colHdrVisible;
		internal HeaderRowInfo[] columnHeaderRows;
		internal int[] cellIndexes;
		internal HeaderItem[] colHdrInfos;
		internal RowHeaderPainter rowHeader;
		internal GridScrollBar ScrollOffset { get; set; }
		internal GridScrollBar StripeSource { get; set; }
		internal void RecalculateLayout()
		{
			throw new NotImplementedException();
		}
		internal void UpdateScrollBars()
		{
			throw new NotImplementedException();
		}
		internal void GrowScrollRange(int value)
		{
			throw new NotImplementedException();
		}
		internal void ShrinkScrollRange(int value)
		{
			throw new NotImplementedException();
		}
		internal bool HasScrollableRows()
		{
			return rowCount > FrozenRowCount;
		}
		internal void ResetPivotRow()
		{
			throw new NotImplementedException();
		}
		internal int GetRowsAreaHeight()
		{
			throw new NotImplementedException();
		}
		internal bool IsScrollBarNeeded(int rowsAreaHeight, int borderWidth)
		{
			throw new NotImplementedException();
		}
		internal void AutoResizeColumns(int start, int count, bool flag1, bool flag2)
		{
			throw new NotImplementedException();
		}
		internal void UpdateColumnAutoWidths(bool flag1, bool flag2)
		{
			throw new NotImplementedException();
		}
		internal void MakeColumnsAutoWidth()
		{
			throw new NotImplementedException();
		}
		internal void ResetAutoFitCache()
		{
			throw new NotImplementedException();
		}
		/// <summary>The changes after which the column header heights fit their contents.</summary>
		internal iGHdrAutoHeightFlags colHdrAutoHeightFlags = iGHdrAutoHeightFlags.None;
		internal void UpdateHeaderAutoHeight(iGHdrAutoHeightFlags flags, bool noRedraw)
		{
			if (IsHeaderAutoHeightOn(flags))
				updateColHdrHeights(0, VisibleRowCount - 1, true, noRedraw);
		}
		internal bool IsHeaderAutoHeightOn(iGHdrAutoHeightFlags flags)
		{
			return (colHdrAutoHeightFlags & flags) != 0;
		}
		internal void updateColHdrHeights(int start, int end, bool flag1, bool flag2)
		{
			throw new NotImplementedException();
		}
		internal bool IsHorizontalLayout()
		{
			throw new NotImplementedException();
		}
		internal int GetHorzScrollInset()
		{
			throw new NotImplementedException();
		}
		internal int getVScrollBarWidth()
		{
			throw new NotImplementedException();
		}
		internal void ScrollIntoViewVertically(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal void EnsureCellVisible(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal int GetRowTop(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetRowBoundsHdr(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellBounds(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellBounds(int rowIndex, int order, bool flag)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellsArea()
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellRect(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellImageRect(int rowIndex, int colIndex, bool flag)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetCellTextRect(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetHeaderImageRect(int rowIndex, int colIndex, bool flag)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetHeaderTextRect(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal Rectangle FixedCellRect(bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GridRect(bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal Rectangle GetScrollableRect(bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal Rectangle TreeButtonRectangle(int x, int y, int width, int height, bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal int GetColHdrHeight()
		{
			throw new NotImplementedException();
		}
		internal int GetHeaderRowOffset(int level)
		{
			throw new NotImplementedException();
		}
		internal int GetGroupBoxHeight()
		{
			throw new NotImplementedException();
		}
		internal Rectangle getGroupBoxBounds(bool rightToLeft)
		{
			throw new NotImplementedException();
		}
		internal int getGroupBoxItemTop(int position, int border)
		{
			throw new NotImplementedException();
		}
		internal int getGroupBoxInsertPos(Graphics g, int x, bool rightToLeft, out int markX)
		{
			throw new NotImplementedException();
		}
		internal void MeasureGroupBands(Graphics g)
		{
			throw new NotImplementedException();
		}
		internal Rectangle getColHdrBounds(int rowIndex, int order)
		{
			throw new NotImplementedException();
		}
		internal int getColLeft(int order, bool flag, out bool unused)
		{
			throw new NotImplementedException();
		}
		internal bool getColHdrAt(int x, int y, bool flag, out int order, out int left, out int width, int maxLevel, bool rightToLeft, out bool isLeft)
		{
			throw new NotImplementedException();
		}
		internal int getHeaderExtraHeight(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal int getIndentWidth(int order)
		{
			throw new NotImplementedException();
		}
		internal bool hasTreeIndent(int order)
		{
			throw new NotImplementedException();
		}
		internal int GetColHdrsBottomDisp(int rowIndex, int colIndex, bool printing, bool f1, bool f2, bool f3, bool f4, bool clipToVisible, out bool apply)
		{
			throw new NotImplementedException();
		}
		internal void GetTreeStateX(int buttonWidth, int x, int levelWidth, bool rightToLeft, out int ax, out int axx)
		{
			throw new NotImplementedException();
		}
		internal bool IsOrderBefore(int order, int other)
		{
			throw new NotImplementedException();
		}
		internal int GetContentWidth(Graphics g, Font font, int height, int maxWidth, object value, object auxValue, int imageIndex, int rowIndex, int colIndex, bool isHeader, iGStyleBase cellStyle, iGStyleBase rowStyle, iGStyleBase colStyle)
		{
			throw new NotImplementedException();
		}
	}
}
