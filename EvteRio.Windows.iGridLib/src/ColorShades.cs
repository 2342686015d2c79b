using System;
using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Darker and lighter shades of a colour for 3D edges, pressed and hot looks. The shades move
	/// each RGB component toward black or white and keep the alpha. For the classic control grey
	/// (240) they give 160 (dark), 105 (darkest), 247 (light) and 251 (lightest).
	/// </summary>
	internal static class ColorShades
	{
		/// <summary>Keeps 7/16 of each component.</summary>
		internal static Color GetDarkestColor(Color c)
		{
			return Scale(c, 7, 16);
		}

		/// <summary>Keeps 2/3 of each component.</summary>
		internal static Color GetDarkColor(Color c)
		{
			return Scale(c, 2, 3);
		}

		/// <summary>Moves each component 3/4 of the way to white.</summary>
		internal static Color GetLightestColor(Color c)
		{
			return Color.FromArgb(c.A, c.R + (255 - c.R) * 3 / 4, c.G + (255 - c.G) * 3 / 4, c.B + (255 - c.B) * 3 / 4);
		}

		/// <summary>Moves each component half of the way to white.</summary>
		internal static Color GetLightColor(Color c)
		{
			return Color.FromArgb(c.A, c.R + (255 - c.R) / 2, c.G + (255 - c.G) / 2, c.B + (255 - c.B) / 2);
		}

		/// <summary>
		/// Adds amount to each RGB component, clamped to 0..255: a positive amount lightens, a
		/// negative one darkens, 0 returns the colour unchanged.
		/// </summary>
		internal static Color AdjustColor(Color c, int amount)
		{
			return Color.FromArgb(c.A, Clamp(c.R + amount), Clamp(c.G + amount), Clamp(c.B + amount));
		}

		private static Color Scale(Color c, int numerator, int denominator)
		{
			return Color.FromArgb(c.A, c.R * numerator / denominator, c.G * numerator / denominator, c.B * numerator / denominator);
		}

		private static int Clamp(int value)
		{
			return Math.Max(0, Math.Min(255, value));
		}
	}
}
