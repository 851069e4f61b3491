/*
 * Link-browser control that sets document view, upload and delete paths and the upload limit from
 * the editor session, or, when the session is not usable, from a '§'-separated key and value file
 * in the application root. It then queries an OLE DB database for the pages of one site and binds
 * their titles and ids to siteList. The site code is finally written into a startup script as
 * idsito.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace SymeZa.WebControls.EditorDialogControls
{
	/// <summary>
	/// Summary description for LinkManager.
	/// </summary>
	public class LinkManager : BaseBrowserControl
	{
		/// <summary>
		/// Shows page titles and posts the matching page ids.
		/// </summary>
		public System.Web.UI.WebControls.DropDownList siteList;

		#region Properties

		public override string[] FileExtensions
		{
			get
			{
				return GetFileExtensions();
			}
		}

		#endregion

		#region Event Handlers

		protected override string GetAdditionalJavaScript()
		{
			StringBuilder additionalScript = new StringBuilder();

			additionalScript.AppendFormat("var documentFilters = '{0}'.split(',');",
				string.Join(",", FileExtensions));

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
            string[] fileExtensions = new string[1];
            fileExtensions[0] = "*.*";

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
            // Both stay empty strings when the fallback file lacks these keys.
            string connectionString = "";
            string codiceSito = "";
			
			// check if session expired
            if (RadSession == null || !RadSession.HasPermission || RadSession["MaxDocumentSize"] == null)
            {
                string appDir = Server.MapPath("~");

                // Settings are read from table.hsh in the application root, one key and value per
                // line; without that file the expired-session message is shown.
                if (File.Exists(appDir + "\\table.hsh"))
                {
                    FileStream fLic = new FileStream(appDir + "\\table.hsh", FileMode.Open, FileAccess.Read);
                    StreamReader sr = new StreamReader(fLic);
                    while (!sr.EndOfStream)
                    {
                        string val = sr.ReadLine();
                        // Unknown keys are ignored, a later line with the same key overwrites an
                        // earlier one, and a known key without '§' has no record[1], so reading it
                        // throws. Example: "MaxDocumentSize§204800" sets the upload limit to
                        // 204800.
                        string[] record = val.Split("§".ToCharArray());

                        // A new one-element array per line, so each path property gets its own
                        // array holding that one path.
                        string[] sval = { "0" };
                        switch (record[0])
                        {
                            case "DocumentsPaths":
                                sval[0] = record[1];
                                ViewPaths = sval;
                                break;
                            case "UploadDocumentsPaths":
                                sval[0] = record[1];
                                UploadPaths = sval;
                                break;
                            case "DeleteDocumentsPaths":
                                sval[0] = record[1];
                                DeletePaths = sval;
                                break;
                            case "MaxDocumentSize":
                                fileUploader.MaxAllowedSize = Convert.ToInt32(record[1]);
                                break;
                            case "DatabaseConnectionString":
                                // The stored value is extended with a string from the assembly
                                // resources and a closing semicolon.
                                connectionString = record[1] + SymeZa.WebControls.Properties.Resources.dbstringP+";";
                                break;
                            case "CodiceSito":
                                codiceSito = record[1];
                                break;
                        }
                    }
                    // These run after the loop whether or not the file set any of the keys.
                    ManagedFileType = EditorFileTypes.Documents;
                    fileUploader.ContentTypes = GetContentTypes();
                    fileUploader.AllowedExtensions = GetFileExtensions();

                    sr.Close();
                    sr.Dispose();
                    fLic.Close();
                    fLic.Dispose();
                }
                else
                {
                    this.Controls.Clear();
                    showExpireMessage = true;
                    return;
                }
			}
            else
            {
                ViewPaths = (string[])RadSession["DocumentsPaths"];
                UploadPaths = (string[])RadSession["UploadDocumentsPaths"];
                DeletePaths = (string[])RadSession["DeleteDocumentsPaths"];
                ManagedFileType = EditorFileTypes.Documents;
                fileUploader.MaxAllowedSize = (int)RadSession["MaxDocumentSize"];
                fileUploader.ContentTypes = GetContentTypes();
                fileUploader.AllowedExtensions = GetFileExtensions();
				
				connectionString = (string) RadSession["DatabaseConnectionString"];
				codiceSito = (string) RadSession["CodiceSito"];
			}

			OleDbConnection con = new OleDbConnection(connectionString);
			con.Open();
			StringBuilder queryString = new StringBuilder();
			// OLE DB placeholders are positional, so the single ? takes the one parameter added
			// below; pages with FlagModifica -1 are left out.
			queryString.Append("SELECT IdPagina, TitoloPagina FROM tabWRK_Pagina WHERE FlagModifica<>-1 and IDSito= ? order by TitoloPagina");
			OleDbCommand cmd = new OleDbCommand(queryString.ToString());
			cmd.Connection = con;
			long idSito;
			// Example: "12" binds as the long 12; a non-numeric code binds as text and a null one
			// as DBNull.
			if (long.TryParse(codiceSito, out idSito))
				cmd.Parameters.AddWithValue("?", idSito);
			else
				cmd.Parameters.AddWithValue("?", codiceSito == null ? (object)DBNull.Value : codiceSito);
			// DataBind reads this reader, so the connection has to stay open until after DataBind.
			siteList.DataSource = cmd.ExecuteReader();

			siteList.DataTextField = "TitoloPagina";
			siteList.DataValueField = "IdPagina";
			siteList.DataBind();

			con.Close();

			// The site code is inserted as it is, under script key "a"; "12" gives var idsito =
			// 12.
			this.Page.RegisterStartupScript("a", "<script>var idsito = "+codiceSito+" </script>");


		}
	}
}
