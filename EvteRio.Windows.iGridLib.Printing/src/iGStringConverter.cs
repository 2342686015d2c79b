using System.ComponentModel;

namespace EvteRio.Windows.iGridLib.Printing
{
	/// <summary>
	/// The type converter of a page band section's text.
	/// </summary>
	public class iGStringConverter : StringConverter
	{
	}
}
