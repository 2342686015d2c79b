namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The state of a column resize by the divider, kept in iGrid.mouseData.operationState. It is a
	/// value type: the resize code writes it back after each change.
	/// </summary>
	internal struct ViewportState
	{
		/// <summary>The widths of the span's columns at the start, by display order from the span's first.</summary>
		public int[] StartWidths;
		/// <summary>The pixels a live resize has scrolled the view.</summary>
		public int ScrolledPixels;
		/// <summary>The last mouse x handled.</summary>
		public int LastMouseX;
		/// <summary>The x of the resize line.</summary>
		public int LineX;
		/// <summary>The number of resizable columns in the span.</summary>
		public int ResizableCount;
		/// <summary>The smallest width of the span.</summary>
		public int MinWidth;
		/// <summary>The largest width of the span; negative is unlimited.</summary>
		public int MaxWidth;
		/// <summary>The left edge of the span without its tree indent.</summary>
		public int SpanLeft;
		/// <summary>The width of the span at the start, without its tree indent.</summary>
		public int StartWidth;
		public ViewportState(int[] startWidths, int scrolledPixels, int lastMouseX, int lineX, int resizableCount, int minWidth, int maxWidth, int spanLeft, int startWidth)
		{
			StartWidths = startWidths;
			ScrolledPixels = scrolledPixels;
			LastMouseX = lastMouseX;
			LineX = lineX;
			ResizableCount = resizableCount;
			MinWidth = minWidth;
			MaxWidth = maxWidth;
			SpanLeft = spanLeft;
			StartWidth = startWidth;
		}
	}
}
