using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using SymeZa.WebControls.EditorDialogControls;

namespace SymeZa.WebControls.EditorControls
{
	/// <summary>
	/// The upload form of a browser dialog. A posted file is saved into the folder of fileDir
	/// (else the browser's current folder) when that folder of the dialog's tree allows uploads and
	/// the file's extension, content type and size are allowed; else the message row tells why.
	/// </summary>
	public class FileUploader : Control, INamingContainer
	{
		public HtmlInputFile FileUpload = new HtmlInputFile();
		public HtmlInputHidden fileDir = new HtmlInputHidden();
		public HtmlTableRow messageHolderRow = new HtmlTableRow();
		public HtmlGenericControl message = new HtmlGenericControl("span");
		public BaseBrowserControl ContainerDialog;
		public int MaxAllowedSize;
		public string[] ContentTypes = new string[] {};
		public string[] AllowedExtensions = new string[] {};

		public FileUploader()
		{
			FileUpload.ID = "FileUpload";
			fileDir.ID = "fileDir";
			messageHolderRow.ID = "messageHolderRow";
			message.ID = "message";
			HtmlTable table = new HtmlTable();
			HtmlTableCell messageCell = new HtmlTableCell();
			messageCell.Controls.Add(message);
			messageHolderRow.Cells.Add(messageCell);
			messageHolderRow.Visible = false;
			table.Rows.Add(messageHolderRow);
			HtmlTableRow uploadRow = new HtmlTableRow();
			HtmlTableCell uploadCell = new HtmlTableCell();
			uploadCell.Controls.Add(FileUpload);
			uploadCell.Controls.Add(fileDir);
			uploadCell.Controls.Add(new LiteralControl("<button type=\"submit\"><script type=\"text/javascript\">localization.showText('Upload')</script></button>"));
			uploadRow.Cells.Add(uploadCell);
			table.Rows.Add(uploadRow);
			Controls.Add(table);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Read from the request: Mono's HtmlInputFile.PostedFile is still null at Load.
			HttpPostedFile file = Context.Request.Files[FileUpload.UniqueID];
			if (file == null || file.FileName == string.Empty || ContainerDialog == null)
			{
				return;
			}
			// Browsers of old send the client's full path.
			string name = file.FileName.Substring(file.FileName.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
			string extension = name.LastIndexOf('.') >= 0 ? name.Substring(name.LastIndexOf('.')).ToLower() : string.Empty;
			FileDescriptor folder = fileDir.Value != string.Empty ? ContainerDialog.fileBrowser.Root.Find(fileDir.Value) : ContainerDialog.fileBrowser.CurrentFolder;
			string error = null;
			if (folder == null || folder.Type != "Folder" || !folder.CanUpload)
				error = "NoPermissionsToUpload";
			else if (Array.IndexOf(AllowedExtensions, "*" + extension) < 0 && Array.IndexOf(AllowedExtensions, "*.*") < 0)
				error = "InvalidFileExtension";
			else if (ContentTypes.Length > 0 && Array.IndexOf(ContentTypes, file.ContentType) < 0)
				error = "InvalidContentType";
			else if (file.ContentLength > MaxAllowedSize)
				error = "FileSizeExceeded";
			if (error != null)
			{
				messageHolderRow.Visible = true;
				message.InnerHtml = string.Format("<script type=\"text/javascript\">var isErrorVisible=true; localization.showText('{0}');</script>", error);
				return;
			}
			file.SaveAs(Context.Server.MapPath(folder.Path + name));
			ContainerDialog.InvokeMethod("Upload", ContainerDialog.ManagedFileType, folder.Path + name);
			ContainerDialog.LoadFiles();
		}
	}
}
