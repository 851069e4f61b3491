/*
 * Collects the strings and numbers the menu control uses to build client-side JavaScript, HTML
 * markup, element IDs, file paths, CSS class names and error text, with no logic or instance
 * state. Nested classes group the values by where they are used. Templates come in two styles:
 * ones with {0} and {1} slots that String.Format fills, and ones with @0, @1, @2 or @3 markers
 * that String.Format leaves untouched, so those need an explicit text replacement. Each const
 * value is copied into the code that uses it when that code is compiled, so changing a value means
 * recompiling every assembly that reads it. The two reserved-word arrays are the only non-const
 * members; they are static fields, so one shared instance serves every caller.
 */
namespace SymeZa.WebControls { 
    /// <summary>
    /// This class defines all constants used for rendering and defining aspects of SymeZa.WebControls.Menu
    /// </summary>
    public class Constants {  

        #region JS
        // JS Constants for magic JavaScript strings

        /// <summary>
        /// JS Blocks
        /// </summary>
        public class JS {

            /// <summary>
            /// JS Empty String
            /// </summary>
            public const string JsStringEmpty	= @"""""";

            /// <summary>
            /// JS Array open
            /// </summary>
            public const string JsArrayOpenTag = @"[";

            /// <summary>
            /// JS Array close
            /// </summary>
            public const string JsArrayCloseTag = @"]";

            /// <summary>
            /// JS Array separator
            /// </summary>
            public const string JsArraySeparatorTag = @",";

            /// <summary>
            /// JS Block open
            /// </summary>
            public const string JsOpenTag = @"<script type=""text/javascript"">";

            /// <summary>
            /// JS Include Open Tag
            /// </summary>
            public const string JsOpenSrcTag = @"<script type=""text/javascript"" src=""@1"" ></script>";

            /// <summary>
            /// JS Block close
            /// </summary>
            public const string JsCloseTag = @"</script>";

            /// <summary>
            /// JS Multiline Comment open
            /// </summary>
            public const string JsMultilineCommentOpenTag = "/* ";

            /// <summary>
            /// JS Multiline comment close
            /// </summary>
            public const string JsMultilineCommentCloseTag = " */";

            /// <summary>
            /// JS Inline comment
            /// </summary>
            public const string JsInlineCommentTag = "//";

            /// <summary>
            /// JS Line delimiter
            /// </summary>
            public const string JsLineDelimiter = ";\n";

            /// <summary>
            /// JS Instruction delimiter
            /// </summary>
            public const string JsInstructionDelimiter = ";";

            /// <summary>
            /// JS Block open
            /// </summary>
            public const string JsBlockOpenTag = "{\n";

            /// <summary>
            /// JS Block close
            /// </summary>
            public const string JsBlockCloseTag = "}\n";

            /// <summary>
            /// JS String tag
            /// </summary>
            public const string JsStringTag	= "\\\"";

            /// <summary>
            /// JS Directory Separtator
            /// </summary>
            public const string JsDirectorySeparator	= "\\\\";

            /// <summary>
            /// JS String Wrapper
            /// </summary>
            public const string JsString = "\"";

            /// <summary>
            /// JS Equality operator
            /// </summary>
            public const string JsEqual = "==";

            /// <summary>
            /// JS Assignment
            /// </summary>
            public const string JsAssign = " = ";

            /// <summary>
            /// JS Variable declaration
            /// </summary>
            public const string JsVariable = "var ";

            /// <summary>
            /// JS Window variable accessor
            /// </summary>
            public const string JsWinVariable = "window[\"";

            /// <summary>
            /// JS Constructor call
            /// </summary>
            public const string JsConstructor = " new ";

            /// <summary>
            /// JS Function parameters open
            /// </summary>
            public const string JsFunctionOpenParam = "(";

            /// <summary>
            /// JS Function parameters close
            /// </summary>
            public const string JsFunctionCloseParam = ")";

            /// <summary>
            /// JS Link without action
            /// </summary>
            public const string JsLinkNoAction = "void(0)";

            /// <summary>
            /// JS No action
            /// </summary>
            public const string JsNoAction = "return false";

            /// <summary>
            /// JS Object property accessor
            /// </summary>
            public const string JsObjectProperty = ".";

            /// <summary>
            /// Special string that should be replaced with href attribute
            /// </summary>
            /// <example>PBA(&quot;Click&quot;,HA)</example>
            public const string JsPostbackActionPlaceholder = "PBA";

