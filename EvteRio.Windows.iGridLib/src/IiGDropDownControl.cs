using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public interface IiGDropDownControl
	{
		ImageList ImageList { get; }
		bool AutoSubstitution { get; }
		object GetItemByValue(object value, bool firstByText);
		object GetItemByText(string text);
		object GetItemValue(object item);
		int GetItemImageIndex(object item);
		/// <summary>
		/// The control the grid shows in its drop-down; interfaceType tells whether it shows as a
		/// list (IiGDropDownControl) or as an auto-complete list (IiGAutoCompleteControl).
		/// </summary>
		Control GetDropDownControl(iGrid grid, Font font, Type interfaceType);
		/// <summary>Occurs when the user chooses a value in the control.</summary>
		event iGAutoCompleteControlValueSelectedEventHandler ValueSelected;
	}
}
