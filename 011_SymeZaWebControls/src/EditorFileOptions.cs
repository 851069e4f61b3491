/*
 * Defines bit flags for the file operations an editor allows; All equals 7.
 */
using System;

namespace SymeZa.WebControls
{
	[Flags]
	public enum EditorFileOptions
	{
		Browse = 0x01,
		Delete = 0x02,
		Upload = 0x04,
		All = Browse | Delete | Upload
	}
}
