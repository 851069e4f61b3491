namespace SymeZa.TalnoLinUtils
{
	/// <summary>
	/// The spell control's URLs: its SymeZaControls folder, the dialogs scheme folder and the
	/// dictionary folder, under the application path and the cookieless session segment "(id)/".
	/// </summary>
	internal class PathLocator
	{
		private string applicationPath;
		private string sessionID;
		private string symeZaControlsDir = "~/SymeZaControls/";
		private string scheme = "Default";
		private string dictionaryDir = "Spell/TDF/";

		public PathLocator(string applicationPath, string sessionID)
		{
			ApplicationPath = applicationPath;
			SessionID = sessionID;
		}

		/// <summary>
		/// "/app" (as the request gives it) and "/app/" are both kept as "/app/".
		/// </summary>
		public string ApplicationPath
		{
			get { return applicationPath; }
			set { applicationPath = (value == string.Empty || value.EndsWith("/")) ? value : value + "/"; }
		}

		public string SessionID
		{
			get { return sessionID; }
			set { sessionID = value; }
		}

		public string SymeZaControlsDir
		{
			get { return symeZaControlsDir; }
			set { symeZaControlsDir = value; }
		}

		public string Scheme
		{
			get { return scheme; }
			set { scheme = value; }
		}

		public string DictionaryDir
		{
			get { return dictionaryDir; }
			set { dictionaryDir = value; }
		}

		/// <summary>
		/// "~/SymeZaControls/" under "/app/" with the session "(id)/" gives "/app/(id)/SymeZaControls/";
		/// a folder given from the root stays as it is.
		/// </summary>
		public string AbsoluteSymeZaControlsDir()
		{
			string dir = symeZaControlsDir.EndsWith("/") ? symeZaControlsDir : symeZaControlsDir + "/";
			if (dir.StartsWith("~/"))
				return applicationPath + sessionID + dir.Substring(2);
			return dir;
		}

		public string AbsoluteSchemeDir()
		{
			return AbsoluteSymeZaControlsDir() + "Spell/Schemes/" + scheme + "/";
		}

		/// <summary>
		/// The default "Spell/TDF/" lies in the SymeZaControls folder; "~/Dict/" lies under the
		/// application, and a folder from the root ("/app/Dict/", as TalnoLin hands it on) stays.
		/// </summary>
		public string AbsoluteDictionaryDir()
		{
			if (dictionaryDir.StartsWith("/"))
				return dictionaryDir;
			if (dictionaryDir.StartsWith("~/"))
				return applicationPath + dictionaryDir.Substring(2);
			return AbsoluteSymeZaControlsDir() + dictionaryDir;
		}

		/// <summary>
		/// Takes the session segment out of a URL, so that it can be mapped to a folder.
		/// </summary>
		public string StripSession(string path)
		{
			return sessionID == string.Empty ? path : path.Replace(sessionID, string.Empty);
		}
	}
}
