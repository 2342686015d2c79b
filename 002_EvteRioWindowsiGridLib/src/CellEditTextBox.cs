using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	internal class CellEditTextBox : TextBox
	{
	}
}
