using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal MouseState mouseData;
		internal Cursor hotTrackCursor;
		internal bool hotTrackEnabled;
		internal bool hotTrackSuppressed;
		internal iGHdrHotTrackFlags hotTrackFlags;
		internal iGHdrHotTrackFlags systemHotTrackFlags;
		internal bool isTrackingMouse;
		internal bool isCaptured;
		internal bool isColumnResizing;
		internal bool mouseDownLocked;
		internal iGCellNavigator currentCell;
		internal int focusedRow;
		internal void ResetMouseState()
		{
			if (mouseData.IsEmpty)
				return;
			mouseData.Clear();
			if (isVisualReady)
				Invalidate();
		}
		internal void ResetCurrentCell()
		{
			currentCell = iGCellNavigator.Empty;
		}
		internal void resetTooltipTimer()
		{
			throw new NotImplementedException();
		}
		internal void resetColResize()
		{
			throw new NotImplementedException();
		}
		internal void setResizeLine(int x)
		{
			throw new NotImplementedException();
		}
		/// <summary>A drag selection is under way: the mouse payload is its anchor (LayoutInfo).</summary>
		internal bool IsMouseSelecting()
		{
			return mouseData.altArg is LayoutInfo;
		}
		internal int getColIndex(int rowIndex, int order)
		{
			throw new NotImplementedException();
		}
		internal int getColIndex(bool isHeaderExtraCell, bool isRowHdrHdr, int rowIndex, int order)
		{
			throw new NotImplementedException();
		}
		internal int getHeaderExtraRow(bool isHeaderExtraCell, bool isRowHdrHdr, int order)
		{
			throw new NotImplementedException();
		}
		internal HeaderItem getHeaderItem(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal bool GetColumnMoveRange(int order, int count, out int start, out int spanCount, out bool[] flags)
		{
			throw new NotImplementedException();
		}
		internal void getParentSpan(int order, out int start, out int count)
		{
			throw new NotImplementedException();
		}
		internal int getSpanKind(int start, int count)
		{
			throw new NotImplementedException();
		}
		internal bool isInSameBand(int colIndex1, int colIndex2, bool[] flags)
		{
			throw new NotImplementedException();
		}
		internal bool CanMoveColumns(int from, int to, int count, bool[] flags)
		{
			throw new NotImplementedException();
		}
		internal bool isColSpanLocked(int order, int count)
		{
			throw new NotImplementedException();
		}
		internal bool isReadOnlyCell;
		internal bool IsCellCurrent(int rowIndex, int colIndex)
		{
			throw new NotImplementedException();
		}
		internal bool IsRowSelected(int rowIndex)
		{
			throw new NotImplementedException();
		}
		internal void SelectRow(int rowIndex, bool selected)
		{
			throw new NotImplementedException();
		}
		internal bool MoveCurCellByKey(Keys key, bool shift, bool control, bool alt)
		{
			throw new NotImplementedException();
		}
		internal bool IsTreeButtonHit(int x, int y, int rowIndex, int order, iGRowType rowType, int treeIndent, int cellX, int cellY, int width, int height)
		{
			throw new NotImplementedException();
		}
	}
}
