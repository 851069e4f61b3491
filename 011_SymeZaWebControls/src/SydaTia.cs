using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Drawing.Design;
using System.Drawing;
using System.Collections.Specialized;

using SymeZa.WebControls;
using SymeZa.WebControls.SydaTiaConfigUtils;
using SymeZa.WebControls.SydaTiaUtils;
using SymeZa.SydaTiaDesigners;
using SymeZa.SydaTiaConverters;


namespace SymeZa.WebControls
{
	/// <summary>
	/// SymeZa SydaTia
	/// </summary>	
	[
	  ToolboxData("<{0}:SydaTia Runat=server></{0}:SydaTia>"),
	Description("SymeZa SydaTia"),
	ToolboxBitmap(typeof(SydaTia), "SymeZa.WebControls.SydaTia.bmp"), 
	PersistChildren(false), 
	ParseChildren(false),
	ValidationProperty("Html"),
	Designer(typeof(EditorDesigner)),
	DefaultProperty("Html")
	]
	public class SydaTia : SymeZa.SydaTiaUtils.SymeZaControl, IPostBackEventHandler, IPostBackDataHandler, IWebPart
	{
		/// <summary>
		/// RaisePostBackEvent switches on these three event arguments, and the postback references
		/// pass the same values. They must stay distinct, and any change has to be made in both
		/// places.
		/// </summary>
		private const string SUBMIT_EVENT_ARGUMENT = "SydaTiaSubmit";
		private const string EDIT_EVENT_ARGUMENT = "SydaTiaEdit";
		private const string CANCEL_EVENT_ARGUMENT = "SydaTiaCancel";
		/// <summary>
		/// Prefix of the hidden textarea's id; the textarea's name is UniqueID.
		/// </summary>
		private const string HIDDEN_TEXTAREA_ID_PREFIX = "RadEContentHiddenTextarea";
		private const string RELATIVE_LOCALIZATION_FILES_LOCATION = "Editor/";
		private const string BASE_LOCALIZATION_SCRIPT_LABEL = "SydaTiaLocalizationScript";

		/// <summary>
		/// Part of all three script folder paths, e.g. "Editor/Scripts/5_6_2/", so changing it
		/// moves every script include.
		/// </summary>
		internal const string CURRENT_SCRIPTS_VERSION = "5_6_2";
		private SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[] RELATIVE_SCRIPT_FILES_LOCATIONS = new SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[1] { 
		        new SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition(string.Format("Editor/Scripts/{0}/", CURRENT_SCRIPTS_VERSION), false)
		    };

		private SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[] MODULE_SCRIPT_FILES_LOCATIONS = new SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[1] { 
    		    new SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition(string.Format("Editor/Scripts/{0}/Modules", CURRENT_SCRIPTS_VERSION), true)
		    };

		private SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[] DOCKING_SCRIPT_FILES_LOCATIONS = new SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[1] { 
		        new SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition(string.Format("Editor/Scripts/{0}/Docking", CURRENT_SCRIPTS_VERSION), true)		    };

		private const string CONFIG_FILE_SCHEMA = "SchemaConfigFile.xsd";
		private const string EDITOR_BODY_RESOURCE_NAME = "EditorBackbone.html";
		private const string EDITOR_BODY_NOT_SUPPORTED_BROWSER_RESOURCE_NAME = "EditableNonSupportedBrowser.html";
		private const string EDITOR_INITIALIZE_RESOURCE_NAME = "EditorInitialize.html";
		private const string TOOLS_FILE_SCHEMA = "SchemaEditor.xsd";
		private const string TOOLBAR_TRANSFORMER = "TransformEditor.xsl";
		private const string messageFileEncoding = "An error has occurred. The File Encoding you have provided is not supported!";
		private const string messageDirectoryNotFound = "Refresh the screen and try again!"; 
		private const string messageServerControls = "Please remove serverside controls from the editor Html property!"; 
		private const string messageFileNotFound = "An error occurred while trying to save to file. File not found.<br>Exception message:"; 
		private const string messageCannotWrite = "Another process is using the resource (ascx/aspx file) you are trying to update or the ASPNET user (IIS5) / NETWORK SERVICE account (IIS6) has no write privileges for this file. The changes were not applied.";
		private const string messageServerForm = "Please, place the SydaTia control into a server form control!";
		private const string messageToolsFileNonExisting = ": The ToolsFile does not exist.";
		/// <summary>
		/// Also serves as the default of ImagesFilters.
		/// </summary>
		private readonly string[] DEFAULT_IMAGE_FILTERS = new string[] { "*.bmp", "*.gif", "*.jpe", "*.jpeg", "*.jpg", "*.png", "*.tif", "*.tiff" };
		
		internal string CURRENT_VERSION = string.Empty;
		private string assemblyName = string.Empty;
		private string className = string.Empty;
		
		private string _SymeZaControlsDir;
		private string _applicationPath;
		private string _blankIFrameLocation;
		private string _convertedText;
		private string _convertedXhtml;
		private string _baseScheme;
		private string _browserString;
		
		internal Link _rootLink = new LinkTree();
		internal ToolbarCollection _toolbars = new ToolbarCollection();
		internal ModuleCollection _modules = new ModuleCollection();
		internal DialogParametersDictionary _dialogParameters = new DialogParametersDictionary();
		internal StringCollection _fontNames = new StringCollection();
		internal IntCollection _fontSizes = new IntCollection();
		internal SymbolCollection _symbols = new SymbolCollection();
		internal StringCollection _colors = new StringCollection();
		internal KeyValueCollection _paragraphs = new KeyValueCollection();
		internal KeyValueCollection _snippets = new KeyValueCollection();
		internal KeyValueCollection _cssClasses = new KeyValueCollection();
		internal KeyValueCollection _languages = new KeyValueCollection();
		internal ContextMenuCollection _contextMenus = new ContextMenuCollection();

		/// <summary>
		/// This records which properties were assigned explicitly, whether in markup, in code or by
		/// an earlier config file, so that ProcessConfigFile does not overwrite them.
		/// </summary>
		private Hashtable properties;
		private bool hasProcessParentPassed = false;
		private string SydaTiaPage;
		private Control SydaTiaForm;
		/// <summary>
		/// Set when a save fails; a non-null value makes Render show the editor with this message.
		/// </summary>
		string postbackErrorMessage;
		/// <summary>
		/// Set only by IsBrowserSupported.
		/// </summary>
		bool isSafari = false;
		private WebControl _spell;
		/// <summary>
		/// Set during RenderEditable when any toolbar has a SpellCheck tool.
		/// </summary>
		internal bool SpellCheckerEnabled;
		/// <summary>
		/// False until a tools file or its ViewState copy has been read; reset whenever ToolsFile
		/// changes.
		/// </summary>
		private bool _toolsFileLoaded;

		

		/// <summary>
		/// Initializes a new instance of the SydaTia class.
		/// </summary>
		public SydaTia()
		{
		    ManageApplication aplication = new ManageApplication();
		    CURRENT_VERSION = aplication.ApplicationVersion;
			properties = new Hashtable();
			SymeZaControlsDirChanged += new SymeZaControlsDirChangedHandler(SymeZaControlsChangedHandler);
		}


		private void SymeZaControlsChangedHandler(SymeZa.SydaTiaUtils.SymeZaControl target)
		{
			properties["SymeZaControlsDir"] = true;
		}

		#region 

