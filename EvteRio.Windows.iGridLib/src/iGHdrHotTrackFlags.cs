/*
 * Combinable bits for header parts; Background, Icon and Text together equal 7.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	[Flags]
	public enum iGHdrHotTrackFlags
	{
		None = 0,
		Background = 1,
		Icon = 2,
		Text = 4
	}
}
