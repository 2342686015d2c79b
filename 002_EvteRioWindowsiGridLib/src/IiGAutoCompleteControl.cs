using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public interface IiGAutoCompleteControl : IiGDropDownControl
	{
		event iGAutoCompleteControlValueSelectedEventHandler ValueSelected;
		Control GetDropDownControl(iGrid grid, Font font, Type interfaceType);
		bool OnCellTextChange(string text);
		void ProcessKeyDown(KeyEventArgs e);
		void ProcessKeyPress(KeyPressEventArgs e);
		void ProcessKeyUp(KeyEventArgs e);
	}
}
