/*
 * Six branch states; Absent is zero, so it is the default value.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGTreeBranchState
	{
		Absent = 0,
		NotSpecified = 1,
		None = 2,
		Up = 3,
		Down = 4,
		Full = 5
	}
}
