using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	public class iGTreeLines
	{
		internal iGTreeLines(iGrid grid)
		{
			throw new NotImplementedException();
		}
		internal static readonly Color DefaultColor;
	}
}
