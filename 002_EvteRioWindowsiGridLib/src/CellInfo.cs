namespace EvteRio.Windows.iGridLib
{
	internal struct CellInfo
	{
	}
}