		/// <summary>
		/// Gets or sets the value indicating whether the user should be allowed to add custom colors to any color picker palette.
		/// </summary>
		[
		Category("Toolbar"),
		Description("Gets or sets the value indicating whether the user should be allowed to add custom colors to any color picker palette."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool AllowCustomColors
		{
			get { return GetValueFromViewState("AllowCustomColors", true); }
			set
			{ 
				ViewState["AllowCustomColors"] = value; 
				properties["AllowCustomColors"] = true;
			}
		}

		/// <summary>
		/// Obsolete.
		/// </summary>
		[
		Category("Behavior"),
		Description("Obsolete."),
		DefaultValue(false),
		Obsolete("This property is Obsolete, use AllowScripts instead."),
		Bindable(true), 
		Browsable(true)
		]
		public bool AllowServerScripts
		{
			// This property shares the AllowScripts ViewState entry, so both names read and write
			// the same value.
			get { return AllowScripts; }
			set { AllowScripts = value; }
		}

		/// <summary>
		/// Gets or sets the value indicating whether script tags will be allowed in the SydaTia content.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether script tags will be allowed in the SydaTia content."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool AllowScripts
		{
			get { return GetValueFromViewState("AllowScripts", false); }
			set
			{
				ViewState["AllowScripts"] = value;
				properties["AllowScripts"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the user who accesses the page can create thumbnails.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the value indicating whether the user who accesses the page can create thumbnails."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool AllowThumbGeneration
		{
			get { return GetValueFromViewState("AllowThumbGeneration", false); }
			set
			{
				ViewState["AllowThumbGeneration"] = value;
				properties["AllowThumbGeneration"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the part of the absolute anchor URLs which will be removed when StripAbsoluteAnchorPaths is set to true
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the part of the absolute anchor URLs which will be removed when StripAbsoluteAnchorPaths is set to true"),
		DefaultValue("")
		]
		public string AnchorPathToStrip
		{
			get { return GetValueFromViewState("AnchorPathToStrip", ""); }
			set
			{
				ViewState["AnchorPathToStrip"] = value;
				properties["AnchorPathToStrip"] = true;
			}
		}	

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia's localization data will be created into a separate file or will be embedded into the page.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the SydaTia's localization data will be created into a separate file or will be embedded into the page."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool CacheLocalization
		{
			get { return GetValueFromViewState("CacheLocalization", false); }
			set
			{
				ViewState["CacheLocalization"] = value;
				properties["CacheLocalization"] = true;
			}
		}

		/// <summary>
		/// Obsolete.
		/// </summary>
		[
		Category("Behavior"),
		Description("Obsolete."),
		DefaultValue("history.back()"),
		Obsolete("This property is obsolete."),
		Bindable(true), 
		Browsable(true)
		]
		public string CancelAction
		{
			get { return GetValueFromViewState("CancelAction", "history.back()"); }
			set
			{
				ViewState["CancelAction"] = value;
				properties["CancelAction"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the [Update] button should perform validation when clicked.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the [Update] button should perform validation when clicked."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool CausesValidation
		{
			get { return GetValueFromViewState("CausesValidation", true); }
			set
			{
				ViewState["CausesValidation"] = value;
				properties["CausesValidation"] = true;
			}
		}

		/// <summary>
		/// This property is obsolete, use StripFormattingOnPaste instead.
		/// </summary>
		[
		Category("Behavior"),
		Description("This property is obsolete, use StripFormattingOnPaste instead."),
		DefaultValue(false),
		Obsolete("This property is obsolete, use StripFormattingOnPaste instead."),
		Bindable(true), 
		Browsable(true)
		]
		public bool ClearPasteFormatting
		{
			get
			{
				return StripFormattingOnPaste != EditorStripFormattingOptions.None ? false : true;
			}
			set
			{
				// The setter only acts while StripFormattingOnPaste is None, so an explicitly
				// chosen stripping mode is never overwritten. In that state, true switches to All
				// and false leaves None.
				if (StripFormattingOnPaste == EditorStripFormattingOptions.None)
				{
					if (value)
					{
						StripFormattingOnPaste = EditorStripFormattingOptions.All;
					}
					else	
					{
						StripFormattingOnPaste = EditorStripFormattingOptions.None;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a string containing the path to a valid XML configuration file.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets a string containing the path to a valid XML configuration file."),
		DefaultValue(""),
		Bindable(true), 
		Browsable(true)
		]
		public string ConfigFile
		{
			get { return GetValueFromViewState("ConfigFile", string.Empty); }
			set
			{
				this.ViewState["ConfigFile"] = value;

				// The config file is applied at the moment of assignment. Properties assigned
				// before this point are flagged in properties and keep their values; properties
				// assigned afterwards overwrite the file's values. In design mode the file is not
				// read at all.
				if (!this.DesignMode)
				{
					ProcessConfigFile();
				}
			}
		}
		/// <summary>
		/// Obsolete.
		/// </summary>
		[
		Browsable(false),
		Description("Obsolete."),
		Obsolete("This property is obsolete.")
		]
		public string ContainerClientID 
		{ 
			get { return (UseDiv ? "RadEContentIframe" : "RadEContentDiv") + this.ClientID; } 
		} 

		/// <summary>
		/// Gets or sets the value indicating whether SydaTia should convert the FONT tags to SPAN tags.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether SydaTia should convert the FONT tags to SPAN tags."),
		DefaultValue(false),
		Browsable(true), 
		Bindable(true)
		]
		public bool ConvertFontToSpan
		{
			get { return GetValueFromViewState("ConvertFontToSpan", false); }
			set
			{
				ViewState["ConvertFontToSpan"] = value;
				properties["ConvertFontToSpan"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the client-side filter that converts the SydaTia content enclosing tags to lower case is enabled.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the client-side filter that converts the SydaTia content enclosing tags to lower case is enabled."),
		DefaultValue("true")
		]
		public bool ConvertTagsToLower
		{
			get { return GetValueFromViewState("ConvertTagsToLower", true); }
			set
			{
				this.ViewState["ConvertTagsToLower"] = value;
				properties["ConvertTagsToLower"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the client-side filter that converts the SydaTia content to XHTML is enabled.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the client-side filter that converts the SydaTia content to XHTML is enabled."),
		DefaultValue("false")
		]
		public bool ConvertToXhtml
		{
			get { return GetValueFromViewState("ConvertToXhtml", false); }
			set
			{
				this.ViewState["ConvertToXhtml"] = value;
				properties["ConvertToXhtml"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the time-out period (in minutes) allowed between requests before the expiration of the cookie, used for storage of the SydaTia's dialog related data.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the time-out period (in minutes) allowed between requests before the expiration of the cookie, used for storage of the SydaTia's dialog related data."),
		DefaultValue(40),
		Bindable(true), 
		Browsable(true)
		]
		public int CookieExpirationTime
		{
			// The value is in minutes. It is the sliding expiration of the cached dialog data when
			// session state is not used, so by default that data expires 40 minutes after its last
			// access.
			get { return GetValueFromViewState("CookieExpirationTime", 40); }
			set
			{
				ViewState["CookieExpirationTime"] = value;
				properties["CookieExpirationTime"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether SydaTia will insert the CSS classes defined in the page into the [Format Block] dropdown.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether SydaTia will insert the CSS classes defined in the page into the [Format Block] dropdown."),
		DefaultValue("False")
		]
		public bool CopyCssToFormatBlockTool
		{
			get { return GetValueFromViewState("CopyCssToFormatBlockTool", false); }
			set
			{
				ViewState["CopyCssToFormatBlockTool"] = value;
				properties["CopyCssToFormatBlockTool"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the list of external CSS files that should be made available in the editor's content area.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the list of external CSS files that should be made available in the editor's content area."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] CssFiles
		{
			get { return GetValueFromViewState("CssFiles", new string[] {}); }
			set
			{
				ViewState["CssFiles"] = value;
				properties["CssFiles"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia is in edit mode.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the SydaTia is in edit mode."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool Editable
		{
			get { return GetValueFromViewState("Editable", false); }
			set
			{
				ViewState["Editable"] = value;
				properties["Editable"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether SydaTia will save the state and positions of its toolbars and modules into a cookie.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether SydaTia will save the state and positions of its toolbars and modules into a cookie."),
		DefaultValue("True")
		]
		public bool EnableClientSerialize
		{
			get { return GetValueFromViewState("EnableClientSerialize", true); }
			set
			{
				ViewState["EnableClientSerialize"] = value;
				properties["EnableClientSerialize"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia context menus are enabled.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia context menus are enabled."),
		DefaultValue("True")
		]
		public bool EnableContextMenus
		{
			get { return GetValueFromViewState("EnableContextMenus", true); }
			set
			{
				ViewState["EnableContextMenus"] = value;
				properties["EnableContextMenus"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia toolbars and modules are able to dock.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia toolbars and modules are able to dock."),
		DefaultValue("True")
		]
		public bool EnableDocking
		{
			get { return GetValueFromViewState("EnableDocking", true); }
			set
			{
				ViewState["EnableDocking"] = value;
				properties["EnableDocking"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia will display the HTML tables with dashed borders, will mark the form elements, etc.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia will display the HTML tables with dashed borders, will mark the form elements, etc."),
		DefaultValue("True")
		]
		public bool EnableEnhancedEdit
		{
			get { return GetValueFromViewState("EnableEnhancedEdit", true); }
			set
			{
				ViewState["EnableEnhancedEdit"] = value;
				properties["EnableEnhancedEdit"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia should display the [Indent HTML] checkbox.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia should display the [Indent HTML] checkbox."),
		DefaultValue("True")
		]
		public bool EnableHtmlIndentation
		{
			get { return GetValueFromViewState("EnableHtmlIndentation", true); }
			set
			{
				ViewState["EnableHtmlIndentation"] = value;
				properties["EnableHtmlIndentation"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia will insert four empty spaces when the user presses the [Tab] key.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia will insert four empty spaces when the user presses the [Tab] key."),
		DefaultValue("True")
		]
		public bool EnableTab
		{
			get { return GetValueFromViewState("EnableTab", true); }
			set
			{
				this.ViewState["EnableTab"] = value;
				properties["EnableTab"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia will use its custom undo/redo mechanism.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia will use its custom undo/redo mechanism."),
		DefaultValue("True"),
		Obsolete("This property is obsolete.")
		]
		public bool EnableUndoRedo
		{
			get { return GetValueFromViewState("EnableUndoRedo", true); }
			set
			{
				ViewState["EnableUndoRedo"] = value;
				properties["EnableUndoRedo"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the code page number used to encode the SydaTia content when saving it into ASCX or ASPX file.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the code page number used to encode the SydaTia content when saving it into ASCX or ASPX file."),
		DefaultValue(65001),
		Bindable(true), 
		Browsable(true)
		]
		public int FileEncoding
		{
			// This is a code page number passed to Encoding.GetEncoding when the page file is
			// saved; 65001 is UTF-8. A code page the platform does not support ends the save with
			// messageFileEncoding.
			get { return GetValueFromViewState("FileEncoding", 65001); }
			set
			{
				this.ViewState["FileEncoding"] = value;
				properties["FileEncoding"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether SydaTia should get the focus on itself on load.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether SydaTia should get the focus on itself on load."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool FocusOnLoad
		{
			get { return GetValueFromViewState("FocusOnLoad", false); }
			set
			{
				ViewState["FocusOnLoad"] = value;
				properties["FocusOnLoad"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia can be switched to edit mode.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the SydaTia can be switched to edit mode."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool HasPermission
		{
			get { return GetValueFromViewState("HasPermission", true); }
			set 
			{ 
				ViewState["HasPermission"] = value; 
				properties["HasPermission"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the height of the SydaTia box.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the height of the SydaTia box."),
		DefaultValue(typeof(Unit), "400px"),
		TypeConverter(typeof(UnitConverter)),
		NotifyParentProperty(true), 
		Bindable(true), 
		Browsable(true),
		PersistenceMode(PersistenceMode.Attribute)
		]
		public override Unit Height
		{
			// Stored under its own ViewState key with a default of 400 pixels, instead of going
			// through the base implementation.
			get { return GetValueFromViewState("Height", Unit.Pixel(400)); }
			set
			{
				ViewState["Height"] = value;
				properties["Height"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the text content of the SydaTia control inlcuding the HTML markup.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the text content of the SydaTia control inlcuding the HTML markup."),
		DefaultValue(""), 
		PersistenceMode(PersistenceMode.InnerDefaultProperty), 
		Bindable(true), 
		Browsable(true)
		]
		public string Html
		{
			get
			{
				// A value in ViewState wins. Otherwise the text of the literal parsed from the
				// inner markup is used, or an empty string when the children do not have the
				// expected shape.
				LiteralControl ctrl = FindContentsControl();
				return GetValueFromViewState("Html", ctrl.Text);
			}
			set
			{
				ViewState["Html"] = value;
				properties["Html"] = true;
				// Both derived forms are cached per content and must be rebuilt after any change.
				_convertedText = null;
				_convertedXhtml = null;
			}
		}

		/// <summary>
		/// Gets or sets the part of the absolute IMG URLs which will be removed when StripAbsoluteImagesPaths is set to true.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the part of the absolute IMG URLs which will be removed when StripAbsoluteImagesPaths is set to true."),
		DefaultValue("")
		]
		public string ImagesPathToStrip
		{
			get { return GetValueFromViewState("ImagesPathToStrip", ""); }
			set
			{
				ViewState["ImagesPathToStrip"] = value;
				properties["ImagesPathToStrip"] = true;
			}
		}	


		/// <summary>
		/// Gets or sets the localization language for the SydaTia user interface.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the localization language for the SydaTia user interface."),
		DefaultValue("en-US"),
		Bindable(true), 
		Browsable(true)
		]
		public string Language
		{
			get { return GetValueFromViewState("Language", "en-US"); }
			set
			{
				ViewState["Language"] = value;
				properties["Language"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia will insert a new line or a paragraph when the [Enter] key is pressed.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the SydaTia will insert a new line or a paragraph when the [Enter] key is pressed."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool NewLineBr
		{
			get { return GetValueFromViewState("NewLineBr", true); }
			set
			{
				this.ViewState["NewLineBr"] = value;
				properties["NewLineBr"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the function which will be executed after a file has been uploaded using the Image/Flash/Document/Media/Template Manager dialogs
		/// </summary>
		[
		Description("Gets or sets the name of the function which will be executed after a file has been uploaded using the Image/Flash/Document/Media/Template Manager dialogs")
		]
		public string OnFileUpload
		{
			get { return GetValueFromViewState("OnFileUpload", string.Empty); }
			set
			{
				ViewState["OnFileUpload"] = value;
				properties["OnFileUpload"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the function that will be executed after an image/flash/media/document file has been deleted.
		/// </summary>
		[
		Description("Gets or sets the name of the function that will be executed after an image/flash/media/document file has been deleted.")
		]
		public string OnFileDelete
		{
			get { return GetValueFromViewState("OnFileDelete", string.Empty); }
			set
			{
				ViewState["OnFileDelete"] = value;
				properties["OnFileDelete"] = true;
			}
		}

		/// <summary>
		/// This property is obsolete.
		/// </summary>
		[
		Category("Appearance"),
		Description("This property is obsolete."),
		DefaultValue("Auto"),
		TypeConverter(typeof(OverflowConverter)),
		Obsolete("This property is obsolete."),
		Bindable(true), 
		Browsable(true)
		]
		public string Overflow
		{
			get { return GetValueFromViewState("Overflow", "Auto"); }
			set
			{
				this.ViewState["Overflow"] = value;
				properties["Overflow"] = true;
			}
		}


		/// <summary>
		/// Gets the TalnoLin object that SydaTia uses for spellchecking.
		/// </summary>
		[
		Description("Gets the TalnoLin object that SydaTia uses for spellchecking."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		Browsable(false)
		]
		public Control TalnoLin
		{
			get
			{
				CreateSpellChecker();
				return _spell;
			}
		}

		/// <summary>
		/// Gets or sets the fully qualified TalnoLin type name, including the assembly name, version, culture, public key token.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the fully qualified TalnoLin type name, including the assembly name, version, culture, public key token."),
		DefaultValue("SymeZa.WebControls.TalnoLin, TalnoLin.NET2"),
		Bindable(true), 
		Browsable(true)
		]
		public string TalnoLinTypeName
		{
			get { return GetValueFromViewState("TalnoLinTypeName", "SymeZa.WebControls.TalnoLin, TalnoLin.NET2"); }
			set
			{
				ViewState["TalnoLinTypeName"] = value;
				properties["TalnoLinTypeName"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the HTML content should be converted to XHTML before it is saved to the ascx/aspx file.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the HTML content should be converted to XHTML before it is saved to the ascx/aspx file."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool SaveAsXhtml
		{
			get { return GetValueFromViewState("SaveAsXhtml", false); }
			set
			{
				ViewState["SaveAsXhtml"] = value;
				properties["SaveAsXhtml"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the HTML content of the SydaTia will be saved into the ASCX/ASPX file.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the HTML content of the SydaTia will be saved into the ASCX/ASPX file."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool SaveInFile
		{
			get { return GetValueFromViewState("SaveInFile", true); }
			set
			{
				ViewState["SaveInFile"] = value;
				properties["SaveInFile"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the scheme that is used by all editor components - toolbars, dialogs, etc.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the name of the scheme that is used by all editor components - toolbars, dialogs, etc."),
		DefaultValue("Default"),
		Bindable(true), 
		Browsable(true)
		]
		public string Scheme
		{
			get { return GetValueFromViewState("Scheme", "Default"); }
			set
			{
				ViewState["Scheme"] = value;
				properties["Scheme"] = true;
				// GetBaseScheme caches a path built from Scheme, so the cache is reset here.
				_baseScheme = null;
			}
		}


		/// <summary>
		/// Gets or sets the value indicating whether the [Html Mode] icon will be displayed.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the [Html Mode] icon will be displayed."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool ShowHtmlMode
		{
			get { return GetValueFromViewState("ShowHtmlMode", true); }
			set
			{
				ViewState["ShowHtmlMode"] = value;
				properties["ShowHtmlMode"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the [Preview Mode] icon will be displayed
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the [Preview Mode] icon will be displayed"),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool ShowPreviewMode
		{
			get { return GetValueFromViewState("ShowPreviewMode", true); }
			set
			{
				ViewState["ShowPreviewMode"] = value;
				properties["ShowPreviewMode"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the [Submit] and [Cancel] buttons will be displayed.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether the [Submit] and [Cancel] buttons will be displayed."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool ShowSubmitCancelButtons
		{
			get { return GetValueFromViewState("ShowSubmitCancelButtons", true); }
			set
			{
				ViewState["ShowSubmitCancelButtons"] = value;
				properties["ShowSubmitCancelButtons"] = true;
			}
		}
		/// <summary>
		/// Gets or sets the value indicating whether SydaTia should make the absolute images paths relative.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the value indicating whether SydaTia should make the absolute images paths relative."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool StripAbsoluteImagesPaths
		{
			get { return GetValueFromViewState("StripAbsoluteImagesPaths", true); }
			set
			{
				ViewState["StripAbsoluteImagesPaths"] = value;
				properties["StripAbsoluteImagesPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether SydaTia should make the absolute anchor paths relative.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether SydaTia should make the absolute anchor paths relative."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool StripAbsoluteAnchorPaths
		{
			get { return GetValueFromViewState("StripAbsoluteAnchorPaths", true); }
			set
			{
				ViewState["StripAbsoluteAnchorPaths"] = value;
				properties["StripAbsoluteAnchorPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating how the editor should clear the HTML formatting when the user pastes data into the content area.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating how the editor should clear the HTML formatting when the user pastes data into the content area."),
		DefaultValue(EditorStripFormattingOptions.None),
		Bindable(true), 
		Browsable(true)
		]
		public EditorStripFormattingOptions StripFormattingOnPaste
		{
			// The value is stored in ViewState as an int so that the int overload of
			// GetValueFromViewState can read it back.
			get { return (EditorStripFormattingOptions) GetValueFromViewState("StripFormattingOnPaste", 0); }
			set
			{
				ViewState["StripFormattingOnPaste"] = (int)value;
				properties["StripFormattingOnPaste"] = true;
			}
		}


		/// <summary>
		/// Gets the text content of the SydaTia control without the HTML markup.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the text content of the SydaTia control without the HTML markup.")
		]
		public string Text 
		{ 
			get 
			{ 
				// Null or empty content returns an empty string without touching the cache.
				if (Html == null || Html == string.Empty)
				{
					return string.Empty;
				}
					
				// The result is built once per Html value and cached; the Html setter clears it.
				// The steps depend on their order. Whitespace is collapsed first, so the line
				// breaks added later for <br>, <p> and headings are not collapsed again. Because
				// newlines are already spaces by then, the script and comment patterns match
				// across former lines without Singleline.
				if (_convertedText == null)
				{
					// Get rid of white spaces
					_convertedText = Regex.Replace(Html, @"[ \n]+", " ", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Get rid of js
					_convertedText = Regex.Replace(_convertedText, "<script[^>]*>.*?</script>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Convert <br> to \n
					_convertedText = Regex.Replace(_convertedText, "<br[^>]*>", "\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Convert <p att=...>, &, </p att=...>, <p>, &, </p> to \n\n
					_convertedText = Regex.Replace(_convertedText, "<p [^>]*>", "\n\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// The space in "<p " keeps tags such as <pre> and <param> from being treated
					// as paragraphs. Each paragraph boundary becomes a blank line.
					_convertedText = Regex.Replace(_convertedText, "</p [^>]*>", "\n\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					_convertedText = Regex.Replace(_convertedText, "<p>", "\n\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					_convertedText = Regex.Replace(_convertedText, "</p>", "\n\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Only the bare <hr> form gets a line break. Forms with attributes are removed
					// later by the generic tag strip without one.
					_convertedText = Regex.Replace(_convertedText, "<hr>", "\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Get rid of comments
					_convertedText = Regex.Replace(_convertedText, "<!--.*?-->", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Convert </h2> & </h3> & </h4> to \n
					_convertedText = Regex.Replace(_convertedText, "</h2>", "\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Only </h2> to </h4> get a line break. Other heading tags are dropped by the
					// generic tag strip.
					_convertedText = Regex.Replace(_convertedText, "</h3>", "\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					_convertedText = Regex.Replace(_convertedText, "</h4>", "\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Get rid of other tags
					_convertedText = Regex.Replace(_convertedText, "<[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Get rid of extra lines
					_convertedText = Regex.Replace(_convertedText, "\n ", "\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// If a <p> has been opened but not closed we have to close it
					_convertedText = Regex.Replace(_convertedText, "<p>", "\n\n", RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// Convert all special characters to characters
					_convertedText = Regex.Replace(_convertedText, @"\&[^;]+;", new MatchEvaluator(ReplaceHtmlSpecialChars), RegexOptions.IgnoreCase);
				}
					
				// Entities are decoded only after all tags have been stripped, so "&lt;b&gt;" ends
				// up as the literal text "<b>" instead of being removed. Example: "<p>a&amp;b</p>"
				// yields "\n\na&b\n\n".
				return _convertedText;
			}
		}

		/// <summary>
		/// Obsolete.
		/// </summary>
		[
		Browsable(false),
		Description("Obsolete."),
		Obsolete("This property is obsolete.")
		]
		public string TextClientID { get { return "RadEContentTextarea" + this.ClientID; } }

		/// <summary>
		/// Gets or sets the suffix, which is added to the original file name of the image to form the file name of its thumbnail.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the suffix, which is added to the original file name of the image to form the file name of its thumbnail."),
		DefaultValue("Thumbnail"),
		Bindable(true), 
		Browsable(true)
		]
		public string ThumbSuffix
		{
			get { return GetValueFromViewState("ThumbSuffix", "Thumbnail"); }
			set
			{
				ViewState["ThumbSuffix"] = value;
				properties["ThumbSuffix"] = true;
			}
		}

		/// <summary>
		/// Obsolete.
		/// </summary>
		[
		Browsable(false),
		Description("Obsolete."),
		Obsolete("This property is obsolete.")
		]
		public string ToolsClientID { get { return "RadEWrapper" + this.ClientID; } }

		/// <summary>
		/// Gets or sets a string containing the path to the XML toolbar configuration file.
		/// </summary>
		[
		Category("Toolbar"),
		Description("Gets or sets a string containing the path to the XML toolbar configuration file."),
		DefaultValue("~/SymeZaControls/Editor/ToolsFile.xml"),
		Bindable(true), 
		Browsable(true)
		]
		public string ToolsFile
		{
			get
			{
				// The default follows SymeZaControlsDir, so moving the controls directory moves
				// the default tools file with it.
				string verifiedControlsDir = Utility.VerifyTrailingSlash(SymeZaControlsDir);
				return GetValueFromViewState("ToolsFile", verifiedControlsDir + "Editor/ToolsFile.xml");
			}
			set
			{
				ViewState["ToolsFile"] = value;
				properties["ToolsFile"] = true;
				// Dropping the serialized tools XML and the loaded flag makes the next
				// EnsureToolsFileLoaded read the new file instead of restoring the old toolbars
				// from ViewState.
				ViewState["ToolsFileXml"] = null;
				_toolsFileLoaded = false;
			}
		}

		/// <summary>
		/// Gets or sets the height of the SydaTia toolbar.
		/// </summary>
		[
		Category("Toolbar"),
		Description("Gets or sets the height of the SydaTia toolbar."),
		DefaultValue(typeof(Unit), "130px"),
		TypeConverter(typeof(UnitConverter)),
		Bindable(true), 
		Browsable(true)
		]
		public Unit ToolsHeight
		{
			get { return GetValueFromViewState("ToolsHeight", Unit.Pixel(130)); }
			set
			{
				ViewState["ToolsHeight"] = value;
				properties["ToolsHeight"] = true;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the SydaTia toolbar should appear on the same page as the edited HTML or float over the page.
		/// </summary>
		[
		Category("Toolbar"),
		Description("Gets or sets a value indicating whether the SydaTia toolbar should appear on the same page as the edited HTML or float over the page."),
		DefaultValue(true),
		Bindable(true), 
		Browsable(true)
		]
		public bool ToolsOnPage
		{
			get { return GetValueFromViewState("ToolsOnPage", true); }
			set
			{
				ViewState["ToolsOnPage"] = value;
				properties["ToolsOnPage"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the width of the SydaTia toolbar.
		/// </summary>
		[
		Category("Toolbar"),
		Description("Gets or sets the width of the SydaTia toolbar."),
		TypeConverter(typeof(UnitConverter)),
		Bindable(true), 
		Browsable(true)]
		public Unit ToolsWidth
		{
			get { return GetValueFromViewState("ToolsWidth", Unit.Empty); }
			set
			{
				ViewState["ToolsWidth"] = value;
				properties["ToolsWidth"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia will use RadWindow windows or popup windows for its toolbars and dialogs.
		/// </summary>
		[
		Category("Appearance"),
		Description("Gets or sets the value indicating whether the SydaTia will use RadWindow windows or popup windows for its toolbars and dialogs."),
		DefaultValue(false),
		Browsable(true)
		]
		public bool UseClassicDialogs
		{
			get { return GetValueFromViewState("UseClassicDialogs", false); }
			set
			{
				ViewState["UseClassicDialogs"] = value;
				properties["UseClassicDialogs"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the SydaTia toolbar will be docked at the top of the page.
		/// </summary>
		[
		Category("Setup"),
		Description("Gets or sets the value indicating whether the SydaTia toolbar will be docked at the top of the page."),
		DefaultValue("False")
		]
		public bool UseFixedToolbar
		{
			get { return GetValueFromViewState("UseFixedToolbar", false); }
			set
			{
				ViewState["UseFixedToolbar"] = value;
				properties["UseFixedToolbar"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether SydaTia should use session variables or cookies to store its dialog related data.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the value indicating whether SydaTia should use session variables or cookies to store its dialog related data."),
		DefaultValue(false),
		Bindable(true), 
		Browsable(true)
		]
		public bool UseSession
		{
			get { return GetValueFromViewState("UseSession", false); }
			set
			{
				ViewState["UseSession"] = value;
				properties["UseSession"] = true;
			}
		}

		/// <summary>
		/// Sepecifies the width of the SydaTia box.
		/// </summary>
		[
		Category("Appearance"),
		Description("Sepecifies the width of the SydaTia box."),
		DefaultValue(typeof(Unit), "630px"),
		TypeConverter(typeof(UnitConverter)),
		NotifyParentProperty(true), 
		Bindable(true), 
		Browsable(true),
		PersistenceMode(PersistenceMode.Attribute)
		]
		public override Unit Width
		{
			// Stored under its own ViewState key with a default of 630 pixels, instead of going
			// through the base implementation.
			get { return GetValueFromViewState("Width", Unit.Pixel(630)); }
			set
			{
				ViewState["Width"] = value;
				properties["Width"] = true;
			}
		}
		/// <summary>
		/// Gets the text content of the SydaTia control inlcuding the XHTML markup.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the text content of the SydaTia control inlcuding the XHTML markup.")
		]
		public string Xhtml
		{
			get
			{
				if (Html == null || Html == string.Empty)
				{
					return string.Empty;
				}
					
				// The result is converted once per Html value and cached; the Html setter clears
				// the cache. Fragments are wrapped in <html> so the document has a single root,
				// and they are unwrapped again below.
				if (_convertedXhtml == null)
				{
					// Create a new instance of the SgmlReader class.
					SgmlReader reader = new SgmlReader();

					// Instruct the SgmlReader as to the doc type.
					reader.DocType = "HTML";
					// Lower-case folding makes the written root "<html>", which is what the unwrap
					// check below compares against.
					reader.CaseFolding = CaseFolding.ToLower;

					// step 3. Scrub the html, removing unbalanced tags, and other unfriendly html constructs. The SgmlReader does the scrubbing.
					string stringToProcess = Html;
					// The input check ignores case, so content already wrapped in
					// "<HTML>...</HTML>" is not wrapped again and keeps its root in the output.
					if (!(stringToProcess.ToLower().StartsWith("<html>") && (stringToProcess.ToLower().EndsWith("</html>"))))
					{
						stringToProcess = string.Format("<html>{0}</html>", stringToProcess);
					}

					// Specify the input for the SgmlReader.
					reader.InputStream = new StringReader(stringToProcess);

					// Supply a String to host the markup as XML, so that it will be readable by a web browser as XHTML.
					StringWriter sw = new StringWriter();

					// Construct an XmlTextWriter on the StringWriter, to write the XML content.
					XmlTextWriter xtw = new XmlTextWriter(sw);
					xtw.Formatting = Formatting.Indented;
					xtw.IndentChar = '\t';
            
					// Read the input Html.
					while(reader.Read())
					{
						// Write the output XHTML.
						xtw.WriteNode(reader, true);
					}
            
					// Close the XmlTextWriter.
					xtw.Close();
					_convertedXhtml = sw.ToString();
					// Only content that was wrapped above is unwrapped here. Substring skips the 6
					// characters of "<html>" and drops 13 in total, which includes the 7 of
					// "</html>". For an output of "<html><b>x</b></html>" (21 characters),
					// Substring(6, 8) gives "<b>x</b>". Escaped ampersands are turned back into
					// "&" only in this branch.
					if (_convertedXhtml.StartsWith("<html>") && !(Html.ToLower().StartsWith("<html>")))
					{
						_convertedXhtml = _convertedXhtml.Substring(6, _convertedXhtml.Length - 13).Replace("&amp;", "&");
					}
				}

				return _convertedXhtml;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to delete images.
		/// </summary>
		[
		Category("Documents"),
		Description("Gets or sets the paths where the SydaTia will be able to delete images."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DeleteDocumentsPaths
		{
			get { return GetValueFromViewState("DeleteDocumentsPaths", new string[] {}); }
			set
			{
				ViewState["DeleteDocumentsPaths"] = value;
				properties["DeleteDocumentsPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to delete flash animations.
		/// </summary>
		[
		Category("Flash"),
		Description("Gets or sets the paths where the SydaTia will be able to delete flash animations."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DeleteFlashPaths
		{
			get { return GetValueFromViewState("DeleteFlashPaths", new string[] {}); }
			set
			{
				ViewState["DeleteFlashPaths"] = value;
				properties["DeleteFlashPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to delete images.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the paths where the SydaTia will be able to delete images."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DeleteImagesPaths
		{
			get { return GetValueFromViewState("DeleteImagesPaths", new string[] {}); }
			set
			{
				ViewState["DeleteImagesPaths"] = value;
				properties["DeleteImagesPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to delete media files.
		/// </summary>
		[
		Category("Media"),
		Description("Gets or sets the paths where the SydaTia will be able to delete media files."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DeleteMediaPaths
		{
			get { return GetValueFromViewState("DeleteMediaPaths", new string[] {}); }
			set
			{
				ViewState["DeleteMediaPaths"] = value;
				properties["DeleteMediaPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to delete templates.
		/// </summary>
		[
		Category("Templates"),
		Description("Gets or sets the paths where the SydaTia will be able to delete templates."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DeleteTemplatePaths
		{
			get { return GetValueFromViewState("DeleteTemplatePaths", new string[] {}); }
			set
			{
				ViewState["DeleteTemplatePaths"] = value;
				properties["DeleteTemplatePaths"] = true;
			}
		}


		/// <summary>
		/// Gets or sets the file extension filters that control which files are shown in the Document Manager dialog.
		/// </summary>
		[
		Category("Documents"),
		Description("Gets or sets the file extension filters that control which files are shown in the Document Manager dialog."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DocumentsFilters
		{
			get { return GetValueFromViewState("DocumentsFilters", new string[] { "*.doc", "*.pdf" }); }
			set
			{
				ViewState["DocumentsFilters"] = value;
				properties["DocumentsFilters"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will look for documents.
		/// </summary>
		[
		Category("Documents"),
		Description("Gets or sets the paths where the SydaTia will look for documents."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] DocumentsPaths
		{
			get { return GetValueFromViewState("DocumentsPaths", new string[] {}); }
			set
			{
				ViewState["DocumentsPaths"] = value;
				properties["DocumentsPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will look for flash animations.
		/// </summary>
		[
		Category("Flash"),
		Description("Gets or sets the paths where the SydaTia will look for flash animations."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] FlashPaths
		{
			get { return GetValueFromViewState("FlashPaths", new string[] {}); }
			set
			{
				ViewState["FlashPaths"] = value;
				properties["FlashPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the file extension filters that control which files are shown in the Image Manager dialog.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the file extension filters that control which files are shown in the Image Manager dialog."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] ImagesFilters
		{
			// When nothing is set, the shared DEFAULT_IMAGE_FILTERS array instance is returned.
			get { return GetValueFromViewState("ImagesFilters", DEFAULT_IMAGE_FILTERS); }
			set
			{
				ViewState["ImagesFilters"] = value;
				properties["ImagesFilters"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will look for images.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the paths where the SydaTia will look for images."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] ImagesPaths
		{
			get { return GetValueFromViewState("ImagesPaths", new string[] { }); }
			set
			{
				ViewState["ImagesPaths"] = value;
				properties["ImagesPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the maximum file size in bytes allowed for uploading with the Document Manager dialog.
		/// </summary>
		[
		Category("Documents"),
		Description("Gets or sets the maximum file size in bytes allowed for uploading with the Document Manager dialog."),
		DefaultValue(512000),
		Bindable(true), 
		Browsable(true)
		]
		public int MaxDocumentSize
		{
			// 512000 bytes is 500 KB (500 × 1024).
			get { return GetValueFromViewState("MaxDocumentSize", 512000); }
			set
			{
				ViewState["MaxDocumentSize"] = value;
				properties["MaxDocumentSize"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the maximum file size in bytes allowed for uploading with the Flash Manager dialog.
		/// </summary>
		[
		Category("Flash"),
		Description("Gets or sets the maximum file size in bytes allowed for uploading with the Flash Manager dialog."),
		DefaultValue(102400),
		Bindable(true), 
		Browsable(true)
		]
		public int MaxFlashSize
		{
			// 102400 bytes is 100 KB (100 × 1024).
			get { return GetValueFromViewState("MaxFlashSize", 102400); }
			set
			{
				ViewState["MaxFlashSize"] = value;
				properties["MaxFlashSize"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the maximum file size in bytes allowed for uploading with the Image Manager dialog.
		/// </summary>
		[
		Category("Images"),
		Description("Gets or sets the maximum file size in bytes allowed for uploading with the Image Manager dialog."),
		DefaultValue(204800),
		Bindable(true), 
		Browsable(true)
		]
		public int MaxImageSize
		{
			// 204800 bytes is 200 KB (200 × 1024).
			get { return GetValueFromViewState("MaxImageSize", 204800); }
			set
			{
				ViewState["MaxImageSize"] = value;
				properties["MaxImageSize"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the maximum file size in bytes allowed for uploading with the Media Manager dialog.
		/// </summary>
		[
		Category("Media"),
		Description("Gets or sets the maximum file size in bytes allowed for uploading with the Media Manager dialog."),
		DefaultValue(5242880),
		Bindable(true), 
		Browsable(true)
		]
		public int MaxMediaSize
		{
			// 5242880 bytes is 5 MB (5 × 1024 × 1024).
			get { return GetValueFromViewState("MaxMediaSize", 5242880); }
			set
			{
				ViewState["MaxMediaSize"] = value;
				properties["MaxMediaSize"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the maximum file size in bytes allowed for uploading with the Template Manager dialog.
		/// </summary>
		[
		Category("Templates"),
		Description("Gets or sets the maximum file size in bytes allowed for uploading with the Template Manager dialog."),
		DefaultValue(204800),
		Bindable(true), 
		Browsable(true)
		]
		public int MaxTemplateSize
		{
			// 204800 bytes is 200 KB, the same limit as for images.
			get { return GetValueFromViewState("MaxTemplateSize", 204800); }
			set
			{
				ViewState["MaxTemplateSize"] = value;
				properties["MaxTemplateSize"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the file extension filters that control which files are shown in the Media Manager dialog.
		/// </summary>
		[
		Category("Media"),
		Description("Gets or sets the file extension filters that control which files are shown in the Media Manager dialog."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] MediaFilters
		{
			get { return GetValueFromViewState("MediaFilters", new string[] { "*.aif", "*.aifc", "*.aiff", "*.asf", "*.asx", "*.au", "*.avi", "*.m1v", "*.mid", "*.midi", "*.mov", "*.mp2", "*.mp2v", "*.mp3", "*.mpa", "*.mpe", "*.mpeg", "*.mpg", "*.mpv2", "*.rm", "*.rma", "*.rmi", "*.rmv", "*.snd", "*.wav", "*.wm", "*.wma", "*.wmv"}); }
			set
			{
				ViewState["MediaFilters"] = value;
				properties["MediaFilters"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will look for media files.
		/// </summary>
		[
		Category("Media"),
		Description("Gets or sets the paths where the SydaTia will look for media files."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] MediaPaths
		{
			get { return GetValueFromViewState("MediaPaths", new string[] {}); }
			set
			{
				ViewState["MediaPaths"] = value;
				properties["MediaPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the file extension filters that control which files are shown in the Template Manager dialog.
		/// </summary>
		[
		Category("Templates"),
		Description("Gets or sets the file extension filters that control which files are shown in the Template Manager dialog."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] TemplateFilters
		{
			get { return GetValueFromViewState("TemplateFilters", new string[] { "*.htm", "*.html" }); }
			set
			{
				ViewState["TemplateFilters"] = value;
				properties["TemplateFilters"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will look for templates.
		/// </summary>
		[
		Category("Templates"),
		Description("Gets or sets the paths where the SydaTia will look for templates."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] TemplatePaths
		{
			get { return GetValueFromViewState("TemplatePaths", new string[] {}); }
			set
			{
				ViewState["TemplatePaths"] = value;
				properties["TemplatePaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to upload documents.
		/// </summary>
		[
		Category("Documents"),
		Description("Gets or sets the paths where the SydaTia will be able to upload documents."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] UploadDocumentsPaths
		{
			get { return GetValueFromViewState("UploadDocumentsPaths", new string[] {}); }
			set
			{
				ViewState["UploadDocumentsPaths"] = value;
				properties["UploadDocumentsPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to upload flash animations.
		/// </summary>
		[
		Category("Flash"),
		Description("Gets or sets the paths where the SydaTia will be able to upload flash animations."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] UploadFlashPaths
		{
			get { return GetValueFromViewState("UploadFlashPaths", new string[] {}); }
			set
			{
				ViewState["UploadFlashPaths"] = value;
				properties["UploadFlashPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to upload images.
		/// </summary>	
		[
		Category("Images"),
		Description("Gets or sets the paths where the SydaTia will be able to upload images."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] UploadImagesPaths
		{
			get { return GetValueFromViewState("UploadImagesPaths", new string[] {}); }
			set
			{
				ViewState["UploadImagesPaths"] = value;
				properties["UploadImagesPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to upload media files.
		/// </summary>
		[
		Category("Media"),
		Description("Gets or sets the paths where the SydaTia will be able to upload media files."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] UploadMediaPaths
		{
			get { return GetValueFromViewState("UploadMediaPaths", new string[] {}); }
			set
			{
				ViewState["UploadMediaPaths"] = value;
				properties["UploadMediaPaths"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the paths where the SydaTia will be able to upload templates.
		/// </summary>
		[
		Category("Templates"),
		Description("Gets or sets the paths where the SydaTia will be able to upload templates."),
		Bindable(true), 
		TypeConverter(typeof(ListConverter)), 
		PersistenceMode(PersistenceMode.Attribute)
		]
		public string[] UploadTemplatePaths
		{
			get { return GetValueFromViewState("UploadTemplatePaths", new string[] {}); }
			set
			{
				ViewState["UploadTemplatePaths"] = value;
				properties["UploadTemplatePaths"] = true;
			}
		}

		/// <summary>
		/// Stored in the dialog hashtable as DatabaseConnectionString; only the part up to the last
		/// '=' is written to the table file.
		/// </summary>
		public string dbstring
		{
			get { return GetValueFromViewState("dbstring", "");  }
			set
			{
				ViewState["dbstring"] = value;
				properties["dbstring"] = true;
			}
		}

		/// <summary>
		/// The folder in which RenewRadSessionHashtableMembers creates table.hsh.
		/// </summary>
		public string appFolder
		{
			get { return GetValueFromViewState("appFolder", ""); }
			set
			{
				ViewState["appFolder"] = value;
				properties["appFolder"] = true;
			}
		}

		/// <summary>
		/// Stored in the dialog hashtable and the table file under CodiceSito.
		/// </summary>
		public string idsito
		{
			get { return GetValueFromViewState("idsito", ""); }
			set
			{
				ViewState["idsito"] = value;
				properties["idsito"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the validation group to which this validation control belongs.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets or sets the name of the validation group to which this validation control belongs."),
		DefaultValue(""),
		Bindable(true)
		]
		public string ValidationGroup
		{
			get { return GetValueFromViewState("ValidationGroup", string.Empty); }
			set
			{
				this.ViewState["ValidationGroup"] = value;
			}
		}

		/// <summary>
		/// Private, so it can be set only through the config file's UseDiv entry.
		/// </summary>
		private bool UseDiv
		{
		    get { return GetValueFromViewState("UseDiv", false); }
		    set
			{ 
				ViewState["UseDiv"] = value; 
				properties["UseDiv"] = true;
			}
		}

		#endregion

		#region SydaTia-specific collections

		/// <summary>
		/// Gets the collection containing the colors to put in the Foreground and Background color dropdowns
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the colors to put in the Foreground and Background color dropdowns"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public StringCollection Colors
		{
			get
			{
				// Every collection getter loads the tools file on first use, so reading any of
				// them may read a file or ViewState.
				EnsureToolsFileLoaded();
				return _colors;
			}
		}
		
		/// <summary>
		/// Gets the collection containing the context menus
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ContextMenuCollection ContextMenus
		{
		    get
		    {
    			EnsureToolsFileLoaded();
    			return _contextMenus;
		    }
		}

		/// <summary>
		/// Gets the collection containing the CSS classes to put in the Apply CSS Class dropdown.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the CSS classes to put in the Apply CSS Class dropdown."), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public KeyValueCollection CssClasses
		{
			get
			{
				EnsureToolsFileLoaded();
				return _cssClasses;
			}
		}

		/// <summary>
		/// Gets the collection containing the configurable parameters of the SydaTia dialogs.
		/// </summary>
		[
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public DialogParametersDictionary DialogParameters
		{
			get
			{
				EnsureToolsFileLoaded();
				return _dialogParameters;
			}
		}

		/// <summary>
		/// Gets the collection containing the custom font names to put in the Font dropdown.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the custom font names to put in the Font dropdown."), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public StringCollection FontNames
		{
			get
			{
				EnsureToolsFileLoaded();
				return _fontNames;
			}
		}

		/// <summary>
		/// Gets the collection containing the custom font sizes to put in the [Size] dropdown
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the custom font sizes to put in the [Size] dropdown"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public IntCollection FontSizes
		{
			get
			{
				EnsureToolsFileLoaded();
				return _fontSizes;
			}
		}

		/// <summary>
		/// Gets the collection containing the available languages for spellchecking.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the available languages for spellchecking."), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public KeyValueCollection Languages
		{
			get
			{
				EnsureToolsFileLoaded();
				return _languages;
			}
		}

		/// <summary>
		/// Gets the collection containing the links to put in the Custom Links dropdown.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the links to put in the Custom Links dropdown."), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Link Links
		{
			get
			{
				EnsureToolsFileLoaded();
				return _rootLink;
			}
		}

		/// <summary>
		/// Gets the collection containing the SydaTia modules loaded from the ToolsFile.
		/// </summary>
		[
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ModuleCollection Modules
		{
			get
			{
				EnsureToolsFileLoaded();
				return _modules;
			}
		}

		/// <summary>
		/// Gets the collection containing the paragraph styles to put in the Paragraph Style dropdown.
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the paragraph styles to put in the Paragraph Style dropdown."), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public KeyValueCollection Paragraphs
		{
			get
			{
				EnsureToolsFileLoaded();
				return _paragraphs;
			}
		}

		/// <summary>
		/// Gets the collection containing the snippets to put in the Code Snippet dropdown
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the snippets to put in the Code Snippet dropdown"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public KeyValueCollection Snippets
		{
			get
			{
				EnsureToolsFileLoaded();
				return _snippets;
			}
		}
		/// <summary>
		/// Gets the collection containing the symbols to put in the Symbols dropdown
		/// </summary>
		[
		Browsable(false),
		Description("Gets the collection containing the symbols to put in the Symbols dropdown"), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public SymbolCollection Symbols
		{
			get
			{
				EnsureToolsFileLoaded();
				return _symbols;
			}
		}

		/// <summary>
		/// Gets the collection containing the toolbars loaded from the ToolsFile.
		/// </summary>
		[
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ToolbarCollection Toolbars
		{
			get
			{
				EnsureToolsFileLoaded();
				return _toolbars;
			}
		}
		#endregion

		#region Added by cms - ViewState directly in XML

		[Browsable(false), Bindable(false)]
        public bool PassSessionData
        {
            // Not flagged in properties and not read from the config file. Only
            // SetRadSessionVariables consults it, and only when UseSession is false.
            get { return GetValueFromViewState("PassSessionData", true);  }
            set
            {
                ViewState["PassSessionData"] = value;
            }
        }
		
		#endregion
                
		#region Client-Side Events

		/// <summary>
		/// Gets or sets the name of the client-side function which will be executed after the SydaTia is loaded
		/// </summary>
		[
		Description("Gets or sets the name of the client-side function which will be executed after the SydaTia is loaded")
		]
		public string OnClientLoad
		{
			get { return GetValueFromViewState("OnClientLoad", string.Empty); }
			set
			{
				ViewState["OnClientLoad"] = value;
				properties["OnClientLoad"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the client-side function which will be executed before a command is processed
		/// </summary>
		[
		Description("Gets or sets the name of the client-side function which will be executed before a command is processed")
		]
		public string OnClientCommandExecuting
		{
			get { return GetValueFromViewState("OnClientCommandExecuting", string.Empty); }
			set
			{
				ViewState["OnClientCommandExecuting"] = value;
				properties["OnClientCommandExecuting"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the client-side function which will be executed after a command is processed.
		/// </summary>
		[
		Description("Gets or sets the name of the client-side function which will be executed after a command is processed.")
		]
		public string OnClientCommandExecuted
		{
			get { return GetValueFromViewState("OnClientCommandExecuted", string.Empty); }
			set
			{
				ViewState["OnClientCommandExecuted"] = value;
				properties["OnClientCommandExecuted"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the client-side function which will be executed before the SydaTia mode (Design, Html, Preview) is changed.
		/// </summary>
		[
		Description("Gets or sets the name of the client-side function which will be executed before the SydaTia mode (Design, Html, Preview) is changed.")
		]
		public string OnClientModeChange
		{
			get { return GetValueFromViewState("OnClientModeChange", string.Empty); }
			set
			{
				ViewState["OnClientModeChange"] = value;
				properties["OnClientModeChange"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the client-side function which will be executed before the SydaTia submit is initiated.
		/// </summary>
		[
		Description("Gets or sets the name of the client-side function which will be executed before the SydaTia submit is initiated.")
		]
		public string OnClientSubmit
		{
			get { return GetValueFromViewState("OnClientSubmit", string.Empty); }
			set
			{
				ViewState["OnClientSubmit"] = value;
				properties["OnClientSubmit"] = true;
			}
		}

		/// <summary>
		/// Gets or sets the name of the client-side function which will be executed when the SydaTia [Cancel] button is clicked.
		/// </summary>
		[
		Description("Gets or sets the name of the client-side function which will be executed when the SydaTia [Cancel] button is clicked.")
		]
		public string OnClientCancel
		{
			get { return GetValueFromViewState("OnClientCancel", string.Empty); }
			set
			{
				ViewState["OnClientCancel"] = value;
				properties["OnClientCancel"] = true;
			}
		}
		#endregion

		#region Properties

		private string GetSymeZaControlsDir()
		{
			// Cached for the lifetime of the instance. A leading "~/" is replaced by the
			// application path, e.g. "~/SymeZaControls/" under an application at "/site/" becomes
			// "/site/SymeZaControls/". Other values are used as given.
			if (_SymeZaControlsDir == null)
			{
				string verifiedControlsDir = Utility.VerifyTrailingSlash(SymeZaControlsDir);
				
				if (verifiedControlsDir.StartsWith("~/"))
				{
					verifiedControlsDir = verifiedControlsDir.Substring(2);
					_SymeZaControlsDir = GetApplicationPath() + verifiedControlsDir;
				}
				else
				{
					_SymeZaControlsDir = Utility.VerifyTrailingSlash(SymeZaControlsDir);	
				}
			}
			return _SymeZaControlsDir; 
		}

		private string GetApplicationPath()
		{
		    // Read from the current request once and then cached, so it needs a live Context.
		    if (this._applicationPath == null)
			{
				this._applicationPath = Utility.VerifyTrailingSlash(this.Context.Request.ApplicationPath);
			}
			return this._applicationPath;
		}

		internal string GetBaseScheme()
		{
			// Cached until Scheme changes. It also depends on the controls directory and the
			// application path, which are cached themselves.
			if (_baseScheme == null)
			{
				_baseScheme = Class1.BuildBaseSchemePath(GetApplicationPath(), GetSymeZaControlsDir() + RELATIVE_LOCALIZATION_FILES_LOCATION, Scheme);
			}
			return _baseScheme;
		}

		private string GetBrowserString()
		{
			if (_browserString == null)
			{
				if (this.Context.Request.Browser.Browser == "IE")
				{
					if (this.Context.Request.Browser.MajorVersion < 5 || (this.Context.Request.Browser.MajorVersion == 5 && this.Context.Request.Browser.MinorVersion < .5))
					{
						_browserString = "NA";
					}
					else
					{
						_browserString = "IE";
					}
				}
				else if (this.Context.Request.UserAgent != null && Regex.Match(this.Context.Request.UserAgent, @"rv:((1\.(3|4|5|6|7|8|9|10))|((2|3|4|5)\.\d))", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
				{
					_browserString = "NS";
				}
				else
				{
					_browserString = "NA";
				}
			}
			return _browserString;
		}

		private string GetBlankIFrameLocation()
		{
			if (_blankIFrameLocation == null)
			{
				_blankIFrameLocation = GetSymeZaControlsDir() + "Editor/Dialogs/blank.html";
			}
			return _blankIFrameLocation;
		}

		private object GetValueFromViewStateBase(string key, object defaultValue)
		{
			// A null entry counts as unset, so assigning null to a reference-typed property brings
			// back its default.
			if (this.ViewState[key] == null)
			{
				return defaultValue;
			}
			return this.ViewState[key];
		}


		#region Getter Functions
		/// <summary>
		/// The typed overloads unbox the stored object; an entry whose type differs from the
		/// overload's throws InvalidCastException.
		/// </summary>
		private string GetValueFromViewState(string key, string defaultValue)
		{
			return (string)GetValueFromViewStateBase(key, defaultValue);
		}
		private int GetValueFromViewState(string key, int defaultValue)
		{
			return (int)GetValueFromViewStateBase(key, defaultValue);
		}
		private bool GetValueFromViewState(string key, bool defaultValue)
		{
			return (bool)GetValueFromViewStateBase(key, defaultValue);
		}
		private Unit GetValueFromViewState(string key, Unit defaultValue)
		{
			return (Unit)GetValueFromViewStateBase(key, defaultValue);
		}
		private string[] GetValueFromViewState(string key, string[] defaultValue)
		{
			return (string[])GetValueFromViewStateBase(key, defaultValue);
		}
		#endregion
		#endregion

		#region Private methods

		/// <summary>
		/// Processes objects of the SydaTia control's parent hierarchy.
		/// </summary>
		private void ProcessParentControls()
		{
		    // TemplateControl is the page or user control whose markup declares this control. The
		    // resulting name is therefore the .aspx or .ascx file that SaveInCurrentFile rewrites,
		    // e.g. "~/admin/edit.ascx" gives "edit.ascx".
		    string virtualPath = this.TemplateControl.AppRelativeVirtualPath;
            SydaTiaPage = virtualPath.Substring(virtualPath.LastIndexOf("/") + 1);
            for (Control c = this.Parent; c != null && (SydaTiaPage == null || SydaTiaForm == null); c = c.Parent)
            {
				// The walk stops at the nearest HtmlForm ancestor. Without one, SydaTiaForm stays
				// null, and Render falls back to the read-only view.
				if (c is HtmlForm)
				{
					SydaTiaForm = c;
				}
			}	
			// Marks the walk as done, so Render and SaveInCurrentFile run it only once per
			// instance.
			hasProcessParentPassed = true;
		}

		private string GetMessage(string message, bool isInEditor)
		{
		    SymeZa.SydaTiaUtils.ControlVersion controlVersion = new SymeZa.SydaTiaUtils.ControlVersion();
		    string logo = String.Format("<div class=\"RadEErrorMessage\">r.a.d.<b>editor</b>{0} {1}</div>", "" +
		                                controlVersion.MajorMinorBuild, message);
            
			// Inside the editor layout the message becomes a table row spanning three columns.
			if (isInEditor)
			{
				logo = string.Format("<tr><td colspan=\"3\">{0}</td></tr>", logo);
			}
			return logo;
		}

		#endregion

		#region Internal methods

		#region Events

		/// <summary>
		/// Occurs when the state of the SydaTia changes from editable to non-editable, or vice versa. 
		/// </summary>
		public event EditableChangedEventHandler EditableChanged;

		/// <summary>
		/// Raises the EditableChanged event.
		/// </summary>
		/// <param name="e">An EditableChangedEventArgs that contains the event data.</param>
		protected virtual void OnEditableChanged(EditableChangedEventArgs e)
		{
			if (EditableChanged != null)
			{
				EditableChanged(this, e);
			}
		}

		/// <summary>
		/// Occurs when the content of the SydaTia is changed.
		/// </summary>
		public event EventHandler TextChanged;

		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnTextChanged(EventArgs e)
		{
			if (TextChanged != null)
			{
				TextChanged(this, e);
			}
		}

		/// <summary>
		/// Occurs when the user clicks the [Cancel] button.
		/// </summary>
		public event EventHandler CancelClicked;

		/// <summary>
		/// Raises the CancelClicked event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnCancelClicked(EventArgs e)
		{
			if (CancelClicked != null)
			{
				CancelClicked(this, e);
			}
		}

		/// <summary>
		/// Occurs when the user clicks the [Submit] button.
		/// </summary>
		public event EventHandler SubmitClicked;

		/// <summary>
		/// Raises the SubmitClicked event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnSubmitClicked(EventArgs e)
		{
			if (SubmitClicked != null)
			{
				SubmitClicked(this, e);
			}
		}

		#endregion

		#region Inherited methods

		/// <summary>
		/// Raises post-back events that require server handling.
		/// </summary>
		/// <param name="eventArgument">A String that represents an optional event argument to pass to the event handler.</param>
		public void RaisePostBackEvent(string eventArgument)
		{
			switch (eventArgument)
			{
				case SUBMIT_EVENT_ARGUMENT:
					// SubmitClicked fires before the save. Handlers therefore see the posted Html,
					// and they can turn SaveInFile off to keep the page file unchanged.
					OnSubmitClicked(EventArgs.Empty);
					if (SaveInFile)
					{
						SaveInCurrentFile();
						// EditableChanged is raised before Editable is updated, so handlers that
						// read Editable still see the previous state. Editable is cleared even
						// when the save fails; Render then shows the editor with the error because
						// postbackErrorMessage is set.
						OnEditableChanged(new EditableChangedEventArgs(false));
						Editable = false;
					}
					break;
				case EDIT_EVENT_ARGUMENT:
					// As with submit, handlers run while Editable still holds its old value.
					OnEditableChanged(new EditableChangedEventArgs(true));
					Editable = true;
					break;
				case CANCEL_EVENT_ARGUMENT:
					// Cancel changes no state here; LoadPostData has already ignored the posted
					// content for this argument.
					OnCancelClicked(EventArgs.Empty);
					break;
			}
		}

		/// <summary>
		/// When implemented by a class, processes post data for the control.
		/// </summary>
		/// <param name="postDataKey">The key identifier for the control.</param>
		/// <param name="postCollection">The collection of all incoming name values.</param>
		/// <returns>True if the server control's post data indicates that the control has changed; otherwise, false.</returns>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
		{
			// A cancel postback leaves Html untouched, so anything typed before cancelling is
			// discarded.
			if (postCollection["__EVENTARGUMENT"] != CANCEL_EVENT_ARGUMENT)
			{
				string current = this.Html;
				// The hidden textarea holds percent-encoded content (see FormatContent), so it is
				// decoded before the comparison.
				string posted = FormatContent(postCollection[this.UniqueID], false);
				// Returning true only on a real change makes the framework call
				// RaisePostDataChangedEvent, which raises TextChanged. An unchanged round trip,
				// such as one from the read-only view, raises nothing.
				if (current == null || !(current.Equals(posted)))
				{
					Html = posted;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// When implemented by a class, signals the server control to notify the ASP.NET application that the state of the control has changed.
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
			OnTextChanged(EventArgs.Empty);
		}

		#endregion
        
		#region Session and cookie handling

		private void SetRadSessionVariables()
		{
			//create a unique index
		    Guid g = this.Page.GetType().GUID;
			// The key combines the page type's GUID with ClientID, e.g. "SydaTia:<guid>:Editor1".
			// Two editors on one page get separate data, and so do equal ClientIDs on different
			// page types.
			string guidString = g.ToString();
			string cookieName = string.Format("SydaTia:{0}:{1}", guidString, this.ClientID);
			
			Hashtable radsessionHashtable = null;

			// If UseSession is set but session state is off or unavailable, nothing is stored at
			// all.
			if (UseSession)
			{
				if (this.Context.Session != null && this.Context.Session.Mode != SessionStateMode.Off)
				{
					// The table is created once per session and refreshed with the current
					// settings on every render.
					radsessionHashtable = (Hashtable)this.Page.Session[cookieName];
					if (radsessionHashtable == null)
					{
						radsessionHashtable = new Hashtable();
						this.Page.Session[cookieName] = radsessionHashtable;
					}

					RenewRadSessionHashtableMembers(radsessionHashtable);
				}
			}
			else if (PassSessionData)
			{
				// On this path the tools file is read again on every render, even when it was
				// already loaded or restored from ViewState.
				LoadToolsFile();

				//get it from the request
				HttpCookie hashTableCookie = this.Context.Request.Cookies[cookieName];
				// The cookie carries only a random GUID; the data lives in the application cache
				// under "SydaTia" followed by that GUID. The cookie is given no expiry, so it
				// lasts for the browser session, and a request without it starts a new cache
				// entry.
				if (hashTableCookie != null)
				{
					//there is a cookie
					if (this.Context.Cache["SydaTia" + hashTableCookie.Value] != null)
					{
						//if object exists in server scope
						radsessionHashtable = (Hashtable)this.Context.Cache["SydaTia" + hashTableCookie.Value];
						RenewRadSessionHashtableMembers(radsessionHashtable);
					}
					else
					{
						//there is a cookie on user side but the server lost the object 
						//maybe server restarted somehow 
						//create a new session hashtable
						radsessionHashtable = new Hashtable();
						RenewRadSessionHashtableMembers(radsessionHashtable);
						// The entry uses a sliding expiration of CookieExpirationTime minutes with
						// NotRemovable priority. Memory pressure does not drop it; it expires only
						// after that long without access, or when the application restarts.
						this.Context.Cache.Add("SydaTia" + hashTableCookie.Value, radsessionHashtable, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(CookieExpirationTime), System.Web.Caching.CacheItemPriority.NotRemovable, null);
					}
				}
				else
				{
					//create a new one
					hashTableCookie = new HttpCookie(cookieName, Guid.NewGuid().ToString());

					//add cookie to user
					this.Context.Response.Cookies.Add(hashTableCookie);

					//create a new session hashtable 
					radsessionHashtable = new Hashtable();

					RenewRadSessionHashtableMembers(radsessionHashtable);

					//add it to cache with a unique key and attach it to our cookie
					this.Context.Cache.Add("SydaTia" + hashTableCookie.Value, radsessionHashtable, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(CookieExpirationTime), System.Web.Caching.CacheItemPriority.NotRemovable, null);
				}
			}
		}
        
		private void RenewRadSessionHashtableMembers(Hashtable hashtable)
		{
		    // The lock is static, so renders in the same process take turns writing table.hsh.
		    // FileMode.Create truncates the file, so it holds only the settings of the last
		    // render.
		    lock (tableFileLock)
		    {
		    FileStream myOutFile = new FileStream(appFolder + @"\table.hsh", FileMode.Create, FileAccess.Write);
		    StreamWriter myWriter = new StreamWriter(myOutFile);
		    string[] array = new string[1];
		    hashtable["ImagesPaths"] = ImagesPaths;
		    array = ImagesPaths;
		    // Each line has the form "Name§value". For path lists the hashtable gets the whole
		    // array but the file gets only the first entry, e.g. { "~/a", "~/b" } writes
		    // "ImagesPaths§~/a", and an empty list writes "ImagesPaths§".
		    myWriter.WriteLine("ImagesPaths§" + FirstPath(array));
		    hashtable["UploadImagesPaths"] = UploadImagesPaths;
		    array = UploadImagesPaths;
		    myWriter.WriteLine("UploadImagesPaths§" + FirstPath(array));
		    hashtable["DeleteImagesPaths"] = DeleteImagesPaths;
		    array = DeleteImagesPaths;
		    myWriter.WriteLine("DeleteImagesPaths§" + FirstPath(array));
		    hashtable["MaxImageSize"] = MaxImageSize;
		    myWriter.WriteLine("MaxImageSize§" + MaxImageSize);
		    hashtable["ThumbSuffix"] = ThumbSuffix;
		    myWriter.WriteLine("ThumbSuffix§" + ThumbSuffix);
		    hashtable["AllowThumbGeneration"] = AllowThumbGeneration;
		    myWriter.WriteLine("AllowThumbGeneration§" + AllowThumbGeneration);
		    hashtable["FlashPaths"] = FlashPaths;
		    array = FlashPaths;
		    myWriter.WriteLine("FlashPaths§" + FirstPath(array));
		    hashtable["UploadFlashPaths"] = UploadFlashPaths;
		    array = UploadFlashPaths;
		    myWriter.WriteLine("UploadFlashPaths§" + FirstPath(array));
		    hashtable["DeleteFlashPaths"] = DeleteFlashPaths;
		    array = DeleteFlashPaths;
		    myWriter.WriteLine("DeleteFlashPaths§" + FirstPath(array));
		    hashtable["MaxFlashSize"] = MaxFlashSize;
		    myWriter.WriteLine("MaxFlashSize§" + MaxFlashSize);
		    hashtable["DocumentsPaths"] = DocumentsPaths;
		    array = DocumentsPaths;
		    myWriter.WriteLine("DocumentsPaths§" + FirstPath(array));
		    hashtable["UploadDocumentsPaths"] = UploadDocumentsPaths;
		    array = UploadDocumentsPaths;
		    myWriter.WriteLine("UploadDocumentsPaths§" + FirstPath(array));
		    hashtable["DeleteDocumentsPaths"] = DeleteDocumentsPaths;
		    array = DeleteDocumentsPaths;
		    myWriter.WriteLine("DeleteDocumentsPaths§" + FirstPath(array));
		    hashtable["MaxDocumentSize"] = MaxDocumentSize;
		    myWriter.WriteLine("MaxDocumentSize§" + MaxDocumentSize);
		    hashtable["MediaPaths"] = MediaPaths;
		    array = MediaPaths;
		    myWriter.WriteLine("MediaPaths§" + FirstPath(array));
		    hashtable["UploadMediaPaths"] = UploadMediaPaths;
		    array = UploadMediaPaths;
		    myWriter.WriteLine("UploadMediaPaths§" + FirstPath(array));
		    hashtable["DeleteMediaPaths"] = DeleteMediaPaths;
		    array = DeleteMediaPaths;
		    myWriter.WriteLine("DeleteMediaPaths§" + FirstPath(array));
		    hashtable["MaxMediaSize"] = MaxMediaSize;
		    myWriter.WriteLine("MaxMediaSize§" + MaxMediaSize);
		    // Only the text up to and including the last '=' goes into the file, e.g. "a=1;b=2"
		    // gives "a=1;b=". Without any '=', LastIndexOf returns -1 and the written value is
		    // empty. The hashtable still receives the full string.
		    string conn = dbstring.Substring(0, dbstring.LastIndexOf("=") + 1);
		    hashtable["DatabaseConnectionString"] = dbstring;
		    myWriter.WriteLine("DatabaseConnectionString§" + conn);
		    hashtable["CodiceSito"] = idsito;
		    myWriter.WriteLine("CodiceSito§" + idsito);
		    hashtable["TemplatePaths"] = TemplatePaths;
		    array = TemplatePaths;
		    myWriter.WriteLine("TemplatePaths§" + FirstPath(array));
		    hashtable["UploadTemplatePaths"] = UploadTemplatePaths;
		    array = UploadTemplatePaths;
		    myWriter.WriteLine("UploadTemplatePaths§" + FirstPath(array));
            hashtable["DeleteTemplatePaths"] = DeleteTemplatePaths;
		    array = DeleteTemplatePaths;
		    myWriter.WriteLine("DeleteTemplatePaths§" + FirstPath(array));
            hashtable["MaxTemplateSize"] = MaxTemplateSize;
		    myWriter.WriteLine("MaxTemplateSize§" + MaxTemplateSize);
			
            // The callback entries are refreshed only when at least one handler name is set. In a
            // table reused from the session or cache, a handler whose name is now empty has its
            // old entry removed.
            if (OnFileUpload != string.Empty || OnFileDelete != string.Empty)
            {		
                hashtable["AssemblyName"] = assemblyName;
		        myWriter.WriteLine("AssemblyName§" + assemblyName);
                
		        hashtable["ClassName"] = className;
		        myWriter.WriteLine("ClassName§" + className);

                if (OnFileUpload != string.Empty)
                {
                    hashtable["OnFileUpload"] = OnFileUpload;
                    myWriter.WriteLine("OnFileUpload§" + OnFileUpload);
                }
                else 
                {
                    if (hashtable.ContainsKey("OnFileUpload"))
                    {
                        hashtable.Remove("OnFileUpload");
                    }
                   
                }

                if (OnFileDelete != string.Empty)
                {
                    hashtable["OnFileDelete"] = OnFileDelete;
                    myWriter.WriteLine("OnFileDelete§" + OnFileDelete);
                }
                else
                {
                    if (hashtable.ContainsKey("OnFileDelete"))
                    {
                        hashtable.Remove("OnFileDelete");
                    }
                    
                }

                
			}
            // Lines are buffered by the writer and reach the file when it is closed here.
            myWriter.Close();
            myWriter.Dispose();
            myOutFile.Close();
            myOutFile.Dispose();
		    }
			}

		private static readonly object tableFileLock = new object();

		/// <summary>
		/// An empty list yields an empty string instead of an index error.
		/// </summary>
		private static string FirstPath(string[] paths)
		{
			return paths.Length > 0 ? paths[0] : string.Empty;
		}

		/// <summary>
		/// Sets all *Paths properties of the SydaTia
		/// </summary>
		/// <param name="paths">The paths.</param>
		/// <param name="fileTypes">The file types.</param>
		/// <param name="fileOptions">The file options.</param>
		public void SetPaths(string[] paths, EditorFileTypes fileTypes, EditorFileOptions fileOptions)
		{
			// Rows follow typesArray and columns follow optionsArray, so pathProperties[i, j] must
			// stay aligned with both. The names are resolved by reflection, so a renamed property
			// makes GetProperty return null and the call fails at run time.
			string[,] pathProperties = new string[,]
			                           	{
			                           		{"ImagesPaths", "DeleteImagesPaths", "UploadImagesPaths"},
			                           		{"FlashPaths", "DeleteFlashPaths", "UploadFlashPaths"},
			                           		{"MediaPaths", "DeleteMediaPaths", "UploadMediaPaths"},
			                           		{"DocumentsPaths", "DeleteDocumentsPaths", "UploadDocumentsPaths"},
			                           		{"TemplatePaths", "DeleteTemplatePaths", "UploadTemplatePaths"}
			                           	};
			EditorFileTypes[] typesArray = new EditorFileTypes[] {EditorFileTypes.Images, EditorFileTypes.Flash, EditorFileTypes.Media, EditorFileTypes.Documents, EditorFileTypes.Template};
			EditorFileOptions[] optionsArray = new EditorFileOptions[] {EditorFileOptions.Browse, EditorFileOptions.Delete, EditorFileOptions.Upload};

			for (int i = 0; i < typesArray.Length; i++)
			{
				for (int j = 0; j < optionsArray.Length; j++)
				{
					EditorFileTypes fileType = typesArray[i];
					EditorFileOptions fileOption = optionsArray[j];
					// Both arguments are flag sets. Example: Images | Media combined with Upload
					// sets UploadImagesPaths and UploadMediaPaths to the same array. Going through
					// the property setters also flags them in properties, so a config file applied
					// later leaves them alone.
					if ((fileOption & fileOptions) > 0 && (fileType & fileTypes) > 0)
					{
						string propertyName = pathProperties[i, j];
						this.GetType().GetProperty(propertyName).SetValue(this, paths, null);
					}
				}
			}
		}
		#endregion
		private void SaveInCurrentFile()
		{
			try
			{
				if (!hasProcessParentPassed)
				{
					ProcessParentControls();
				}
				// The file is opened read-write with sharing, so one stream serves both to read
				// the markup and to write it back. Its path is the directory of the declaring
				// template plus the file name found by ProcessParentControls.
				FileStream fileStream = new FileStream(this.MapPathSecure(this.TemplateSourceDirectory + "/" + SydaTiaPage), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				StreamReader stream = new StreamReader(fileStream, System.Text.Encoding.GetEncoding(FileEncoding));

                string fileContent = stream.ReadToEnd();

                // This finds the opening tag, with any tag prefix, whose ID attribute matches this
                // control's ID, quoted or not. Group 1 captures the prefix so that the matching
                // closing tag can be built.
                Match m = Regex.Match(fileContent, @"<(\w+):SydaTia[^>]*ID\s*=\s*['""]?" + this.ID + @"['""]?[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);
				if (m.Success)
				{
				    string tagContent = SaveAsXhtml ? Xhtml : Html;
				    // Content containing "<%" or runat=server is refused, so the saved page never
				    // receives server code or server controls. The file stays unchanged, and the
				    // message appears on the next render.
				    if (Regex.IsMatch(tagContent, @"<%|runat\s*=\s*['""]?server", RegexOptions.IgnoreCase))
				    {
				        stream.Close();
				        postbackErrorMessage = GetMessage(messageServerControls, false);
				        return;
				    }
				    Regex closingTagRegex = new Regex(string.Concat(@"</", m.Groups[1].Value, @":SydaTia>"), RegexOptions.IgnoreCase | RegexOptions.Compiled);
					// The search for the closing tag starts right after the opening tag, so a
					// closing tag belonging to an earlier editor in the file is never taken.
					Match closingMatch = closingTagRegex.Match(fileContent, m.Index + m.Length);

					// Everything between the opening and closing tags is replaced by the new
					// content; both tags stay in place.
					fileContent = fileContent.Remove(m.Index + m.Length, closingMatch.Index - (m.Index + m.Length));
					fileContent = fileContent.Insert(m.Index + m.Length, tagContent);

					fileStream.Seek(0, SeekOrigin.Begin);
					StreamWriter writer = new StreamWriter(fileStream, System.Text.Encoding.GetEncoding(FileEncoding));
					// The stream is truncated before writing because the new text may be shorter
					// than the old file. Without this, the tail of the old content would remain
					// after the written text.
					writer.BaseStream.SetLength(0);
					writer.Write(fileContent);
					writer.Flush();
					writer.Close();
				}
				else
				{
					stream.Close();
				}
			}
			catch (NotSupportedException)
			{
				// Encoding.GetEncoding throws NotSupportedException for a code page the platform
				// does not provide.
				postbackErrorMessage = GetMessage(messageFileEncoding, false);
			}
			catch (DirectoryNotFoundException)
			{
				postbackErrorMessage = GetMessage(messageDirectoryNotFound, false);
			}
			catch (FileNotFoundException e)
			{
				postbackErrorMessage = GetMessage(messageFileNotFound + e.Message, false);
			}
			catch (Exception)
			{
				// Any other failure, such as denied access or a sharing conflict, is reported as a
				// write problem. No save error is thrown; each one is shown on the next render
				// through postbackErrorMessage.
				postbackErrorMessage = GetMessage(messageCannotWrite, false);
			}
		}
        
		private LiteralControl FindContentsControl()
		{
			// The spell checker is added as a child after the parsed literal, so when it exists
			// the expected child count is two. Any other shape, such as an empty tag with no
			// literal, yields a new empty literal that is not attached to the control.
			int shift = (this._spell != null) ? 1 : 0;
			if (this.Controls.Count != 1 + shift)
			{
				return new LiteralControl("");
			}

			if (this.Controls[0] is LiteralControl)
			{
				return (LiteralControl)this.Controls[0];
			}
			return (LiteralControl)this.Controls[1];
		}

		private string[] FormatCssFilePaths()
		{
			string[] fixedPaths = new string[CssFiles.Length];
			for (int i = 0; i < CssFiles.Length; i++)
			{
				string currentSheet = CssFiles[i];
				// Only "~/" paths are resolved; absolute URLs and relative paths pass through
				// unchanged.
				if (currentSheet.StartsWith("~/"))
				{
					fixedPaths[i] = GetApplicationPath() + currentSheet.Substring(2);
				}
				else
				{
					fixedPaths[i] = currentSheet;
				}
			}
			return fixedPaths;
		}

		private string BuildSnippets(ref StringBuilder jsArrayBuilder)
		{
			StringBuilder hiddenTextAreas = new StringBuilder();
			jsArrayBuilder.Append("[");
			int count = 0;
			for (int i = 0; i < Snippets.Count; i++)
			{
				// Snippet bodies go into hidden textareas, percent-encoded by FormatContent.
				// Because that encoding removes '{' and '}', these textareas can be prepended to
				// the initialize template before string.Format.
				hiddenTextAreas.AppendFormat("<textarea rows=\"40\" cols=\"80\" id=\"{0}SydaTiaSnippet{1}\" style=\"display:none\">{3}</textarea>", this.ClientID, count, Snippets[i].Key, FormatContent(Snippets[i].Value, true));
				// The script array lists pairs of textarea id and snippet name, e.g.
				// [["Editor1SydaTiaSnippet0","Header"]].
				jsArrayBuilder.AppendFormat("[\"{0}SydaTiaSnippet{1}\",\"{2}\"],", this.ClientID, count, Snippets[i].Key);	
				count++;
			}
			// This drops the trailing comma; with no snippets the result is "[]".
			if (count > 0)
			{
				jsArrayBuilder.Remove(jsArrayBuilder.Length - 1, 1);
			}
			jsArrayBuilder.Append("]");
			return hiddenTextAreas.ToString();
		}

		private string BuildHiddenField()
		{

			// The textarea's name is UniqueID, so its value posts back under the key that
			// LoadPostData reads. The content is percent-encoded here and decoded there.
			return string.Format("<textarea style=\"display:none;\" id=\"{0}\" name=\"{1}\">{2}</textarea>", HIDDEN_TEXTAREA_ID_PREFIX + this.ClientID, this.UniqueID, FormatContent(Html, true));
		}

		private void RenderEditorScripts(HtmlTextWriter output)
		{
			string localizationScript = string.Empty;
			// With CacheLocalization the browser loads the localization from a separate URL.
			// Otherwise the strings are built on the server and written inline.
			if (CacheLocalization)
			{
				localizationScript = string.Format("<script type=\"text/javascript\" language=\"javascript\" src=\"{0}{1}Localization.aspx?type={2}&language={3}\"></script>\n", GetSymeZaControlsDir(), RELATIVE_LOCALIZATION_FILES_LOCATION, "editor", Language);
			}
			else
			{
				localizationScript = new LocalizationBuilder(Language, Utility.FixPath(Utility.VerifyTrailingSlash(SymeZaControlsDir)) + "Editor").ToScriptString();
			}			
			
			// Each script block is written once per page, however many editors the page holds.
			// Localization is keyed per language, e.g. "SydaTiaLocalizationScript_en_US", so
			// editors with different languages each get their own block.
			if (!IsClientScriptBlockRegistered(BASE_LOCALIZATION_SCRIPT_LABEL + "_" + Language.Replace("-", "_")))
			{
				RegisterClientScriptBlock(BASE_LOCALIZATION_SCRIPT_LABEL + "_" + Language.Replace("-", "_"));
				output.Write(localizationScript);
			}

			if (!IsClientScriptBlockRegistered("SydaTiaStandardScripts"))
			{
				RegisterClientScriptBlock("SydaTiaStandardScripts");
				output.Write(GetIncludeScripts(RELATIVE_SCRIPT_FILES_LOCATIONS));
			}
			// Module scripts are included only when the tools file defines modules. Reading
			// Modules loads the tools file if it is not loaded yet.
			if (Modules.Count > 0 && !IsClientScriptBlockRegistered("SydaTiaDefaultModuleScripts"))
			{
				RegisterClientScriptBlock("SydaTiaDefaultModuleScripts");
				output.Write(GetIncludeScripts(MODULE_SCRIPT_FILES_LOCATIONS));
			}
			if (EnableDocking && !IsClientScriptBlockRegistered("SydaTiaDockingScripts"))
			{
				RegisterClientScriptBlock("SydaTiaDockingScripts");
				output.Write(GetIncludeScripts(DOCKING_SCRIPT_FILES_LOCATIONS));
			}

		}

		private string GetIncludeScripts(SymeZa.WebControls.SydaTiaUtils.ScriptFolderDefinition[] scriptFolderDefinitions)
		{
			StringBuilder includScriptsJS = new StringBuilder();
			foreach (ScriptFolderDefinition folderDefinition in scriptFolderDefinitions)
			{
				string scriptsFolderPath = string.Format("{0}{1}", GetSymeZaControlsDir(), folderDefinition.RelativeFolderPath);
				string[] excludeFolders = new string[folderDefinition.ExcludeFolders.Length];
				// Excluded folders are given relative to the script folder and are turned into
				// full paths here.
				for (int i = 0; i < folderDefinition.ExcludeFolders.Length; i++)
				{
					excludeFolders[i] = string.Format("{0}{1}", scriptsFolderPath, folderDefinition.ExcludeFolders[i]);
				}
				IncludeScriptsBuilder scriptBuilder = new IncludeScriptsBuilder(this.Context.Server, scriptsFolderPath, excludeFolders, folderDefinition.Recursive);
				includScriptsJS.Append(scriptBuilder.ToString());
			}
			return includScriptsJS.ToString();
		}

		private string GetUpdateButtonOnClickFunction()
		{
		    string eventArgument = SUBMIT_EVENT_ARGUMENT;
		    // Every single quote in the returned postback reference is escaped as \'.
		    return String.Format(GetPostBackEventReference(this, eventArgument).Replace("'", "\\'"));
		}

		private string GetCancelButtonOnClickFunction()
		{
			// Without a server-side CancelClicked handler no postback is made; the client runs
			// CancelAction instead, which is history.back() by default.
			if (CancelClicked == null)
			{
				return CancelAction;
			}
			return GetPostBackEventReference(this, CANCEL_EVENT_ARGUMENT).Replace("'", "\\'");
		}
        
		/// <summary>
		/// Loads the SydaTia configuration from an XML tools file.
		/// </summary>
		private void LoadToolsFile()
		{
			LoadToolsFile(ToolsFile);
		}

		private void LoadToolsFile(string ToolsFile)
		{
			XmlDocument toolslist = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the document are not
			// fetched.
			toolslist.XmlResolver = null;

			XmlTextReader tempSchemaFile = new XmlTextReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(Utility.GetResourcePath(TOOLS_FILE_SCHEMA)));

			if (ToolsFile.StartsWith("http://") || ToolsFile.EndsWith(".aspx"))
			{	
				if (!ToolsFile.StartsWith("http://"))
				{
					ToolsFile = string.Format("http://{0}{1}", this.Context.Request.ServerVariables.Get("SERVER_NAME"), ToolsFile.Replace("~/", GetApplicationPath()));
				}

				XmlTextReader rd = new XmlTextReader(ToolsFile);
				rd.XmlResolver = null;
				toolslist.Load(rd);
				rd.Close();
			}
			else
			{
				// Other paths are mapped to the local disk, and a missing file throws instead of
				// leaving the toolbars empty.
				if (System.IO.File.Exists(this.Context.Request.MapPath(ToolsFile)))
				{
					toolslist.Load(this.Context.Request.MapPath(ToolsFile));
				}
				else
				{
					throw new Exception(this.ToolsFile + messageToolsFileNonExisting);
				}
			}
			LoadToolsFile(toolslist);
		}

		/// <summary>
		/// Reads the ToolsFile settings from an XmlDocument object.
		/// </summary>
		/// <param name="xmlDocument">The object to read from</param>
		public void LoadToolsFile(XmlDocument xmlDocument)
		{
			// ToolsFileReader fills this control's collections, and the flag keeps
			// EnsureToolsFileLoaded from reading them again.
			ToolsFileReader toolsFileReader = new ToolsFileReader(this);
			toolsFileReader.Load(xmlDocument);
			_toolsFileLoaded = true;
		}

		/// <summary>
		/// Determines whether the ToolsFile was loaded. If it was not, it loads the ToolsFile
		/// </summary>
		[Description("Determines whether the ToolsFile was loaded. If it was not, it loads the ToolsFile")]
		public void EnsureToolsFileLoaded()
		{
			if (_toolsFileLoaded)
			{
				return;
			}

			// On a postback the XML serialized in OnPreRender is used instead of the file.
			// Toolbars changed in code therefore survive, and the file is not read again.
			if (this.ViewState["ToolsFileXml"] != null)
			{
				XmlDocument toolsFileDocument = new XmlDocument();
				toolsFileDocument.XmlResolver = null;
				toolsFileDocument.LoadXml((string)this.ViewState["ToolsFileXml"]);
				LoadToolsFile(toolsFileDocument);
			}
			else if (string.Empty != "" + ToolsFile)
			{
				// Concatenating with "" treats a null ToolsFile as empty. In that case nothing is
				// loaded and the collections stay as they are.
				LoadToolsFile();
			}
		}
        
		private string FormatContent(string content, bool Encode)
		{
			// The table starts with '%' so that literal percent signs are encoded before any "%xx"
			// codes are added. Otherwise the '%' of an already encoded '<' ("%3c") would be
			// encoded again to "%253c". '{' and '}' are in the table too, which keeps encoded text
			// from being read as placeholders once it is part of a string.Format template.
			char[] specialChars = new char[] { '%', '<', '>', '!', '"', '#', '$', '&', '\'', '(', ')', ',', ':', ';', '=', '?', '[', '\\', ']', '^', '`', '{', '|', '}', '~', '+'};
			byte[] specialBytes = Encoding.ASCII.GetBytes(specialChars);
			if (Encode)
			{
				// Each character becomes '%' followed by its ASCII code in lower-case hex, without
				// padding. For example, '<' (0x3c) becomes "%3c" and '{' becomes "%7b". Every code
				// in the table has two hex digits.
				for (int i = 0; i < specialBytes.Length; i++)
				{
					content = content.Replace(specialChars[i].ToString(), "%" + specialBytes[i].ToString("x"));
				}
			}
			else
			{
				// Decoding walks the table backwards, so "%25" turns back into '%' only in the
				// last step. Example: literal text "%3c" encodes to "%253c". That string contains
				// no "%3c", so the '<' step leaves it alone, and only the final step yields "%3c"
				// again. Upper-case codes such as "%3C" are never decoded.
				for (int i = specialBytes.Length - 1; i >= 0; i--)
				{
					content = content.Replace("%" + specialBytes[i].ToString("x"), specialChars[i].ToString());
				}
			}
			return content;
		}

		private void RenderEditable(HtmlTextWriter writer)
		{
			RenderEditable(writer, "");
		}

		private string ConvertStyleToString(CssStyleCollection Style)
		{
			string result = "";
			foreach (string styleKey in Style.Keys)
			{
				result += styleKey.ToString() + ":" + Style[styleKey] + ";";
			}
			return result;
		}
        
		private void RenderEditable(HtmlTextWriter writer, string errorMessageRow)
		{
			// This runs first, so the dialog data in the session, cache and table file reflects
			// the current settings before the markup is sent.
			SetRadSessionVariables();
            StreamReader tempWriter = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(Utility.GetResourcePath(EDITOR_BODY_RESOURCE_NAME)));
			StreamReader tempInitializeWriter = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(Utility.GetResourcePath(EDITOR_INITIALIZE_RESOURCE_NAME)));
			// isSafari is set by IsBrowserSupported, which Render calls earlier. Assigning
			// ToolsFile resets the loaded flag, so the next line loads the alternative tools file.
			if (isSafari)
			{
				ToolsFile = SymeZaControlsDir + "Editor/SafariToolsFile.xml";
			}
			EnsureToolsFileLoaded();
			JavaScriptSerializer JSSerializer = new JavaScriptSerializer(this);
			// The serialized client arrays are written before the body; the *ClientName values
			// passed below carry their names.
			JSSerializer.WriteTo(writer);
			
			StringBuilder snippetsString = new StringBuilder();
			string hiddenTextAreas = BuildSnippets(ref snippetsString);
			// The body template takes nine placeholders, {0} to {8}. Over HTTPS the blank page
			// location is passed for the frame; otherwise that argument is empty.
			string body = hiddenTextAreas + string.Format(tempWriter.ReadToEnd(), GetBaseScheme(), this.ClientID, this.UniqueID, Uri.UriSchemeHttps.Equals(Context.Request.Url.Scheme) ? GetBlankIFrameLocation() : "", FormatContent(Html, true), Width.ToString(), Height.ToString(), errorMessageRow, (this.Style.ToString() != "") ? ConvertStyleToString(this.Style) : "");
			
			// The hidden textareas are prepended to the template itself, so string.Format parses
			// them as well. FormatContent keeps braces out of them.
			string initializeBody = hiddenTextAreas + tempInitializeWriter.ReadToEnd();
			
			// The argument positions are the template's placeholders {0} to {76}, so inserting or
			// removing one shifts every later index. Booleans are lower-cased to give JavaScript
			// literals ("True" becomes "true"). Index 46 is "(sessionId)/" only for cookieless
			// session state and is empty otherwise.
			initializeBody = String.Format(initializeBody,
			                               this.ClientID,
			                               GetUpdateButtonOnClickFunction(),
			                               GetCancelButtonOnClickFunction(),
			                               GetApplicationPath(),
			                               GetSymeZaControlsDir(),
			                               GetBaseScheme(),
			                               "",
			                               CssClass,
			                               Width,
			                               Height,
			                               ToolsWidth,
			                               ToolsHeight,
			                               Language.Replace("-", "_"),
			                               this.Context.Request.ServerVariables["SERVER_NAME"],
			                               this.Context.Request.ServerVariables["SERVER_PORT"],
			                               Class1.Function7(this.Context.Request),
			                               AnchorPathToStrip,
			                               ImagesPathToStrip,
			                               StripAbsoluteAnchorPaths.ToString().ToLower(),
			                               StripAbsoluteImagesPaths.ToString().ToLower(),
			                               ConvertTagsToLower.ToString().ToLower(),
			                               AllowScripts.ToString().ToLower(),
			                               EnableHtmlIndentation.ToString().ToLower(),
			                               UseSession.ToString().ToLower(),
			                               UseClassicDialogs.ToString().ToLower(),
			                               UseFixedToolbar.ToString().ToLower(),
			                               EnableUndoRedo.ToString().ToLower(),
			                               EnableContextMenus.ToString().ToLower(),
			                               AllowCustomColors.ToString().ToLower(),
			                               EnableEnhancedEdit.ToString().ToLower(),
			                               (int)StripFormattingOnPaste,
			                               ToolsOnPage.ToString().ToLower(),
			                               NewLineBr.ToString().ToLower(),
			                               UseDiv.ToString().ToLower(),
			                               Overflow.ToString(),
			                               JSSerializer.ColorsClientName,
			                               JSSerializer.FontNamesClientName,
			                               JSSerializer.FontSizesClientName,
			                               JSSerializer.SymbolsClientName,
			                               JSSerializer.ParagraphsClientName,
			                               JSSerializer.CssClassesClientName,
			                               CssFiles != null && CssFiles.Length > 0 ? "['" + string.Join("','", FormatCssFilePaths()) + "']" : "[]",
			                               JSSerializer.LinksClientName,
			                               JSSerializer.ModulesClientName,
			                               JSSerializer.DialogParametersClientName,
			                               JSSerializer.ToolbarsClientName,
			                               UseSession && this.Context.Session != null && this.Context.Session.Mode != SessionStateMode.Off && this.Context.Session.IsCookieless ? string.Format("({0})/", this.Context.Session.SessionID) : "", 
			                               this.Page.GetType().GUID.ToString(),
			                               string.Join(",", MediaFilters),
			                               string.Join(",", DocumentsFilters),
			                               string.Join(",", ImagesFilters),
			                               string.Join(",", TemplateFilters),
			                               _spell != null ? _spell.ClientID : string.Empty,
			                               CausesValidation.ToString().ToLower(),
			                               ThumbSuffix,
			                               ShowHtmlMode.ToString().ToLower(),
			                               ShowPreviewMode.ToString().ToLower(),
			                               ShowSubmitCancelButtons.ToString().ToLower(),
			                               OnClientLoad,
			                               OnClientCommandExecuting,
			                               OnClientCommandExecuted,
			                               OnClientModeChange,
			                               OnClientSubmit,
			                               OnClientCancel,
			                               JSSerializer.LanguagesClientName,
			                               EnableTab.ToString().ToLower(),
			                               EnableClientSerialize.ToString().ToLower(),
			                               JSSerializer.ContextMenusClientName,
			                               CopyCssToFormatBlockTool.ToString().ToLower(),
			                               "null",
			                               ConvertFontToSpan.ToString().ToLower(),
			                               FocusOnLoad.ToString().ToLower(),
			                               SydaTiaForm.ClientID,
			                               EnableDocking.ToString().ToLower(),
			                               ConvertToXhtml.ToString().ToLower(),
			                               snippetsString.ToString(),
			                               this.ValidationGroup);
			
			body += initializeBody;
			
			tempWriter.Close();
			tempInitializeWriter.Close();
			writer.Write(body);
			// Any SpellCheck tool on any toolbar turns the spell checker on. The spell checker's
			// ClientID in the arguments above is filled in only when OnPreRender had already
			// created it.
			foreach (Toolbar toolbar in this.Toolbars)
			{
				foreach (Tool tool in toolbar.Tools)
				{
					if (tool.CommandName == "SpellCheck")
					{
						SpellCheckerEnabled = true;
						CreateSpellChecker();
					}
				}
			}
			if (SpellCheckerEnabled && _spell != null)
			{
				_spell.RenderControl(writer);
			}
		}

		private void RenderNonEditable(HtmlTextWriter writer)
		{
			StringBuilder nonEditableString = new StringBuilder();
			if (HasPermission)
			{
				// The hidden field keeps posting the current content, so while the editor is
				// closed LoadPostData sees no change and no TextChanged is raised.
				nonEditableString.Append(BuildHiddenField());
				// Clicking the image posts back with the edit argument. When Editable is set and
				// ToolsOnPage is off, the image gets an id and shows the toolbar icon instead of
				// the editor icon.
				nonEditableString.AppendFormat("<img style='border:1px solid white;cursor:hand' ondragstart='return false;' {0}src='{1}Img/{2}.gif' onclick=\"this.style.border = '1px inset';{3}\" onmouseover=\"this.style.border = '1px outset'\" onmouseout=\"this.style.border = '1px solid white'\"/>", (Editable && !ToolsOnPage) ? "id='SydaTiaImage" + this.ClientID + "' " : string.Empty, GetBaseScheme(), (Editable && !ToolsOnPage) ? "toolbar" : "editor", GetPostBackEventReference(this, EDIT_EVENT_ARGUMENT));
			}
			nonEditableString.AppendFormat("<div>{0}</div>", Html);
			writer.Write(nonEditableString.ToString());
		}
        
		private void RenderNotSupportedBrowser(HtmlTextWriter writer)
		{
			RenderNotSupportedBrowser(writer, "");
		}

		private void RenderNotSupportedBrowser(HtmlTextWriter writer, string errorMessageRow)
		{
		    StreamReader tempWriter =
		        new StreamReader(
		            Assembly.GetExecutingAssembly().GetManifestResourceStream(
		                Utility.GetResourcePath(EDITOR_BODY_NOT_SUPPORTED_BROWSER_RESOURCE_NAME)));
		    string body = tempWriter.ReadToEnd();
		    string returnValue = String.Format(body,
		                                       this.ClientID,
		                                       this.UniqueID,
		                                       FormatContent(Html, true),
		                                       Width.ToString(),
		                                       Height.ToString(),
		                                       GetBaseScheme(),
		                                       GetUpdateButtonOnClickFunction(),
		                                       GetCancelButtonOnClickFunction(),
		                                       errorMessageRow);
		    writer.Write(returnValue);
		}

		private bool IsBrowserSupported()
		{
			string userAgent = (this.Context.Request.UserAgent != null) ? this.Context.Request.UserAgent : "";
			// A browser reported as "IE" needs version 5.5 or later. Any other browser passes when
			// its user agent has an "rv:" of 1.3 to 1.9, 1.10, or 2.x to 5.x. It also passes when
			// the agent contains both "safari" and "gecko" past the first character, and only that
			// case sets isSafari.
			if (this.Context.Request.Browser.Browser == "IE")
			{
				if (this.Page.Request.Browser.MajorVersion < 5 || (this.Page.Request.Browser.MajorVersion == 5 && this.Page.Request.Browser.MinorVersion < .5))
				{
					return false;
				}
			}
			else if (Regex.Match(userAgent, @"rv:((1\.(3|4|5|6|7|8|9|10))|((2|3|4|5)\.\d))", RegexOptions.IgnoreCase | RegexOptions.Compiled).Success)
			{
				return true;
			}
			else
			{
				if (userAgent.ToLower().IndexOf("safari") > 0 && userAgent.ToLower().IndexOf("gecko") > 0)
				{
					isSafari = true;
					return true;
				}		
				return false;
			}
			return true;
		}

		protected virtual string GetPhysicalConfigFilePath()
		{
			// This method is virtual so a subclass can map the config file elsewhere. A "~/"
			// prefix is resolved against the application path before MapPath.
			return this.Context.Server.MapPath(ConfigFile.Replace("~/", GetApplicationPath()));
		}

		protected XmlDocument GetValidConfigFile()
		{
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			try
			{
				// Any load failure, whether a missing file or malformed XML, surfaces as
				// InvalidConfigFileException.
				xmlDoc.Load(GetPhysicalConfigFilePath());
			}
			catch (Exception)
			{
				throw new InvalidConfigFileException();
			}

			XmlTextReader xmlfile = new XmlTextReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(Utility.GetResourcePath(CONFIG_FILE_SCHEMA)));
            
			// The document is checked against the embedded schema, and any non-empty error text
			// rejects the whole file.
			string errors = Class1.Function4(xmlDoc, xmlfile);
			xmlfile.Close();
			if (errors != string.Empty)
			{
				throw new InvalidConfigFileException("Configuration File provided is not valid. " + errors);
			}
            
			return xmlDoc;
		}

		private void ProcessConfigFile()
		{
			if (ConfigFile != string.Empty)
			{
				XmlDocument xmlDoc = GetValidConfigFile();

				WebColorConverter wcc = new WebColorConverter();
				ArrayList values = new ArrayList();
				foreach (XmlNode node in xmlDoc.DocumentElement.ChildNodes)
				{
					// Only child elements that carry a name attribute are considered; unnamed
					// nodes are skipped.
					if (node.Attributes != null && node.Attributes["name"] != null)
					{
						string nodeName = node.Attributes["name"].Value;
						// A property already flagged in properties keeps its value. The setters
						// below flag whatever they set, so when several config files are applied,
						// the first one to set a property wins.
						if (!properties.ContainsKey(nodeName) || (properties.ContainsKey(nodeName) && !((bool)properties[nodeName])))
						{
							switch (nodeName)
							{
								case "ToolsOnPage":
									// bool.Parse, int.Parse and Unit.Parse throw on malformed
									// text, and the exception propagates out of the ConfigFile
									// setter.
									ToolsOnPage = bool.Parse(node.InnerText);
									// continue moves on to the next node and skips the list
									// handling below.
									continue;
								case "ToolsFile":
									// The toolbar and module collections are cleared before
									// ToolsFile changes, so they hold only what the next load puts
									// into them.
									_toolbars.Clear();
									_modules.Clear();
									ToolsFile = node.InnerText;
									continue;
								case "Scheme":
									Scheme = node.InnerText;
									continue;
								case "AllowCustomColors":
									AllowCustomColors = bool.Parse(node.InnerText);
									continue;
								case "SaveAsXhtml":
									SaveAsXhtml = bool.Parse(node.InnerText);
									continue;
								case "Width":
									Width = Unit.Parse(node.InnerText);
									continue;
								case "Height":
									Height = Unit.Parse(node.InnerText);
									continue;
								case "ToolsWidth":
									ToolsWidth = Unit.Parse(node.InnerText);
									continue;
								case "ToolsHeight":
									ToolsHeight = Unit.Parse(node.InnerText);
									continue;
								case "Overflow":
									Overflow = node.InnerText;
									continue;
								case "CancelAction":
									CancelAction = node.InnerText;
									continue;
								case "StripAbsoluteImagesPaths":
									StripAbsoluteImagesPaths = bool.Parse(node.InnerText);
									continue;
								case "StripAbsoluteAnchorPaths":
									StripAbsoluteAnchorPaths = bool.Parse(node.InnerText);
									continue;
								case "ConvertFontToSpan":
									ConvertFontToSpan = bool.Parse(node.InnerText);
									continue;
								case "FocusOnLoad":
									FocusOnLoad = bool.Parse(node.InnerText);
									continue;
								case "ClearPasteFormatting":
									ClearPasteFormatting = bool.Parse(node.InnerText);
									continue;
								case "AllowThumbGeneration":
									AllowThumbGeneration = bool.Parse(node.InnerText);
									continue;
								case "CookieExpirationTime":
									CookieExpirationTime = int.Parse(node.InnerText);
									continue;
								case "ThumbSuffix":
									ThumbSuffix = node.InnerText;
									continue;
								case "Html":
									Html = node.InnerText;
									continue;
								case "SaveInFile":
									SaveInFile = bool.Parse(node.InnerText);
									continue;
								case "CausesValidation":
									CausesValidation = bool.Parse(node.InnerText);
									continue;
								case "Editable":
									Editable = bool.Parse(node.InnerText);
									continue;
								case "UseSession":
									UseSession = bool.Parse(node.InnerText);
									continue;
								case "HasPermission":
									HasPermission = bool.Parse(node.InnerText);
									continue;
								case "MaxImageSize":
									MaxImageSize = int.Parse(node.InnerText);
									continue;
								case "MaxFlashSize":
									MaxFlashSize = int.Parse(node.InnerText);
									continue;
								case "MaxMediaSize":
									MaxMediaSize = int.Parse(node.InnerText);
									continue;
								case "MaxDocumentSize":
									MaxDocumentSize = int.Parse(node.InnerText);
									continue;
								case "ShowHtmlMode":
									ShowHtmlMode = bool.Parse(node.InnerText);
									continue;
								case "FileEncoding":
									FileEncoding = int.Parse(node.InnerText);
									continue;
								case "NewLineBr":
									NewLineBr = bool.Parse(node.InnerText);
									continue;
								case "Language":
									Language = node.InnerText;
									continue;
								case "AllowServerScripts":
                                case "AllowScripts":
									AllowScripts = bool.Parse(node.InnerText);
									continue;
								case "OnFileUpload":
									OnFileUpload = node.InnerText;
									continue;
								case "OnFileDelete":
									OnFileDelete = node.InnerText;
									continue;
								case "EnableHtmlIndentation":
									EnableHtmlIndentation = bool.Parse(node.InnerText);
									continue;
								case "EnableUndoRedo":
									EnableUndoRedo = bool.Parse(node.InnerText);
									continue;
								case "UseClassicDialogs":
									UseClassicDialogs = bool.Parse(node.InnerText);
									continue;
								case "MaxTemplateSize":
									MaxTemplateSize = int.Parse(node.InnerText);
									continue;
								case "ShowPreviewMode":
									ShowPreviewMode = bool.Parse(node.InnerText);
									continue;
								case "ShowSubmitCancelButtons":
									ShowSubmitCancelButtons = bool.Parse(node.InnerText);
									continue;
								case "EnableEnhancedEdit":
									EnableEnhancedEdit = bool.Parse(node.InnerText);
									continue;
								case "EnableContextMenus":
									EnableContextMenus = bool.Parse(node.InnerText);
									continue;
								case "EnableClientSerialize":
									EnableClientSerialize = bool.Parse(node.InnerText);
									continue;
								case "EnableTab":
									EnableTab = bool.Parse(node.InnerText);
									continue;
								case "EnableDocking":
									EnableDocking = bool.Parse(node.InnerText);
									continue;
								case "UseFixedToolbar":
									UseFixedToolbar = bool.Parse(node.InnerText);
									continue;
								case "UseDiv":
									UseDiv = bool.Parse(node.InnerText);
									continue;
								case "CopyCssToFormatBlockTool":
									CopyCssToFormatBlockTool = bool.Parse(node.InnerText);
									continue;
								case "ConvertTagsToLower":
									ConvertTagsToLower = bool.Parse(node.InnerText);
									continue;
								case "ConvertToXhtml":
									ConvertToXhtml = bool.Parse(node.InnerText);
									continue;
								case "AnchorPathToStrip":
									AnchorPathToStrip = node.InnerText;
									continue;
								case "ImagesPathToStrip":
									ImagesPathToStrip = node.InnerText;
									continue;
								case "StripFormattingOnPaste":
									StripFormattingOnPaste = ConfigReaderUtils.GetStripFormattingOptionsFromString(node.InnerText);
									continue;
								case "CacheLocalization":
									CacheLocalization = bool.Parse(node.InnerText);
									continue;
								case "TalnoLinTypeName":
									TalnoLinTypeName = node.InnerText;
									continue;
							}
							// List properties are read from their <item> children in document
							// order. A name that ends in Paths or Filters but matches no case
							// below is ignored.
							if (nodeName.EndsWith("Paths") || nodeName.EndsWith("Filters") || nodeName == "CssFiles")
							{
								// values is reused for every list node, so it has to be cleared
								// first.
								values.Clear();
								foreach (XmlNode path in node.SelectNodes("item"))
								{
									values.Add(path.InnerText);
								}
								string[] paths = (string[])values.ToArray(typeof(string));
								switch (nodeName)
								{
									case "ImagesPaths":
										ImagesPaths = paths;
										break;
									case "UploadImagesPaths":
										UploadImagesPaths = paths;
										break;
									case "DeleteImagesPaths":
										DeleteImagesPaths = paths;
										break;
									case "ImagesFilters":
										ImagesFilters = paths;
										break;
									case "FlashPaths":
										FlashPaths = paths;
										break;
									case "UploadFlashPaths":
										UploadFlashPaths = paths;
										break;
									case "DeleteFlashPaths":
										DeleteFlashPaths = paths;
										break;
									case "MediaPaths":
										MediaPaths = paths;
										break;
									case "UploadMediaPaths":
										UploadMediaPaths = paths;
										break;
									case "DeleteMediaPaths":
										DeleteMediaPaths = paths;
										break;
									case "DocumentsPaths":
										DocumentsPaths = paths;
										break;
									case "UploadDocumentsPaths":
										UploadDocumentsPaths = paths;
										break;
									case "DeleteDocumentsPaths":
										DeleteDocumentsPaths = paths;
										break;
									case "DocumentsFilters":
										DocumentsFilters = paths;
										break;
									case "MediaFilters":
										MediaFilters = paths;
										break;
									case "CssFiles":
										CssFiles = paths;
										break;
									case "TemplatePaths":
										TemplatePaths = paths;
										break;
									case "UploadTemplatePaths":
										UploadTemplatePaths = paths;
										break;
									case "DeleteTemplatePaths":
										DeleteTemplatePaths = paths;
										break;
									case "TemplateFilters":
										TemplateFilters = paths;
										break;
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region Web Controls Specific

		/// <summary>
		/// Left empty so that Controls holds only the parsed content literal and, once created, the
		/// spell checker; FindContentsControl relies on that shape.
		/// </summary>
		protected override void CreateChildControls()
		{

		}
		private void CreateSpellChecker()
		{
			// Created at most once per instance.
			if (_spell != null)
			{
				return;
			}

			// The spell checker is optional. An unknown type name or a failing constructor leaves
			// _spell null, and the editor works without it.
			Type elementType = Type.GetType(TalnoLinTypeName);
			if (elementType == null)
			{
				return;
			}

			try
			{
				_spell = Activator.CreateInstance(elementType) as WebControl;
			}
			catch (Exception)
			{
				return;
			}
			
			// The id is derived from ClientID, so several editors on one page get distinct spell
			// checkers.
			_spell.ID = "spell" + this.ClientID;
			SetSpellProperty("ButtonType", "None");
			SetSpellProperty("UseSession", UseSession);
			SetSpellProperty("Language", "SydaTia_Default");
			SetSpellProperty("DictionaryLanguage", "SydaTia_Default");
			SetSpellProperty("SymeZaControlsDir", SymeZaControlsDir);
			// Only a scheme name is passed on; a scheme given as a path ("/..." or "~...") is not.
			if (!Scheme.StartsWith("/") && !Scheme.StartsWith("~"))
			{
				SetSpellProperty("DialogsScheme", Scheme);
			}
			// Adding it as a child changes the child count that FindContentsControl checks.
			this.Controls.Add(_spell);
		}

		private void SetSpellProperty(string propertyName, object propertyValue)
		{
			Type elementType = _spell.GetType();
			PropertyInfo property = elementType.GetProperty(propertyName);
			// Properties that the spell checker type lacks are skipped, so types without some of
			// these settings still work.
			if (property == null)
			{
				return;
			}
			property.SetValue(_spell, propertyValue, null);
		}


		protected override void Render(HtmlTextWriter output)
		{
			string checkWorkingConditionsResult;
			// Output from CheckWorkingConditions is written even when rendering stops right after
			// it.
			bool isPermitted = CheckWorkingConditions(out checkWorkingConditionsResult);
			
			if (string.Empty != checkWorkingConditionsResult)
			{
				output.Write (checkWorkingConditionsResult);
			}

			if (!isPermitted)
				return;

			if (!hasProcessParentPassed)
				ProcessParentControls();

			// Without an HtmlForm ancestor an error is shown, HasPermission is set to false (in
			// ViewState as well), and only the content is rendered.
			if ( SydaTiaForm == null)
			{
				output.Write(GetMessage(messageServerForm, false));
				HasPermission = false;
				RenderNonEditable(output);
				return;
			}

			// Unsupported browsers get the read-only view, or the fallback editor when Editable
			// and permitted. No editor scripts are written for them.
			if (!IsBrowserSupported())
			{
				if (!Editable)
				{
					RenderNonEditable(output);
				}
				else if (HasPermission)
				{
					if (postbackErrorMessage != null)
					{
						RenderNotSupportedBrowser(output, postbackErrorMessage);
					}
					else
					{
						RenderNotSupportedBrowser(output);
					}
				}
                
				return;
			}
			
			// After a failed save the editor is shown again with the error, even though Editable
			// may already be false.
			if (postbackErrorMessage != null)
			{
				RenderEditorScripts(output);
				RenderEditable(output, postbackErrorMessage);
				return;
			}


			// Scripts are written for every permitted user, including in the read-only view.
			if (HasPermission)
			{
				RenderEditorScripts(output);
			}
			
			if (Editable && HasPermission)
			{
				RenderEditable(output);
			}
			else
			{
				RenderNonEditable(output);
			}
		}

		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender (e);

			// When Editable, the spell checker is created here so it joins the child controls
			// before rendering.
			if (Editable)
			{
				CreateSpellChecker();
			}
			
			// With view state off, the tools XML is not persisted and every request reads the
			// tools file again.
			if(!this.EnableViewState)
				return;

			EnsureToolsFileLoaded();

			ToolsFileWriter toolsWriter = new ToolsFileWriter(this);
			using (StringWriter sw = new StringWriter())
			{
				XmlTextWriter xmlWriter = new XmlTextWriter(sw);

				toolsWriter.WriteTo(xmlWriter);

				// This stores the current collections as XML, including changes made in code, for
				// EnsureToolsFileLoaded on the next postback.
				this.ViewState["ToolsFileXml"] = sw.ToString();
			}
			

		}
		#endregion

		private string ReplaceHtmlSpecialChars(Match m)
		{
			// Decodes a single entity, e.g. "&amp;" to "&" and "&nbsp;" to a non-breaking space
			// (U+00A0).
			return this.Context.Server.HtmlDecode(m.Value);
		}

		#region Catalog Icons

		/// <summary>
		/// The url of the icon shown in the WebPartCatalog for this web part
		/// </summary>
		public string CatalogIconImageUrl
		{
			get { return GetValueFromViewState("CatalogIconImageUrl", string.Empty); }
			set
			{
				ViewState["CatalogIconImageUrl"] = value;
				properties["CatalogIconImageUrl"] = true;
			}
		}

		/// <summary>
		/// The description of this web part, shown in the tool tip and the catalog
		/// </summary>
		public string Description
		{
			get { return GetValueFromViewState("Description", string.Empty); }
			set
			{
				ViewState["Description"] = value;
				properties["Description"] = true;
			}
		}

		/// <summary>
		/// The subtitle of the web part, shown in the chrome next to title
		/// </summary>
		public string Subtitle
		{
			get { return GetValueFromViewState("My Subtitle", string.Empty); }
		}
		
		/// <summary>
		/// The title of the web part, shown in the chrome (frame) of the web part
		/// </summary>
		public string Title
		{
			get { return GetValueFromViewState("Title", string.Empty); }
			set
			{
				ViewState["Title"] = value;
				properties["Title"] = true;
			}
		}

		/// <summary>
		/// The url of the icon shown in the chrome of the web part
		/// </summary>
		public string TitleIconImageUrl
		{
			get { return GetValueFromViewState("TitleIconImageUrl", string.Empty); }
			set
			{
				ViewState["TitleIconImageUrl"] = value;
				properties["TitleIconImageUrl"] = true;
			}
		}
		
		/// <summary>
		/// The url the go to when the title is clicked. If null, the title won't be clickable
		/// </summary>
		public string TitleUrl
		{
			get { return GetValueFromViewState("TitleUrl", string.Empty); }
			set
			{
				ViewState["TitleUrl"] = value;
				properties["TitleUrl"] = true;
			}
		}

		#endregion
	}
}
