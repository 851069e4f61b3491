/*
 * Defines bit flags for formatting-stripping choices; All occupies its own bit (0x80) rather than
 * combining the other values.
 */
using System;

namespace SymeZa.WebControls
{
	/// <summary>
	/// Summary description for EditorStripFormattingOptions
	/// </summary>
	[Flags]
	public enum EditorStripFormattingOptions
	{
		None = 0x00,
		NoneSupressCleanMessage = 0x01,
		MSWord = 0x02,
		MSWordNoFonts = 0x04,
		MSWordRemoveAll = 0x08,
		Css = 0x10,
		Font = 0x20,
		Span = 0x40,
		All = 0x80
	}
}
