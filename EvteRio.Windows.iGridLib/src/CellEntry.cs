/*
 * Pairs a RowSlot with an int row index in two public fields.
 */
namespace EvteRio.Windows.iGridLib
{
	internal struct CellEntry
	{
		public RowSlot Slot;
		public int RowIndex;
	}
}
