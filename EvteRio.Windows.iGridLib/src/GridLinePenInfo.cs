using System.Drawing;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Describes one kind of grid line (vertical cell lines, the frozen-row line, header lines...).
	/// iGrid.GetLinePen turns it into a System.Drawing.Pen for one paint.
	/// </summary>
	internal class GridLinePenInfo
	{
		/// <summary>Line width in pixels; 0 means the line is not drawn.</summary>
		internal int Width;
		internal Color Color;
	}
}
