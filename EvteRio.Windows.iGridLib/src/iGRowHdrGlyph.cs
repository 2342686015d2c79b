/*
 * Holds only None, zero; no other glyph value is defined.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public enum iGRowHdrGlyph
	{
		None = 0
	}
}
