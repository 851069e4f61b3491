/*
 * Reads and writes per-editor values in one site-wide cookie, and loads a per-editor Hashtable
 * from either session state or the cache. The constructor chooses the source from query-string
 * values and stores the table. HasPermission reports whether a table was found, and the indexer
 * reads from it.
 */
using System.Collections;

using System.Web;
using System.Web.SessionState;
using System.Web.Caching;

namespace SymeZa.WebControls.SydaTiaUtils
{
	internal class HttpRadSessionState
	{
		public static string GLOBAL_COOKIE_ID = "SydaTiaGlobalCookie";

        public static string GetCookieValueByEditorId(string key)
        {
            // Returns null when the shared cookie is absent or does not hold the key.
            HttpCookie cookie = HttpContext.Current.Request.Cookies[GLOBAL_COOKIE_ID];

            // cookie exist
            string val = null;
            if (cookie != null)
            {
                val = cookie.Values[key];
            }

            return val;
        }

        public static void AddCookieValue(string key, string val)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies[GLOBAL_COOKIE_ID];

            // add cookie if it does not exist
            if (cookie == null)
            {
                // The Path "/" makes the browser send the cookie for the whole site; the value is
                // set after the cookie is attached because the response holds this same object.
                cookie = new HttpCookie(GLOBAL_COOKIE_ID);
                cookie.Path = "/";
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
            else
            {
                cookie.Path = "/";
                HttpContext.Current.Response.Cookies.Set(cookie);
            }

            cookie.Values[key] = val;
        }


		private Hashtable hashtable;

		/// <summary>
		/// With sid "abc" and eid "Ed1", the session key is "SydaTia:abc:Ed1"; otherwise a cookie
		/// with that name holds a token, and the table is read from the cache key "SydaTia" plus
		/// that token.
		/// </summary>
		public HttpRadSessionState(HttpRequest Request, HttpSessionState Session, System.Web.Caching.Cache Cache)
		{
			string eid = Request.QueryString.Get("editorID");
			string sid = Request.QueryString.Get("SessionID2");
			// Only the exact, case-sensitive string "true" selects session storage.
			if (Request.QueryString.Get("useSession") == "true")
			{
				if (Session != null && Session.Mode != System.Web.SessionState.SessionStateMode.Off)
				{
					hashtable = (Hashtable)Session["SydaTia:" + sid + ":" + eid];
				}
			}
			else
			{
				HttpCookie cookie = Request.Cookies["SydaTia:" + sid + ":" + eid];
				if (cookie != null)
				{
					object o = Cache["SydaTia" + cookie.Value];

					if (o != null)
						hashtable = (Hashtable)o;
				}
			}
		}

		public bool HasPermission
		{
			get
			{
				return hashtable != null;
			}
		}
		
		public object this[string key]
		{
			get
			{
				// Throws NullReferenceException when no table was loaded, so check HasPermission
				// first; a missing key returns null.
				return hashtable[key];
			}
		}
	}
}
