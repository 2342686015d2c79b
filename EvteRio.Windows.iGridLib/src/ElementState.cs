namespace EvteRio.Windows.iGridLib
{
	internal enum ElementState
	{
		Stage1 = 0,
		Stage2 = 1,
		Stage3 = 2,
		Stage4 = 3
	}
}
