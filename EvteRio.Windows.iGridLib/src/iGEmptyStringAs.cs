/*
 * Choices for an empty string; default(iGEmptyStringAs) is NotSet, which is not the member named
 * Zero.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGEmptyStringAs
	{
		NotSet = 0,
		Null = 1,
		DBNull = 2,
		Zero = 3
	}
}
