using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SymeZa.WebControls.SydaTiaUtils;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>
	/// The file tree of a browser dialog. A click on an item puts its path in the posted "selected"
	/// field (a folder also in "folder" and in the uploader's fileDir field); its buttons post back
	/// "Delete" (FileDelete) and "NewFolder:&lt;name&gt;" (FolderCreate with FileArgs). The posted paths
	/// count only as the tree's own items.
	/// </summary>
	public class FileBrowser : WebControl, IPostBackEventHandler
	{
		private FileDescriptor _root = new FileDescriptor("/", "/", "Folder", true, false, false);
		private bool _reset;

		public event EventHandler FolderCreate;
		public event EventHandler FileDelete;

		public FileDescriptor Root
		{
			get { return _root; }
			set { _root = value; }
		}

		private string Posted(string field)
		{
			return Context.Request.Form[UniqueID + "$" + field];
		}

		/// <summary>The item the user clicked last, until Reset.</summary>
		public FileDescriptor SelectedFile
		{
			get { return _reset ? null : Root.Find(Posted("selected")); }
		}

		/// <summary>The folder the user clicked last, else the first folder of the tree.</summary>
		public FileDescriptor CurrentFolder
		{
			get
			{
				FileDescriptor folder = Root.Find(Posted("folder"));
				if (folder != null && folder.Type == "Folder")
					return folder;
				return Root.Children.Count > 0 ? Root.Children[0] : Root;
			}
		}

		/// <summary>Forgets the selection, after the tree has changed.</summary>
		public void Reset()
		{
			_reset = true;
		}

		public void RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == "Delete" && FileDelete != null)
			{
				FileDelete(this, EventArgs.Empty);
			}
			else if (eventArgument.StartsWith("NewFolder:") && FolderCreate != null)
			{
				// A folder is made only where the user may upload, and only one level down.
				string name = eventArgument.Substring(10).Trim();
				if (CurrentFolder.CanUpload && name != string.Empty && name.IndexOfAny(new char[] { '/', '\\', ':' }) < 0 && name.IndexOf("..") < 0)
				{
					FolderCreate(this, new FileArgs(name));
				}
			}
		}

		protected override void Render(HtmlTextWriter writer)
		{
			FileDescriptor selected = SelectedFile;
			writer.Write("<div id=\"{0}\"><script type=\"text/javascript\">var fileBrowserID = '{0}';</script>", ClientID);
			writer.Write("<input type=\"text\" readonly=\"readonly\" id=\"{0}_selected\" name=\"{1}$selected\" value=\"{2}\" />", ClientID, UniqueID,
				HttpUtility.HtmlAttributeEncode(selected != null ? selected.Path : string.Empty));
			writer.Write("<input type=\"text\" readonly=\"readonly\" id=\"{0}_folder\" name=\"{1}$folder\" value=\"{2}\" />", ClientID, UniqueID,
				HttpUtility.HtmlAttributeEncode(CurrentFolder.Path));
			writer.Write("<button type=\"button\" onclick=\"{0}\"><script type=\"text/javascript\">localization.showText('Delete')</script></button>",
				HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "Delete")));
			writer.Write("<button type=\"button\" onclick=\"var n = prompt(localization['NewFolderName'] || '', ''); if (n) __doPostBack('{0}', 'NewFolder:' + n);\"><script type=\"text/javascript\">localization.showText('NewFolder')</script></button>",
				UniqueID);
			RenderItems(writer, Root);
			writer.Write("</div>");
		}

		private void RenderItems(HtmlTextWriter writer, FileDescriptor folder)
		{
			writer.Write("<ul>");
			foreach (FileDescriptor item in folder.Children)
			{
				string path = JavaScriptWriter.Escape(item.Path);
				string onclick = string.Format("document.getElementById('{0}_selected').value = '{1}';", ClientID, path);
				if (item.Type == "Folder")
				{
					onclick += string.Format(" document.getElementById('{0}_folder').value = '{1}'; if (window.fileDirID) document.getElementById(fileDirID).value = '{1}';", ClientID, path);
				}
				writer.Write("<li><a href=\"#\" onclick=\"{0} return false;\">{1}</a>", HttpUtility.HtmlAttributeEncode(onclick), HttpUtility.HtmlEncode(item.Name));
				if (item.Type == "Folder")
				{
					RenderItems(writer, item);
				}
				else
				{
					writer.Write(" ({0} KB)", (item.Size + 1023) / 1024);
				}
				writer.Write("</li>");
			}
			writer.Write("</ul>");
		}
	}
}
