/*
 * Renders a spell-check button, an optional language drop-down and a client script block that set
 * up a browser-side TalnoLin checker for one target element, and passes the checker's settings on
 * to the spell dialogs. Most settings are ViewState-backed properties. Values from an XML config
 * file, read during Init, fill only those the page has not already set, as tracked in
 * propertiesSetByUser. CreateChildren builds the button and picker, then OnPreRender runs
 * SetupSession, which stores the settings in a new table, in the ASP.NET session or in a cache
 * entry keyed by a cookie. RenderContents writes the hidden SpellChecked input, the child controls
 * and the InitScript output, and LoadPostData reads the hidden input back on postback.
 */
namespace SymeZa.WebControls
{
	using System ;
	using System.Collections ;
	using System.Collections.Specialized ;
	using System.ComponentModel ;
	using System.Drawing ;
	using System.Text ;
	using System.Web ;
	using System.Web.Caching ;
	using System.Web.SessionState ;
	using System.Web.UI ;
	using System.Web.UI.HtmlControls ;
	using System.Web.UI.WebControls ;
	using System.Web.UI.WebControls.WebParts ;
	using System.Xml ;

	using SymeZa.WebControls ;
	using SymeZa.WebControls.Code ;
	using SymeZa.WebControls.Code.Editors ;
	using SymeZa.TalnoLinConvert ;
	using SymeZa.TalnoLinUtils ;
	using SymeZa.TalnoLinUtils.Configuration ;

	/// <summary>
	/// SymeZa TalnoLin (with web parts).
	/// </summary>
	[ 
		ValidationProperty( "SpellChecked" ),
		ToolboxData( "<{0}:TalnoLin Runat=server></{0}:TalnoLin>" ),
		ToolboxBitmap( typeof( TalnoLin ), "SymeZa.WebControls.TalnoLin.bmp" ),
		Designer( "SymeZa.TalnoLinDesign.SpellDesigner" ),
		Description( "SymeZa TalnoLin" )
	]
	public class TalnoLin : SymeZaControl, INamingContainer, IPostBackDataHandler, IWebPart
	{

		private const string controlName = "spell" ;
		private const string licenseFileSchemaResource = "SymeZa.WebControls.SpellResources.SchemaLicense.xsd" ;

		/// <summary>
		/// Maps each configurable setting name to true once its setter has run. Initialize seeds
		/// every key with false, and ReadConfigFile skips keys that are true, so values set in
		/// markup or code win over the config file. Setters called by ReadConfigFile also mark
		/// their key, so a second read on the same instance leaves those settings unchanged.
		/// </summary>
		private Hashtable propertiesSetByUser;

#region Property variables
		/// <summary>
		/// Fallback values for the matching properties. Every setter writes both the field and
		/// ViewState, and every getter prefers ViewState. An empty client handler name means no
		/// client event is attached.
		/// </summary>
		private string 
			_configFile				= "" ,
			_controlToCheck			= "Enter the Control ID to check",
			_customDictionarySourceType = "" ,
			_buttonImage			= "" ,
			_buttonHoverImage		= "",
			_buttonLabel			= "SpellCheck",
			_buttonCssClass			= "",
			_languagesCssClass		= "",
			_customAppendix			= "-Custom",
			
			_language				= "en-US",
			_dictionaryLanguage		= "en-US",
			
			_getElementFormat		= "document.getElementById('{0}')",
			_clientTextSource		= "HtmlElementTextSource",

			_clientCheckStartedHandler		= string.Empty,
			_clientCheckFinishedHandler		= string.Empty,
			_clientWordCorrectedHandler		= string.Empty,
			_clientWordIgnoredHandler		= string.Empty,
			_clientCustomWordAddedHandler	= string.Empty,
			_clientCheckCancelledHandler    = string.Empty,
			_clientDialogClosingHandler		= string.Empty,
			_clientIgnoreUndoneHandler		= string.Empty,
			_clientChangeUndoneHandler		= string.Empty,
			_buttonType				= "PushButton";
		
		/// <summary>
		/// A flat list of code/name pairs: each even index holds a culture code and the next index
		/// holds its display name. With a single pair (length 2) no language picker is created.
		/// </summary>
		private string[] 
			_supportedLanguages		= new string[] { "en-US", "English" };
		private bool
			_isClientID				= false,
			_allowAddCustom			= true,
			_checkForRepeatWords	= false,
			_checkWordsWNumbers		= false,
			_checkAllCaps			= false,
			_checkCapital			= true,
			
			_useSession				= false,
			_useClassicDialogs		= false;

		/// <summary>
		/// Has no initializer, so it holds the enum type's default value until a setter or the
		/// config file assigns one.
		/// </summary>
		private SpellCheckProvider
			_spellCheckProvider;

		/// <summary>
		/// _cookieExpirationTime is the sliding expiration, in minutes, that SetupCookieProperties
		/// gives the cache entry in cookie mode.
		/// </summary>
		private int
			_editDistance			= 1,
			_cookieExpirationTime		= 20;

		/// <summary>
		/// Not kept in ViewState. LoadPostData sets it from the hidden input on each postback, and
		/// RenderPostStorageInput writes it back as true or false.
		/// </summary>
		private bool
			_spellChecked			= false;

		/// <summary>
		/// Created lazily by the locator property. DialogsScheme and DictPath keep their fallback
		/// values here rather than in fields.
		/// </summary>
		private PathLocator
			_locator;

		/// <summary>
		/// Rebuilt by each SetupButton call, and null when ButtonType is None.
		/// </summary>
		HtmlGenericControl
			startCheckButton		= null;

		/// <summary>
		/// Created only when more than one language pair is supported. Its client ID goes into the
		/// init script as languagesID; without a picker the script gets null.
		/// </summary>
		DropDownList
			languagePicker			= null;

		/// <summary>
		/// Created on the first access of IgnoreFragments and given this control's ViewState.
		/// </summary>
		private FragmentIgnoreSettings
			ignoreFragments			= null;

		/// <summary>
		/// True by default. SetupSession then builds a fresh table on every call, and the settings
		/// reach the dialogs through the sessionData script property instead of server-side
		/// storage.
		/// </summary>
		private bool
			_queryStringSessionData		= true;

		/// <summary>
		/// Passed to the client as the quoted queryStringParameters value, so it must not contain
		/// an apostrophe, because ClientStringProperty throws on one.
		/// </summary>
		private string
			_queryStringParameters      = "";

		/// <summary>
		/// Cache for applicationPath; an empty string means it has not been computed yet.
		/// </summary>
		private string
			_applicationPath			= string.Empty ; 

		/// <summary>
		/// Cache for rootControl, the nearest enclosing page or user control found by
		/// FindRootControl.
		/// </summary>
		private Control
			_rootControl				= null ;

		/// <summary>
		/// controlsCreated lets OnPreRender skip CreateChildren when ReadConfigFile has already run
		/// it. afterInitEvent stops ReadConfigFile from doing anything before Init.
		/// </summary>
		private bool
			controlsCreated				= false ,
			afterInitEvent				= false ;

		/// <summary>
		/// Cache for spellID; an empty string means it has not been computed yet.
		/// </summary>
		private string
			_spellID					= string.Empty ;

		/// <summary>
		/// Plain message texts. GetMessage wraps them in a styled span before they are written into
		/// the page.
		/// </summary>
		private string
			messageSymeZaControlsNotPresent =
			"You have not copied the SymeZaControls folder to the root folder of your web-application or you have applied an update incorrectly.",
			messageDiscrepancy =
			"There's a discrepancy between the versions of your TalnoLin.dll assembly and your SymeZaControls folder. Please, update them simultaneously",
			messageControlToCheck =
			"ControlToCheck property not set!"
			;

#endregion
#region SymeZaWeb Properties
		/// <summary>
		/// Specifies whether the Add Word to custom dictionary feature is enabled.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( true ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether the Add Word to custom dictionary feature is enabled." )
		]
		public bool AllowAddCustom
		{
			// Every ViewState-backed property follows this shape. The getter returns the ViewState
			// entry when there is one, so a value restored on postback wins over the field;
			// otherwise it returns the field's initial value.
			get
			{
				if( this.ViewState[ "AllowAddCustom" ] != null)
					return ( bool )this.ViewState[ "AllowAddCustom" ] ; 
				return this._allowAddCustom;
			}
			// The setter writes the field, writes ViewState and marks the name in
			// propertiesSetByUser, and that mark is what shields the value from the config file.
			set
			{
				this._allowAddCustom = value;
				this.ViewState[ "AllowAddCustom" ] = this._allowAddCustom;
				propertiesSetByUser[ "AllowAddCustom" ] = true;
			}
		}

