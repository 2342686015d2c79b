/*
 * Internal two-value enum whose default, zero value is Up.
 */
namespace EvteRio.Windows.iGridLib
{
	internal enum SortArrow
	{
		Up = 0,
		Down = 1
	}
}
