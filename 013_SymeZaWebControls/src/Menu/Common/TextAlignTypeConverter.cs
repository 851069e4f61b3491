using System.ComponentModel;

namespace SymeZa.WebControls.Menu.Common
{
	/// <summary>
	/// Offers the horizontal alignments an item's TextAlign takes (written lower-cased into the
	/// cell's align attribute); other text is still accepted.
	/// </summary>
	internal class TextAlignTypeConverter : StringConverter
	{
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(new string[] { "Left", "Right", "Center", "Justify" });
		}
	}
}
