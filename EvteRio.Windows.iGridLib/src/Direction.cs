namespace EvteRio.Windows.iGridLib
{
	internal enum Direction
	{
		None = 0,
		Up = 1
	}
}
