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
		/// <summary>
		/// Raises the <see cref="ColHdrMouseEnter"/> event.
		/// </summary>
		protected virtual void OnColHdrMouseEnter(iGColHdrMouseEnterLeaveEventArgs e)
		{
			if (colHdrMouseEnterHandler != null)
				colHdrMouseEnterHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrMouseMove"/> event.
		/// </summary>
		protected virtual void OnColHdrMouseMove(iGColHdrMouseMoveEventArgs e)
		{
			if (colHdrMouseMoveHandler != null)
				colHdrMouseMoveHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrMouseDown"/> event.
		/// </summary>
		protected virtual void OnColHdrMouseDown(iGColHdrMouseDownEventArgs e)
		{
			if (colHdrMouseDownHandler != null)
				colHdrMouseDownHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrMouseUp"/> event.
		/// </summary>
		protected virtual void OnColHdrMouseUp(iGColHdrMouseUpEventArgs e)
		{
			if (colHdrMouseUpHandler != null)
				colHdrMouseUpHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrClick"/> event.
		/// </summary>
		protected virtual void OnColHdrClick(iGColHdrClickEventArgs e)
		{
			if (colHdrClickHandler != null)
				colHdrClickHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrDoubleClick"/> event.
		/// </summary>
		protected virtual void OnColHdrDoubleClick(iGColHdrDoubleClickEventArgs e)
		{
			if (colHdrDoubleClickHandler != null)
				colHdrDoubleClickHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrStartDrag"/> event.
		/// </summary>
		protected virtual void OnColHdrStartDrag(iGColHdrStartDragEventArgs e)
		{
			if (colHdrStartDragHandler != null)
				colHdrStartDragHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrDragging"/> event.
		/// </summary>
		protected virtual void OnColHdrDragging(iGColHdrEndDragEventArgs e)
		{
			if (colHdrDraggingHandler != null)
				colHdrDraggingHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColHdrEndDrag"/> event.
		/// </summary>
		protected virtual void OnColHdrEndDrag(iGColHdrEndDragEventArgs e)
		{
			if (colHdrEndDragHandler != null)
				colHdrEndDragHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColDividerDoubleClick"/> event.
		/// </summary>
		protected virtual void OnColDividerDoubleClick(iGColDividerDoubleClickEventArgs e)
		{
			if (colDividerDoubleClickHandler != null)
				colDividerDoubleClickHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColWidthStartChange"/> event.
		/// </summary>
		protected virtual void OnColWidthStartChange(iGColWidthEventArgs e)
		{
			if (colWidthStartChangeHandler != null)
				colWidthStartChangeHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColWidthChanging"/> event.
		/// </summary>
		protected virtual void OnColWidthChanging(iGColWidthEventArgs e)
		{
			if (colWidthChangingHandler != null)
				colWidthChangingHandler(this, e);
		}
		/// <summary>
		/// Raises the <see cref="ColWidthEndChange"/> event.
		/// </summary>
		protected virtual void OnColWidthEndChange(iGColWidthEventArgs e)
		{
			if (colWidthEndChangeHandler != null)
				colWidthEndChangeHandler(this, e);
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

		internal iGColHdrMouseEnterLeaveEventHandler colHdrMouseEnterHandler;
		internal iGColHdrMouseMoveEventHandler colHdrMouseMoveHandler;
		internal iGColHdrMouseDownEventHandler colHdrMouseDownHandler;
		internal iGColHdrMouseUpEventHandler colHdrMouseUpHandler;
		internal iGColHdrClickEventHandler colHdrClickHandler;
		internal iGColHdrDoubleClickEventHandler colHdrDoubleClickHandler;
		internal iGColHdrStartDragEventHandler colHdrStartDragHandler;
		internal iGColHdrEndDragEventHandler colHdrDraggingHandler;
		internal iGColHdrEndDragEventHandler colHdrEndDragHandler;
		internal iGColDividerDoubleClickEventHandler colDividerDoubleClickHandler;
		internal iGColWidthEventHandler colWidthStartChangeHandler;
		internal iGColWidthEventHandler colWidthChangingHandler;
		internal iGColWidthEventHandler colWidthEndChangeHandler;

		/// <summary>
		/// Occurs when the mouse pointer enters a column header cell.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when the mouse pointer enters a column header cell.")
		]
		public event iGColHdrMouseEnterLeaveEventHandler ColHdrMouseEnter
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrMouseEnterHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrMouseEnterHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the mouse pointer is moved over a column header cell.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when the mouse pointer is moved over a column header cell.")
		]
		public event iGColHdrMouseMoveEventHandler ColHdrMouseMove
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrMouseMoveHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrMouseMoveHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a mouse button is pressed over a column header cell. Set DoDefault to false to skip the default handling of the press (resizing, dragging, the click).
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when a mouse button is pressed over a column header cell. Set DoDefault to false to skip the default handling of the press (resizing, dragging, the click).")
		]
		public event iGColHdrMouseDownEventHandler ColHdrMouseDown
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrMouseDownHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrMouseDownHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a mouse button pressed over a column header cell is released.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when a mouse button pressed over a column header cell is released.")
		]
		public event iGColHdrMouseUpEventHandler ColHdrMouseUp
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrMouseUpHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrMouseUpHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a column header cell is clicked. Set DoDefault to false to keep the grid from sorting by the column.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when a column header cell is clicked. Set DoDefault to false to keep the grid from sorting by the column.")
		]
		public event iGColHdrClickEventHandler ColHdrClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrClickHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a column header cell is double-clicked.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when a column header cell is double-clicked.")
		]
		public event iGColHdrDoubleClickEventHandler ColHdrDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrDoubleClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrDoubleClickHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the user starts to drag a column header. Set DoDefault to false to refuse the drag.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when the user starts to drag a column header. Set DoDefault to false to refuse the drag.")
		]
		public event iGColHdrStartDragEventHandler ColHdrStartDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrStartDragHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrStartDragHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a dragged column header comes over a new place to drop it. Set DoDefault to false to refuse that place.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when a dragged column header comes over a new place to drop it. Set DoDefault to false to refuse that place.")
		]
		public event iGColHdrEndDragEventHandler ColHdrDragging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrDraggingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrDraggingHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when a dragged column header is dropped. Set DoDefault to false to cancel the move.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when a dragged column header is dropped. Set DoDefault to false to cancel the move.")
		]
		public event iGColHdrEndDragEventHandler ColHdrEndDrag
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colHdrEndDragHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colHdrEndDragHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the divider to the right of a column header is double-clicked. Set DoDefault to false to keep the grid from fitting the column to its contents.
		/// </summary>
		[
		Category("Column Header Mouse"),
		Description("Occurs when the divider to the right of a column header is double-clicked. Set DoDefault to false to keep the grid from fitting the column to its contents.")
		]
		public event iGColDividerDoubleClickEventHandler ColDividerDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colDividerDoubleClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colDividerDoubleClickHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the user starts to resize a column by dragging its divider.
		/// </summary>
		[
		Category("Columns"),
		Description("Occurs when the user starts to resize a column by dragging its divider.")
		]
		public event iGColWidthEventHandler ColWidthStartChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colWidthStartChangeHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colWidthStartChangeHandler -= value;
			}
		}

		/// <summary>
		/// Occurs while the user resizes a column by dragging its divider.
		/// </summary>
		[
		Category("Columns"),
		Description("Occurs while the user resizes a column by dragging its divider.")
		]
		public event iGColWidthEventHandler ColWidthChanging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colWidthChangingHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colWidthChangingHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the user has resized a column by dragging its divider.
		/// </summary>
		[
		Category("Columns"),
		Description("Occurs when the user has resized a column by dragging its divider.")
		]
		public event iGColWidthEventHandler ColWidthEndChange
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colWidthEndChangeHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colWidthEndChangeHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the user changes the order of the columns by dragging a column header.
		/// </summary>
		[
		Category("Columns"),
		Description("Occurs when the user changes the order of the columns by dragging a column header.")
		]
		public event iGColOrderChangedEventHandler ColOrderChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				colOrderChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				colOrderChangedHandler -= value;
			}
		}
	}

	public delegate void iGColHdrMouseEnterLeaveEventHandler(object sender, iGColHdrMouseEnterLeaveEventArgs e);

	public delegate void iGColHdrMouseMoveEventHandler(object sender, iGColHdrMouseMoveEventArgs e);

	public delegate void iGColHdrMouseDownEventHandler(object sender, iGColHdrMouseDownEventArgs e);

	public delegate void iGColHdrMouseUpEventHandler(object sender, iGColHdrMouseUpEventArgs e);

	public delegate void iGColHdrClickEventHandler(object sender, iGColHdrClickEventArgs e);

	public delegate void iGColHdrDoubleClickEventHandler(object sender, iGColHdrDoubleClickEventArgs e);

	public delegate void iGColHdrStartDragEventHandler(object sender, iGColHdrStartDragEventArgs e);

	public delegate void iGColHdrEndDragEventHandler(object sender, iGColHdrEndDragEventArgs e);

	public delegate void iGColDividerDoubleClickEventHandler(object sender, iGColDividerDoubleClickEventArgs e);

	public delegate void iGColWidthEventHandler(object sender, iGColWidthEventArgs e);
}