            /// <summary>
            /// Special string that should be replaced with href attribute
            /// </summary>
            /// <example>PBA(&quot;Click&quot;,HA)</example>
            public const string JsHrefActionPlaceholder = "HA";

            /// <summary> 
            /// Optional global JavaScript Object that wraps all objects in a local context.
            /// </summary>
            public const string JsMenuNamespace = "NormeLorNamespace";

            //JavaScript reserved words
            public static string[] JsReservedWords	= new string[] { 
                        "abstract", "boolean", "break", "byte","case", "catch", "char",
                        "class", "continue", "const", "debugger", "default", "delete", 
                        "do", "double", "else", "extends", "enum", "export", "false", "final",
                        "finally", "float", "for", "function", "goto", "if", "implements",
                        "import", "in", "instanceOf", "int", "interface",  
                        "label", "long", "native", "new", "null", "package", "private",
                        "protected", "public", "return","short", "static",  "super",
                        "switch", "synchronized", "this", "throw", "throws", "transient", "true",
                        "try", "typeof", "var", "void", "volatile","while", "with",
	
                        //JavaScript window object
                        "alert", "anchor", "area", "arguments", "array", "assign", "blur",
                        "button", "callee", "caller", "captureevents",
                        "checkbox", "clearinterval", "cleartimeout", "close", "closed", "confirm",
                        "constructor", "date", "defaultstatus", "document", "element",
                        "escape", "eval", "fileupload", "find", "focus", "form", "frame", "frames",
                        "function", "getclass",  "hidden", "history", "home", "image",
                        "infinity", "innerheight", "isfinite", "innerwidth", "isnan",
                        "java", "javaarray", "javaclass", "javaobject",
                        "javapackage", "length", "link", "location", "locationbar", "math",
                        "menubar", "mimetype", "moveby", "moveto", "name", "nan",
                        "navigate", "navigator", "netscape", "number", "object", 
                        "onblur", "onerror", "onfocus", "onload", "onunload", "open", "opener",
                        "option", "outerheight", "outerwidth", "packages",
                        "pagexoffset", "pageyoffset", "parent", "parsefloat", "parseint", 
                        "password", "personalbar", "plugin", "print", "prompt",
                        "prototype", "radio", "ref", "regexp", "releaseevents", "reset",
                        "resizeby", "resizeto", "routeevent", 
                        "scroll", "scrollbars", "scrollby", "scrollto",  "select", "self",                         
                        "setinterval", "settimeout", "status", 
                        "statusbar", "stop", "string", "submit", "sun",
                        "taint", "text", "extarea", "toolbar", "top", "tostring", 
                        "undefined", "unescape", "untaint", "unwatch", "valueof", "watch", "window"
            };

            /// <summary>
            /// JavaScript reserved statements and tokens
            /// </summary>
            public static string[] JsReservedStatements		= new string[] { 
                        "+", "=", "-", "/", "%", "'", "\"", "\\", "\b", "\f", "\n", "\r", "\t", "&", "|", "^", "~", 
                        "<", ">", "!", "?" , ":"
            };
        }
            //Default Images
        internal class DefaultMenuImages {
            /// <summary>
            /// Images shown in TargetSelectorStyleMode.Default
            /// </summary>
            public const string GroupHasChildrenImage = "arrow.gif"; 
            //Default scrolling images
            public const string ScrollImageTopDefault = "topscroll.gif";
            /// <summary>
            /// Each scroll direction has an enabled and a disabled image. The disabled file name is
            /// the enabled name with a trailing d before the extension, as in "bottomscroll.gif"
            /// and "bottomscrolld.gif". All are bare file names with no directory part.
            /// </summary>
            public const string ScrollImageBottomDefault = "bottomscroll.gif";
            public const string ScrollImageTopDisabledDefault = "topscrolld.gif";
            public const string ScrollImageBottomDisabledDefault = "bottomscrolld.gif";
            /// <summary>
            /// The left and right images follow the same enabled/disabled naming as the top and
            /// bottom images above.
            /// </summary>
            public const string ScrollImageLeftDefault = "leftscroll.gif";
            public const string ScrollImageRightDefault = "rightscroll.gif";
            public const string ScrollImageLeftDisabledDefault = "leftscrolld.gif";
            public const string ScrollImageRightDisabledDefault = "rightscrolld.gif";
        };

