using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal static class ColorShades
	{
		internal static Color GetDarkestColor(Color c)
		{
			throw new NotImplementedException();
		}
		internal static Color GetDarkColor(Color c)
		{
			throw new NotImplementedException();
		}
		internal static Color GetLightestColor(Color c)
		{
			throw new NotImplementedException();
		}
		internal static Color GetLightColor(Color c)
		{
			throw new NotImplementedException();
		}
		internal static Color AdjustColor(Color c, int amount)
		{
			throw new NotImplementedException();
		}
	}
}
