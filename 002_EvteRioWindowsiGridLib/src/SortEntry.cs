namespace EvteRio.Windows.iGridLib
{
	internal struct SortEntry
	{
		public iGSortOrder SortOrder;
		public int Position;
	}
}
