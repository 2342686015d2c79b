using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	internal class DropDownHandler
	{
		internal DropDownHandler(iGrid grid)
		{
			throw new NotImplementedException();
		}
		internal bool IsShown()
		{
			throw new NotImplementedException();
		}
		internal void SetAutoClose(bool value)
		{
			throw new NotImplementedException();
		}
		internal void SetStayOpen(bool value)
		{
			throw new NotImplementedException();
		}
		internal void Show(iGrid grid, Rectangle bounds, IiGDropDownControl control, Control dropDownControl, bool flag1, bool flag2)
		{
			throw new NotImplementedException();
		}
		internal void UpdateBounds(iGrid grid, Rectangle bounds)
		{
			throw new NotImplementedException();
		}
		internal void Hide(bool flag)
		{
			throw new NotImplementedException();
		}
	}
}
