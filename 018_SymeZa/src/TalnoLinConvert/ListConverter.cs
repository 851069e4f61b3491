/*
 * Lets a string-array property be written as one comma-separated string. ConvertFrom splits text
 * on commas, ConvertTo joins an array back, and every other type pair goes to CollectionConverter.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace SymeZa.TalnoLinConvert
{
	internal class ListConverter : CollectionConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom (context, sourceType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object sourceObj)
		{
			// Split keeps spaces and empty parts: "a, b," gives "a", " b" and "".
			if (sourceObj is string)
				return ((string)sourceObj).Split(new char[] {','});
			return base.ConvertFrom(context, culture, sourceObj);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string[]))
				return true;
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object destinationObj, Type destinationType)
		{
			if (destinationObj is string[])
			{
				string valueString = string.Join(",", (string[])destinationObj);
				// A descriptor over a string constructor that takes the joined text is returned
				// only when GetConstructor finds one; otherwise the base converter decides.
				if (destinationType == typeof(InstanceDescriptor))
				{
					System.Reflection.ConstructorInfo ctor = typeof(string).GetConstructor(new Type[] {typeof(string)});
					if (ctor != null) 
						return new InstanceDescriptor(ctor, new object[] { valueString });
				}
				else if (destinationType == typeof(string))
					return valueString;
			}
			return base.ConvertTo (context, culture, destinationObj, destinationType);
		}
	}
}
