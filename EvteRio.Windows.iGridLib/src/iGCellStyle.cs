using System;

namespace EvteRio.Windows.iGridLib
{
	/// <summary>
	/// The appearance and behaviour of cells; a cell, a row and a column can each have one.
	/// </summary>
	public class iGCellStyle : iGStyleBase
	{
		public iGCellType Type
		{
			get { return type; }
			set { type = value; }
		}

		public iGCellTypeFlags TypeFlags
		{
			get { return typeFlags; }
			set { typeFlags = value; }
		}

		public iGCellFlags Flags
		{
			get { return flags; }
			set { flags = value; }
		}

		public IiGDropDownControl DropDownControl
		{
			get { return dropDownControl; }
			set { dropDownControl = value; }
		}

		public iGBool Enabled { get; set; } = iGBool.NotSet;
		public iGBool ReadOnly { get; set; } = iGBool.NotSet;
		public iGBool SingleClickEdit { get; set; } = iGBool.NotSet;
		public iGBool Selectable { get; set; } = iGBool.NotSet;
		public Type ValueType { get; set; }
		public iGEmptyStringAs EmptyStringAs { get; set; } = iGEmptyStringAs.NotSet;

		public iGCellStyle Clone()
		{
			return (iGCellStyle)MemberwiseClone();
		}
	}
}
