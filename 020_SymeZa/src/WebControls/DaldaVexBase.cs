/*
 * Holds the shared server-side settings of a window control. Every property keeps its value in
 * ViewState under its own name and falls back to a fixed default through GetValueFromViewState, so
 * settings survive postbacks. Helper methods turn "~"-relative icon and control-folder settings
 * into absolute paths using a cached application path. GetIncludeScripts asks
 * IncludeScriptsBuilder for script tags covering every .js file under ScriptsUrl, subfolders
 * included.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using System.Text;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

using SymeZa.DaldaVexUtils;

namespace SymeZa.WebControls {
  /// <summary>
  /// The class is abstract, so only derived controls are created, and the helpers are protected
  /// internal, so only derived types and code in the same assembly can call them.
  /// </summary>
  public abstract class DaldaVexBase : SymeZaControl {
    protected internal const string WINDOW_INITIALIZE_RESOURCE_NAME = "WindowInitialize.html";
    protected internal const string WINDOW_MANAGER_RESOURCE_NAME = "WindowManager.html";
    private const string BASE_RESOURCES_PATH = "SymeZa.WebControls.WindowResources.";

    /// <summary>
    /// The result is the resource name with the namespace prefix in front, e.g.
    /// "WindowManager.html" gives "SymeZa.WebControls.WindowResources.WindowManager.html".
    /// </summary>
    protected internal string GetResourcePath(string resourceName) {
      return BASE_RESOURCES_PATH + resourceName;
    }

    private string _SymeZaControlsDir;
    private string _applicationPath;

    /// <summary>
    /// The application path is read once per control instance and given a trailing slash, so "/app"
    /// becomes "/app/" and the root "/" stays "/".
    /// </summary>
    protected internal string GetApplicationPath() {
      if (_applicationPath == null)
        _applicationPath = Utility.VerifyTrailingSlash(Context.Request.ApplicationPath);

      return _applicationPath;
    }

    /// <summary>
    /// An empty MinimizeIconUrl falls back to IconUrl, so a window with only IconUrl set uses the
    /// same icon in both states.
    /// </summary>
    protected internal string GetMinimizeIconUrl() {
      if (MinimizeIconUrl != String.Empty) {
        return GetIconUrl(MinimizeIconUrl);
      }
      else {
        return GetIconUrl(IconUrl);
      }
    }

    protected internal string GetIconUrl() {
      return GetIconUrl(IconUrl);
    }

    /// <summary>
    /// Under "/app/", "~/img/i.gif" and "~img/i.gif" both give "/app/img/i.gif". An empty string
    /// stays empty, and any other value, absolute or relative, is returned as given.
    /// </summary>
    protected internal string GetIconUrl(string iconUrl) {
      string result = "";

      string serverPath = GetApplicationPath();

      if (iconUrl.StartsWith("~")) {
        result = serverPath +
            (iconUrl.StartsWith("~/") ? iconUrl.Substring(2) : iconUrl.Substring(1));
      }
      else if (iconUrl != "") {
        result = iconUrl;
      }

      return result;
    }

    /// <summary>
    /// Cached after the first call. A leading "~/" is stripped and the application path is put in
    /// front, so "~/SymeZaControls" under "/app" gives "/app/SymeZaControls/".
    /// </summary>
    protected internal string GetSymeZaControlsDir() {
      // Once filled, the cached value is never recomputed, so a later change to SymeZaControlsDir
      // on the same instance is not reflected.
      if (_SymeZaControlsDir == null) {
        string path = Utility.VerifyTrailingSlash(SymeZaControlsDir);

        if (path.StartsWith("~/"))
          path = path.Substring(2);

        _SymeZaControlsDir = GetApplicationPath() + path;
      }

      return _SymeZaControlsDir;
    }

    /// <summary>
    /// Only a missing key, or a stored null, yields defaultValue; a stored value equal to the
    /// default, such as false, is returned as stored. The caller's cast must match the type that
    /// was stored.
    /// </summary>
    protected internal object GetValueFromViewState(string key, object defaultValue) {
      if (ViewState[key] == null) {
        return defaultValue;
      }
      else {
        return ViewState[key];
      }
    }

    /// <summary>
    /// ScriptsUrl is passed as the virtual folder with no exclusions and recursion on, so every .js
    /// file under it and its subfolders gets a script tag, one per line. A folder missing on disk
    /// yields an empty string.
    /// </summary>
    protected internal string GetIncludeScripts() {
      StringBuilder sb = new StringBuilder();

      string path = this.ScriptsUrl;

      IncludeScriptsBuilder builder = new IncludeScriptsBuilder(
          Context.Server,
          path,
          null,
          true);

      sb.Append(builder.ToString());

      return sb.ToString();
    }

    //Properties
    [Browsable(true)]
		[Category("Behavior")]
		[DefaultValue(false)]
		[Bindable(true)]
		[Description("Specifies whether the window will be made inaccessible once it is closed.")]
		public bool DestroyOnClose {
      // An unset DestroyOnClose reads as false, and assigning any value, even false, stores it
      // explicitly.
      get {
        return (bool)GetValueFromViewState("DestroyOnClose", false);
      }
      set {
        ViewState["DestroyOnClose"] = value;
      }
    }

    [  DefaultValue(""), 
		Browsable(true),
		Bindable(true),
		Category("Behavior"), 
		Description("Specifies the id (ClientID if a runat=server is used) of a html element, which, when clicked, will automatically open/show the DaldaVex.")]
    public string OpenerElementId {
      // The id strings read as empty when never set; OffsetElementId and MinimizeZoneId below work
      // the same way.
      get {
        return (string)GetValueFromViewState("OpenerElementId", "");
      }
      set {
        ViewState["OpenerElementId"] = value;
      }
    }

    [Category("Behavior"), 
		Browsable(true),
		Bindable(true),
		DefaultValue(""), 
		Description("Specifies the id (ClientID if a runat=server is used) of a html element, whose left and top position will be used as 0,0 of the DaldaVex object when it is first shown.")]
    public string OffsetElementId {
      get {
        return (string)GetValueFromViewState("OffsetElementId", "");
      }
      set {
        ViewState["OffsetElementId"] = value;
      }
    }

    [ Category("Behavior"), 
		Description("Specifies whether the window will open automatically when the aspx page is loaded on the client."), 
		Browsable(true),
		Bindable(true),
		DefaultValue(false)]
    public bool VisibleOnPageLoad {
      get {
        return (bool)(GetValueFromViewState("VisibleOnPageLoad", false));
      }
      set {
        ViewState["VisibleOnPageLoad"] = value;
      }
    }

    [Bindable(true), 
		DefaultValue(""), 
		Category("Behavior"), 
		Description("Specifies the id (ClientID if a runat=server is used) of a html element where the windows will be docked when minimized"), 
		Browsable(true)]
    public string MinimizeZoneId {
      get {
        return (string)GetValueFromViewState("MinimizeZoneId", "");
      }
      set {
        ViewState["MinimizeZoneId"] = value;
      }
    }

    [Browsable(true), 
		Bindable(true),
		Description("Specifies whether the window has a titlebar visible."),
		Category("Behavior"), 
		DefaultValue(true)]
    public bool VisibleTitlebar {
      // Unlike the other flags, an unset VisibleTitlebar reads as true, as does VisibleStatusbar.
      get {
        return (bool)GetValueFromViewState("VisibleTitlebar", true);
      }
      set {
        ViewState["VisibleTitlebar"] = value;
      }
    }

    [  Category("Behavior"), 
		Bindable(true),Browsable(true),
		Description("Specifies whether the window has a visible status bar or not."),
		DefaultValue(true)]
    public bool VisibleStatusbar {
      get {
        return (bool)GetValueFromViewState("VisibleStatusbar", true);
      }
      set {
        ViewState["VisibleStatusbar"] = value;
      }
    }

    [ Category("Behavior"),
		Bindable(true),Browsable(true),
		DefaultValue(false),
		Description("Specifies whether a dialog is modal or not.")]
    public bool Modal {
      get {
        return (bool)GetValueFromViewState("Modal", false);
      }
      set {
        ViewState["Modal"] = value;
      }
    }

    [ DefaultValue(""), 
		Description("Gets or sets the url of the icon in the upper left corner of the DaldaVex titlebar"), 
		Category("Appearance")]
    public string IconUrl {
      // IconUrl holds the raw setting, and GetIconUrl resolves a leading "~" against the
      // application path.
      get {
        return (string)GetValueFromViewState("IconUrl", "");
      }
      set {
        ViewState["IconUrl"] = value;
      }
    }

    [ Category("Appearance"), 
		Description("Gets or sets the url of the minimized icon of the DaldaVex"), 
		DefaultValue("")]
    public string MinimizeIconUrl {
      get {
        return (string)GetValueFromViewState("MinimizeIconUrl", "");
      }
      set {
        ViewState["MinimizeIconUrl"] = value;
      }
    }

    [ Category("Behavior"), 
		DefaultValue(DaldaVexMinimizeModes.SameLocation), 
		Description("Gets or sets the minimize options for the DaldaVex object - SameLocation, MinimizeZone")]
    public DaldaVexMinimizeModes MinimizeMode {
      // The cast unboxes the stored object, so a value of an unrelated type under this key, such
      // as a string, throws InvalidCastException.
      get {
        return (DaldaVexMinimizeModes)GetValueFromViewState("MinimizeMode", DaldaVexMinimizeModes.SameLocation);
      }
      set {
        ViewState["MinimizeMode"] = value;
      }
    }

    [ Category("Behavior"), 
		Description("Gets or sets a value indicating the behavior of this object - if can be resized, has expand/collapse commands, closed command, etc."), 
		DefaultValue(DaldaVexBehaviorFlags.Default)]
    public DaldaVexBehaviorFlags Behavior {
      get {
        // Same rule as MinimizeMode: only a stored DaldaVexBehaviorFlags value can be cast back.
        return (DaldaVexBehaviorFlags)GetValueFromViewState("Behavior", DaldaVexBehaviorFlags.Default);
      }
      set {
        ViewState["Behavior"] = value;
      }
    }

    [ Category("Behavior"), 
		Description("Gets or sets a value indicating the initial behavior of this object - most useful to specify an initially minimized, maximized or pinned window."),
		DefaultValue(DaldaVexBehaviorFlags.None)]
    public DaldaVexBehaviorFlags InitialBehavior {
      // Unset, the initial flags read as None, while Behavior reads as Default.
      get {
        return (DaldaVexBehaviorFlags)GetValueFromViewState("InitialBehavior", DaldaVexBehaviorFlags.None);
      }
      set {
        ViewState["InitialBehavior"] = value;
      }
    }

    [  Description("Specifies the URL that will be loaded in the DaldaVex"), 
		Bindable(true),
		DefaultValue("Default"),
		Browsable(true),
		Category("Navigation")]
    public string NavigateUrl {
      // An unset URL or Title reads as an empty string.
      get {
        return (string)GetValueFromViewState("NavigateUrl", "");
      }
      set {
        ViewState["NavigateUrl"] = value;
      }
    }


    [  Browsable(true),
		DefaultValue("Default"),
		Bindable(true),
		Category("Navigation"),
		Description("Specifies the DaldaVex title")]
    public string Title {
      get {
        return (string)GetValueFromViewState("Title", "");
      }
      set {
        ViewState["Title"] = value;
      }
    }

    [  Category("Appearance"),
		Browsable(true),
		Description("Specifies the vertical distance from the browser top."),
		DefaultValue("Default"),
		Bindable(true)]
    public Unit Top {
      // Unset positions read as Unit.Empty, which carries no value; Left behaves the same.
      get {
        return (Unit)GetValueFromViewState("Top", Unit.Empty);
      }
      set {
        // Any Unit assigned, Unit.Empty included, is stored in ViewState.
        ViewState["Top"] = value;
      }
    }

    [Category("Appearance"), 
		Description("Specifies the horizontal offset from the browser left side."), 
		Browsable(true), 
		Bindable(true),
		DefaultValue("Default")]
    public Unit Left {
      get {
        return (Unit)GetValueFromViewState("Left", Unit.Empty);
      }
      set {
        ViewState["Left"] = value;
      }
    }
  }
}
