/*
 * Kinds of row; Normal is zero, so default(iGRowType) is Normal.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGRowType
	{
		Normal = 0,
		AutoGroupRow = 1,
		ManualGroupRow = 2
	}
}
