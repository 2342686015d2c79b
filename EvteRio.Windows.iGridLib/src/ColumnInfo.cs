namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Per-column data, stored by internal column index in iGrid.columns.
	/// </summary>
	internal struct ColumnInfo
	{
		public int Width;
		public int MinWidth;
		/// <summary>The largest width; a negative value is unlimited.</summary>
		public int MaxWidth;
		public bool Resizable;
		public bool Visible;
		public bool AutoHeight;
		public bool AllowSelection;
		/// <summary>The column stays shown while the grid is grouped by it.</summary>
		public bool IgnoreGrouping;
		public string Key;
		public iGCellStyle CellStyle;
		public iGColHdrStyle HeaderStyle;
	}
}
