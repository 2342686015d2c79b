/*
 * Kinds of header part; Item is zero, so it is the default value.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGHeaderPart
	{
		Item = 0,
		ItemRight = 1,
		SortArrowUp = 2,
		SortArrowDown = 3
	}
}
