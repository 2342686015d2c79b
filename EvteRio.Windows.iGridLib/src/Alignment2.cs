/*
 * An internal enum whose only member is Start, with the value zero.
 */
namespace EvteRio.Windows.iGridLib
{
	internal enum Alignment2
	{
		Start = 0
	}
}
