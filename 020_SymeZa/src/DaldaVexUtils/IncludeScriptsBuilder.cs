/*
 * Turns a virtual script folder into HTML script tags, one per .js file. It maps the folder to
 * disk, lists its files and, unless recursion is off, walks its subfolders the same way. Nothing
 * is built until ToString is called, so each call rescans the disk.
 */
using System;
using System.ComponentModel.Design;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Drawing.Design;

using System.IO;
namespace SymeZa.DaldaVexUtils {
  public class IncludeScriptsBuilder {

    public IncludeScriptsBuilder(HttpServerUtility server, string dir) {
      this._dir = dir;
      this._server = server;
    }

    public IncludeScriptsBuilder(HttpServerUtility server, string dir, string[] excludePaths) {
      this._dir = dir;
      this._server = server;
      this._excludePaths = excludePaths;
    }

    public IncludeScriptsBuilder(HttpServerUtility server, string dir, string[] excludePaths, bool recursive) {
      this._dir = dir;
      this._server = server;
      this._excludePaths = excludePaths;
      this._recursive = recursive;
    }

    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();

      this.IncludeJSFiles(this._dir, sb);

      return sb.ToString();
    }

    #region Private members

		private string _dir;
		private HttpServerUtility _server;
		private string[] _excludePaths = new string[0];
    private bool _recursive = true;

		/// <summary>
		/// One trailing slash or backslash is cut first, so exclusion checks and child paths use
		/// the same form. An exclude entry must equal the trimmed virtual path exactly and
		/// case-sensitively, and a match skips that folder along with all its subfolders.
		/// </summary>
		private void IncludeJSFiles(string dir, System.Text.StringBuilder sbScript) {
		  if (dir.EndsWith("/") || dir.EndsWith(@"\")) {
				dir = dir.Substring(0, dir.Length - 1);
			}

			if ((this._excludePaths != null) && (this._excludePaths.Length > 0)) {
				foreach (string excludePath in this._excludePaths) {
				  if (dir.Equals(excludePath)) {
				    return;
				  }
				}
			}

			string path = this._server.MapPath(dir);

			// A folder missing on disk adds nothing rather than failing.
			if (Directory.Exists(path)) {
				string[] fileEntries = Directory.GetFiles(path, "*.js");

				for (int i = 0; i < fileEntries.Length; i++) {
          sbScript.Append(this.CreateIncludeScript(FixPath(fileEntries[i], dir, path)) + "\n");
				}

				string[] dirEntries = Directory.GetDirectories(path);

				for (int j = 0; j < dirEntries.Length && this._recursive; j++) {
					this.IncludeJSFiles(FixPath(dirEntries[j], dir, path), sbScript);
				}
			}
		}

		/// <summary>
		/// Swaps the physical prefix for the virtual one: dir "/app/js", dirPath "C:\site\js" and
		/// path "C:\site\js\a.js" give "/app/js/a.js".
		/// </summary>
		private string FixPath(string path, string dir, string dirPath) {
		  return dir + "/" + path.Substring(dirPath.Length + 1);
		}

		private string CreateIncludeScript(string fileName) {
		  return String.Format("<script type=\"text/javascript\" src=\"{0}\"></script>", fileName);
		}

		#endregion
  }
}
