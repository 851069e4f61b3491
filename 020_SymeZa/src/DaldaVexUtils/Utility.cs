/*
 * Small static helpers for reading the query string and resolving application-relative paths.
 */
namespace SymeZa.DaldaVexUtils {
  using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;
using System.Drawing.Design;
using System.Web.Profile;

  internal class Utility {
    public static string GetObjectFromQueryString(HttpRequest Request, string objectName) {
      return GetObjectFromQueryString(Request, objectName, null);
    }

    /// <summary>
    /// A missing key and an empty value both yield DefaultValue, which is null through the
    /// two-argument overload.
    /// </summary>
    public static string GetObjectFromQueryString(HttpRequest Request, string objectName, string DefaultValue) {
      if ((Request.QueryString[objectName] == null) || (Request.QueryString[objectName] == String.Empty)) {
        return DefaultValue;
      } else {
        return Request.QueryString[objectName];
      }
    }
    /// <summary>
    /// Adds at most one slash: "/app" gives "/app/", and "/" stays "/".
    /// </summary>
    public static string VerifyTrailingSlash(string Path) {
      if (!Path.EndsWith("/"))
        Path += "/";
      return Path;
    }

    /// <summary>
    /// With a current request, "~/img/a.gif" under application path "/app" becomes
    /// "/app/img/a.gif". Without a request, or without the "~/" prefix, the path comes back
    /// unchanged.
    /// </summary>
    internal static string FixPath(string path) {
      if ((HttpContext.Current != null) && (HttpContext.Current.Request != null) && (path.StartsWith("~/")))
        path =  VerifyTrailingSlash(HttpContext.Current.Request.ApplicationPath) + path.Substring(2);
      return path;
    }
  }
}
