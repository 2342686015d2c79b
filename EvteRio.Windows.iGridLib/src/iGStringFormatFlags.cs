using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Text format flags; the bits pass into StringFormatFlags, except that the NoWrap bit means word wrap.
	/// </summary>
	[Flags]
	public enum iGStringFormatFlags
	{
		NotSet = -1,
		None = 0,
		WordWrap = 0x1000
	}
}
