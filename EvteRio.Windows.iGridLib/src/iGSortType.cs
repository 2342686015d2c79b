using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	internal enum iGSortType
	{
		CellStyle = 0,
		Progress = 1,
		DataBoundDropDown = 2,
		MinMax = 3,
		Image = 4,
		Custom = 5,
		Unlimited = 6
	}
}
