using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using System.Web.SessionState;

namespace SymeZa.TalnoLinUtils.Configuration
{
	/// <summary>
	/// The spell dialog's settings, as TalnoLin stored them for the dialog request: in the query
	/// string (sessionData, made by SerializeTable), in Session["TalnoLin:pageID:spellID"]
	/// (useSession=true), or in Cache["TalnoLin" + value of the cookie of that name]. A table that
	/// cannot be found means no permission, and every key then reads null.
	/// </summary>
	internal class HttpRadSessionState : IRadSession
	{
		private Hashtable hashtable;

		public HttpRadSessionState()
		{
			HttpContext context = HttpContext.Current;
			HttpRequest request = context.Request;
			string key = "TalnoLin:" + request.QueryString.Get("pageID") + ":" + request.QueryString.Get("spellID");
			if (request.QueryString.Get("sessionData") != null)
			{
				hashtable = DeserializeTable(request.QueryString.Get("sessionData"));
			}
			else if (request.QueryString.Get("useSession") == "true")
			{
				HttpSessionState session = context.Session;
				if (session != null && session.Mode != SessionStateMode.Off)
					hashtable = (Hashtable)session[key];
			}
			else
			{
				HttpCookie cookie = request.Cookies[key];
				if (cookie != null)
					hashtable = (Hashtable)context.Cache["TalnoLin" + cookie.Value];
			}
		}

		public bool HasPermission
		{
			get { return hashtable != null; }
		}

		public object this[string key]
		{
			get { return hashtable == null ? null : hashtable[key]; }
		}

		public FragmentIgnoreSettings IgnoreFragments
		{
			get
			{
				FragmentIgnoreSettings settings = new FragmentIgnoreSettings();
				settings.LoadFromDictionary(hashtable);
				return settings;
			}
		}

		/// <summary>
		/// "key=value&amp;..." with each value marked by its type, so that DeserializeTable gives
		/// back bools and ints as such: "b:true", "i:1"; anything else is its text ("s:" and, for an
		/// enum, its name).
		/// </summary>
		public static string SerializeTable(Hashtable table)
		{
			StringBuilder result = new StringBuilder();
			foreach (DictionaryEntry entry in table)
			{
				if (entry.Value == null)
					continue;
				string type = entry.Value is bool ? "b:" : entry.Value is int ? "i:" : "s:";
				if (result.Length > 0)
					result.Append('&');
				result.Append(HttpUtility.UrlEncode((string)entry.Key)).Append('=');
				result.Append(HttpUtility.UrlEncode(type + entry.Value.ToString()));
			}
			return result.ToString();
		}

		public static Hashtable DeserializeTable(string serialized)
		{
			Hashtable table = new Hashtable();
			NameValueCollection values = HttpUtility.ParseQueryString(serialized);
			foreach (string key in values.AllKeys)
			{
				string value = values[key];
				if (value.StartsWith("b:"))
					table[key] = bool.Parse(value.Substring(2));
				else if (value.StartsWith("i:"))
					table[key] = int.Parse(value.Substring(2));
				else
					table[key] = value.Substring(2);
			}
			return table;
		}
	}
}
