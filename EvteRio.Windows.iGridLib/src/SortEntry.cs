namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The group state of one column (iGSortObject.entries): its sort order while it is grouped,
	/// None otherwise, and its group box band position, -1 when it is not grouped.
	/// </summary>
	internal struct SortEntry
	{
		public iGSortOrder SortOrder;
		public int Position;
	}
}
