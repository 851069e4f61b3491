using System.ComponentModel;

namespace SymeZa.TalnoLinConvert
{
    /// <summary>
    /// Offers the button types TalnoLin renders (SetupButton) as the property grid's list; other
    /// text is accepted too.
    /// </summary>
    class ButtonConverter : StringConverter
    {
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new TypeConverter.StandardValuesCollection(new string[] { "PushButton", "ImageButton", "LinkButton", "None" });
		}
	}
}
