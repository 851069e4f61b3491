/*
 * Lists the overflow modes an editor area can use, starting at Auto (0).
 */
namespace SymeZa.WebControls
{
	public enum EditorOverflow
	{
		Auto,
		Visible,
		Scroll,
		Hidden
	}
}
