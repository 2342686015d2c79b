/*
 * Row and column index pair; MouseState may carry it as operationState.
 */
namespace EvteRio.Windows.iGridLib
{
	internal struct LayoutInfo
	{
		public int RowIndex;
		public int ColIndex;
	}
}
