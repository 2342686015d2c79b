/*
 * Extends the drop-down control contract with cell text changes and forwarded key events.
 */
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public interface IiGAutoCompleteControl : IiGDropDownControl
	{
		bool OnCellTextChange(string text);
		void ProcessKeyDown(KeyEventArgs e);
		void ProcessKeyPress(KeyPressEventArgs e);
		void ProcessKeyUp(KeyEventArgs e);
	}
}
