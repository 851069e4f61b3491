/*
 * Builds this page's application title by filling a stored format string with the application's
 * year and version.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public partial class SymeZaControls_Program_Dialogs_CSSMenu
: System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    public string GetApplicationTitle
    {
        // Placeholder {0} becomes empty and {1} and {2} take the year and version; a placeholder
        // beyond {2} throws a FormatException.
        get { return String.Format(this.strApplicationTitle, string.Empty, this.objApplication.ApplicationYear, this.objApplication.ApplicationVersion); }
    }
}
