using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Printing
{
	/// <summary>
	/// The localizable warning texts of the print manager; iGUIStrings.Warnings.
	/// </summary>
	[Localizable(true)]
	public sealed class iGUIStringsWarnings
	{
		internal iGUIStringsWarnings()
		{
		}
	}
}
