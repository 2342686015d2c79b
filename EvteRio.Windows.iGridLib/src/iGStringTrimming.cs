using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// How text is trimmed. The set values equal System.Drawing.StringTrimming, which they are cast to.
	/// </summary>
	public enum iGStringTrimming
	{
		NotSet = -1,
		None = 0,
		Character = 1,
		Word = 2,
		EllipsisCharacter = 3,
		EllipsisWord = 4,
		EllipsisPath = 5
	}
}
