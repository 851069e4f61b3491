/*
 * Supplies the scheme names for the property grid's drop-down and accepts any typed name; names
 * the list lacks are added to it.
 */
using System;
using System.Collections;
using System.Globalization;
using System.ComponentModel;

namespace SymeZa.TalnoLinConvert
{
    class SchemeConverter : TypeConverter
    {
		/// <summary>
		/// Each converter instance has its own list, so names added by ConvertFrom stay with that
		/// instance.
		/// </summary>
		private ArrayList values;
		public SchemeConverter()
		{
			this.values = new ArrayList(new string[]{"Default", "Monochrome","Custom","Office2000"});
		}

		// Methods
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			TypeConverter.StandardValuesCollection values1 = new TypeConverter.StandardValuesCollection(this.values);
			return values1;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value.GetType() == typeof(string))
			{
				string text1 = (string)value;
				if (!this.values.Contains(text1))
				{
					// A new name joins the list and the list is re-sorted: adding "Blue" gives
					// Blue, Custom, Default, Monochrome, Office2000.
					this.values.Add(text1);
					this.values.Sort();
				}
				return text1;
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
