using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Where content sits in its box. The set values equal System.Drawing.ContentAlignment, which they are cast to.
	/// </summary>
	public enum iGContentAlignment
	{
		NotSet = 0,
		TopLeft = 1,
		TopCenter = 2,
		TopRight = 4,
		MiddleLeft = 16,
		MiddleCenter = 32,
		MiddleRight = 64,
		BottomLeft = 256,
		BottomCenter = 512,
		BottomRight = 1024
	}
}
