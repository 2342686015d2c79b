/*
 * MouseState operation payload: whether a row header hit is over the glyph.
 */
namespace EvteRio.Windows.iGridLib
{
	internal struct RowHeaderHitInfo
	{
		public bool IsOverGlyph;
	}
}
