namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Where a row is stored: the block in iGrid.rowBlocks and the offset in that block.
	/// </summary>
	internal struct RowSlot
	{
		public int Block;
		public int Offset;

		public RowSlot(int block, int offset)
		{
			Block = block;
			Offset = offset;
		}
	}
}
