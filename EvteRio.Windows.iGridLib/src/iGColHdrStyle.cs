namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The appearance of column header cells.
	/// </summary>
	public class iGColHdrStyle : iGStyleBase
	{
		public iGBool SortInfoVisible { get; set; } = iGBool.NotSet;
	}
}
