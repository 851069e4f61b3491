/*
 * Document-browser control that on load takes view, upload and delete paths plus the size limit
 * from the editor session and configures the uploader. When the session is missing, lacks
 * permission or has no MaxDocumentSize, it instead clears its controls and flags the
 * expired-session message. Allowed extensions come from the DocumentFilters query value and are
 * also sent to the client as a JavaScript array.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace SymeZa.WebControls.EditorDialogControls
{
	/// <summary>
	///		Summary description for DocumentManager.
	/// </summary>
	public class DocumentManager : BaseBrowserControl
	{
		#region Properties

		private string FileExtensionsRaw
		{
			get
			{
				// DocumentFilters must be present: when absent, Get returns null and ToLower
				// throws. The value is lowercased before it is URL-decoded.
				return Server.UrlDecode( Request.QueryString.Get( "DocumentFilters" ).ToLower() );
			}
		}

		public override string[] FileExtensions
		{
			get
			{
				return GetFileExtensions();
			}
		}

		#endregion

		#region Event Handlers

		protected override String GetAdditionalJavaScript()
		{
			StringBuilder additionalScript = new StringBuilder();

			// Example: extensions doc and pdf produce var documentFilters = 'doc,pdf'.split(',');
			// the encoding keeps a quote in the filter text from ending the literal.
			additionalScript.AppendFormat("var documentFilters = '{0}'.split(',');",
				HttpUtility.JavaScriptStringEncode(string.Join(",", FileExtensions)));

			return additionalScript.ToString();
		}

		#endregion

		#region Methods

		private string[] GetContentTypes()
		{
			return new string[] {};
		}

		private string[] GetFileExtensions()
		{
			// Example: "DOC, pdf" becomes "doc, pdf", splits to "doc" and " pdf", and trims to
			// "doc" and "pdf"; an empty value yields one empty entry.
			string[] fileExtensions = FileExtensionsRaw.Split(',');

			for (int i = 0; i < fileExtensions.Length; i++)
			{
				fileExtensions[i] = fileExtensions[i].Trim();
			}

			return fileExtensions;
		}

		#endregion

		override protected void OnInit( EventArgs e )
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit( e );
		}

		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void
			InitializeComponent()
		{
			this.Load += new System.EventHandler( this.Page_Load );
		}

		private void Page_Load(object sender, System.EventArgs e)
		{		
			// check if session expired
			if (RadSession == null || !RadSession.HasPermission
				|| RadSession[ "MaxDocumentSize" ] == null)
			{
				this.Controls.Clear();
				showExpireMessage = true;
				return;
			}

			ViewPaths = ( string[] ) RadSession[ "DocumentsPaths" ];
			UploadPaths = ( string[] ) RadSession[ "UploadDocumentsPaths" ];
			DeletePaths = ( string[] ) RadSession[ "DeleteDocumentsPaths" ];
			ManagedFileType = EditorFileTypes.Documents;
			fileUploader.MaxAllowedSize = ( int ) RadSession[ "MaxDocumentSize" ];
			fileUploader.ContentTypes = GetContentTypes();
			fileUploader.AllowedExtensions = GetFileExtensions();
		}
	}
}
