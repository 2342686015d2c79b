using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public partial class iGrid
	{
		internal iGCustomDrawCellEventHandler customDrawCellForegroundHandler;
		internal iGCustomDrawCellEventHandler customDrawCellBackgroundHandler;
		internal iGCustomDrawColHdrEventHandler customDrawColHdrForegroundHandler;
		internal iGCustomDrawColHdrEventHandler customDrawColHdrBackgroundHandler;
		internal iGCustomDrawEllipsisButtonEventHandler ellipsisBackgroundHandler;
		internal iGCustomDrawEllipsisButtonEventHandler ellipsisForegroundHandler;
		internal iGCustomDrawComboButtonEventHandler comboButtonHandler;
		internal iGCustomDrawLevelIndentPartEventHandler levelIndentPartHandler;
		internal iGCustomDrawBackgroundEventHandler customBackgroundHandler;
		internal iGCellDynamicFormattingEventHandler cellDynamicFormattingHandler;
		internal iGCellDynamicStringFormatEventHandler cellDynamicStringFormatHandler;
		internal iGColOrderChangedEventHandler colOrderChangedHandler;
		internal iGRequestEditEventHandler requestEditHandler;
		internal EventHandler quitCustomEditHandler;
		internal iGBeforeCommitEditEventHandler beforeCommitEditHandler;
		internal iGAfterCommitEditEventHandler afterCommitEditHandler;
		internal iGCancelEditEventHandler cancelEditHandler;
		internal iGTextBoxKeyDownEventHandler textBoxKeyDownHandler;
		internal iGTextBoxKeyPressEventHandler textBoxKeyPressHandler;
		internal iGTextBoxKeyUpEventHandler textBoxKeyUpHandler;
		internal iGTextBoxTextChangedEventHandler textBoxTextChangedHandler;
		internal iGTextBoxFilterCharEventHandler textBoxFilterCharHandler;
		internal iGRequestDropDownControlEventHandler requestDropDownControlHandler;
		internal iGRequestAutoCompleteControlEventHandler requestAutoCompleteControlHandler;
		internal EventHandler textBoxMouseHoverHandler;
		internal EventHandler textBoxMouseLeaveHandler;
		internal EventHandler textBoxMouseEnterHandler;
		internal MouseEventHandler textBoxMouseDoubleClickHandler;
		internal MouseEventHandler textBoxMouseClickHandler;
		internal MouseEventHandler textBoxMouseMoveHandler;
		internal MouseEventHandler textBoxMouseUpHandler;
		internal MouseEventHandler textBoxMouseDownHandler;
		protected virtual void OnColHdrMouseEnter(iGColHdrMouseEnterLeaveEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrMouseMove(iGColHdrMouseMoveEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrMouseUp(iGColHdrMouseUpEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrClick(iGColHdrClickEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrStartDrag(iGColHdrStartDragEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrDragging(iGColHdrEndDragEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColHdrEndDrag(iGColHdrEndDragEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColWidthStartChange(iGColWidthEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColWidthChanging(iGColWidthEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnColWidthEndChange(iGColWidthEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnRowsAdded(iGRowsAddedEventArgs e)
		{
			throw new NotImplementedException();
		}
		protected virtual void OnRowsRemoved(iGRowsRemovedEventArgs e)
		{
			throw new NotImplementedException();
		}
	}
}
