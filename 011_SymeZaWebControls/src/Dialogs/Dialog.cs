/*
 * Hosts an editor dialog page: on load it reads language, scheme path and dialog name from the
 * query string, fills a literal with localization script followed by editor include scripts,
 * writes a stylesheet link and base target into the head, then loads the named user control from
 * ./Dialogs into the placeholder. OnInit wires Page_Load to the Load event before calling the
 * base, so all of this runs in the normal page lifecycle.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using SymeZa.SydaTiaUtils;
using SymeZa.WebControls.SydaTiaUtils;

namespace SymeZa.WebControls.Dialogs
{
	/// <summary>
	/// Summary description for Dialog.
	/// </summary>
	public class Dialog : Page
	{
		private const string RELATIVE_EDITOR_SCRIPTS_PATH = "./Scripts/5_6_2/";

		protected System.Web.UI.WebControls.Literal ltScriptsHolder;
		protected System.Web.UI.WebControls.PlaceHolder plchControl;
		protected System.Web.UI.HtmlControls.HtmlForm mainForm;
		protected System.Web.UI.HtmlControls.HtmlContainerControl head;

		#region Event Handlers

		private void Page_Load(object sender, System.EventArgs e)
		{
            SymeZaControl.GetPostBackEventReference(this, this, string.Empty);

			string language = Request.QueryString["language"];
			string schemePath = Request.QueryString[ "schemePath" ];
			string dialogName = Request.QueryString[ "dialog" ];

			bool externalScript = false;

			if( externalScript )
			{
				ltScriptsHolder.Text = string.Format( "<script language=\"javascript\" src=\"./Localization.aspx?type={0}&amp;language={1}&amp;dialogName={2}\"></script>\n",
					"dialog", HttpUtility.HtmlAttributeEncode( HttpUtility.UrlEncode( language ) ),
					HttpUtility.HtmlAttributeEncode( HttpUtility.UrlEncode( dialogName ) ) );
			}
			else
			{
				LocalizationBuilder localtizationBuilder =
					new LocalizationBuilder( language, LocalizationType.Dialog, dialogName );
				ltScriptsHolder.Text = localtizationBuilder.ToScriptString();
			}
			// The include scripts are appended, so the localization script always comes before
			// them in the output.
			ltScriptsHolder.Text += new IncludeScriptsBuilder( Server, RELATIVE_EDITOR_SCRIPTS_PATH, 
				new string[] {}, false ).ToString();

			// Example: schemePath "skins/blue/" gives href "skins/blue/Dialogs.css"; the base tag
			// makes links and forms in the dialog open in the same window.
			head.InnerHtml = string.Format( @"
<link rel='stylesheet' type='text/css' href='{0}Dialogs.css'>
<base target='_self'>", HttpUtility.HtmlAttributeEncode( schemePath ) );

			// Names holding a slash, backslash, colon or ".." are rejected with a 404 before the
			// control path is built; a null name skips this check and formats to
			// "./Dialogs/.ascx".
			if( dialogName != null && ( dialogName.IndexOfAny( new char[] { '/', '\\', ':' } ) >= 0 || dialogName.IndexOf( ".." ) >= 0 ) )
			{
				throw new HttpException( 404, "Dialog not found." );
			}

			plchControl.Controls.Add( LoadControl( string.Format(
				"./Dialogs/{0}.ascx", dialogName ) ) );
		}

		#endregion

		protected string EditorID
		{
			get
			{
				return Utility.GetObjectFromQueryString( Request, "editorID" );
			}
		}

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

	}

}
