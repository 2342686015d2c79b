namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// A sort key or group box band: the internal column index and its sort order.
	/// </summary>
	internal struct ColumnSpanInfo
	{
		public int ColIndex;
		public iGSortOrder SortOrder;

		public ColumnSpanInfo(int colIndex, iGSortOrder sortOrder)
		{
			ColIndex = colIndex;
			SortOrder = sortOrder;
		}
	}
}
