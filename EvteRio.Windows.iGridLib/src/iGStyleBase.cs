using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The base of cell and column header styles. Every property has a "not set" value (Color.Empty,
	/// null or NotSet); a level that does not set a property leaves it to the next level.
	/// </summary>
	public class iGStyleBase
	{
		internal static readonly Color ConstDefaultBackColor = Color.Empty;
		internal static readonly Color ConstDefaultForeColor = Color.Empty;
		internal static readonly iGIndent ConstDefaultIndent = iGIndent.NotSet;
		internal static readonly iGIndent DefaultContentIndent = new iGIndent(2, 2, 2, 2);
		internal static readonly iGIndent DefaultPadding = new iGIndent(4, 4, 4, 4);

		internal iGCellType type = iGCellType.NotSet;
		internal iGCellTypeFlags typeFlags = iGCellTypeFlags.NotSet;
		internal iGCellFlags flags = iGCellFlags.NotSet;
		internal IiGDropDownControl dropDownControl;

		public Color BackColor { get; set; } = Color.Empty;
		public Color ForeColor { get; set; } = Color.Empty;
		public Font Font { get; set; }
		public string FormatString { get; set; }
		public IFormatProvider FormatProvider { get; set; }
		public iGContentAlignment TextAlign { get; set; } = iGContentAlignment.NotSet;
		public iGContentAlignment ImageAlign { get; set; } = iGContentAlignment.NotSet;
		public ImageList ImageList { get; set; }
		public iGIndent ContentIndent { get; set; } = iGIndent.NotSet;
		public iGCustomDrawFlags CustomDrawFlags { get; set; } = iGCustomDrawFlags.NotSet;
		public iGStringFormatFlags TextFormatFlags { get; set; } = iGStringFormatFlags.NotSet;
		public iGStringTrimming TextTrimming { get; set; } = iGStringTrimming.NotSet;
		public iGTextPosToImage TextPosToImage { get; set; } = iGTextPosToImage.NotSet;

		internal bool TextAlignNotSet
		{
			get { return TextAlign == iGContentAlignment.NotSet; }
		}

		/// <summary>The column of TextAlign: left, center or right.</summary>
		internal StringAlignment TextHAlign
		{
			get
			{
				int a = (int)TextAlign;
				if ((a & 0x111) != 0) return StringAlignment.Near;
				if ((a & 0x222) != 0) return StringAlignment.Center;
				return StringAlignment.Far;
			}
		}

		/// <summary>The row of TextAlign: top, middle or bottom.</summary>
		internal StringAlignment TextVAlign
		{
			get
			{
				int a = (int)TextAlign;
				if ((a & 0x7) != 0) return StringAlignment.Near;
				if ((a & 0x70) != 0) return StringAlignment.Center;
				return StringAlignment.Far;
			}
		}

		internal SortMode DrawType
		{
			get { return (SortMode)type; }
		}

		internal CellDrawFlags DrawTypeFlags
		{
			get { return (CellDrawFlags)typeFlags; }
		}

		internal CellStyleResult DrawFlags
		{
			get { return (CellStyleResult)flags; }
		}

		internal ImageList InnerImageList
		{
			get { return ImageList; }
		}

		internal IiGDropDownControl GetDropDownControl()
		{
			return dropDownControl;
		}

		/// <summary>True when the two indents differ on any side.</summary>
		internal static bool CompareIndents(iGIndent a, iGIndent b)
		{
			return a != b;
		}
	}
}