		/// <summary>
		/// Specifies the expiration time (in minutes) for the cookie which TalnoLin uses to secure its dialog (when the UseSession property is set to False).
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( 20 ),
			Bindable( true ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( @"Specifies the expiration time (in minutes) for the cookie which TalnoLin uses to secure its dialog (when the UseSession property is set to False)." ) 
		]
		public int CookieExpirationTime
		{
			// Read in SetupCookieProperties as the sliding expiration, in minutes, of the cache
			// entry that holds the dialog settings when both UseSession and QueryStringSessionData
			// are false.
			get
			{
				if( this.ViewState[ "CookieExpirationTime" ] != null)
					return ( int )this.ViewState[ "CookieExpirationTime" ] ; 
				return this._cookieExpirationTime;
			}
			set
			{
				this._cookieExpirationTime = value;
				this.ViewState[ "CookieExpirationTime" ] = this._cookieExpirationTime;
				propertiesSetByUser[ "CookieExpirationTime" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether the ControlToCheck property provides a client element ID or a server side control ID.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( false ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether the ControlToCheck property provides a client element ID or a server side control ID." )
		]
		public bool IsClientID
		{
			// When true, targetClientID returns ControlToCheck unchanged and GetCheckee looks
			// nothing up. When false, FindTarget resolves the server ID to the control's ClientID.
			get
			{
				if( this.ViewState[ "IsClientID" ] != null)
					return ( bool )this.ViewState[ "IsClientID" ] ; 
				return this._isClientID;
			}
			set
			{
				this._isClientID = value;
				this.ViewState[ "IsClientID" ] = this._isClientID;
				propertiesSetByUser[ "IsClientID" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether TalnoLin should use session variables or cookies to secure its dialogs.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( false ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether TalnoLin should use session variables or cookies to secure its dialogs." ) 
		]
		public bool UseSession
		{
			// Affects sessionID1, which adds the session ID to paths only for cookieless sessions.
			// It also affects SetupSession, which uses session storage instead of the
			// cookie-and-cache scheme when QueryStringSessionData is false.
			get
			{
				if( this.ViewState[ "UseSession" ] != null)
					return ( bool )this.ViewState[ "UseSession" ] ; 
				return this._useSession;
			}
			set
			{
				this._useSession = value;
				this.ViewState[ "UseSession" ] = this._useSession;
				propertiesSetByUser[ "UseSession" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether to use an inline (the default) or popup dialog window.
		/// </summary>
		[ 
			Category( "Appearance" ),
			DefaultValue( false ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether to use an inline (the default) or popup dialog window." ) 
		]
		public bool UseClassicDialogs
		{
			// Sent to the client script as the lowercase literal true or false in
			// useClassicDialogs.
			get
			{
				if( this.ViewState[ "UseClassicDialogs" ] != null)
					return ( bool )this.ViewState[ "UseClassicDialogs" ] ; 
				return this._useClassicDialogs;
			}
			set
			{
				this._useClassicDialogs = value;
				this.ViewState[ "UseClassicDialogs" ] = value;
				propertiesSetByUser[ "UseClassicDialogs" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether TalnoLin should use the internal spellchecking algorithm or try to use Microsoft Word.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( SpellCheckProvider.SymeZaProvider ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether TalnoLin should use the internal spellchecking algorithm or try to use Microsoft Word." )
		]
		public SpellCheckProvider SpellCheckProvider
		{
			// Copied into the settings table by SetHashtable under the key SpellCheckProvider.
			get
			{
				if( this.ViewState[ "SpellCheckProvider" ] != null)
					return ( SpellCheckProvider )this.ViewState[ "SpellCheckProvider" ] ; 
				return this._spellCheckProvider;
			}
			set
			{
				this._spellCheckProvider = value;
				this.ViewState[ "SpellCheckProvider" ] = this._spellCheckProvider;
				propertiesSetByUser[ "SpellCheckProvider" ] = true;
			}
		}
		[
			Category( "Behavior" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
			Description( "Ignore selectd text fragments: file names, URL's, email addresses." )
		]
		public virtual FragmentIgnoreSettings IgnoreFragments
		{
			// Created on first access and given this control's ViewState. SetHashtable copies its
			// values into the settings table through SaveToDictionary.
			get
			{
				if( ignoreFragments == null )
				{
					ignoreFragments = new FragmentIgnoreSettings( this.ViewState );
				}
				return ignoreFragments;
			}
		}

		/// <summary>
		/// Specifies whether TalnoLin should pass its session data via the HTTP GET query string.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( true ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether TalnoLin should pass its session data via the HTTP GET query string." ) 
		]
		public bool QueryStringSessionData
		{
			// When true, SetupSession takes its first branch and sessionQueryString returns a
			// non-empty value. When false, one of the two other storage modes in SetupSession is
			// used.
			get
			{
				if( this.ViewState[ "QueryStringSessionData" ] != null)
					return ( bool )this.ViewState[ "QueryStringSessionData" ] ; 
				return this._queryStringSessionData;
			}
			set
			{
				this._queryStringSessionData = value;
				this.ViewState[ "QueryStringSessionData" ] = value;
				propertiesSetByUser[ "QueryStringSessionData" ] = true;
			}
		}

		/// <summary>
		/// Specifies additional HTTP GET query string parameters that can be passed to the spell dialogs.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies additional HTTP GET query string parameters that can be passed to the spell dialogs." ) 
		]
		public string QueryStringParameters
		{
			// Emitted as a quoted string in the init script, so an apostrophe in the value makes
			// InitScript throw ArgumentException.
			get
			{
				if( this.ViewState[ "QueryStringParameters" ] != null)
					return ( string )this.ViewState[ "QueryStringParameters" ] ; 
				return this._queryStringParameters;
			}
			set
			{
				this._queryStringParameters = value;
				this.ViewState[ "QueryStringParameters" ] = this._queryStringParameters;
				propertiesSetByUser[ "QueryStringParameters" ] = true;
			}
		}

		/// <summary>
		/// Specifies the format of the client side function that will be used to retrieve the HTML element.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "document.getElementById('{0}')" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the format of the client side function that will be used to retrieve the HTML element." ),
			Obsolete("Please use a client-side text source.", false)
		]
		public string GetElementFormat
		{
			// Used as a format string in InitScript, with the target's client ID as {0}. It
			// reaches the page only while ClientTextSource is left at HtmlElementTextSource.
			get
			{
				if( this.ViewState[ "GetElementFormat" ] != null)
					return ( string )this.ViewState[ "GetElementFormat" ] ; 
				return this._getElementFormat;
			}
			set
			{
				this._getElementFormat = value;
				this.ViewState[ "GetElementFormat" ] = this._getElementFormat;
				propertiesSetByUser[ "GetElementFormat" ] = true;
			}
		}

		/// <summary>
		/// Specifies the class of the client side text source object.  It has to provide two methods: getText() and setText(newValue).
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "HtmlElementTextSource" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the class of the client side text source object.  It has to provide two methods: getText() and setText(newValue)." )
		]
		public string ClientTextSource
		{
			// Any value other than HtmlElementTextSource makes InitScript emit new <value>() with
			// no arguments, instead of wrapping the target element.
			get
			{
				if( this.ViewState[ "ClientTextSource" ] != null)
					return ( string )this.ViewState[ "ClientTextSource" ] ; 
				return this._clientTextSource;
			}
			set
			{
				this._clientTextSource = value;
				this.ViewState[ "ClientTextSource" ] = this._clientTextSource;
				propertiesSetByUser[ "ClientTextSource" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the spell check starts.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the spell check starts." )
		]
		public string OnClientCheckStarted
		{
			// Client handler names like this one are passed to ClientEventHandler in InitScript.
			// An empty string emits nothing; a non-empty name is attached with
			// spellChecker.attachEvent under the matching event name.
			get
			{
				if( this.ViewState[ "OnClientCheckStarted" ] != null)
					return ( string )this.ViewState[ "OnClientCheckStarted" ] ; 
				return this._clientCheckStartedHandler;
			}
			set
			{
				this._clientCheckStartedHandler = value;
				this.ViewState[ "OnClientCheckStarted" ] = this._clientCheckStartedHandler;
				propertiesSetByUser[ "OnClientCheckStarted" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the spell check is finished.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the spell check is finished." )
		]
		public string OnClientCheckFinished
		{
			get
			{
				if( this.ViewState[ "OnClientCheckFinished" ] != null)
					return ( string )this.ViewState[ "OnClientCheckFinished" ] ; 
				return this._clientCheckFinishedHandler;
			}
			set
			{
				this._clientCheckFinishedHandler = value;
				this.ViewState[ "OnClientCheckFinished" ] = this._clientCheckFinishedHandler;
				propertiesSetByUser[ "OnClientCheckFinished" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the the user corrects a mistake.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the the user corrects a mistake." )
		]
		public string OnClientWordCorrected
		{
			get
			{
				if( this.ViewState[ "OnClientWordCorrected" ] != null)
					return ( string )this.ViewState[ "OnClientWordCorrected" ] ; 
				return this._clientWordCorrectedHandler;
			}
			set
			{
				this._clientWordCorrectedHandler = value;
				this.ViewState[ "OnClientWordCorrected" ] = this._clientWordCorrectedHandler;
				propertiesSetByUser[ "OnClientWordCorrected" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the the user ignores a mistaken word.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the the user ignores a mistaken word." )
		]
		public string OnClientWordIgnored
		{
			get
			{
				if( this.ViewState[ "OnClientWordIgnored" ] != null)
					return ( string )this.ViewState[ "OnClientWordIgnored" ] ; 
				return this._clientWordIgnoredHandler;
			}
			set
			{
				this._clientWordIgnoredHandler = value;
				this.ViewState[ "OnClientWordIgnored" ] = this._clientWordIgnoredHandler;
				propertiesSetByUser[ "OnClientWordIgnored" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the the user undoes an ignore operation.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the the user undoes an ignore operation." )
		]
		public string OnClientIgnoreUndone
		{
			get
			{
				if( this.ViewState[ "OnClientIgnoreUndone" ] != null)
					return ( string )this.ViewState[ "OnClientIgnoreUndone" ] ; 
				return this._clientIgnoreUndoneHandler;
			}
			set
			{
				this._clientIgnoreUndoneHandler = value;
				this.ViewState[ "OnClientIgnoreUndone" ] = this._clientIgnoreUndoneHandler;
				propertiesSetByUser[ "OnClientIgnoreUndone" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the the user undoes a change operation.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the the user undoes a change operation." )
		]
		public string OnClientChangeUndone
		{
			get
			{
				if( this.ViewState[ "OnClientChangeUndone" ] != null)
					return ( string )this.ViewState[ "OnClientChangeUndone" ] ; 
				return this._clientChangeUndoneHandler;
			}
			set
			{
				this._clientChangeUndoneHandler = value;
				this.ViewState[ "OnClientChangeUndone" ] = this._clientChangeUndoneHandler;
				propertiesSetByUser[ "OnClientChangeUndone" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the user cancels the spell check.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the user cancels the spell check." )
		]
		public string OnClientCheckCancelled
		{
			get
			{
				if( this.ViewState[ "OnClientCheckCancelled" ] != null)
					return ( string )this.ViewState[ "OnClientCheckCancelled" ] ; 
				return this._clientCheckCancelledHandler;
			}
			set
			{
				this._clientCheckCancelledHandler = value;
				this.ViewState[ "OnClientCheckCancelled" ] = this._clientCheckCancelledHandler;
				propertiesSetByUser[ "OnClientCheckCancelled" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called before the spell check dialog closes.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called before the spell check dialog closes." )
		]
		public string OnClientDialogClosing
		{
			get
			{
				if( this.ViewState[ "OnClientDialogClosing" ] != null)
					return ( string )this.ViewState[ "OnClientDialogClosing" ] ; 
				return this._clientDialogClosingHandler;
			}
			set
			{
				this._clientDialogClosingHandler = value;
				this.ViewState[ "OnClientDialogClosing" ] = this._clientDialogClosingHandler;
				propertiesSetByUser[ "OnClientDialogClosing" ] = true;
			}
		}

		/// <summary>
		/// Specifies the name of the client side function that will be called when the user adds a word to the custom dictionary.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the name of the client side function that will be called when the user adds a word to the custom dictionary." )
		]
		public string OnClientCustomWordAdded
		{
			get
			{
				if( this.ViewState[ "OnClientCustomWordAdded" ] != null)
					return ( string )this.ViewState[ "OnClientCustomWordAdded" ] ; 
				return this._clientCustomWordAddedHandler;
			}
			set
			{
				this._clientCustomWordAddedHandler = value;
				this.ViewState[ "OnClientCustomWordAdded" ] = this._clientCustomWordAddedHandler;
				propertiesSetByUser[ "OnClientCustomWordAdded" ] = true;
			}
		}

		/// <summary>
		/// The configuration file to be used.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The configuration file to be used." ) 
		]
		public string ConfigFile
		{
			get
			{
				if( this.ViewState[ "ConfigFile" ] != null)
					return ( string )this.ViewState[ "ConfigFile" ] ; 
				return this._configFile;
			}
			// Besides storing the path, a set at runtime calls ReadConfigFile. That call does work
			// only after Init; a set made before Init is picked up by SpellInit instead.
			set
			{
				this._configFile = value;
				this.ViewState[ "ConfigFile" ] = this._configFile;
				propertiesSetByUser[ "ConfigFile" ] = true;
				if( !DesignMode )
				{
					ReadConfigFile();
				}
			}
		}

		/// <summary>
		/// The DialogsScheme to be used. DialogsScheme defines the look of the spell check dialogs.
		/// </summary>
		[ 
			TypeConverter( typeof( SchemeConverter ) ),
			Category( "Appearance" ),
			DefaultValue( "Default" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The DialogsScheme to be used. DialogsScheme defines the look of the spell check dialogs." )
		]
		public string DialogsScheme
		{
			// Falls back to the locator's Scheme rather than to a field, and the setter also
			// writes the locator, so the locator's paths follow the chosen scheme.
			get
			{
				if( this.ViewState[ "DialogsScheme" ] != null)
					return ( string )this.ViewState[ "DialogsScheme" ] ; 
				else return locator.Scheme;
			}
			set
			{
				locator.Scheme = value;
				this.ViewState[ "DialogsScheme" ] = value;
				propertiesSetByUser[ "DialogsScheme" ] = true;
			}
		}

		/// <summary>
		/// Label for the button (e.g. 'Check').
		/// </summary>
		[ 
			Category( "Appearance" ),
			DefaultValue( "SpellCheck" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Label for the button (e.g. 'Check')." )
		]
		public string ButtonLabel
		{
			get
			{
				if( this.ViewState[ "ButtonLabel" ] != null)
					return ( string )this.ViewState[ "ButtonLabel" ] ; 
				return this._buttonLabel;
			}
			set
			{
				this._buttonLabel = value;
				this.ViewState[ "ButtonLabel" ] = this._buttonLabel;
				propertiesSetByUser[ "ButtonLabel" ] = true;
			}
		}

		/// <summary>
		/// Css Class to use with the button.
		/// </summary>
		[ 
			Category( "Appearance" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Css Class to use with the button." )
		]
		public string ButtonCssClass
		{
			get
			{
				if( this.ViewState[ "ButtonCssClass" ] != null)
					return ( string )this.ViewState[ "ButtonCssClass" ] ; 
				return this._buttonCssClass;
			}
			set
			{
				this._buttonCssClass = value;
				this.ViewState[ "ButtonCssClass" ] = this._buttonCssClass;
				propertiesSetByUser[ "ButtonCssClass" ] = true;
			}
		}

		/// <summary>
		/// Css Class to use with the language select.
		/// </summary>
		[ 
			Category( "Appearance" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Css Class to use with the language select." )
		]
		public string LanguagesCssClass
		{
			get
			{
				if( this.ViewState[ "LanguagesCssClass" ] != null)
					return ( string )this.ViewState[ "LanguagesCssClass" ] ; 
				return this._languagesCssClass;
			}
			set
			{
				this._languagesCssClass = value;
				this.ViewState[ "LanguagesCssClass" ] = this._languagesCssClass;
				propertiesSetByUser[ "LanguagesCssClass" ] = true;
			}
		}

		/// <summary>
		/// The ID of the control to check.
		/// </summary>
		[
			Category( "Behavior" ),
			DefaultValue( "Enter the Control ID to check" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The ID of the control to check." )
		]
		[Editor(typeof(ControlNamesEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		public string ControlToCheck
		{
			// The default is prompt text, not a real ID. With it, FindTarget finds nothing and
			// targetClientID becomes empty.
			get
			{
				if( this.ViewState[ "ControlToCheck" ] != null)
					return ( string )this.ViewState[ "ControlToCheck" ] ; 
				return this._controlToCheck;
			}
			set
			{
				this._controlToCheck = value;
				this.ViewState[ "ControlToCheck" ] = this._controlToCheck;
				propertiesSetByUser[ "ControlToCheck" ] = true;
			}
		}

		/// <summary>
		/// Specifies if the text has been spellchecked.
		/// </summary>
		[ 
			DefaultValue( false ),
			Browsable( false ),
			NotifyParentProperty( true ),
			Description( "Specifies if the text has been spellchecked." )
		]
		public bool SpellChecked
		{
			// Named in the class's ValidationProperty attribute, so a validator that points at
			// this control validates this flag.
			get
			{
				return _spellChecked;
			}
			set
			{
				_spellChecked = value;
			}
		}

		/// <summary>
		/// The type of the custom dictionary source.
		/// </summary>
		[
			Category( "Behavior" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The ID of the control to check." )
		]
		public string CustomDictionarySourceType
		{
			// Copied unchanged into the settings table by SetHashtable.
			get
			{
				if( this.ViewState[ "CustomDictionarySourceType" ] != null)
					return ( string )this.ViewState[ "CustomDictionarySourceType" ] ; 
				return this._customDictionarySourceType;
			}
			set
			{
				this._customDictionarySourceType = value;
				this.ViewState[ "CustomDictionarySourceType" ] = this._customDictionarySourceType;
				propertiesSetByUser[ "CustomDictionarySourceType" ] = true;
			}
		}


		/// <summary>
		/// Specifies the type of the button.
		/// </summary>
		[ 
			TypeConverter(typeof(ButtonConverter)),
			Category( "Appearance" ),
			DefaultValue( "PushButton" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the type of the button." )
		]
		public string ButtonType
		{
			// SetupButton recognizes ImageButton, LinkButton, PushButton and None.
			get
			{
				if( this.ViewState[ "ButtonType" ] != null)
					return ( string )this.ViewState[ "ButtonType" ] ; 
				return this._buttonType;
			}
			set
			{
				this._buttonType = value;
				this.ViewState[ "ButtonType" ] = this._buttonType;
				propertiesSetByUser[ "ButtonType" ] = true;
			}
		}

		/// <summary>
		/// When using an image button, the image to display.
		/// </summary>
		[ 
			Category( "Appearance" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "When using an image button, the image to display." )
		]
		public string ButtonImage
		{
			get
			{
				if( this.ViewState[ "ButtonImage" ] != null)
					return ( string )this.ViewState[ "ButtonImage" ] ; 
				return this._buttonImage;
			}
			set
			{
				this._buttonImage = value;
				this.ViewState[ "ButtonImage" ] = this._buttonImage;
				propertiesSetByUser[ "ButtonImage" ] = true;
			}
		}

		/// <summary>
		/// When using an image button, the image to display when the mouse hovers over the button.
		/// </summary>
		[ 
			Category( "Appearance" ),
			DefaultValue( "" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "When using an image button, the image to display when the mouse hovers over the button." )
		]
		public string ButtonHoverImage
		{
			get
			{
				if( this.ViewState[ "ButtonHoverImage" ] != null)
					return ( string )this.ViewState[ "ButtonHoverImage" ] ; 
				return this._buttonHoverImage;
			}
			set
			{
				this._buttonHoverImage = value;
				this.ViewState[ "ButtonHoverImage" ] = this._buttonHoverImage;
				propertiesSetByUser[ "ButtonHoverImage" ] = true;
			}
		}

		/// <summary>
		/// The Languages to display in the language select (code, name, code, name...)
		/// </summary>
		[ 
			TypeConverter( typeof( ListConverter ) ),
			Category( "Behavior" ),
			DefaultValue( "en-US,English" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The Languages to display in the language select (code, name, code, name...)" )
		]
		public string [] SupportedLanguages
		{
			// Must have an even length, since CreateLanguagePicker reads index i+1 for every even
			// i.
			get
			{
				if( this.ViewState[ "SupportedLanguages" ] != null)
					return ( string [] )this.ViewState[ "SupportedLanguages" ] ; 
				return this._supportedLanguages;
			}
			set
			{
				this._supportedLanguages = value;
				this.ViewState[ "SupportedLanguages" ] = this._supportedLanguages;
				propertiesSetByUser[ "SupportedLanguages" ] = true;
			}
		}

		/// <summary>
		/// The dictionary language for the spellchecker.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "en-US" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The dictionary language for the spellchecker." ) 
		]
		public string DictionaryLanguage
		{
			get
			{
				if( this.ViewState[ "DictionaryLanguage" ] != null)
					return ( string )this.ViewState[ "DictionaryLanguage" ] ; 
				return this._dictionaryLanguage;
			}
			set
			{
				this._dictionaryLanguage = value;
				this.ViewState[ "DictionaryLanguage" ] = this._dictionaryLanguage;
				propertiesSetByUser[ "DictionaryLanguage" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether or not to count repeating words as errors (e.g. 'very very')
		/// </summary>
		[ 
			Category( "Options" ),
			DefaultValue( false ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether or not to count repeating words as errors (e.g. 'very very')" )
		]
		public bool CheckForRepeatWords
		{
			get
			{
				if( this.ViewState[ "CheckForRepeatWords" ] != null)
					return ( bool )this.ViewState[ "CheckForRepeatWords" ] ; 
				return this._checkForRepeatWords;
			}
			set
			{
				this._checkForRepeatWords = value;
				this.ViewState[ "CheckForRepeatWords" ] = this._checkForRepeatWords;
				propertiesSetByUser[ "CheckForRepeatWords" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether or not to check words containing numbers (e.g. 'l8r')
		/// </summary>
		[ 
			Category( "Options" ),
			DefaultValue( false ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether or not to check words containing numbers (e.g. 'l8r')" ) 
		]
		public bool CheckWordsWNumbers
		{
			get
			{
				if( this.ViewState[ "CheckWordsWNumbers" ] != null)
					return ( bool )this.ViewState[ "CheckWordsWNumbers" ] ; 
				return this._checkWordsWNumbers;
			}
			set
			{
				this._checkWordsWNumbers = value;
				this.ViewState[ "CheckWordsWNumbers" ] = this._checkWordsWNumbers;
				propertiesSetByUser[ "CheckWordsWNumbers" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether or not to check words in Capitals (e.g. 'Washington')
		/// </summary>
		[ 
			Category( "Options" ),
			DefaultValue( true ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether or not to check words in Capitals (e.g. 'Washington')" ) 
		]
		public bool CheckCapital
		{
			get
			{
				if( this.ViewState[ "CheckCapital" ] != null)
					return ( bool )this.ViewState[ "CheckCapital" ] ; 
				return this._checkCapital;
			}
			set
			{
				this._checkCapital = value;
				this.ViewState[ "CheckCapital" ] = this._checkCapital;
				propertiesSetByUser[ "CheckCapital" ] = true;
			}
		}

		/// <summary>
		/// Specifies whether or not to check words in CAPITALS (e.g. 'UNESCO')
		/// </summary>
		[ 
			Category( "Options" ),
			DefaultValue( false ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies whether or not to check words in CAPITALS (e.g. 'UNESCO')" ) 
		]
		public bool CheckAllCaps
		{
			get
			{
				if( this.ViewState[ "CheckAllCaps" ] != null)
					return ( bool )this.ViewState[ "CheckAllCaps" ] ; 
				return this._checkAllCaps;
			}
			set
			{
				this._checkAllCaps = value;
				this.ViewState[ "CheckAllCaps" ] = this._checkAllCaps;
				propertiesSetByUser[ "CheckAllCaps" ] = true;
			}
		}

		/// <summary>
		/// Specifies the edit distance. If you increase the value, the checking speed decreases but more suggestions are presented.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( 1 ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the edit distance. If you increase the value, the checking speed decreases but more suggestions are presented." )
		]
		public int EditDistance
		{
			get
			{
				if( this.ViewState[ "EditDistance" ] != null)
					return ( int )this.ViewState[ "EditDistance" ] ; 
				return this._editDistance;
			}
			set
			{
				this._editDistance = value;
				this.ViewState[ "EditDistance" ] = this._editDistance;
				propertiesSetByUser[ "EditDistance" ] = true;
			}
		}

		/// <summary>
		/// Specifies the language for the dialogs. Remember that you need to generate the support files for the language first.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "en-US" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "Specifies the language for the dialogs. Remember that you need to generate the support files for the language first." )
		]
		public string Language
		{
			// Sets the dialog language, sent as language. It is separate from DictionaryLanguage,
			// which picks the dictionary and the preselected picker entry.
			get
			{
				if( this.ViewState[ "Language" ] != null)
					return ( string )this.ViewState[ "Language" ] ; 
				return this._language;
			}
			set
			{
				this._language = value;
				this.ViewState[ "Language" ] = this._language;
				propertiesSetByUser[ "Language" ] = true;
			}
		}

		/// <summary>
		/// The default path for the dictionary files.
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "Spell/TDF/" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The default path for the dictionary files." )
		]
		public string DictPath
		{
			// Like DialogsScheme, backed by the locator instead of a field. SetHashtable adds a
			// trailing slash through this setter.
			get
			{
				if( this.ViewState[ "DictPath" ] != null)
					return ( string )this.ViewState[ "DictPath" ] ; 
				return locator.DictionaryDir;
			}
			set
			{
				locator.DictionaryDir = value;
				this.ViewState[ "DictPath" ] = value;
				propertiesSetByUser[ "DictPath" ] = true;
			}
		}

		/// <summary>
		/// The appendix for the custom dictionary files (filenames are Language + CustomAppendix + '.txt').
		/// </summary>
		[ 
			Category( "Behavior" ),
			DefaultValue( "-Custom" ),
			Browsable( true ),
			NotifyParentProperty( true ),
			Description( "The appendix for the custom dictionary files (filenames are Language + CustomAppendix + '.txt')." ) 
		]
		public string CustomAppendix
		{
			// Kept as a string and copied unchanged into the settings table.
			get
			{
				if( this.ViewState[ "CustomAppendix" ] != null)
					return ( string )this.ViewState[ "CustomAppendix" ] ; 
				return this._customAppendix;
			}
			set
			{
				this._customAppendix = value;
				this.ViewState[ "CustomAppendix" ] = this._customAppendix;
				propertiesSetByUser[ "CustomAppendix" ] = true;
			}
		}

		/// <summary>
		/// Cached after the first search. It is null only when FindRootControl finds no root, which
		/// happens when this control has no parent.
		/// </summary>
		Control rootControl
		{
			get
			{
				if( _rootControl == null )
				{
					_rootControl = FindRootControl();
					
				}
				return _rootControl;
			}
		}

		/// <summary>
		/// Walks up the parent chain and stops at the first ancestor that IsRoot accepts. If this
		/// control has no parent, the loop never runs and the result is null.
		/// </summary>
		Control FindRootControl()
		{
			Control parent = this.Parent;
			while( parent != null )
			{
				if( IsRoot( parent ) )
				{
					break;
				}
				parent = parent.Parent;
			}
			return parent;
		}
		
		/// <summary>
		/// Generated page and user-control classes have type names ending in _aspx or _ascx. A
		/// control with no parent also counts as the root, so the walk always ends at the top of
		/// the tree at the latest.
		/// </summary>
		bool IsRoot( Control parent )
		{
			return parent.GetType().Name.EndsWith( "_ascx" ) ||
				parent.GetType().Name.EndsWith( "_aspx" )||
				parent.Parent == null;
		}

		/// <summary>
		/// Example: a UniqueID of ctl00:Spell1 becomes ctl00Spell1. The result is used in
		/// sessionKey and sent as uniqueSpellId in the script.
		/// </summary>
		string spellID
		{
			get
			{
				if( _spellID == string.Empty )
				{
					_spellID = this.UniqueID.Replace( ":", "" );
				}
				return _spellID;
			}
		}
		
		/// <summary>
		/// Always ends in a slash, so replacing ~/ keeps exactly one separator. ApplicationPath /
		/// stays /, while /MyApp becomes /MyApp/, which turns ~/img/a.gif into /MyApp/img/a.gif.
		/// </summary>
		internal virtual string applicationPath
		{
			get
			{
				if( _applicationPath == string.Empty )
				{
					_applicationPath = request.ApplicationPath;
					if( _applicationPath != "/" )
						_applicationPath += "/";
				}
				return _applicationPath;
			}
		}

		/// <summary>
		/// Created with two empty strings. CreateChildren later fills ApplicationPath and
		/// SessionID, and SymeZaControlsChangedHandler updates SymeZaControlsDir.
		/// </summary>
		PathLocator locator
		{
			get
			{
				if( _locator == null )
				{
					_locator = new PathLocator( string.Empty, string.Empty );
				}
				return _locator;
			}
		}
#endregion 
	
		/// <summary>
		/// Loads the file with external resolution turned off (XmlResolver null) and wraps any load
		/// error in InvalidConfigFileException. It then validates the document against the XSD
		/// embedded as a manifest resource, and throws again with the validator's message when
		/// validation fails.
		/// </summary>
		internal XmlDocument LoadConfig( string fileName )
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.Load( fileName );
			}
			catch( Exception e )
			{
				throw new InvalidConfigFileException( "Could not load config file", e );
			}
			XmlTextReader reader = new XmlTextReader( System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "SymeZa.WebControls.SpellResources.SchemaConfigFile.xsd" ) );
			XmlDocumentValidator validator = new XmlDocumentValidator();
			validator.ValidateDocument( document, reader );
			reader.Close();
			if( validator.LastValidationFailed )
				throw new InvalidConfigFileException( "Configuration File provided is not valid. " + validator.LastValidationMessage );
			return document;
		}

		internal virtual string ResolveConfigFilePath()
		{
			// Example: a ConfigFile of ~/Config/spell.xml with application path /MyApp/ gives
			// /MyApp/Config/spell.xml, which MapPath turns into a physical file path. The method
			// is virtual, so a subclass can resolve the path without a page.
			return this.Page.Server.MapPath( ConfigFile.Replace( "~/", applicationPath ) );
		}


		/// <summary>
		/// Init handler registered in Initialize. afterInitEvent must be set first, because the
		/// parameterless ReadConfigFile ignores calls made while it is false.
		/// </summary>
		protected void SpellInit( object src, EventArgs e )
		{
			afterInitEvent = true;
			if( ConfigFile != "" )
			{
				ReadConfigFile();
			}
		}

		/// <summary>
		/// Guard: a ConfigFile assignment before Init does nothing here, and SpellInit repeats the
		/// read once Init has run.
		/// </summary>
		internal void ReadConfigFile()
		{
			if( afterInitEvent )
			{
				ReadConfigFile( ResolveConfigFilePath() );
			}
		}

		internal void ReadConfigFile( string configFile )
		{
			// Throws InvalidConfigFileException when the file is missing, unreadable or fails
			// schema validation.
			XmlDocument config = LoadConfig( configFile );
			ArrayList supportedLanguages = new ArrayList();
			// Only direct children of the root element that carry a name attribute count as
			// settings. Text and comment nodes have null Attributes and are skipped.
			foreach( XmlNode node in config.DocumentElement.ChildNodes )
			{
				if( node.Attributes != null && node.Attributes[ "name" ] != null )
				{
					string setting = node.Attributes[ "name" ].Value;
					// Settings the page has already set are left alone.
					if( (bool)propertiesSetByUser[ setting ] )
						continue;
					// Booleans go through bool.Parse and integers through int.Parse, so text such
					// as yes or 1.5 throws FormatException. All other settings take the inner text
					// as it is.
					if( setting=="IsClientID" )
						IsClientID = bool.Parse( node.InnerText );
					else if( setting=="AllowAddCustom" )
						AllowAddCustom = bool.Parse( node.InnerText );
					else if( setting=="GetElementFormat" )
						GetElementFormat = node.InnerText;
					else if( setting=="CustomDictionarySourceType" )
						CustomDictionarySourceType = node.InnerText;
					else if( setting=="ButtonType" )
						ButtonType = node.InnerText;
					else if( setting=="ButtonLabel" )
						ButtonLabel = node.InnerText;
					else if( setting=="ButtonImage" )
						ButtonImage = node.InnerText;
					else if( setting=="ButtonHoverImage" )
						ButtonHoverImage = node.InnerText;
					else if( setting=="ButtonCssClass" )
						ButtonCssClass = node.InnerText;
					else if( setting=="LanguagesCssClass" )
						LanguagesCssClass = node.InnerText;
					else if( setting=="ControlToCheck" )
						ControlToCheck = node.InnerText;
					else if( setting=="CustomAppendix" )
						CustomAppendix = node.InnerText;
					else if( setting=="DictPath" )
						DictPath = node.InnerText;
					else if( setting=="DictionaryLanguage" )
						DictionaryLanguage = node.InnerText;
					else if( setting=="Language" )
						Language = node.InnerText;
					else if( setting=="DialogsScheme" )
						DialogsScheme = node.InnerText;
					else if( setting=="EditDistance" )
						EditDistance = int.Parse( node.InnerText );
					else if( setting=="CookieExpirationTime" )
						CookieExpirationTime = int.Parse( node.InnerText );
					else if( setting=="CheckAllCaps" )
						CheckAllCaps = bool.Parse( node.InnerText );
					else if( setting=="CheckCapital" )
						CheckCapital = bool.Parse( node.InnerText );
					else if( setting=="UseSession" )
						UseSession = bool.Parse( node.InnerText );
					else if( setting=="UseClassicDialogs" )
						UseClassicDialogs = bool.Parse( node.InnerText );
					else if( setting=="CheckWordsWNumbers" )
						CheckWordsWNumbers = bool.Parse( node.InnerText );
					else if( setting=="CheckForRepeatWords" )
						CheckForRepeatWords = bool.Parse( node.InnerText );
					else if( setting == "IgnoreFragments-FileNames" )
						IgnoreFragments.FileNames = bool.Parse( node.InnerText );
					else if( setting == "IgnoreFragments-Urls" )
						IgnoreFragments.Urls = bool.Parse( node.InnerText );
					else if( setting == "IgnoreFragments-EmailAddresses" )
						IgnoreFragments.EmailAddresses = bool.Parse( node.InnerText );
					else if( setting=="SupportedLanguages" )
					{
						// Rebuilt from item children, each giving its name attribute as the code
						// and its text as the display name. For example, two items give a
						// four-element array and so a language picker.
						supportedLanguages.Clear();
						foreach( XmlNode languageNode in node.SelectNodes( "item" ) )
						{
							supportedLanguages.Add( languageNode.Attributes[ "name" ].Value );
							supportedLanguages.Add( languageNode.InnerText );
						}
						SupportedLanguages = ( string [] ) supportedLanguages.ToArray( typeof( string ) );
					}
				}
			}
			// Rebuilds the button and picker from the new values and sets controlsCreated, so
			// OnPreRender does not build them again.
			CreateChildren(  );
		}
	
		/// <summary>
		/// Initialize must run first, because every property setter writes to propertiesSetByUser,
		/// which Initialize creates.
		/// </summary>
		public TalnoLin()
		{
			Initialize();
			SymeZaControlsDirChanged += new SymeZaControlsDirChangedHandler(SymeZaControlsChangedHandler);
		}
		
		/// <summary>
		/// Copies the base class's controls directory into the locator whenever the base raises
		/// SymeZaControlsDirChanged.
		/// </summary>
		private void SymeZaControlsChangedHandler(SymeZaControl target)
		{
			locator.SymeZaControlsDir = target.SymeZaControlsDir;
		}

		private void Initialize()
		{
			// Adds one false entry for each setting name that ReadConfigFile checks. A setter's
			// indexer write later flips the entry to true.
			propertiesSetByUser = new Hashtable();
			propertiesSetByUser.Add("IsClientID", false);
			propertiesSetByUser.Add("AllowAddCustom", false);
			propertiesSetByUser.Add("GetElementFormat", false);
			propertiesSetByUser.Add("ButtonType", false);
			propertiesSetByUser.Add("ButtonLabel", false);
			propertiesSetByUser.Add("ButtonImage", false);
			propertiesSetByUser.Add("ButtonHoverImage", false);
			propertiesSetByUser.Add("ButtonCssClass", false);
			propertiesSetByUser.Add("LanguagesCssClass", false);
			propertiesSetByUser.Add("ControlToCheck", false);
			propertiesSetByUser.Add("CustomDictionarySourceType", false);
			propertiesSetByUser.Add("CustomAppendix", false);
			propertiesSetByUser.Add("DictPath", false);
			propertiesSetByUser.Add("DictionaryLanguage", false);
			propertiesSetByUser.Add("Language", false);
			propertiesSetByUser.Add("DialogsScheme", false);
			propertiesSetByUser.Add("EditDistance", false);
			propertiesSetByUser.Add("CheckAllCaps", false);
			propertiesSetByUser.Add("CheckCapital", false);
			propertiesSetByUser.Add("CheckWordsWNumbers", false);
			propertiesSetByUser.Add("CheckForRepeatWords", false);
			propertiesSetByUser.Add("SupportedLanguages", false);
			propertiesSetByUser.Add("UseSession", false );
			propertiesSetByUser.Add( "QueryStringParameters", false );
			propertiesSetByUser.Add( "QueryStringSessionData", false );
			propertiesSetByUser.Add( "UseClassicDialogs", false );
			propertiesSetByUser.Add( "CookieExpirationTime", false );
			propertiesSetByUser.Add( "SpellCheckProvider", false );
			propertiesSetByUser.Add( "IgnoreFragments-FileNames", false );
			propertiesSetByUser.Add( "IgnoreFragments-Urls", false );
			propertiesSetByUser.Add( "IgnoreFragments-EmailAddresses", false );
			// Config loading is deferred to Init through SpellInit.
			this.Init += new EventHandler( SpellInit );
		}



#region Protected members

		/// <summary>
		/// First asks the naming container, which covers a target in the same container. Failing
		/// that, it searches breadth-first from root by comparing IDs, so when IDs repeat in
		/// different containers the match nearest the root wins. Returns null if nothing matches.
		/// </summary>
		Control FindTarget( string controlID, Control root )
		{
			Control check = this.NamingContainer.FindControl( controlID );
			if( check != null )
			{
				return check;
			}
			Queue controls = new Queue();
			controls.Enqueue( root );
			Control current;
			while( controls.Count != 0 )
			{
				current = (Control)controls.Dequeue();
				foreach (Control c in current.Controls)
				{
					if (c.ID == controlID)
						return c;
					else
						controls.Enqueue(c);
				}
			}	
			return null ;
		}


		#region Setup Session
		/// <summary>
		/// Copies the dialog settings into the given table. Filling the same table again overwrites
		/// the keys in place, which lets the session and cache tables be refreshed on every
		/// request.
		/// </summary>
		void SetHashtable( Hashtable hashtable )
		{
			hashtable[ "EditDistance" ] = EditDistance;
			hashtable[ "DictionaryLanguage" ] = DictionaryLanguage;
			// Writing through the DictPath setter also stores the value in ViewState and marks it
			// as set by the page. Example: Spell/TDF becomes Spell/TDF/.
			if( !DictPath.EndsWith("/") )
				DictPath += "/";
			// Example: ~/Spell/TDF/ with application path /MyApp/ is stored as /MyApp/Spell/TDF/.
			hashtable[ "DictPath" ] = DictPath.Replace("~/", applicationPath);
			hashtable[ "CheckForRepeatWords" ] = CheckForRepeatWords;
			hashtable[ "CheckWordsWNumbers" ] = CheckWordsWNumbers;
			hashtable[ "CheckCapital" ] = CheckCapital;
			hashtable[ "CheckAllCaps" ] = CheckAllCaps;
			hashtable[ "CustomAppendix" ] = CustomAppendix;
			hashtable[ "AllowAddCustom" ] = AllowAddCustom;
			hashtable[ "SpellCheckProvider" ] = SpellCheckProvider;
			// Empty unless UseSession is on and the session is cookieless.
			hashtable[ "SessionID" ] = sessionID1;
			hashtable[ "SymeZaControlsDir" ] = SymeZaControlsDir;
			hashtable[ "DialogsScheme" ] = DialogsScheme;
			hashtable[ "CustomDictionarySourceType" ] = CustomDictionarySourceType;
			IgnoreFragments.SaveToDictionary( hashtable );
		}

		#endregion

		#region Check for incompatible DLL version or missing SymeZa controls folder
		/// <summary>
		/// Builds an inline styled span. With showVersion, the message is prefixed by the control's
		/// version from ControlVersion.MajorMinorBuild.
		/// </summary>
		string GetMessage( string message, string color, bool showVersion ) 
		{
			ControlVersion currentVersion = new ControlVersion();
			string prefix = string.Format( "r.a.d.<b>spell</b> v{0}: ", currentVersion.MajorMinorBuild );
			if( !showVersion )
				prefix = string.Empty;
			return string.Format( @"<span style='font:normal 8pt MS Sans Serif;background-color:white;color:{0}'>{1}{2}</span>", color, prefix, message );
		}

		/// <summary>
		/// Points to VERSION.TXT in the Spell folder of the controls directory. The directory
		/// passes through locator.StripSession before MapPath.
		/// </summary>
		string ResolveVersionFileName()
		{
			return 
				this.Page.Server.MapPath( locator.StripSession( locator.AbsoluteSymeZaControlsDir() ) + "Spell/VERSION.TXT" );
		}
		
		string ErrorMessage( string message )
		{
			return GetMessage( message, "red", true );
		}
		
		/// <summary>
		/// Returns an empty string when the first line of the version file equals the assembly's
		/// MajorMinorBuild. Returns a red error span when the file is missing or the values differ.
		/// Only the first line is compared, and any difference, including extra whitespace, counts
		/// as a mismatch.
		/// </summary>
		internal string IsConsistent( string versionFile )
		{
			if( ! System.IO.File.Exists( versionFile ) )
			{
				return ErrorMessage( messageSymeZaControlsNotPresent );
			}
			System.IO.StreamReader reader = new System.IO.StreamReader( System.IO.File.OpenRead( versionFile ) );
			string line1 = reader.ReadLine();
			reader.Close();
			ControlVersion currentVersion = new ControlVersion();
			if( line1 != currentVersion.MajorMinorBuild )
			{
				return ErrorMessage( messageDiscrepancy );
			}
			return string.Empty;
		}
		#endregion

		#region Rendering
		/// <summary>
		/// Clears Controls first, so calling this again after a config read replaces the button and
		/// picker instead of adding copies. It also gives the locator the application path and
		/// session segment for later path building.
		/// </summary>
		internal void CreateChildren(  )
		{
			locator.ApplicationPath = applicationPath;
			locator.SessionID = sessionID1;
			this.Controls.Clear();
			SetupButton(  );
			// Requires more than one code/name pair; a length of 2 is a single language and needs
			// no picker.
			if( SupportedLanguages.Length > 2 )
			{
				CreateLanguagePicker();
			}
			controlsCreated = true;
		}

		/// <summary>
		/// Builds the children if no config read has done so, then runs SetupSession for its side
		/// effect of filling the session or cache table. Its return value is not used here.
		/// </summary>
		protected override void OnPreRender( EventArgs e )
		{
			if( !controlsCreated )
			{
				CreateChildren();
			}
			SetupSession();
		}

		/// <summary>
		/// The script and style includes and the overlay element are written before the control's
		/// own tag and contents.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			RenderRadWindowLibrary(writer);
			base.Render (writer);
		}

		/// <summary>
		/// Emits the window script, the main script and the stylesheet, then a hidden overlay image
		/// inside the spellRadWindow div. The inline script makes that image return false for
		/// mouse, key and drag events, so it does not act on them.
		/// </summary>
		private void RenderRadWindowLibrary(HtmlTextWriter output)
		{
			RenderScriptFile( output, "RadWindowJS", "RadWindow.js" );
			RenderScriptFile(output, "TalnoLinMainScript", "Main.js");
			RenderStylesheetFile(output, "RadWindowCss", "Main.css");

			string overlayFormatString =
				@"<div id='spellRadWindow' style='position:absolute;top:0px;left:0px;'><img 
				id='OVER_IMG' 
				alt='' longdesc=''
				src='{0}CssImg/transp.gif'  
				style='display:none;border:0;filter:progid:DXImageTransform.Microsoft.Alpha(opacity=50);position:absolute;left:0;top:0;width:1;height:1' /></div>"
				;

			System.Text.StringBuilder overlayScriptBuilder = new  System.Text.StringBuilder();
			overlayScriptBuilder.Append("window.spellRadWindow = document.getElementById('spellRadWindow');");
			overlayScriptBuilder.Append("(function(){");
			overlayScriptBuilder.Append("if (spellRadWindow == null) return; window.image = spellRadWindow.firstChild;");
			overlayScriptBuilder.Append("image.onmousedown = function(){return false;};");
			overlayScriptBuilder.Append("image.onkeydown = function(){return false;};");
			overlayScriptBuilder.Append("image.ondragstart = function(){return false;};");
			overlayScriptBuilder.Append("image.onmouseup = function(){return false;};");
			overlayScriptBuilder.Append("image.onkeyup = function(){return false;};");
			overlayScriptBuilder.Append("image.onmouseclick = function(){return false;};");
			overlayScriptBuilder.Append("image.onkeypress = function(){return false;};");
			overlayScriptBuilder.Append("image.setAttribute('galleryimg', 'no');");

			overlayScriptBuilder.Append("})()");
			string overlayScript = overlayScriptBuilder.ToString();
			// {0} is the absolute scheme directory, so the transparent image is loaded from the
			// scheme's CssImg folder.
			string overlayElement = string.Format(overlayFormatString, locator.AbsoluteSchemeDir() );
			RenderOnce( output, "RadWindowOverImage", overlayElement);
			RenderScriptBlock(output, overlayScript);
		}

		/// <summary>
		/// Writes a hidden placeholder span named after the client ID, then a script that calls
		/// TalnoLinNamespace.AppendStyleSheet with the same client ID and the stylesheet's full URL
		/// under the scheme directory.
		/// </summary>
		void RenderStylesheetFile( HtmlTextWriter output, string styleKey, string name )
		{
			output.Write( string.Format( "<span id=\"{0}StyleSheetHolder\" style=\"display:none\"></span>", this.ClientID ) );			
			string script =
				string.Format( "TalnoLinNamespace.AppendStyleSheet('{0}', '{1}{2}');", this.ClientID, locator.AbsoluteSchemeDir(), name );
			RenderScriptBlock( output, script );

		}
		
		/// <summary>
		/// Client id of the hidden input: ClientID plus _Hidden, for example Spell1_Hidden.
		/// </summary>
		string StorageInputID
		{
			get
			{
				return this.ClientID + "_Hidden";
			}
		}

		/// <summary>
		/// Name of the hidden input. It equals UniqueID, so LoadPostData finds the posted value
		/// under the same key.
		/// </summary>
		string StorageInputName
		{
			get
			{
				return this.UniqueID;
			}
		}

		/// <summary>
		/// Writes a hidden input whose value is true or false from SpellChecked. The client checker
		/// reaches it through getPostBackStorage in the init script.
		/// </summary>
		void RenderPostStorageInput(HtmlTextWriter writer)
		{
			writer.AddAttribute( HtmlTextWriterAttribute.Type, "hidden" );
			writer.AddAttribute( HtmlTextWriterAttribute.Name, StorageInputName );
			writer.AddAttribute( HtmlTextWriterAttribute.Id, StorageInputID );
			writer.AddAttribute( HtmlTextWriterAttribute.Value, this.SpellChecked.ToString().ToLower() );
			writer.RenderBeginTag( HtmlTextWriterTag.Input );
			writer.RenderEndTag();
		}

		/// <summary>
		/// The order matters. The message is written first, and rendering stops if
		/// CheckWorkingConditions reports that the control cannot work. Then come the script
		/// include, the hidden input, the child controls and finally the init script, which looks
		/// up elements that must already be in the page.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			string message = string.Empty;
			bool canRender = CheckWorkingConditions( out message );
			if( message != string.Empty )
			{
				writer.Write( message );
			}

			if( ! canRender )
			{
				return ;
			}

			
			// Becomes a JavaScript literal: the quoted client ID, or the bare word null when there
			// is no picker.
			string languagePickerClientId = "null";
			if( languagePicker != null )
			{
				languagePickerClientId = "'" + languagePicker.ClientID + "'";
			}
			else
			{
				languagePickerClientId = "null";
			}
			// A picker built earlier is dropped if the language list now holds a single pair.
			if( SupportedLanguages.Length <= 2 && languagePicker != null )			
			{
				this.Controls.Remove( languagePicker );
			}
 
			// targetClientID is empty when the server ID cannot be resolved, and the script is
			// still built, with an empty targetControlId.
			string cmd = InitScript( spellID, languagePickerClientId, this.targetClientID, this.pageID, StorageInputID );
			
			Control checkee = GetCheckee();
			// Targets whose type name starts with "SydaTia" are registered with the checker
			// and get no separate button. Removing the button before RenderChildren keeps it out
			// of the output.
			if( checkee != null && checkee.GetType().Name.StartsWith("SydaTia") )
			{
				string cmd2 = string.Format( "spellChecker.{0}('{1}');", "registerWithEditor", checkee.ClientID );
				cmd += cmd2;
				if(startCheckButton != null)
					this.Controls.Remove(startCheckButton);
			}
			
			RenderScriptFile( writer, "TalnoLinWrappersScript", "Wrappers.js" );

			RenderPostStorageInput(writer);
			this.RenderChildren(writer);
			// Placed after RenderChildren, so the picker the script refers to is already in the
			// page when the script runs.
			RenderScriptBlock( writer, cmd );	
		}

		/// <summary>
		/// The CDATA markers sit inside JavaScript comments. XHTML parsers treat the body as
		/// character data, while the script engine sees only comments around it.
		/// </summary>
		private static void RenderScriptBlock(HtmlTextWriter writer, string body)
		{
			writer.WriteBeginTag("script");
			writer.WriteAttribute("type", "text/javascript");
			writer.Write('>');
			writer.Write("/*<![CDATA[*/");
			writer.Write(body);
			writer.Write("/*]]>*/");
			writer.WriteEndTag("script");
		}

		/// <summary>
		/// Nothing to raise, because LoadPostData always returns false.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			return;
		}

		/// <summary>
		/// Only the exact string true sets the flag. A missing field (null), false or any other
		/// casing leaves it false. Returning false tells the page that no change event is needed.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			string spellCheckedValue = postCollection[StorageInputName];
			this.SpellChecked = ( spellCheckedValue == "true" ? true : false );

			return false;
		}

		/// <summary>
		/// Path segment for cookieless sessions: a SessionID of abc gives (abc)/. It is empty when
		/// UseSession is false, there is no session, session state is off, or the session is
		/// carried by a cookie.
		/// </summary>
		private string sessionID1
		{
			get
			{
				if(UseSession)
				{
					if (this.Context!=null && this.Context.Session!=null && this.Context.Session.Mode!= SessionStateMode.Off && this.Context.Session.IsCookieless)
					{
						return string.Format("({0})/",this.Page.Session.SessionID);
					}
					else
					{				
						return string.Empty;
					}
				}
				else
				{
					return string.Empty;
				}

			}
		}

		/// <summary>
		/// GUID of the page's compiled type, so it identifies the page class rather than the
		/// request. It keeps the TalnoLin entries of different pages apart in sessionKey.
		/// </summary>
		private string pageID
		{
			get
			{
				return this.Page.GetType().GUID.ToString();
			}
		}

		/// <summary>
		/// Non-empty only with QueryStringSessionData. It builds a fresh settings table, serializes
		/// it with HttpRadSessionState.SerializeTable and URL-encodes the result.
		/// </summary>
		private string sessionQueryString
		{
			get
			{
				if( ! this.QueryStringSessionData )
				{
					return string.Empty;
				}
				Hashtable properties = SetupSession();
				string serializedProperties = HttpRadSessionState.SerializeTable( properties );
				return Page.Server.UrlEncode( serializedProperties );
			}
		}

		/// <summary>
		/// In client-ID mode, returns ControlToCheck as typed. In server mode, returns the found
		/// control's ClientID, or an empty string when FindTarget finds nothing.
		/// </summary>
		private string targetClientID
		{
			get
			{
				if ( this.IsClientID )
				{
					return ControlToCheck;
				}
				else
				{
					Control c = FindTarget( ControlToCheck, rootControl );
					if (c == null)
					{
						return string.Empty;
					}
					return c.ClientID;
				}
			}
		}

		internal void SetupClientSideScript()
		{
		}

		/// <summary>
		/// Adds one item per pair, with the display name as text and the code as value, and
		/// preselects the pair whose code equals DictionaryLanguage. For example, en-US, English,
		/// de-DE, Deutsch gives two items. The fixed ID stays unique on the page because this
		/// control is a naming container.
		/// </summary>
		private void CreateLanguagePicker()
		{
			languagePicker = new DropDownList();
			languagePicker.ID = "TalnoLinDropDown";

			for ( int i = 0 ; i < SupportedLanguages.Length ; i += 2 ) 
			{
				ListItem item = new ListItem( SupportedLanguages[i+1], SupportedLanguages[i] );
				languagePicker.Items.Add( item );
				if( SupportedLanguages[i] == DictionaryLanguage)
					item.Selected = true;		
			}
			if( this.LanguagesCssClass != "" )
				languagePicker.Attributes.Add( "class", this.LanguagesCssClass );
			
			this.Controls.Add(languagePicker);
		}

		/// <summary>
		/// Builds a single JavaScript string. It attaches a TalnoLin object to this control's
		/// element, exposes StartSpellCheck, sets window.spellChecker, then assigns each
		/// configuration value and attaches each non-empty client handler. Each instance's
		/// assignments run right after its own window.spellChecker assignment, so they reach that
		/// instance's checker.
		/// </summary>
		internal string InitScript( string spellUniqueId, string languagePickerClientId, string targetClientId, string currentPageId, string postBackStorageId ) 
		{		
			StringBuilder res = new StringBuilder();
			
			res.AppendFormat( "document.getElementById('{0}').{1} = new TalnoLin();", this.ClientID, "TalnoLin" );
			res.AppendFormat( "document.getElementById('{0}').StartSpellCheck = function(){{TalnoLin.getSpellChecker('{0}').startSpellCheck();}};", this.ClientID );
			res.AppendFormat( "window.spellChecker = TalnoLin.getSpellChecker('{0}');", this.ClientID );
			
			// Configuration
			res.Append( this.ClientStringProperty( "SymeZaControlsDir", locator.AbsoluteSymeZaControlsDir() ) );
			res.Append( this.ClientStringProperty( "spellDir", "Spell/" ) );
			res.Append( this.ClientStringProperty( "uniqueSpellId", spellUniqueId ) );
			res.Append( this.ClientStringProperty( "clientId", this.ClientID ) );
			res.Append( this.ClientStringProperty( "targetControlId", targetClientId ) );
			
			// Example: with the default format and target TextBox1, this gives new
			// HtmlElementTextSource(document.getElementById('TextBox1'));
			string definedElement = 
				"new HtmlElementTextSource(" + string.Format( this.GetElementFormat, targetClientId ) + ");";
			
			if( this.ClientTextSource != "HtmlElementTextSource" )
			{
				definedElement = "new " + this.ClientTextSource + "();";
			}
			
			// getTextSource is a function, so a new text source object is made on each call.
			res.Append( this.ClientProperty( "getTextSource", "function(){return " + definedElement + "}" ) );
			res.Append( this.ClientProperty( "getPostBackStorage", "function(){return document.getElementById('" + postBackStorageId + "');}" ) );
			
			res.Append( this.ClientProperty( "languagesID", languagePickerClientId ));
			res.Append( this.ClientProperty( "useClassicDialogs", this.UseClassicDialogs.ToString().ToLower() ) );
			res.Append( this.ClientStringProperty( "language", this.Language ) );
			res.Append( this.ClientStringProperty( "dictionaryLanguage", this.DictionaryLanguage ) );
			res.Append( this.ClientStringProperty( "dialogsScheme", this.DialogsScheme ) );
			res.Append( this.ClientStringProperty( "pageID", currentPageId ) );
			res.Append( this.ClientProperty( "useSession", this.UseSession.ToString().ToLower() ) );
			// Empty unless QueryStringSessionData is true.
			res.Append( this.ClientStringProperty( "sessionData", this.sessionQueryString ) );

			res.Append( this.ClientStringProperty( "queryStringParameters", this.QueryStringParameters ) );
			
			// Events
			res.Append( this.ClientEventHandler( "CheckStarted", OnClientCheckStarted ) );
			res.Append( this.ClientEventHandler( "CheckFinished", OnClientCheckFinished ) );
			res.Append( this.ClientEventHandler( "CheckCancelled", OnClientCheckCancelled ) );
			res.Append( this.ClientEventHandler( "DialogClosing", OnClientDialogClosing ) );
			res.Append( this.ClientEventHandler( "WordCorrected", OnClientWordCorrected ) );
			res.Append( this.ClientEventHandler( "WordIgnored", OnClientWordIgnored ) );
			res.Append( this.ClientEventHandler( "CustomWordAdded", OnClientCustomWordAdded ) );
			res.Append( this.ClientEventHandler( "ChangeUndone", OnClientChangeUndone ) );
			res.Append( this.ClientEventHandler( "IgnoreUndone", OnClientIgnoreUndone ) );

			return res.ToString();
		}

		/// <summary>
		/// An empty handler name produces no attachment. A handler is passed as a quoted name, not
		/// as a function reference.
		/// </summary>
		private string ClientEventHandler( string eventName, string handlerName )
		{
			return handlerName == "" ? "" : string.Format( "spellChecker.attachEvent('{0}', '{1}');", eventName, handlerName );
		}

		/// <summary>
		/// Wraps the value in single quotes without escaping, so an apostrophe throws
		/// ArgumentException instead of producing broken script.
		/// </summary>
		private string ClientStringProperty( string variableName, string value )
		{
			if ( value.IndexOf("'") >= 0 )
			{
				throw new ArgumentException( "Property " + variableName + " must not contain apostrophes.  Please escape them" );
			}
			return ClientProperty( variableName, "'" + value + "'" );
		}

		/// <summary>
		/// Emits an assignment with the value inserted as raw JavaScript, so callers pass literals
		/// such as true, null or a function expression.
		/// </summary>
		private string ClientProperty( string variableName, string value )
		{
			return string.Format( "spellChecker.{0} = {1};", variableName, value );
		}

		/// <summary>
		/// Returns the server control being checked, or null in client-ID mode or when the target
		/// cannot be found. If targetClientID is non-empty but the second FindTarget call returns
		/// null, a red notice is added as a child control.
		/// </summary>
		internal Control GetCheckee()
		{ 
			Control checkee = null;
			if ((!IsClientID) && (targetClientID != string.Empty))
			{
				checkee = FindTarget( this.ControlToCheck, rootControl);
				if (checkee == null)
				{
					this.Controls.Add(new LiteralControl(GetMessage(messageControlToCheck, "red", false)));
					return checkee;
				}
			}
			return checkee;
		}

		/// <summary>
		/// Builds the start button as an HtmlGenericControl whose tag follows ButtonType.
		/// ImageButton gives img with click and keypress handlers and optional hover swaps,
		/// LinkButton gives a with a javascript: href, and PushButton gives button with click and
		/// keypress handlers that return false so no form submit follows. Any other value keeps the
		/// generic control's default span tag, with no handlers.
		/// </summary>
		internal void SetupButton(  )
		{
			startCheckButton = new HtmlGenericControl( );
			switch(ButtonType)
			{
				case "ImageButton":
					startCheckButton.TagName = "img";
					startCheckButton.Attributes.Add( "alt", "Start spellchecking..." );
					startCheckButton.Attributes.Add( "onclick", string.Format( "TalnoLin.getSpellChecker('{0}').startSpellCheck(); return false;", this.ClientID ) );
					startCheckButton.Attributes.Add( "onkeypress", string.Format( "TalnoLin.getSpellChecker('{0}').startSpellCheck(); return false;", this.ClientID ) );
					// ~/ in image paths becomes the application path, so ~/img/check.gif becomes
					// /MyApp/img/check.gif.
					startCheckButton.Attributes.Add( "src", ButtonImage.Replace("~/", applicationPath) );
					if (ButtonHoverImage != "")
					{
						startCheckButton.Attributes.Add( "onmouseover", string.Format( "this.src = '{0}'", ButtonHoverImage.Replace("~/", applicationPath) ) );
						startCheckButton.Attributes.Add( "onmouseout", string.Format( "this.src = '{0}'", ButtonImage.Replace("~/", applicationPath) ) );
					}
					if (ButtonLabel !="")
					{
						startCheckButton.Attributes.Add("title", ButtonLabel);
					}
						break;
				case "LinkButton":
					startCheckButton.TagName = "a";
					startCheckButton.InnerText = ButtonLabel;
					startCheckButton.Attributes.Add( "href", string.Format( "javascript: TalnoLin.getSpellChecker('{0}').startSpellCheck();", this.ClientID ) );
						break;
				case "PushButton":
					startCheckButton.TagName = "button";
					startCheckButton.InnerText = ButtonLabel;
					startCheckButton.Attributes.Add( "onclick", string.Format( "TalnoLin.getSpellChecker('{0}').startSpellCheck(); return false;", this.ClientID ) );
					startCheckButton.Attributes.Add( "onkeypress", string.Format( "TalnoLin.getSpellChecker('{0}').startSpellCheck(); return false;", this.ClientID ) ); 
						break;
				case "None":
					// None drops the button entirely, so nothing is added to Controls.
					startCheckButton = null;
					break;
			}
		
			
			if( startCheckButton != null  )
			{
				if( this.ButtonCssClass != "" )
					startCheckButton.Attributes.Add( "class", this.ButtonCssClass );
				this.Controls.Add(startCheckButton);
			}
		}
		#endregion 

		#region Session Management
		/// <summary>
		/// Virtual, so a subclass can supply the request and response without going through Page.
		/// </summary>
		internal virtual HttpRequest request
		{
			get
			{
				return this.Page.Request;
			}
		}

		internal virtual HttpResponse response
		{
			get
			{
				return this.Page.Response;
			}
		}

		/// <summary>
		/// Chooses one of three storage modes. With QueryStringSessionData, a fresh table is filled
		/// and returned and nothing is stored on the server. Otherwise, with UseSession the table
		/// held in session state is filled and null is returned; without UseSession a cookie plus a
		/// cache entry holds the table, which is filled and returned.
		/// </summary>
		internal Hashtable SetupSession()
		{
			Hashtable sessionProperties = null;
			if( QueryStringSessionData == true )
			{
				//no session state -> no problems with multiple windows 
				sessionProperties = new Hashtable();
				SetHashtable( sessionProperties );
				return sessionProperties;
			}
			
			#region QueryStringSessionData == false
			if( UseSession == true )
			{
				// There is no table when session state is missing or off, and then nothing is
				// stored.
				if( sessionHashTable != null )
				{
					SetHashtable( sessionHashTable );
				}
			}
			else
			{
				// Cookie mode uses a cookie that carries a random GUID keying the cache entry
				// "TalnoLin" + GUID. The cookie is created without an expiry, so it lasts for the
				// browser session, while the cache entry can expire sooner.
				HttpCookie sid = request.Cookies[ sessionKey ];
				if( sid == null )
				{
					sid = new HttpCookie( sessionKey, Guid.NewGuid().ToString() );
					response.Cookies.Add( sid );
				}
				// The cache entry can be gone while the cookie remains, after its sliding
				// expiration. A new entry is then created under the same cookie value.
				sessionProperties = (Hashtable)this.Page.Cache[ "TalnoLin" + sid.Value ];
				if ( sessionProperties == null )
				{
					sessionProperties = SetupCookieProperties( sid );
				}
				SetHashtable( sessionProperties );
			}

			return sessionProperties;
			#endregion
		}

		/// <summary>
		/// Registers an empty table in the application cache under TalnoLin plus the cookie value,
		/// with no absolute expiry and a sliding expiry of CookieExpirationTime minutes. With the
		/// default of 20, the entry is dropped after 20 idle minutes. NotRemovable priority keeps
		/// memory pressure from evicting it sooner.
		/// </summary>
		private Hashtable SetupCookieProperties( HttpCookie cookie )
		{
			Hashtable sessionProperties = new Hashtable();
			Page.Cache.Add( "TalnoLin" + cookie.Value , sessionProperties,null, System.Web.Caching.Cache.NoAbsoluteExpiration, System.TimeSpan.FromMinutes((double)CookieExpirationTime), System.Web.Caching.CacheItemPriority.NotRemovable, null);

			return sessionProperties;
		}

		/// <summary>
		/// Returns the table stored in session under sessionKey, creating and storing an empty one
		/// on first use. Returns null when there is no session or its mode is Off.
		/// </summary>
		internal Hashtable sessionHashTable
		{
			get
			{
				if( this.Context.Session != null && this.Context.Session.Mode != SessionStateMode.Off)
				{
					Hashtable lookupTable = (Hashtable)this.Page.Session[sessionKey];
					if (lookupTable == null)
					{
						lookupTable = new Hashtable();
						this.Page.Session[sessionKey]= lookupTable;
					}
					return lookupTable;
				}
				return null;
			}
		}

		private string sessionKey
		{
			get
			{
				// Shape: "TalnoLin:<page GUID>:ctl00Spell1". Two TalnoLin controls on one page get
				// separate entries through spellID. In cookie mode the same string also names the
				// cookie.
				return "TalnoLin:" + this.pageID + ":" + this.spellID;
			}
		}
#endregion 

		#endregion
		#region WebPart members
		/// <summary>
		/// Image url.
		/// </summary>
		public string CatalogIconImageUrl
		{
			// Web part properties keep their values only in ViewState and default to an empty
			// string.
			get
			{
				return GetValueFromViewState( "CatalogIconImageUrl", "" );
			}
			set
			{
				this.ViewState[ "CatalogIconImageUrl" ] = value;
			}
		}

		/// <summary>
		///  Brief description of the Web Part also displayed as a tooltip.
		/// </summary>
		public string Description 
		{ 
			get
			{
				return GetValueFromViewState( "Description", "" );
			} 
			set
			{
				this.ViewState[ "Description" ] = value;
			}
		}

		/// <summary>
		/// Secondary text displayed next to the title
		/// </summary>
		public string Subtitle 
		{ 
			get 
			{
				return GetValueFromViewState( "My Subtitle", ""  );
			}
		}

		/// <summary>
		/// Text displayed in the title.
		/// </summary>
		public string Title 
		{
			get
			{
				return GetValueFromViewState( "Title", "" );
			}
			set
			{
				this.ViewState[ "Title" ] = value;
			}
		}

		/// <summary>
		/// Image url.
		/// </summary>
		public string TitleIconImageUrl
		{
			get
			{
				return GetValueFromViewState( "TitleIconImageUrl", "" );
			}
			set
			{
				this.ViewState[ "TitleIconImageUrl" ] = value;
			}
		}

		/// <summary>
		/// Url to link the web part title to. 
		/// </summary>
		public string TitleUrl
		{
			get
			{
				return GetValueFromViewState( "TitleUrl", "" );
			}
			set
			{
				this.ViewState[ "TitleUrl" ] = value;
			}
		}

		/// <summary>
		/// Returns the ViewState entry or, when it is absent, the given default. The typed
		/// overloads below cast the result, so a stored value of another type throws
		/// InvalidCastException.
		/// </summary>
		private object GetValueFromViewStateBase( string key, object defaultValue )
		{
			if( this.ViewState[ key ] == null )
				return defaultValue;
			return this.ViewState[ key ];
		}



		private string GetValueFromViewState( string key, string defaultValue )
		{
			return (string)GetValueFromViewStateBase( key, defaultValue );
		}

		private int GetValueFromViewState( string key, int defaultValue )
		{
			return (int)GetValueFromViewStateBase( key, defaultValue );
		}

		private bool GetValueFromViewState( string key, bool defaultValue )
		{
			return (bool)GetValueFromViewStateBase( key, defaultValue );
		}

		private Unit GetValueFromViewState( string key, Unit defaultValue )
		{
			return (Unit)GetValueFromViewStateBase( key, defaultValue );
		}
		
		private string [] GetValueFromViewState( string key, string [] defaultValue )
		{
			return (string [])GetValueFromViewStateBase( key, defaultValue );
		}

		#endregion
	}
}
