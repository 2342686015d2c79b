/*
 * Lists a control kind: none, check box, combo, ellipsis or tree button, with None as zero.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGControl
	{
		None = 0,
		CheckBox = 1,
		ComboButton = 2,
		EllipsisButton = 3,
		TreeButton = 4
	}
}
