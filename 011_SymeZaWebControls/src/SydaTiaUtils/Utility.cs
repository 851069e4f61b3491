/*
 * Provides static helpers that build resource names, normalize URL paths and read query-string
 * values.
 */
using System;
using System.IO;
using System.Web;
using System.Security.Cryptography;

using SymeZa.WebControls.SydaTiaUtils;
using SymeZa.WebControls.SydaTiaConfigUtils;


namespace SymeZa.WebControls.SydaTiaUtils
{
	internal class Utility
	{
		#region constants
		
		const string BASE_RESOURCES_PATH = "SymeZa.WebControls.EditorResources.";
		#endregion

        #region main public methods		

		/// <summary>
		/// converts the Resource to its fully qualified name by prefixing it
		/// with base resources path -> BASE_RESOURCES_PATH
		/// </summary>
		public static string GetResourcePath(string ResourceName)
		{
			// Example: "Icons.png" becomes "SymeZa.WebControls.EditorResources.Icons.png".
			return BASE_RESOURCES_PATH + ResourceName;
		}

		public static string VerifyTrailingSlash(string Path)
		{
			// Only "/" is checked, so a path ending in a backslash still gets "/" appended; a null
			// path throws.
			if (!Path.EndsWith("/"))
			{
				Path += "/";
			}
			return Path;
		}

        public static string GetObjectFromQueryString(HttpRequest Request, string objectName)
		{
            return GetObjectFromQueryString(Request, objectName, null);
        }        
		public static string GetObjectFromQueryString(HttpRequest Request, string objectName, string DefaultValue)
		{
			// A missing value and an empty value both yield the default, which is null in the
			// two-argument overload.
			if (Request.QueryString[objectName] == null || Request.QueryString[objectName] == string.Empty)
			{
				return DefaultValue;
			}

			return Request.QueryString[objectName];
		}

        internal static string FixPath(string path)
        {
            if ((HttpContext.Current != null) && (HttpContext.Current.Request != null))
            {
                if (path.StartsWith("~/"))
                {
                    // Example: ApplicationPath "/app" and "~/js/x.js" give "/app/js/x.js"; at the
                    // root, "/" gives "/js/x.js". Outside a request the path is returned
                    // unchanged.
                    path = Utility.VerifyTrailingSlash(HttpContext.Current.Request.ApplicationPath) + path.Substring(2);
                }
            }

            return path;
        }
        #endregion
    }
}
