/*
 * Builds HTML script tags for the .js files under a virtual folder. The folder is walked
 * depth-first in sorted order, skipping folders whose name starts with an underscore and paths in
 * the exclude list. Each ToString call repeats the walk against the file system through the
 * server's MapPath, so results follow the current files.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace SymeZa.WebControls.SydaTiaUtils
{
    /// <summary>
    /// Definition of a folder with scripts
    /// </summary>
    struct ScriptFolderDefinition
    {
        public readonly string RelativeFolderPath;
        public readonly bool Recursive;
        public readonly string[] ExcludeFolders;

        public ScriptFolderDefinition(string relativeFolderPath, bool recursive, string[] excludeFolders)
        {
            RelativeFolderPath = relativeFolderPath;
            Recursive = recursive;
            ExcludeFolders = excludeFolders;
        }

        /// <summary>
        /// Starts with an empty exclusion array rather than null.
        /// </summary>
        public ScriptFolderDefinition(string relativeFolderPath, bool recursive)
        {
            RelativeFolderPath = relativeFolderPath;
            Recursive = recursive;
            ExcludeFolders = new string[] {};
        }
    }

    /// <summary>
    /// Provides methods for simplified including of JavaScript files
    /// </summary>
	public class IncludeScriptsBuilder
	{
		string _dir;
		System.Web.HttpServerUtility _server;
		/// <summary>
		/// Constructors may replace this with null, which IncludeJSFiles accepts.
		/// </summary>
		string[] _excludePaths = new string[0];
		bool _recursive = true;

		#region Constructors
		public IncludeScriptsBuilder(System.Web.HttpServerUtility server, string dir)
		{
			_dir = dir;
			_server = server;
		}
		public IncludeScriptsBuilder(System.Web.HttpServerUtility server, string dir, string[] excludePaths)
		{
			_dir = dir;
			_server = server;
			_excludePaths = excludePaths;
		}
		public IncludeScriptsBuilder(System.Web.HttpServerUtility server, string dir, string[] excludePaths, bool recursive)
		{
			_dir = dir;
			_server = server;
			_excludePaths = excludePaths;
			_recursive = recursive;
		}
		#endregion

        /// <summary>
        /// Creates html output code with references to scripts placed in the specified dirs
        /// </summary>
		public override string ToString()
		{
			StringBuilder sbScriptRefs = new StringBuilder();

			IncludeJSFiles(_dir, sbScriptRefs);

			return sbScriptRefs.ToString();
		}

        #region Helpers
		private void IncludeJSFiles(string dir, StringBuilder sbScript)
		{
			// Only one trailing separator is removed, so Path.GetFileName returns the folder's own
			// name and exclusion comparisons see "js/lib" rather than "js/lib/".
			if (dir.EndsWith("/") || dir.EndsWith("\\"))
			{
				dir = dir.Substring(0, dir.Length - 1);
			}
			// do not include files in folders whose name starts with an underscore
			if (Path.GetFileName(dir).StartsWith("_"))
				return;

			if (_excludePaths != null && _excludePaths.Length > 0)
			{
				foreach (string exclude in _excludePaths)
				{
					// Matching uses exact, case-sensitive equality against the virtual path built
					// by FixPath, so an exclude entry must be spelled the same way, for example
					// "js/lib".
					if (dir.Equals(exclude))
					{
						return;
					}
				}
			}

			string dirPath = _server.MapPath(dir);
			if (Directory.Exists(dirPath))
			{
				string[] files = Directory.GetFiles(dirPath, "*.js");
				// Sorting with the default string comparer gives a stable include order, because
				// Directory.GetFiles does not guarantee an order.
				Array.Sort<string>(files);

				for (int i = 0; i < files.Length; i++)
				{
					sbScript.Append(CreateIncludeScript(FixPath(files[i], dir, dirPath)) + "\n");
				}

				string[] dirs = Directory.GetDirectories(dirPath);
				Array.Sort<string>(dirs);

				// When _recursive is false the loop never runs, so only the top folder's files are
				// included.
				for (int i = 0; i < dirs.Length && _recursive; i++)
				{
					IncludeJSFiles(FixPath(dirs[i], dir, dirPath), sbScript);
				}
			}
		}

		private string FixPath(string path, string dir, string dirPath)
		{
			// Strips the physical prefix and its separator, then joins the remainder to the
			// virtual path: dir "/js", dirPath "C:\site\js", path "C:\site\js\a.js" gives
			// "/js/a.js".
			return dir + "/" + path.Substring(dirPath.Length + 1);
		}

		private string CreateIncludeScript(string fileName)
		{
			// The file name is inserted into the src attribute as it is, without HTML encoding.
			return String.Format("<script type=\"text/javascript\" src=\"{0}\"></script>", fileName);
		}
		#endregion
	}
}
