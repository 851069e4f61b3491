/*
 * Renders a page-level window manager and the child windows it holds. Both take most settings from
 * ViewState, with defaults supplied at read time. During Render the manager writes the shared
 * script include and a per-language localization script once per page. It then builds hidden
 * textareas holding template markup and fills an embedded script resource with its settings
 * through string.Format, all placed in a Label inserted as its first child. It also hands its
 * SymeZaControlsDir to every window in Windows before calling base.Render. Each window renders by
 * filling a second embedded resource with its own settings and writing the result directly.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using System.Reflection;
using System.Xml;
using SymeZa.WebControls.Design;

namespace SymeZa.WebControls
{
    [ToolboxData("<{0}:DaldaVexManager runat=\"server\"></{0}:DaldaVexManager>")]
    [Designer(typeof(WindowManagerDesigner))]
    
    [ToolboxBitmap(typeof(DaldaVexManager), "Resources.DaldaVex.bmp")]
    [ParseChildren(true), PersistChildren(false)]
    public class DaldaVexManager : DaldaVexBase, INamingContainer
    {
        /// <summary>
        /// Inner-property templates. When one is null, BuildTemplates falls back to the same-named
        /// entry in the skin's CoreTemplates.xml: the minimize template always, the splash one only
        /// if a window has Splash set, and alert, confirm and prompt only when EnableStandardPopups
        /// is true.
        /// </summary>
        private ITemplate _AlertTemplate;
        private ITemplate _ConfirmTemplate;
        private ITemplate _MinimizeTemplate;
        private ITemplate _PromptTemplate;
        private ITemplate _SplashTemplate;
        /// <summary>
        /// Cached result of GetBaseSkin; null means it has not been computed yet, and the Skin
        /// setter resets it to null.
        /// </summary>
        private string theBaseScheme = null;
        private WindowCollection _Windows;
        /// <summary>
        /// Filled with three defaults by the constructor; its ToString output is passed into the
        /// manager's start-up script in Render.
        /// </summary>
        private WindowShortcutCollection _Shortcuts = new WindowShortcutCollection();

        /// <summary>
        /// The window collection is given this manager as its owner. The three shortcuts are always
        /// present unless removed later through Shortcuts.
        /// </summary>
        public DaldaVexManager()
        {
            this._Windows = new WindowCollection(this);
            this.Shortcuts.Add(new WindowShortcut("FocusNextWindow", "CTRL+TAB"));
            this.Shortcuts.Add(new WindowShortcut("MinimizeAll", "CTRL+F2"));
            this.Shortcuts.Add(new WindowShortcut("EscapeActiveWindow", "ESC"));
        }

        [Browsable(false)]
        [Description("The alert template of DaldaVex.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate AlertTemplate
        {
            get
            {
                return _AlertTemplate;
            }
            set
            {
                _AlertTemplate = value;
            }
        }
        
        [Browsable(false)]
        [Description("The footer template of DaldaVex.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate ConfirmTemplate
        {
            get
            {
                return _ConfirmTemplate;
            }
            set
            {
                _ConfirmTemplate = value;
            }
        }

        [Browsable(false)]
        [Description("The prompt template of DaldaVex.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate PromptTemplate
        {
            get
            {
                return _PromptTemplate;
            }
            set
            {
                _PromptTemplate = value;
            }
        }

        [Browsable(false)]
        [Description("The minimize template of DaldaVex.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate MinimizeTemplate
        {
            get
            {
                return _MinimizeTemplate;
            }
            set
            {
                _MinimizeTemplate = value;
            }
        }
        
        [Browsable(false)]
        [Description("The minimize template of DaldaVex.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ITemplate SplashTemplate
        {
            get
            {
                return _SplashTemplate;
            }
            set
            {
                _SplashTemplate = value;
            }
        }

        
        [Category("Behavior")]
        [Bindable(true)]
        [DefaultValue(true)]
        [Description("Gets or sets a value indicating whether DaldaVex versions of the standard the browser popups (alert, prompt and confirm) will be sent to the client (optimizes rendering size if they will not be used).")]
        [Browsable(true)]
        public bool EnableStandardPopups
        {
            get
            {
                // When false, BuildTemplates skips the skin fallbacks for alert, confirm and
                // prompt, though templates set explicitly are still rendered; the value is also
                // passed to the start-up script as its last argument.
                return (bool)GetValueFromViewState("EnableStandardPopups", true);
            }
            set
            {
                ViewState["EnableStandardPopups"] = value;
            }
        }

        [Category("Appearance")]
        [Bindable(true)]
        [DefaultValue(true)]
        [Description("Gets or sets a value indicating whether on IE a transparent IFrame will be set behind each client window, so as to avoid dropdowns and list elements on the page to 'show through' the window's titlebar.")]
        [Browsable(true)]
        public bool Overlay
        {
            get
            {
                // Passed lower-cased to the start-up script as "true" or "false".
                return (bool)GetValueFromViewState("Overlay", true);
            }
            set
            {
                ViewState["Overlay"] = value;
            }
        }

        
        [Category("Behavior")]
        [Bindable(true)]
        [DefaultValue("")]
        [Description("Specifies the client function to be called when a window dialog is being opened.")]
        [Browsable(true)]
        public string OnClientShow
        {
            get
            {
                return (string)GetValueFromViewState("OnClientShow", "");
            }
            set
            {
                ViewState["OnClientShow"] = value;
            }
        }

        
        [Category("Behavior")]
        [Bindable(true)]
        [DefaultValue("")]
        [Description("Specifies the client function to be called when a window dialog is being closed.")]
        [Browsable(true)]
        public string OnClientClose
        {
            get
            {
                return (string)GetValueFromViewState("OnClientClose", "");
            }
            set
            {
                ViewState["OnClientClose"] = value;
            }
        }

        [Category("Behavior")]
        [Bindable(true)]
        [DefaultValue("")]
        [Description("Specifies the client callback function that will be called when a window dialog is being closed.")]
        [Browsable(true)]
        public string ClientCallBackFunction
        {
            get
            {
                return (string)GetValueFromViewState("ClientCallBackFunction", "");
            }
            set
            {
                ViewState["ClientCallBackFunction"] = value;
            }
        }

        /// <summary>
        /// Read-only: items are added to the existing collection, for example from inner markup,
        /// rather than by replacing it.
        /// </summary>
        [DefaultValue(null)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        
        [Category("Data")]
        [Bindable(false)]
        [Description("Property is used to access the Window collection.")]
        public WindowCollection Windows
        {
            get
            {
                return _Windows;
            }
        }

        
        /// <summary>
        /// Hidden from designer serialization, so the three default shortcuts from the constructor
        /// are not persisted into markup.
        /// </summary>
        [Category("Behavior")]
        [Bindable(false)]
        [Browsable(false)]
        [DefaultValue(null)]
        [Description("Property is used to allow associating keyboard shortcuts with DaldaVexManager client commands.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowShortcutCollection Shortcuts
        {
            get
            {
                return _Shortcuts;
            }
        }

        
        [Category("Appearance")]
        [Bindable(true)]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Specifies whether default browser windows should be used, instead of the DaldaVex object on the client")]
        public bool UseClassicWindows
        {
            get
            {
                return (bool)GetValueFromViewState("UseClassicWindows", false);
            }

            set
            {
                ViewState["UseClassicWindows"] = value;
            }
        }

        [Category("Appearance")]
        
        [Bindable(true)]
        [DefaultValue("en-US")]
        [Description("Specifies the localization (language) to be used for a DaldaVex")]
        [Browsable(true)]
        public string Language
        {
            get
            {
                return (string)GetValueFromViewState("Language", "en-US");
            }

            set
            {
                ViewState["Language"] = value;
            }
        }

        [Category("Appearance")]
        
        [Bindable(true)]
        [DefaultValue("Default")]
        [Description("Specifies the DaldaVex skin used.")]
        [Browsable(true)]
        public string Skin
        {
            get
            {
                return (string)GetValueFromViewState("Skin", "Default");
            }

            set
            {
                ViewState["Skin"] = value;
                // Clearing the cache makes the next GetBaseSkin call resolve the path again from
                // the new skin name.
                theBaseScheme = null;
            }
        }

        [Bindable(false)]
        [Category("Behavior")]
        
        [DefaultValue(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [Description("If true, the window manager will allow only a single active non-minimized window. All other windows are automatically minimized.")]
        public bool SingleNonMinimizedWindow
        {
            get
            {
                return (bool)GetValueFromViewState("SingleNonMinimizedWindow", false);
            }

            set
            {
                ViewState["SingleNonMinimizedWindow"] = value;
            }
        }

        /// <summary>Returns the Absolute path to the skin base directory</summary>
        /// <returns>A <see cref="System.String"/> containing the path</returns>
        /// <remarks>Returns the Absolute path to the skin base directory</remarks>
        protected internal string GetBaseSkin()
        {
            // The path is computed once and reused until Skin changes. A name starting with "~" is
            // resolved against the application path, e.g. "~/Skins/Blue" becomes appPath +
            // "Skins/Blue", and "~Skins" loses only the tilde. Any other name, such as the default
            // "Default", becomes a folder under the controls directory's Window/Schemes/. The
            // result goes through VerifyTrailingSlash before it is cached.
            if (this.theBaseScheme == null)
            {
                string appPath = GetApplicationPath();
                string controlDir = GetSymeZaControlsDir() + @"Window/";

                string skinName = this.Skin;
                string skinPath = "";

                if (skinName.StartsWith("~"))
                {
                    skinPath = appPath + (skinName.StartsWith("~/") ? skinName.Substring(2) : skinName.Substring(1));
                }
                else
                {
                    skinPath = controlDir + @"Schemes/" + skinName;
                }

                this.theBaseScheme = DaldaVexUtils.Utility.VerifyTrailingSlash(skinPath);
            }

            return this.theBaseScheme;
        }

        /// <summary>Creates a HTML render context for the <see cref="DaldaVexManager"/> control.</summary>
        /// <param name="tempStream">A <see cref="StringBuilder">StringBuilder</see> containing the rendered content.</param>
        /// <remarks>Creates a HTML render context for the <see cref="DaldaVexManager"/> control.</remarks>
        /// <returns>A <see cref="System.Web.UI.HtmlTextWriter"/> object</returns>
        private HtmlTextWriter CreateRenderContext(StringBuilder tempStream)
        {
            // The writer appends into the caller's StringBuilder, so after rendering the caller
            // reads the output from that same builder.
            StringWriter tempWriter = new StringWriter(tempStream);
            HtmlTextWriter tempHtmlWriter = new HtmlTextWriter(tempWriter);

            return tempHtmlWriter;
        }

        /// <summary>Encodes/Decodes reserved characters.</summary>
        /// <param name="content">Content to encode/decode.</param>
        /// <param name="Encode">true - Encode, false - Decode</param>
        /// <remarks>Encodes/Decodes reserved characters.</remarks>
        /// <returns>A <see cref="System.String"/> containing the encoded/decoded value</returns>
        private string FormatContent(string content, bool Encode)
        {
            // '%' comes first so that it is encoded before any escapes are added, which keeps the
            // "%" in later escapes from being encoded again. Decoding walks the list in reverse,
            // so "%25" becomes '%' only last. Each character is printable ASCII above 0x20, so
            // every escape is two lowercase hex digits, e.g. "<b>" becomes "%3cb%3e".
            char[] reservedPublicCharacters = new char[]{'%','<','>','!','"','#','$','&','\'','(',')',',',':',';','=','?','[','\\',']','^','`','{','|','}','~','+'};
            // Byte values sit at the same index as their characters and supply the hex codes for
            // the escapes.
            byte[] reservedPublicCharacterValues = Encoding.ASCII.GetBytes( reservedPublicCharacters );

            int i;
            if(Encode)
            {
                for(i = 0; i < reservedPublicCharacterValues.Length; i++)
                {
                    // Replace works on the whole string, so every occurrence of the character is
                    // escaped in one pass.
                    content = content.Replace(reservedPublicCharacters[i].ToString(), "%" + reservedPublicCharacterValues[i].ToString("x"));
                }
            }
            else
            {
                for(i = reservedPublicCharacterValues.Length - 1; i >= 0; i--)
                {
                    // Only lowercase escapes as produced by encoding are matched; an uppercase
                    // "%3C" is left as is.
                    content = content.Replace("%" + reservedPublicCharacterValues[i].ToString("x"), reservedPublicCharacters[i].ToString());
                }
            }

            return content;
        }

        /// <summary>Generates the html code for template objects</summary>
        /// <remarks>Generates the html code for template objects</remarks>
        /// <returns>A <see cref="System.String"/> containing the rendered templates</returns>
        private string BuildTemplates()
        {
            // The splash slot is used only when at least one window is a splash screen; otherwise
            // both its template and its name are null.
            bool IsSplashTemplateNecessary = false;
            foreach (DaldaVex window in this.Windows)
            {
                if (window.Splash == true)
                {
                    IsSplashTemplateNecessary = true;
                    break;
                }
            }

            // Parallel to CoreTemplateNames: index i in both arrays refers to the same template,
            // and the names become the textarea ids and the XML element names looked up.
            ITemplate[] CoreTemplates = new ITemplate[]
				{
					(IsSplashTemplateNecessary ? SplashTemplate : null),
					MinimizeTemplate,
					AlertTemplate,
					ConfirmTemplate,
					PromptTemplate
				};

            string[] CoreTemplateNames = new string[]
				{
					(IsSplashTemplateNecessary ? "SplashTemplate" : null),
					"MinimizeTemplate",
					"AlertTemplate",
					"ConfirmTemplate",
					"PromptTemplate"
				};

            StringBuilder TemplateBuilder = new StringBuilder();
            XmlDocument CoreTemplatesXML = null;

            for (int i = 0; i < CoreTemplates.Length; i++)
            {
                string currentTemplateContents = "";
                if (CoreTemplates[i] != null)
                {
                    // The template is instantiated into a throwaway RepeaterItem and rendered to a
                    // string. The container is never added to the page's control tree.
                    Control templateContainer = new RepeaterItem(0, ListItemType.Header);
                    CoreTemplates[i].InstantiateIn(templateContainer);

                    StringBuilder tempStream = new StringBuilder(string.Empty);
                    templateContainer.RenderControl(this.CreateRenderContext(tempStream));
                    // A template that renders nothing leaves the contents empty, so no textarea is
                    // written for it.
                    if (tempStream.Length > 0)
                    {
                        currentTemplateContents = tempStream.ToString();
                    }
                }
                else if (this.EnableStandardPopups || CoreTemplateNames[i] == "MinimizeTemplate"
                             || CoreTemplateNames[i] == "SplashTemplate")
                {
                    // The unused splash slot reaches this point when EnableStandardPopups is true,
                    // and its null name is skipped here. Otherwise minimize and a needed splash
                    // fall back to the skin file whatever EnableStandardPopups says.
                    if (CoreTemplateNames[i] != null)
                    {
                        // The skin's CoreTemplates.xml is loaded at most once per BuildTemplates
                        // call, and only when some template needs a fallback. Its virtual path is
                        // mapped to a physical file through the current request.
                        if (CoreTemplatesXML == null)
                        {
                            string CoreTemplatesPath = HttpContext.Current.Request.MapPath(this.GetBaseSkin() + "CoreTemplates.xml");
                            CoreTemplatesXML = new XmlDocument();
                            CoreTemplatesXML.Load(CoreTemplatesPath);
                        }

                        // Root children are matched to the template name without regard to case,
                        // and their InnerText is taken. If several children match, the last one
                        // wins, and if none match the template is omitted.
                        foreach (XmlNode oCoreTemplate in CoreTemplatesXML.DocumentElement.ChildNodes)
                        {
                            if (oCoreTemplate.Name.ToLower() == CoreTemplateNames[i].ToLower())
                            {
                                currentTemplateContents = oCoreTemplate.InnerText;
                            }
                        }
                    }
                }
                if (currentTemplateContents != "")
                {
                    // Contents are percent-encoded so template markup cannot close the hidden
                    // textarea early. Each id is the template name prefixed with
                    // "DaldaVexManager", e.g. "DaldaVexManagerAlertTemplate".
                    TemplateBuilder.AppendFormat(
                        "<textarea rows=\"40\" cols=\"80\" id=\"DaldaVexManager{0}\" style=\"display:none\">{1}</textarea>",
                        CoreTemplateNames[i], FormatContent(currentTemplateContents, true));
                }
            }

            return TemplateBuilder.ToString();
        }

        /// <summary>Renders the javascript need for the control to work.</summary>
        /// <param name="output">A <see cref="System.Web.UI.HtmlTextWriter"/> object</param>
        /// <remarks>Renders the javascript need for the control to work.</remarks>
        private void RenderWindowScripts(HtmlTextWriter output)
        {
            // The include scripts and each language's texts are guarded by separate keys so each
            // is written once. The language key replaces '-' with '_', e.g.
            // "DaldaVexLocalizationScript_en_US".
            if (!this.IsClientScriptBlockRegistered("DaldaVexStandardScripts"))
            {
                this.RegisterClientScriptBlock("DaldaVexStandardScripts");
                output.Write(this.GetIncludeScripts());
            }
            // The localization script is built from the Language and the Window folder under
            // SymeZaControlsDir.
            string localizationScript = new DaldaVexUtils.LocalizationBuilder(this.Language, DaldaVexUtils.Utility.FixPath(DaldaVexUtils.Utility.VerifyTrailingSlash(this.SymeZaControlsDir)) + @"Window").ToScriptString();
            if (!this.IsClientScriptBlockRegistered("DaldaVexLocalizationScript_" + this.Language.Replace("-", "_")))
            {
                this.RegisterClientScriptBlock("DaldaVexLocalizationScript_" + this.Language.Replace("-", "_"));
                output.Write(localizationScript + "\n");
            }
        }

        /// <summary>Renders the html for the control.</summary>
        /// <param name="writer">A <see cref="System.Web.UI.HtmlTextWriter"/> object</param>
        /// <remarks>Renders the html for the control.</remarks>
        protected override void Render(HtmlTextWriter writer)
        {
            // Diagnostic text from CheckWorkingConditions is written even when the conditions fail
            // and nothing else is rendered.
            string DebugInfo = string.Empty;

            bool OkToRun = this.CheckWorkingConditions(out DebugInfo);

            if (DebugInfo != string.Empty)
            {
                writer.Write(DebugInfo);
            }

            if (OkToRun == false)
                return;

            // Scripts go straight to the writer, ahead of the control's own element and children.
            this.RenderWindowScripts(writer);

            // Inserted at index 0 so it comes before any other child controls. It holds both the
            // template textareas and the formatted manager script.
            Label htmlHolder = new Label();
            this.Controls.AddAt(0, htmlHolder);
            htmlHolder.Text = this.BuildTemplates();


            // Render out the DaldaVexManager control javascript
            StreamReader theReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(GetResourcePath(WINDOW_MANAGER_RESOURCE_NAME)));
            // The embedded resource is a composite format string filled positionally, {0} ClientID
            // through {29} EnableStandardPopups; reordering arguments shifts every later
            // placeholder, and literal braces in the script must be doubled. Booleans are
            // lower-cased to JavaScript literals, enums are passed as ints, and Language has "-"
            // replaced by "_" to match the localization script's key.
            htmlHolder.Text += string.Format(theReader.ReadToEnd(), this.ClientID, GetApplicationPath(), this.GetBaseSkin(),
                this.Language.Replace(@"-", "_"), this.UseClassicWindows.ToString().ToLower(),
                this.ClientCallBackFunction,
                this.SingleNonMinimizedWindow.ToString().ToLower(), this.Shortcuts.ToString(),
                this.OnClientShow,
                this.OnClientClose, this.GetIconUrl(),
                this.GetMinimizeIconUrl(),
                this.Width.ToString(), this.Height.ToString(),
                this.Left.ToString(),
                this.Top.ToString(), this.Title, this.MinimizeZoneId,
                (int)this.InitialBehavior, (int)this.Behavior,
                (int)this.MinimizeMode, this.Modal.ToString().ToLower(), this.VisibleStatusbar.ToString().ToLower(),
                this.VisibleTitlebar.ToString().ToLower(), this.VisibleOnPageLoad.ToString().ToLower(),
                this.OffsetElementId, this.OpenerElementId,
                this.DestroyOnClose.ToString().ToLower(), this.Overlay.ToString().ToLower(),
                this.EnableStandardPopups.ToString().ToLower());
            theReader.Close();

            // Every window gets the manager's controls directory before base.Render runs.
            foreach (DaldaVex window in this.Windows)
            {
                window.SymeZaControlsDir = this.SymeZaControlsDir;
            }

            // Hides the div created for this control from browsers
            this.Style["width"] = "0px";
            this.Style["height"] = "0px";

            base.Render(writer);
        }
    }
	
    /// <summary>
    /// Hidden from the toolbox; windows are declared within the manager's Windows collection.
    /// </summary>
    [ToolboxItem(false)]
    [Description("SymeZa DaldaVex")]
	public class DaldaVex : DaldaVexBase 
	{
        [Category("Behavior")]
        [Bindable(true)]
        [DefaultValue(false)]
        [Description("Specifies whether the window is used as a splash screen that is hidden at page load.")]
        [Browsable(true)]
        public bool Splash
        {
            get
            {
                // When any window in a manager has this set, the manager's BuildTemplates also
                // emits the splash template; the value is passed to the window's own script as
                // {3}.
                return (bool) GetValueFromViewState("Splash", false);
            }
            set
            {
                ViewState["Splash"] = value;
            }
        }

        /// <summary>Gets the current window's navigation url</summary>
        /// <remarks>Gets the current window's navigation url</remarks>
        /// <returns>A <see cref="System.String"/> containing the url</returns>
        private string GetNavigationUrl()
        {
            // A URL starting with "~" is resolved against the application path, e.g.
            // "~/Pages/Help.aspx" becomes appPath + "Pages/Help.aspx". Any other URL is returned
            // unchanged.
            string appPath = GetApplicationPath();
            string contentUrl = this.NavigateUrl;

            if (contentUrl.StartsWith("~"))
            {
                return appPath + (contentUrl.StartsWith("~/") ? contentUrl.Substring(2) : contentUrl.Substring(1));
            }
            return contentUrl;
        }

        /// <summary>Gets the javascript Id of the client window's javascript object.</summary>
        /// <remarks>Gets the javascript Id of the client window's javascript object.</remarks>
        /// <returns>A <see cref="System.String"/> containing the id</returns>
        private string GetJavascriptObjectId()
        {
            // Passed to the start-up script as {2}. For example, ClientID "ctl00_W1" gives
            // "DaldaVex_ctl00_W1".
            return "DaldaVex_" + this.ClientID;
        }

        /// <summary>Renders the html of the control</summary>
        /// <param name="writer">A <see cref="System.Web.UI.HtmlTextWriter"/> object</param>
        /// <remarks>Renders the html of the control</remarks>
		protected override void Render(HtmlTextWriter writer)
		{
            // The same guard as the manager: diagnostics are written first, and rendering stops if
            // the working conditions fail.
            string DebugInfo = string.Empty;

            bool OkToRun = this.CheckWorkingConditions(out DebugInfo);

            if (DebugInfo != string.Empty)
            {
                writer.Write(DebugInfo);
            }

            if (OkToRun == false)
                return;

            // Reads the window's initialization resource, which is distinct from the manager's
            // script resource.
            StreamReader theReader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(GetResourcePath(WINDOW_INITIALIZE_RESOURCE_NAME)));
            // Filled positionally, {0} ClientID through {22} DestroyOnClose; argument order must
            // match the resource's placeholders. Booleans are lower-cased for JavaScript and enums
            // are passed as ints.
            string ControlHtml = theReader.ReadToEnd();

            // Render out control HTML
            ControlHtml = string.Format(ControlHtml, this.ClientID, this.ID, this.GetJavascriptObjectId(),
                this.Splash.ToString().ToLower(),
                this.GetNavigationUrl(), this.GetIconUrl(), this.GetMinimizeIconUrl(), this.Width.ToString(),
                this.Height.ToString(), this.Left.ToString(),
                this.Top.ToString(), this.Title, this.MinimizeZoneId,
                (int)this.InitialBehavior, (int)this.Behavior,
                (int)this.MinimizeMode, this.Modal.ToString().ToLower(), this.VisibleStatusbar.ToString().ToLower(),
                this.VisibleTitlebar.ToString().ToLower(), this.VisibleOnPageLoad.ToString().ToLower(),
                this.OffsetElementId, this.OpenerElementId,
                this.DestroyOnClose.ToString().ToLower());
            theReader.Close();
            // Output is the formatted resource alone: base.Render is not called, so no element or
            // child controls come from the base class.
            writer.Write(ControlHtml);
		}

    }

}
