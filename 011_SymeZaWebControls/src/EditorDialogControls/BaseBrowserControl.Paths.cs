using System.IO;
using System.Web.UI;

namespace SymeZa.WebControls.EditorDialogControls
{
	public partial class BaseBrowserControl
	{
		/// <summary>
		/// Maps each path of a right (upload, delete) to its folder on disk, ending with the
		/// separator, so that a right on ".../Link" does not cover a sibling ".../Link2".
		/// </summary>
		private void InitFullPaths(string[] paths, string[] fullPaths)
		{
			for (int i = 0; i < paths.Length; i++)
			{
				string fullPath = Server.MapPath(paths[i].Trim().Replace("~/", ApplicationPath));
				fullPaths[i] = fullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? fullPath : fullPath + Path.DirectorySeparatorChar;
			}
		}

		/// <summary>A dialog whose editor data is gone shows only its expire message.</summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if (showExpireMessage && expireMessage != null)
			{
				expireMessage.Visible = true;
				expireMessage.RenderControl(writer);
				return;
			}
			base.Render(writer);
		}
	}
}
