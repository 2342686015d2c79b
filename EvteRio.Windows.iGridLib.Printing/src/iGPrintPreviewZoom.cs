namespace EvteRio.Windows.iGridLib.Printing
{
	/// <summary>
	/// The zoom of the print preview window: Auto fits the pages into the window, the others are
	/// percentages.
	/// </summary>
	public enum iGPrintPreviewZoom
	{
		Auto = 0,
		Zoom10 = 10,
		Zoom25 = 25,
		Zoom50 = 50,
		Zoom75 = 75,
		Zoom100 = 100,
		Zoom150 = 150,
		Zoom200 = 200,
		Zoom500 = 500
	}
}
