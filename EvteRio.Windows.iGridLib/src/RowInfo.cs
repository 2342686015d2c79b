namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// Per-row data stored in a GridRow block. It is a value type: every change is made on a copy
	/// and written back.
	/// </summary>
	internal struct RowInfo
	{
		public int Height;
		/// <summary>Height of the normal cells above the row text cell.</summary>
		public int CellsHeight;
		public string Key;
		public int Level;
		public iGRowType Type;
		public iGCellStyle Style;
		public iGTreeButtonState TreeButton;
		/// <summary>The user's visibility flag.</summary>
		public bool Visible;
		/// <summary>False while a collapsed parent hides the row; the row shows when both flags are set.</summary>
		public bool TreeVisible;
		/// <summary>TreeVisible was computed by the grid.</summary>
		public bool TreeStateSet;
		public bool Expanded;
		/// <summary>Written by iGRow.Sortable.</summary>
		public bool Sortable;
		/// <summary>Written by iGRow.Selectable; only a selectable row shows its selection.</summary>
		public bool Selectable;
		public object Tag;
	}
}
