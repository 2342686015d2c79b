/*
 * Holds a column header's value, image index and style as one value type; constructors that omit
 * them leave the style null and the image index at -1.
 */
using Utils=EvteRio.Windows.iGridLib.iGUtils;
namespace EvteRio.Windows.iGridLib {
	internal struct HeaderItem {
		
		internal const int cDefaultImageIndex = -1;
		
		public object Value;
		public int ImageIndex;				// image index or -1
		public iGColHdrStyle Style;
		public HeaderItem(object value) {
			this.Value = value;
			this.Style = null;
			this.ImageIndex = cDefaultImageIndex;
		}
		
		/// <summary>
		/// Stores imageIndex unchecked, so callers supply -1 for no image.
		/// </summary>
		public HeaderItem(object value, int imageIndex) {
			this.Value = value;
			this.Style = null;
			this.ImageIndex = imageIndex;
		}
		
		public HeaderItem(object value, int imageIndex, iGColHdrStyle style) {
			this.Value = value;
			this.Style = style;
			this.ImageIndex = imageIndex;
		}
	}
}
