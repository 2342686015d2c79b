using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	public interface IiGDropDownControl
	{
		ImageList ImageList { get; }
		bool AutoSubstitution { get; }
		object GetItemByValue(object value, bool firstByText);
		object GetItemByText(string text);
		object GetItemValue(object item);
		int GetItemImageIndex(object item);
	}
}
