using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace EvteRio.Windows.iGridLib
{
	internal static class iGInternalInfrastructure
	{
		/// <summary>Shared by every grid; each grid stores a clone.</summary>
		private static readonly iGCellStyle defaultGroupRowStyle = CreateDefaultGroupRowStyle();

		private static iGCellStyle CreateDefaultGroupRowStyle()
		{
			iGCellStyle style = new iGCellStyle();
			style.BackColor = SystemColors.Control;
			return style;
		}

		internal static iGCellStyle GetDefaultGroupRowStyle()
		{
			return defaultGroupRowStyle;
		}

		/// <summary>
		/// Design-time serialization of an object's public properties by their DefaultValue
		/// attributes; properties without one are left out.
		/// </summary>
		internal static class iGSerializeManager
		{
			/// <summary>True when a property differs from its DefaultValue.</summary>
			internal static bool ShouldSerialize(object value)
			{
				if (value == null)
					return false;
				foreach (PropertyInfo prop in value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
				{
					DefaultValueAttribute attr = (DefaultValueAttribute)Attribute.GetCustomAttribute(prop, typeof(DefaultValueAttribute));
					if (attr != null && !object.Equals(attr.Value, prop.GetValue(value, null)))
						return true;
				}
				return false;
			}

			/// <summary>Sets every writable property that has a DefaultValue back to it.</summary>
			internal static void Reset(object value)
			{
				if (value == null)
					return;
				foreach (PropertyInfo prop in value.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
				{
					DefaultValueAttribute attr = (DefaultValueAttribute)Attribute.GetCustomAttribute(prop, typeof(DefaultValueAttribute));
					if (attr != null && prop.CanWrite)
						prop.SetValue(value, attr.Value, null);
				}
			}
		}
	}
}
