/*
 * Wraps a version string so that it can be placed in a path through ToString, which returns the
 * string unchanged.
 */
namespace SymeZa.WebControls.Configuration
{
	internal class VersionPathFragment
	{
		private string version;

		public VersionPathFragment(string version)
		{
			this.version = version;
		}

		public override string ToString()
		{
			return version;
		}
	}
}
