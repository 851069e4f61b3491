/*
 * Converts configuration text into formatting-strip flags.
 */
namespace SymeZa.WebControls.SydaTiaConfigUtils
{
	internal class ConfigReaderUtils
	{	
		public static EditorStripFormattingOptions GetStripFormattingOptionsFromString(string name)
		{
			// Parsing ignores case and accepts comma-separated names such as "Css, Font", which
			// combine into 0x30; an unknown name throws ArgumentException.
			return (EditorStripFormattingOptions)System.Enum.Parse(typeof(EditorStripFormattingOptions), name, true);
		}
    }
}
