/*
 * Gives the editor's base class its path building and start-up checks. SymeZaControlsDir, kept in
 * ViewState, is joined with the application path and the control name to give ControlUrl. The
 * assembly version then extends that into ScriptsUrl. CheckWorkingConditions maps ScriptsUrl to
 * disk and returns a formatted HTML error when the folder is absent. A table in HttpContext.Items
 * records which script keys the request has registered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SymeZa.WebControls.Ide.IntelliSense.SydaTia;

namespace SymeZa.SydaTiaUtils
{
	/// <summary>
	/// Base of the editor: the SymeZaControls folder, the versioned scripts folder
	/// (Editor/Scripts/m_n_b/), the working-conditions check and the per-request script keys.
	/// </summary>
	[SymeZaControlAutoIntelliSense("http://schemas.vendor.example/Intellisense/SydaTia")]
	public abstract class SymeZaControl : WebControl
	{
		#region SymeZaControlsDir

		private const string DefaultSymeZaControlsDir = "~/SymeZaControls/";

		/// <summary>
		/// Relative path to SymeZaControls folder.
		/// </summary>
		[
		Category("Behavior"),
		Description("Relative path to SymeZaControls folder."),
		DefaultValue(DefaultSymeZaControlsDir),
		NotifyParentProperty(true)
		]
		public string SymeZaControlsDir
		{
			get
			{
				// ViewState holds null until the property is set, so an unset directory reads as
				// the default without storing it.
				string value = (string)ViewState["SymeZaControlsDir"];
				if (value == null) value = DefaultSymeZaControlsDir;

				return value;
			}
			set
			{
				// The slash is added on store, so "~/Dir" is kept as "~/Dir/". Subscribers are
				// notified only after the new value is in ViewState.
				ViewState["SymeZaControlsDir"] = EndWithSlash(value);

				if (SymeZaControlsDirChanged != null)
				{
					SymeZaControlsDirChanged(this);
				}
			}
		}

		public delegate void SymeZaControlsDirChangedHandler(SymeZaControl control);
		protected event SymeZaControlsDirChangedHandler SymeZaControlsDirChanged;

		#endregion

		private ControlVersion _version = new ControlVersion();
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden), 
		Browsable(true),
		Category("Misc"),
		Description("Gets component's current version"),
		]
		public ControlVersion Version
		{
			get { return _version; }
		}

		#region properties

		internal string ApplicationPath
		{
			get
			{
				// Cached per instance once a request exists. Outside a request it stays empty, and
				// the check repeats on each read.
				if (_applicationPath + "" == String.Empty)
				{
					if (HttpContext.Current != null)
					{
						_applicationPath = EndWithSlash(HttpContext.Current.Request.ApplicationPath);
					}
					else
					{
						_applicationPath = String.Empty;
					}
				}
				return _applicationPath;
			}
		}
		private string _applicationPath = String.Empty;

		internal string ControlUrl
		{
			get
			{
				// With application path "/app/", "~/SymeZaControls/" becomes "/app/SymeZaControls/Editor/".
				return EndWithSlash(SymeZaControlsDir.Replace("~/", ApplicationPath)) + EndWithSlash(ControlHelper.ControlTitle);
			}
		}

		internal virtual string ScriptsUrl
		{
			get
			{
				// "/SymeZaControls/Editor/Scripts/5_6_2/": each version loads its own files.
				return ControlUrl + EndWithSlash("Scripts") + EndWithSlash(Version.ToString("$m_$n_$b"));
			}
		}

		#endregion

		/// <summary>
		/// Appends '/' only when it is missing: "Scripts" becomes "Scripts/", and "Scripts/" is
		/// returned as is.
		/// </summary>
		protected string EndWithSlash(string path)
		{
			if (!path.EndsWith("/"))
			{
				path += "/";
			}
			return path;
		}

		#region formatting the error messages

		protected string FormatControlMessage(string message, string color, bool showVersion)
		{
			string errorHeader = String.Empty;
			if (showVersion)
			{
				// Version is IFormattable, so the format item {1:$m.$n.$b} makes String.Format
				// pass "$m.$n.$b" to its ToString.
				errorHeader = String.Format("r.a.d.<b>{0}</b> v{1:$m.$n.$b}: ", "editor", Version);
			}
			return String.Format("<span style=\"font:normal 8pt MS Sans Serif;background-color:white;color:{0}\">{1}{2}</span>",
				color, errorHeader, message);
		}

		#endregion

		protected bool CheckIfScriptsFolderExists()
		{
			// Maps the scripts URL through HttpContext.Current to a disk folder.
			return Directory.Exists(HttpContext.Current.Server.MapPath(ScriptsUrl));
		}

		#region work methods

		internal string GetPostBackEventReference(Control control, string argument)
		{
			return Page.ClientScript.GetPostBackEventReference(control, argument);
		}
		
		internal static string GetPostBackEventReference(Page page, Control control, string argument)
		{
			return page.ClientScript.GetPostBackEventReference(control, argument);
		}

		protected enum WorkingConditionFlags
		{
			None			= 0x0,
			ScriptsFolder	= 0x1,
			LicenseKey		= 0x2,
			All				= ScriptsFolder | LicenseKey
		}

		private const string MessageSymeZaControlsNotPresent =
			"You have not copied the SymeZaControls folder to the root folder of your web-application or you have applied an update incorrectly.";

		protected bool CheckWorkingConditions(WorkingConditionFlags workingConditionFlags, out string errorMessage)
		{
			errorMessage = String.Empty;
			// Design mode returns success before any check, so no server path is mapped at design
			// time.
			if (DesignMode)
			{
				return true;
			}
			
			// Only the ScriptsFolder bit leads to a check here. A missing folder yields the red
			// message with the version header.
			if ((workingConditionFlags & WorkingConditionFlags.ScriptsFolder) == WorkingConditionFlags.ScriptsFolder)
			{
				if (!CheckIfScriptsFolderExists())
				{
					errorMessage = FormatControlMessage(MessageSymeZaControlsNotPresent, "red", true);
					return false;
				}
			}

			return true;
		}

		protected bool CheckWorkingConditions(out string errorMessage)
		{
			return CheckWorkingConditions(WorkingConditionFlags.All, out errorMessage);
		}

		#endregion

		#region scripts registering

		private Hashtable GetRegisterHashtable()
		{
			// Stored in Context.Items, so the table lives for one request and is shared by every
			// control of that request under this key.
			Hashtable registerHashtable = (Hashtable)Context.Items["SymeZaControlsScripts"];
			if (registerHashtable == null)
			{
				registerHashtable = new Hashtable();
				Context.Items["SymeZaControlsScripts"] = registerHashtable;
			}
			return registerHashtable;
		}

		protected bool IsClientScriptBlockRegistered(string scriptKey)
		{
			return GetRegisterHashtable().Contains(scriptKey);
		}

		protected void RegisterClientScriptBlock(string scriptKey)
		{
			// Hashtable.Add throws ArgumentException for a key already present, so each key can be
			// registered once per request. IsClientScriptBlockRegistered tests for a key first.
			GetRegisterHashtable().Add(scriptKey, true);
		}

		#endregion
	}
}
