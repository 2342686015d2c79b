/*
 * Grid element kinds for MouseState.areaType; MouseState.Clear resets it to Cell.
 */
namespace EvteRio.Windows.iGridLib
{
	internal enum ElementState
	{
		Cell = 0,
		ColHdr = 1,
		RowHdr = 2,
		RowHdrGlyph = 3
	}
}
