using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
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
		/// <summary>
		/// Raises the <see cref="RowsAdded"/> event.
		/// </summary>
		protected virtual void OnRowsAdded(iGRowsAddedEventArgs e)
		{
			if (rowsAddedHandler != null)
				rowsAddedHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="RowsRemoved"/> event.
		/// </summary>
		protected virtual void OnRowsRemoved(iGRowsRemovedEventArgs e)
		{
			if (rowsRemovedHandler != null)
				rowsRemovedHandler(this, e);
		}

		internal iGRowsAddedEventHandler rowsAddedHandler;
		internal iGRowsRemovedEventHandler rowsRemovedHandler;

		/// <summary>
		/// Occurs after rows are added to the grid.
		/// </summary>
		[
		Category("Rows"),
		Description("Occurs after rows are added to the grid.")
		]
		public event iGRowsAddedEventHandler RowsAdded
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				rowsAddedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				rowsAddedHandler -= value;
			}
		}

		/// <summary>
		/// Occurs after rows are removed from the grid.
		/// </summary>
		[
		Category("Rows"),
		Description("Occurs after rows are removed from the grid.")
		]
		public event iGRowsRemovedEventHandler RowsRemoved
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				rowsRemovedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				rowsRemovedHandler -= value;
			}
		}
	}
}
