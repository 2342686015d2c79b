using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The grid's embedded edit box. Tab, Return and Escape reach its KeyDown, where the grid moves
	/// on, commits or cancels, instead of being taken by the form (next control, AcceptButton,
	/// CancelButton).
	/// </summary>
	internal class CellEditTextBox : TextBox
	{
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Tab:
				case Keys.Return:
				case Keys.Escape:
					if ((keyData & Keys.Alt) == 0)
						return true;
					break;
			}
			return base.IsInputKey(keyData);
		}
	}
}
