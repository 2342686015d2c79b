using System;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public class iGTextBox : TextBox
	{
		internal iGTextBox(iGrid grid)
		{
			throw new NotImplementedException();
		}
	}
}
