/*
 * Gives the tree its paths, its working checks and its script output. Paths are built in steps:
 * ApplicationPath comes from the request, SymeZaControlsDir is resolved against it, and the
 * control's folder and then the versioned scripts folder sit below that. CheckWorkingConditions
 * confirms that the scripts folder exists on disk and, when it does not, returns an HTML error
 * message. RenderScriptFile writes a script tag for a file in that folder only once per request,
 * using a table kept in the request's Items and shared by every control derived from this class.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SymeZa.WebControls.Ide.IntelliSense.JaltaTor;

namespace SymeZa.JaltaTorUtils
{
	/// <summary>
	/// The tree's copy of the products' base class (010's SymeZaControl, with the members JaltaTor
	/// uses). It derives from HierarchicalDataBoundControl, since the tree binds hierarchical
	/// sources (PerformDataBinding, GetData).
	/// </summary>
	[SymeZaControlAutoIntelliSense("http://schemas.vendor.example/Intellisense/JaltaTor")]
	public abstract class SymeZaControl : HierarchicalDataBoundControl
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
				// A value that was never set falls back to the default, which is not stored in
				// ViewState.
				string value = (string)ViewState["SymeZaControlsDir"];
				if (value == null) value = DefaultSymeZaControlsDir;

				return value;
			}
			set
			{
				// Stored with a trailing slash, so "~/Dir" is kept as "~/Dir/".
				ViewState["SymeZaControlsDir"] = EndWithSlash(value);
			}
		}

		#endregion

		/// <summary>
		/// Read from the executing assembly when the control is created.
		/// </summary>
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

		[Description("This property provides the Application Path data. Appends the \"/\" character at the end of the path automatically."), Browsable(false)]
		internal string ApplicationPath
		{
			get
			{
				// Adding "" turns null into an empty string, so the path is looked up again on
				// each call until it is non-empty. With no HttpContext it stays empty. An
				// application at "/App" gives "/App/".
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

		internal string SymeZaControlsUrl
		{
			get
			{
				// With ApplicationPath "/App/" and the default folder, this is
				// "/App/SymeZaControls/", and ControlUrl then adds "TreeView/".
				return EndWithSlash(ResolveAbsoluteUrl(SymeZaControlsDir));
			}
		}

		internal string ControlUrl
		{
			get
			{
				return SymeZaControlsUrl + EndWithSlash(ControlHelper.ControlTitle);
			}
		}

		internal virtual string ScriptsUrl
		{
			get
			{
				// Scripts sit in a folder named after the control version, e.g.
				// "/SymeZaControls/TreeView/Scripts/5_1_2/".
				return ControlUrl + EndWithSlash("Scripts") + EndWithSlash(Version.ToString("$m_$n_$b"));
			}
		}

		#endregion

		#region path functions

		internal string ResolveAbsoluteUrl (string relativeUrl)
		{
			// Every "~/" in the string is replaced, not only a leading one. When there is no
			// request, "~/X" becomes "X".
			return relativeUrl.Replace("~/", ApplicationPath);
		}

		protected string EndWithSlash(string path)
		{
			if (!path.EndsWith("/"))
			{
				path += "/";
			}
			return path;
		}
		#endregion

		protected string FormatControlMessage(string message, string color, bool showVersion)
		{
			string errorHeader = String.Empty;
			if (showVersion)
			{
				// The {1:$m.$n.$b} item makes String.Format call ControlVersion's IFormattable
				// ToString with that format, which gives the major, minor and build numbers only.
				errorHeader = String.Format("<b>{0}</b> v{1:$m.$n.$b}: ", ControlHelper.ControlTitle, Version);
			}
			return String.Format("<span style=\"font:normal 8pt MS Sans Serif;background-color:white;color:{0}\">{1}{2}</span>",
				color, errorHeader, message);
		}

		protected bool CheckIfScriptsFolderExists()
		{
			// MapPath turns the scripts URL into a disk path, and it needs a current HttpContext.
			return Directory.Exists(HttpContext.Current.Server.MapPath(ScriptsUrl));
		}

		#region work methods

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
			// In design mode no checks run, and the result is true.
			if (DesignMode)
			{
				return true;
			}
			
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
			// The table is kept per request under one Items key, so every control on the page
			// shares it; two trees write the same script tag only once.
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
			// Hashtable.Add throws on a key that is already present, so callers check
			// IsClientScriptBlockRegistered first, as RenderScriptFile does.
			GetRegisterHashtable().Add(scriptKey, true);
		}

		#endregion

		protected virtual void RenderScriptFile(HtmlTextWriter output, string scriptKey, string name)
		{
			if (!IsClientScriptBlockRegistered(scriptKey))
			{
				// The key is registered before the tag is written, so a later call with the same
				// key in the same request writes nothing. The src attribute is ScriptsUrl followed
				// by name.
				RegisterClientScriptBlock(scriptKey);

				output.WriteBeginTag("script");
				output.WriteAttribute("type", "text/javascript");
				output.WriteAttribute("src", String.Format("{0}{1}", ScriptsUrl, name));
				output.Write(HtmlTextWriter.TagRightChar);
				output.WriteEndTag("script");
			}
		}
	}
}
