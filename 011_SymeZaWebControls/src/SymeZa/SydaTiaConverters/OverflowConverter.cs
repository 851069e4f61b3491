/*
 * Gives designers a fixed, exclusive drop-down of four overflow values, so only Visible, Hidden,
 * Scroll or Auto can be picked.
 */
using System.ComponentModel;

namespace SymeZa.SydaTiaConverters
{
	class OverflowConverter : TypeConverter
	{
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			string[] values = new string[]{"Visible", "Hidden", "Scroll", "Auto"};
			return new TypeConverter.StandardValuesCollection(values);
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
	}
}
