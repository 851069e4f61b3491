  /*
   * Answers client script callbacks with an HTML fragment built from two log files in the site's
   * Public\File\Temp folder. RaiseCallbackEvent stores the client's argument in varIn, and
   * GetCallbackResult reads it afterwards, so it relies on the framework calling them in that
   * order. The result is the start/stop log text, or "_" when that is empty, followed by an
   * encoded header and the request log with its newest lines first.
   */
  #pragma warning disable 1591

namespace ASP {
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Compilation;
    using System.Web.DynamicData;
    using System.Web.Configuration;
    using System.Web.Hosting;
    using System.Web.Handlers;
    using System.Web.Profile;
    using System.Web.Services;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.MobileControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    
    public class SymeZaControls_Program_Dialogs_Publication2 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState, System.Web.UI.ICallbackEventHandler {
        protected System.Web.UI.HtmlControls.HtmlInputHidden hdnStartStop;
        protected System.Web.UI.HtmlControls.HtmlGenericControl txtlog;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return ((global::System.Web.HttpApplication)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Carries the callback argument from RaiseCallbackEvent to GetCallbackResult within one
    /// request.
    /// </summary>
    private string varIn;


    void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(string stringaEvento){
        varIn=stringaEvento;
    }

    string System.Web.UI.ICallbackEventHandler.GetCallbackResult(){
        string txt="";
        string file="";
        // Drops one trailing separator from the mapped root so the appended path has no doubled
        // separator, e.g. "C:\site\" becomes "C:\site".
        if ( this.Page.Server.MapPath("~").EndsWith("\\") || this.Page.Server.MapPath("~").EndsWith("/")){
            file=this.Page.Server.MapPath("~").Substring(0,this.Page.Server.MapPath("~").Length-1);
        }else{
            file=this.Page.Server.MapPath("~");
        }

        string fileStartStop="";
        string str=System.IO.File.ReadAllText(file + @"\Public\File\Temp\httpLogStartStop.log");

        fileStartStop=str;

        string ksite=Request.QueryString["IDSite"];

        // With onload=1 the log is not read and txt stays empty, so the result is only the
        // start/stop text or "_".
        if ((Request.QueryString["onload"] == "1"))
        {
            txtlog.InnerText="";
        }else {
            txt="";
            if (varIn != ""){
                txt="<b>" + HttpUtility.HtmlEncode(varIn) + " - " + System.DateTime.Now.ToString("dd/MM/yyyy") + "</b><br><br>";
            }

            System.IO.FileInfo fi=new System.IO.FileInfo(Server.MapPath("~") + "\\Public\\File\\Temp\\httpLOG.log");
            if (fi.Exists) {

                try
                {
                    string[] lines = System.IO.File.ReadAllLines((Server.MapPath("~") + "\\Public\\File\\Temp\\httpLOG.log"));
                    // Walks from the last line to the first, so lines "a","b" give "b<br>a<br>";
                    // literal backslash-n pairs are removed before encoding, and any read error
                    // leaves only the header.
                    for (int i = (lines.Length - 1); (i > -1); i = (i - 1)){
                        txt=(txt + (HttpUtility.HtmlEncode(lines[i].Replace("\\n","")) + "<br>"));
                    }
                }
                catch
                {
                }
            }else{
                txt="";
            }
        }

        // The start/stop text is prepended without encoding; an empty one is replaced by "_", so
        // the result is never empty.
        if (fileStartStop !=null&&fileStartStop!=""&&fileStartStop!=string.Empty)
        {
            txt=fileStartStop + txt;
        }else{
            txt= "_" + txt;
        }



        return txt;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public SymeZaControls_Program_Dialogs_Publication2() {
    }
        
    }
}

#pragma warning restore 1591
