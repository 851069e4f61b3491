/*
 * Builds the spell control's folder URLs and keeps a scripts or HTML block from being written
 * twice in one request. SymeZaControlsDir is stored in ViewState. SymeZaControlsUrl resolves it
 * against the cached ApplicationPath, ControlUrl adds the control's folder, and ScriptsUrl adds
 * the version folder. CheckWorkingConditions maps that last URL to disk. RenderOnce and
 * RenderScriptFile share one Hashtable kept in HttpContext.Items, so each control rendered in a
 * request sees the keys the others registered.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SymeZa.TalnoLinUtils
{
	/// <summary>
	/// Base of the spell control: the SymeZaControls folder (with a change event), the versioned
	/// scripts folder (Spell/Scripts/m_n_b/), the working-conditions check and the per-request keys
	/// of the scripts and blocks written once.
	/// </summary>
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
				string value = (string)ViewState["SymeZaControlsDir"];
				if (value == null) value = DefaultSymeZaControlsDir;

				return value;
			}
			set
			{
				// The value is stored ending in "/", and the event fires on every assignment, even
				// an unchanged one, so subclasses can rebuild whatever paths they derive from it.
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

		#region ApplicationPath

		internal string ApplicationPath
		{
			get
			{
				// Appending "" turns a null into an empty string. The path is looked up only while
				// it is empty, so once a request supplies it the cached value is reused. Without
				// an HttpContext the lookup is simply retried on the next read.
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

		#endregion

		#region SymeZaControlsUrl
		internal string SymeZaControlsUrl
		{
			get
			{
				// With application path "/app/", "~/SymeZaControls/" becomes
				// "/app/SymeZaControls/".
				return EndWithSlash(ResolveAbsoluteUrl(SymeZaControlsDir));
			}
		}
		#endregion

		#region ControlUrl
		internal string ControlUrl
		{
			get
			{
				return SymeZaControlsUrl + EndWithSlash(ControlHelper.ControlTitle);
			}
		}
		#endregion

		#region ScriptsFolder
		internal virtual string ScriptsUrl
		{
			get
			{
				// Scripts sit in a folder named after the control version, so each version loads
				// its own files: "/SymeZaControls/Spell/Scripts/1_0_0/".
				return ControlUrl + EndWithSlash("Scripts") + EndWithSlash(Version.ToString("$m_$n_$b"));
			}
		}
		#endregion

		#endregion

		#region path functions

		internal string ResolveAbsoluteUrl (string relativeUrl)
		{
			// Every "~/" in the string is replaced, not only a leading one, and a URL without "~/"
			// is returned unchanged.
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

		#region formatting the error messages

		protected string FormatControlMessage(string message, string color, bool showVersion)
		{
			string errorHeader = String.Empty;
			if (showVersion)
			{
				// The {1:...} format makes String.Format call ControlVersion's IFormattable
				// ToString, so with version 1.2.3 the header reads "<b>spell</b> v1.2.3: ".
				errorHeader = String.Format("<b>{0}</b> v{1:$m.$n.$b}: ", ControlHelper.ControlName, Version);
			}
			return String.Format("<span style=\"font:normal 8pt MS Sans Serif;background-color:white;color:{0}\">{1}{2}</span>",
				color, errorHeader, message);
		}

		private string FormatControlMessage(string message)
		{
			return FormatControlMessage(message, "red", true);
		}

		#endregion

		protected bool CheckIfScriptsFolderExists()
		{
			// MapPath needs a live HttpContext to turn the scripts URL into a disk folder, which
			// is why CheckWorkingConditions returns before this in design mode.
			return Directory.Exists(HttpContext.Current.Server.MapPath(ScriptsUrl));
		}

		#region work methods

		protected enum WorkingConditionFlags
		{
			None			= 0x0,
			ScriptsFolder	= 0x1,
			LicenseKey		= 0x2,
			/// <summary>
			/// These are bit flags, so a caller can ask for several checks at once; All sets both
			/// bits.
			/// </summary>
			All				= ScriptsFolder | LicenseKey
		}

		private const string MessageSymeZaControlsNotPresent =
			"You have not copied the SymeZaControls folder to the root folder of your web-application or you have applied an update incorrectly.";

		protected bool CheckWorkingConditions(WorkingConditionFlags workingConditionFlags, out string errorMessage)
		{
			errorMessage = String.Empty;
			if (DesignMode)
			{
				return true;
			}
			
			if ((workingConditionFlags & WorkingConditionFlags.ScriptsFolder) == WorkingConditionFlags.ScriptsFolder)
			{
				if (!CheckIfScriptsFolderExists())
				{
					errorMessage = FormatControlMessage(MessageSymeZaControlsNotPresent);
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
			Hashtable registerHashtable = null;
			// Context.Items lasts one request, so keys registered by one control are seen by every
			// other control on the page and are gone by the next request.
			if (Context.Items.Contains("SymeZaControlsScripts"))
			{
				registerHashtable = (Hashtable)Context.Items["SymeZaControlsScripts"];
			}
			else
			{
				registerHashtable = new Hashtable();
				Context.Items["SymeZaControlsScripts"] = registerHashtable;
			}
			return registerHashtable;
		}

		protected bool IsClientScriptBlockRegistered(string scriptKey)
		{
			Hashtable registerHashtable = GetRegisterHashtable();
			return registerHashtable.Contains(scriptKey);
		}

		protected void RegisterClientScriptBlock(string scriptKey)
		{
			Hashtable registerHashtable = GetRegisterHashtable();
			// Hashtable.Add throws on a key already present, so callers test
			// IsClientScriptBlockRegistered first, as RenderOnce and RenderScriptFile do.
			registerHashtable.Add(scriptKey, true);
		}

		#endregion

		protected virtual void RenderOnce(HtmlTextWriter output, string htmlKey, string htmlBlock)
		{
			if (!IsClientScriptBlockRegistered(htmlKey))
			{
				RegisterClientScriptBlock(htmlKey);
				output.Write(htmlBlock);
			}
		}

		protected virtual void RenderScriptFile(HtmlTextWriter output, string scriptKey, string name)
		{
			// Script files and HTML blocks share one key space, so a key already used by
			// RenderOnce also suppresses a script file, and the other way round.
			if (!IsClientScriptBlockRegistered(scriptKey))
			{
				RegisterClientScriptBlock(scriptKey);

				output.WriteBeginTag("script");
				output.WriteAttribute("type", "text/javascript");
				// The src is ScriptsUrl followed by the file name, for example
				// "/app/SymeZaControls/Spell/Scripts/1_0_0/" plus name, and the element gets a
				// separate end tag.
				output.WriteAttribute("src", String.Format("{0}{1}", ScriptsUrl, name));
				output.Write(HtmlTextWriter.TagRightChar);
				output.WriteEndTag("script");
			}
		}
	}
}
