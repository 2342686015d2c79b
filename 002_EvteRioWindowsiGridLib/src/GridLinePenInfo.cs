namespace EvteRio.Windows.iGridLib
{
	internal class GridLinePenInfo
	{
		internal int Width;
	}
}
