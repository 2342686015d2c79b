/*
 * Control states, with Normal as zero; HotPressed is 3, the numeric sum of Hot and Pressed.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGControlState
	{
		Normal = 0,
		Hot = 1,
		Pressed = 2,
		HotPressed = 3,
		Disabled = 4
	}
}
