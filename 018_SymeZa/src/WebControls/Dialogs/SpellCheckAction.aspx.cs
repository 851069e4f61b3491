/*
 * Handles postbacks of the spell check dialog. It builds a spell checker from settings kept in
 * session, then either checks the posted text or adds a custom word. The result goes back to the
 * parent dialog through the body's onload script. A text check declares the JavaScript variables
 * errors and offsets and calls actionReady. Adding a word calls customWordAdded. Any exception is
 * HTML-encoded into errorMessage and reported through serverError.
 */
namespace SymeZa.WebControls.Dialogs
{
	using System;
	using System.ComponentModel;
	using System.IO;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using SymeZa.TalnoLinUtils;
	using SymeZa.TalnoLinUtils.Configuration;
	using SymeZa.WebControls.TalnoLinUtils;

	public class SpellCheckAction : Page
	{
		#region Member Variables

		private IRadSession RadSession;

		protected HtmlGenericControl actionBody;
		protected System.Web.UI.HtmlControls.HtmlInputHidden text;
		protected HtmlInputHidden customWord;
		protected HtmlGenericControl errorMessage;
		
		private PathLocator locator;

		#endregion

		private void Page_Load(object sender, EventArgs e)
		{
			// A first, non-postback request only renders the page and sets no onload call.
			if(this.Page.IsPostBack)
			{
				RadSession = new HttpRadSessionState();

				locator = new PathLocator(this.Page.Request.ApplicationPath, string.Empty);
				locator.SymeZaControlsDir = (string) RadSession["SymeZaControlsDir"];
				locator.Scheme = (string)RadSession["DialogsScheme"];
				locator.DictionaryDir = (string) RadSession["DictPath"];

				string jsErrors = "null";
				string jsOffsets = "null";

				// Without permission the method returns before checking anything, so the parent
				// dialog gets no callback.
				if(RadSession == null || !RadSession.HasPermission)
					return;
				
				SpellChecker spellCheck = new SpellChecker();
				try
				{
					SetupDictionary(spellCheck);

					// The session may hold the edit distance as an int or as a string; int.Parse
					// throws on a non-numeric string, and that ends up reported as a server error.
					object editDistance = RadSession["EditDistance"];
					if(editDistance is int)
					{
						spellCheck.EditDistance = (int)editDistance;
					}
					else
					{
						spellCheck.EditDistance = int.Parse((string)editDistance);
					}
					
					spellCheck.CheckAllCaps = (bool)RadSession["CheckAllCaps"];
					spellCheck.CheckCapital = (bool)RadSession["CheckCapital"];
					spellCheck.CheckForRepeatWords = (bool)RadSession["CheckForRepeatWords"];
					spellCheck.CheckWordsWNumbers = (bool)RadSession["CheckWordsWNumbers"];
					spellCheck.CustomDictionarySourceType = (string)RadSession["CustomDictionarySourceType"];
					spellCheck.SpellCheckProvider = GetSpellProvider();

					FragmentIgnoreSettings ignoreFragments = RadSession.IgnoreFragments;
					spellCheck.IgnoreFragments = ignoreFragments;

					// All settings above must be assigned before the dictionary is loaded.
					spellCheck.LoadDictionary();

					// An empty customWord field selects text checking; any other value selects
					// adding that word, which happens only when AllowAddCustom is true.
					if(customWord.Value == "")
					{
						// The posted text arrives URL-encoded.
						spellCheck.Text = Server.UrlDecode(text.Value);
						
						jsErrors = spellCheck.BadWordsJScript();
						string errorsJsSnippet = "var errors = " + jsErrors + ";";

						jsOffsets = spellCheck.WordOffsetsJScript();
						string offsetsJsSnippet = "var offsets = " + jsOffsets + ";";

						this.Page.RegisterClientScriptBlock(
							"ResultsDeclaration",
							string.Format("<script type='text/javascript'>{0}</script>", errorsJsSnippet + offsetsJsSnippet)
							);
						
						// The onload call refers to the variables declared in the script block
						// registered just above.
						actionBody.Attributes.Add("onload", string.Format("parent.dialog.{0}(offsets, errors)", "actionReady", jsOffsets, jsErrors));
					}
					else if((bool)RadSession["AllowAddCustom"])
					{
						// Backslashes are doubled before quotes are escaped, so the backslashes
						// added for quotes are not doubled again; for example a\b'c becomes
						// a\\b\'c.
						string jsCustomWord = customWord.Value.Replace("\\", "\\\\").Replace("'", "\\'");
						actionBody.Attributes.Add("onload", string.Format("parent.dialog.{0}('{1}', {2})", "customWordAdded", jsCustomWord, "true"));
						spellCheck.AddToCustom(customWord.Value);
					}
				}
				catch (Exception ex)
				{
					errorMessage.InnerHtml = Server.HtmlEncode(ex.ToString());
					// The script reads the encoded message back from the element's innerHTML, so
					// the text is never embedded in a JavaScript literal.
					string js = "document.getElementById('" + errorMessage.ClientID + "').innerHTML";
					string alertServerErrorJsSnippet = string.Format("parent.dialog.{0}({1})", "serverError", js);
					actionBody.Attributes.Add("onload", alertServerErrorJsSnippet);
				}
				finally
				{
					// Close runs on every path, and its own exceptions are swallowed.
					try
					{
						spellCheck.Close();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// A DictionaryLanguage in the query string overrides the session value. It must be a bare
		/// file name: en-US passes, while ../x throws ArgumentException because GetFileName returns
		/// x. The physical dictionary path comes from the session-configured locator.
		/// </summary>
		private void SetupDictionary(SpellChecker spellCheck)
		{
			spellCheck.CustomAppendix = (string)RadSession["CustomAppendix"];
			
			if(Request.QueryString.Get("DictionaryLanguage") != null)
			{
				string language = Request.QueryString.Get("DictionaryLanguage");
				if(language.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Path.GetFileName(language) != language)
				{
					throw new ArgumentException("Invalid dictionary language.", "DictionaryLanguage");
				}
				spellCheck.DictionaryLanguage = language;
			}
			else
			{
				spellCheck.DictionaryLanguage = (string)RadSession["DictionaryLanguage"];
			}
			
			spellCheck.DictionaryPath = Server.MapPath(locator.AbsoluteDictionaryDir());
		}

		/// <summary>
		/// The session may hold the provider as the enum itself or as its name. The name is parsed
		/// case-sensitively, and an unknown name throws.
		/// </summary>
		private SpellCheckProvider GetSpellProvider()
		{
			object provider = RadSession["SpellCheckProvider"];
			if(provider is SpellCheckProvider)
			{
				return (SpellCheckProvider) provider;
			}
			else
			{
				return (SpellCheckProvider)Enum.Parse(typeof(SpellCheckProvider), (string)provider, false);
			}
		}

		#region Web Form Designer generated code
		
		/// <summary>
		/// Load is wired to Page_Load before base initialization runs.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		
		#endregion
	}
}
