/*
 * Three edit outcomes; Cancel is zero, so default(iGEditResult) is Cancel.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGEditResult
	{
		Cancel = 0,
		Commit = 1,
		Proceed = 2
	}
}
