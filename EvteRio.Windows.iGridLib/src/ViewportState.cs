namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The state of a column resize by the divider, kept in iGrid.mouseData.altArg. It is a value
	/// type: the resize code writes it back after each change.
	/// </summary>
	internal struct ViewportState
	{
		/// <summary>The widths of the span's columns at the start, by display order from the span's first.</summary>
		public int[] Indexes;
		/// <summary>The pixels a live resize has scrolled the view.</summary>
		public int StartRow;
		/// <summary>The last mouse x handled.</summary>
		public int EndRow;
		/// <summary>The x of the resize line.</summary>
		public int RowCount;
		/// <summary>The number of resizable columns in the span.</summary>
		public int Top;
		/// <summary>The smallest width of the span.</summary>
		public int Left;
		/// <summary>The largest width of the span; negative is unlimited.</summary>
		public int Right;
		/// <summary>The left edge of the span without its tree indent.</summary>
		public int X;
		/// <summary>The width of the span at the start, without its tree indent.</summary>
		public int Flags;
		public ViewportState(int[] indexes, int startRow, int endRow, int rowCount, int top, int left, int right, int x, int flags)
		{
			Indexes = indexes;
			StartRow = startRow;
			EndRow = endRow;
			RowCount = rowCount;
			Top = top;
			Left = left;
			Right = right;
			X = x;
			Flags = flags;
		}
	}
}