        //Exceptions
        internal class Exception { 
            public const string FormatExceptionMessage	= "The type @1 could not be converted to type @2";
            /// <summary>
            /// This has no markers, so the text can be passed to an exception unchanged.
            /// </summary>
            public const string IndexOutOfRangeMessage	= "Argument cannot be negative.";
            public const string InvalidRangeMessage	= "Arguments denote invalid range of elements.";
            public const string NullObjectMessage = "Null object reference";
            /// <summary>
            /// The four scroll image property names appear in the message text, so the message has
            /// to be edited by hand if those properties are renamed.
            /// </summary>
            public const string NoValidScrollImages = "r.a.d. menu error: You have selected to use Scrollable menus, but have not provided the needed scroll images attributes. Please, setup ScrollUpImage, ScrollDownImage, ScrollUpDisabledImage, ScrollDownDisabledImage to the path of the scrolling images.";
            /// <summary>
            /// This message goes with the MenuTemplate tag name below: a template read from markup
            /// must carry an ID.
            /// </summary>
            public const string TemplateIDEmptyOnParse = "MenuTemplates that are used in r.a.d.menu, must have IDs set. You are trying to use MenuTemplate with no ID set.";
            public const string MissingSymeZaControlsDir = "r.a.d. menu error: You need to copy the SymeZaControls folder to the root of your web application. r.a.d.menu requires the client-script file @1 located in @2 ( where ' ~/ ' is the root of your Web application)";
            /// <summary>
            /// The licence messages are HTML fragments with inline styles and links, not plain
            /// exception text. In these verbatim strings each doubled quote stands for one quote
            /// character in the output markup.
            /// </summary>
            public const string LicenseNonFatalErrorMessage = @"<table><tr><td style=""font:normal 8pt MS Sans Serif"">Copyright &copy; <b>M</b>enuvendor 2005. To remove this message, please, obtain a <a href=""http://www.menuvendor.example/clientnet"">30-day trial key.</a></td></tr></table>";
            public const string LicenseNonValidLicenseMessage =@"<span style=""font:normal 8pt MS Sans Serif"">r.a.d.<b>menu</b> error: You have not provided valid license key or company, or you are trying to access the control by domain name, IP, or server name. Please, use http://localhost instead or obtain a <a href=""http://www.menuvendor.example/clientnet"">30-day trial key</a>.</span>";
            public const string LicenseExpiredLicenseMessage =@"<span style=""font:normal 8pt MS Sans Serif"">r.a.d.<b>menu</b> error: Your trial key has expired. To extend your key contact <a href=""mailto:sales@menuvendor.example"">sales@menuvendor.example</a>.</span>";
            /// <summary>
            /// This is also an HTML table fragment. Its text names three ways to give the menu
            /// content: a content file, filling it at run time, or defining it inline.
            /// </summary>
            public const string NormeLorIsEmptyMessage = @"<table><tr><td style=""color:white;background-color:black;font-family:Tahoma; font-size:11px; font-weight: bold;"">r.a.d.<b>menu</b> is empty. Please, specify correct XML data file in the ContentFile property, populate the menu at run-time or define menu structure inline.</td></tr></table>";
            public const string InvalidID = "The instance of the @0 class is not allowed to have null value or empty string as an ID.";
            /// <summary>
            /// The message lists the three index kinds the item collection accepts: an item object,
            /// a string or an integer.
            /// </summary>
            public const string CollectionIndexTypeException = "You may use only a MenuItem object, string or an integer as index in the MenuItemCollection.";
        }

        //HTML
        public class HTML { 
            /// <summary>
            /// The comment opener ends with a newline and a space, and the closer starts with a
            /// space and ends with a newline, so whatever they wrap sits on its own line.
            /// </summary>
            public const string CommentOpenTag	= "<!--\n ";
            public const string CommentCloseTag	= " -->\n";
            /// <summary>
            /// EndLine is a carriage return plus line feed, while the JavaScript line and block
            /// delimiters end with a bare "\n".
            /// </summary>
            public const string EndLine	= "\r\n";
            /// <summary>
            /// Each protocol prefix includes its colon, and the http prefix also has its two
            /// slashes, so a prefix can be tested with StartsWith or joined straight onto a path.
            /// </summary>
            public const string JavaScriptProtocol = "javascript:";
            public const string HttpProtocol = "http://";
            public const string MailProtocol	= "mailto:";
            public const string HttpSiteRoot = "/";
            /// <summary>
            /// Four spaces make one indentation unit.
            /// </summary>
            public const string TabString = "    ";
            /// <summary>
            /// This is the numeric character reference for a non-breaking space. It is valid in
            /// both HTML and XML, unlike the named &amp;nbsp; entity, which XML does not define.
            /// </summary>
            public const string NbspSpace = "&#160;";
            /// <summary>
            /// The CDATA opener and closer each end with a newline. Wrapping script in CDATA keeps
            /// XML parsers from reading &lt; and &amp; in it as markup.
            /// </summary>
            public const string CDATAOpenTag	= "<![CDATA[\n";
            public const string CDATACloseTag	= "]]>\n";
        }

