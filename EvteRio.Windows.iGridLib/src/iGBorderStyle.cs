/*
 * Four border choices, numbered zero for None through three for System.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGBorderStyle
	{
		None = 0,
		Flat = 1,
		Standard = 2,
		System = 3
	}
}
