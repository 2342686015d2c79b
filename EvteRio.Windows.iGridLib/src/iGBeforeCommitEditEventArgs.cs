/*
 * Passes a pending edit of one cell to handlers: the typed text and any conversion exception are
 * fixed.
 */
using System;

namespace EvteRio.Windows.iGridLib
{
	public class iGBeforeCommitEditEventArgs : EventArgs
	{
		public iGBeforeCommitEditEventArgs(int rowIndex, int colIndex, string text, object newValue, int newImageIndex, object newDropDownControlItem, Exception exception)
		{
			RowIndex = rowIndex;
			ColIndex = colIndex;
			Text = text;
			NewValue = newValue;
			NewImageIndex = newImageIndex;
			NewDropDownControlItem = newDropDownControlItem;
			Exception = exception;
			// A converted text commits; a text that failed to convert keeps the edit open.
			Result = exception == null ? iGEditResult.Commit : iGEditResult.Proceed;
		}
		public int RowIndex { get; private set; }
		public int ColIndex { get; private set; }
		public string Text { get; private set; }
		public Exception Exception { get; private set; }
		/// <summary>
		/// A handler may replace these values or Result; the constructor fills them from the edit.
		/// </summary>
		public object NewValue { get; set; }
		public int NewImageIndex { get; set; }
		public object NewDropDownControlItem { get; set; }
		public iGEditResult Result { get; set; }
	}
}
