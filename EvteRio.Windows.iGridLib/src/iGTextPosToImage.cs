/*
 * Placement choices; NotSet, zero, is the starting value of iGStyleBase.TextPosToImage.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGTextPosToImage
	{
		NotSet = 0,
		Horizontally = 1,
		Vertically = 2
	}
}
