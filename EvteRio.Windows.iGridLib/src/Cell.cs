namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// One cell of a row block.
	/// </summary>
	internal struct Cell
	{
		public object Value;
		/// <summary>The drop-down list item of the cell.</summary>
		public object AuxValue;
		/// <summary>The image index; -1 shows no image.</summary>
		public int ImageIndex;
		public iGCellStyle Style;
	}
}