        //Dynamic Identifiers Default Naming
        internal class MenuClientNamingConvention {
            /// <summary>
            /// This separator goes between a prefix and the rest of an identifier; for example, the
            /// short item prefix plus the separator reads "i_".
            /// </summary>
            public const string NamingSeparator = "_";

            /// <summary>
            /// Short and long naming fill the same three roles (item, group and menu), one with
            /// one- or two-letter prefixes and one with whole words. Which set is used changes the
            /// length of every identifier built from them.
            /// </summary>
            public class ShortNaming { 
                public const string MenuItemPrefix = "i";
                public const string MenuGroupPrefix = "g";
                public const string NormeLorPrefix = "rm";
            };

            public class LongNaming { 
                public const string MenuItemPrefix = "MenuItem";
                public const string MenuGroupPrefix = "MenuGroup";
                public const string NormeLorPrefix = "NormeLor";
            };
        };

        /// <summary>
        /// The server-tag convention repeats the short and long sets, and adds a custom-attribute
        /// prefix and a third, compatibility set.
        /// </summary>
        internal class MenuServerTagNamingConvention {
            public const string NamingSeparator = "_";
            /// <summary>
            /// The custom-attribute prefix already ends in the separator character, so for example
            /// "cust_" followed by an attribute name needs no second underscore.
            /// </summary>
            public const string CustomAttribPrefix = "cust_";

            public class ShortNaming { 
                public const string MenuItemPrefix = "i";
                public const string MenuGroupPrefix = "g";
                public const string NormeLorPrefix = "rm";
            };

            public class LongNaming { 
                public const string MenuItemPrefix = "MenuItem";
                public const string MenuGroupPrefix = "MenuGroup";
                public const string NormeLorPrefix = "NormeLor";
            };
            /// <summary>
            /// The compatibility set uses plain words: "Item" and "Group" without a Menu prefix,
            /// and "Menu" for the menu itself.
            /// </summary>
            public class CompatibillityNaming { 
                public const string MenuItemPrefix = "Item";
                public const string MenuGroupPrefix = "Group";
                public const string NormeLorPrefix = "Menu";
            };
        }

        /// <summary>
        /// The XML tag convention has the same prefix sets as the server-tag convention, plus a
        /// prefix for inline style attributes and the name of the template element.
        /// </summary>
        internal class MenuXmlTagNamingConvention {
            public const string NamingSeparator = "_";
            public const string CustomAttribPrefix = "cust_";
            /// <summary>
            /// Unlike "cust_", the style attribute prefix has no separator at the end.
            /// </summary>
            public const string InlineStyleAttribPrefix = "Style";
            public const string MenuTemplate = "MenuTemplate";

            public class ShortNaming { 
                public const string MenuItemPrefix = "i";
                public const string MenuGroupPrefix = "g";
                public const string NormeLorPrefix = "rm";
            };

            public class LongNaming { 
                public const string MenuItemPrefix = "MenuItem";
                public const string MenuGroupPrefix = "MenuGroup";
                public const string NormeLorPrefix = "NormeLor";
            };

            /// <summary>
            /// This set matches the server-tag compatibility set name for name.
            /// </summary>
            public class CompatibillityNaming { 
                public const string MenuItemPrefix = "Item";
                public const string MenuGroupPrefix = "Group";
                public const string NormeLorPrefix = "Menu";
            };
        }; 

