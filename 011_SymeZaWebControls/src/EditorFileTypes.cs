/*
 * Defines combinable bit flags for the file categories an editor handles; All equals 0x1F.
 */
using System;

namespace SymeZa.WebControls
{
	[Flags]
	public enum EditorFileTypes
	{
		Images = 0x01,
		Flash = 0x02,
		Media = 0x04,
		Template = 0x08,
		Documents = 0x10,
		All = Images | Flash | Media | Template | Documents,
	}
}
