/*
 * Three-state flag; NotSet is zero, so an unset field reads NotSet.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGBool
	{
		NotSet = 0,
		True = 1,
		False = 2
	}
}