        //An array of predefined template strings
        internal class RenderTemplates {
            /// <summary>
            /// The only placeholder is {0}, which String.Format fills with the image URL. For
            /// example, "topscroll.gif" gives &lt;a href="#"&gt;&lt;img src="topscroll.gif"
            /// style="border:none;" alt="" /&gt;&lt;/a&gt;. Any literal brace added to this
            /// template must be doubled, or String.Format throws.
            /// </summary>
            public const string ScrollHandlerTemplate =  @"<a href=""#""><img src=""{0}"" style=""border:none;"" alt="""" /></a>";
        };

        //Menu Root Path
        internal class DefaultMenuData {
            /// <summary>
            /// The major, minor and build numbers read together as 3.6.1.
            /// </summary>
            public const int MenuMajorVersion			= 3;
            public const int MenuMinorVersion			= 6;
            public const int MenuBuildVersion			= 1;
            /// <summary>
            /// Every directory constant ends with "/", so joining them needs no added separator.
            /// For example, "~/" + "SymeZaControls/" + "Menu/" + "Scripts/" gives
            /// "~/SymeZaControls/Menu/Scripts/".
            /// </summary>
            public const string AppThemesDir			= @"app_themes/";
            public const string SymeZaControlsDir			= @"SymeZaControls/";
            public const string SymeZaControlsProductDir		= @"Menu/";
            public const string SymeZaControlsScriptDir		= @"Scripts/";
            public const string SymeZaControlsImagesDir		= @"Images/";
            /// <summary>
            /// The licence file name is a bare file name with no directory part.
            /// </summary>
            public const string SymeZaControlsLicenseFile	= @"LicenseFile.xml";
            /// <summary>
            /// "~/" is the ASP.NET application-relative form and has to be resolved before a
            /// browser can use it, while the absolute prefix "/" is the site root as it stands.
            /// </summary>
            public const string SymeZaControlsDirPrefix		= @"~/";
            public const string StyleBlockPrefix= @"css";
            public const string SymeZaControlsAbsoluteDirPrefix = @"/";
            public const string ImagesBaseDir= "";                    //by default points to the web root
            /// <summary>
            /// {0} appears twice, and String.Format fills both with the same argument, so it must
            /// be a client-side object expression. For example, "menu1" gives
            /// AddItem(menu1.ContextHtmlElementID,menu1); on the registration object.
            /// </summary>
            public const string ClientContextElementMenu = @"tlrkContextMenus.AddItem({0}.ContextHtmlElementID,{0});";
            /// <summary>
            /// In a verbatim string a doubled quote is one quote, so the key is the JavaScript
            /// string literal "default".
            /// </summary>
            public const string ClientContextDefaultMenu = @"tlrkContextMenus.AddItem(""default"",{0});";

            //client offset parameters
            public const int ItemHeighth			= 0;
            public const int ItemWidth				= 5;
            public const int MenuHeighth			= 0;
            public const int MenuWidth                = 0;
            public const int DefaultExpandEffectDuration = 500;
            public const int OffsetX= 0;
            public const int OffsetY= 0;
            public const int BaseZIndex = 900;
            public const int ShadowWidth = 0;
            /// <summary>
            /// The shadow colour is a named HTML/CSS colour.
            /// </summary>
            public const string ShadowColor = "Black";
            public const int Opacity = 100;
            public const int HideDelay = 500;
            public const int ScrollSpeed = 6;
            public const int ScrollStep = 1;

            /// <summary>
            /// The host name and the loopback address are the two literal forms of the local
            /// machine.
            /// </summary>
            public const string LocalHostName= @"localhost";
            public const string LocalHostAddress= @"127.0.0.1";
            /// <summary>
            /// LOCAL_ADDR and SERVER_NAME are standard server variable names, readable through
            /// Request.ServerVariables, for the server's own address and host name.
            /// </summary>
            public const string LocalHostAddressPointer= @"LOCAL_ADDR";
            public const string LocalHostNamePointer= @"SERVER_NAME";

            //Menu items naming convention
            public const string MenuIDPrefix = "DynamicNormeLor";
            public const string MenuSqlRelation= @"MenuItemRelation";
            /// <summary>
            /// This template has three markers and no braces. If it is filled with the three
            /// version numbers above, it reads 3_6_1.
            /// </summary>
            public const string MenuDirExtensionTemplate= @"@1_@2_@3";
            /// <summary>
            /// The client script names are bare file names with no directory part; the directory
            /// constants above hold the folder parts.
            /// </summary>
            public const string MenuJsFileTemplate = "NormeLor.js";
            public const string MenuJsImageCacheTemplate = "SymeZaImageCache.js";
            public const string MenuJsFiltersTemplate = "SymeZaFilters.js";
            public const string MenuJsUtilsTemplate = "NormeLor_Utils.js";
            public const string MenuJsGlobalsTemplate = "NormeLor_Globals.js";
            public const string MenuJsKeyboardTemplate = "NormeLor_Keyboard.js";
            public const string MenuJsScrollTemplate = "NormeLor_Scroll.js";
            public const string MenuJsHelperTemplate = "SymeZaHelper.js";
            public const string MenuJsBrowserTemplate = "SymeZaBrowser.js";
            /// <summary>
            /// These are names for script blocks, not file names.
            /// </summary>
            public const string MenuJsBlockPointer = "NormeLorJavaScript";
            public const string MenuJsBlockConditionalPointer = "NormeLorConditionalJavaScript";
            /// <summary>
            /// This is a manifest resource name: the namespace-qualified path joined by dots. It
            /// has to match the embedded resource name exactly, including case, to be found with
            /// Assembly.GetManifestResourceStream.
            /// </summary>
            public const string MenuLicenseSchema = @"SymeZa.WebControls.Resources.SchemaLicense.xsd";
            /// <summary>
            /// These are temporary item and group names for entries read without a name of their
            /// own.
            /// </summary>
            public const string DefaultItemNameAssignedByParser = "tmpItemName";
            public const string DefaultGroupNameAssignedByParser = "tmpGroupName";
        }

        /// <summary>
        /// The CSS class names come in group and item sets. State variants add a suffix to the base
        /// name, such as Over, Clicked or Disabled.
        /// </summary>
        internal class DefaultMenuStyles {
            public class MenuGroup { 
                public const string ScrollCss = @"MenuScroll";
                public const string ScrollOverCss = @"MenuScrollOver";
                public const string ScrollDisabledCss = @"MenuScrollDisabled";
                public const string ScrollClickedCss = @"MenuScrollClicked";
                public const string GroupCss = @"MenuGroup";
            };
            public class MenuItem { 
                public const string ItemCss = @"MenuItem";
                public const string ItemOverCss = @"MenuItemOver";
                public const string ItemClickedCss = @"MenuItemClicked";
                public const string ItemDisabledCss = @"MenuItemDisabled";
                /// <summary>
                /// These two names do not follow the MenuItem prefix of the others, so stylesheets
                /// have to use them exactly as written.
                /// </summary>
                public const string ItemSelectedPathCss = "SelectedPathItemCss";
                public const string ItemLevelCss = "MenuItemLevelCss";
            };
        }

        /// <summary>
        /// Watch out for the order of constants in this class , modificaton can 
        /// lead to poor renderin . The constants are used as indexes in array .
        /// </summary>
        internal class MenuJsTemplates {
            /// <summary>
            /// The handler templates produce inline event-handler code. {0} is a client object
            /// name, and the method is called with the element and the event. For example, "menu1"
            /// gives menu1.MouseDown(this, event).
            /// </summary>
            public class Menu {
                public const string MenuMouseDownHandler = "{0}.MouseDown(this, event)";
                public const string MenuMouseUpHandler = "{0}.MouseUp(this, event)";
                public const string MenuClientClickHandler = "{0}.Click(this, event)";
                /// <summary>
                /// The array data names are plain identifiers with no placeholders, so they are
                /// used as they are, not through String.Format.
                /// </summary>
                public const string ItemsArrayData = "ItemData";
                public const string ItemsArrayCustomData = "ItemCustomData";
                public const string GroupArrayData = "GroupData";
                public const string MenuArrayData = "MenuData";
                public const string ImagesArrayData = "ImagesData";
                /// <summary>
                /// {1} sits inside single quotes, so the second argument becomes a JavaScript
                /// string literal. For example, ("menu1", "i3") gives menu1.ProcItem(this,'i3').
                /// </summary>
                public const string OverItemHandler = "{0}.ProcItem(this,'{1}')";
                public const string HideGroupHandler = "{0}.GroupStatus(this, event)";
            };
            
            /// <summary>
            /// These prefixes have the same values as the short naming sets above.
            /// </summary>
            public class MenuItem {
                public const string MenuItemPrefix = "i";
                public const string MenuGroupPrefix = "g";
                public const string NormeLorPrefix = "rm";
            };
        }

        /// <summary>
        /// The custom tag convention holds only the short and long sets, with the same values as
        /// the client naming convention.
        /// </summary>
        internal class MenuCustomTagConvention {
            public const string NamingSeparator = "_";

            public class ShortNaming { 
                public const string MenuItemPrefix = "i";
                public const string MenuGroupPrefix = "g";
                public const string NormeLorPrefix = "rm";
            };

            public class LongNaming { 
                public const string MenuItemPrefix = "MenuItem";
                public const string MenuGroupPrefix = "MenuGroup";
                public const string NormeLorPrefix = "NormeLor";
            };
        }
        #endregion
    }
}
