/*
 * A two-member enum: None is zero, so a default value reads as None.
 */
namespace EvteRio.Windows.iGridLib
{
	internal enum Direction
	{
		None = 0,
		Editing = 1
	}
}
