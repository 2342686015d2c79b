namespace EvteRio.Windows.iGridLib
{
	internal class Column
	{
	}
}
