/*
 * Three button states; Absent is zero, so it is the default value.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGTreeButtonState
	{
		Absent = 0,
		Hidden = 1,
		Visible = 2
	}
}
