namespace EvteRio.Windows.iGridLib
{
	internal struct CellEntry
	{
		public RowSlot wb;
		public int b;
	}
}
