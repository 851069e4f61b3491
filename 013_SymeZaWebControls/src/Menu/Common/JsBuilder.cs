using System.Text;

namespace SymeZa.WebControls.Menu.Common
{
	/// <summary>
	/// Collects client script: file includes, statements and object declarations.
	/// </summary>
	internal class JsBuilder
	{
		private StringBuilder _Script = new StringBuilder();

		/// <summary>
		/// Adds a script tag that loads the file at path.
		/// </summary>
		public void RenderJsInclude(string path)
		{
			_Script.Append(Constants.JS.JsOpenSrcTag.Replace("@1", path));
			_Script.Append(Constants.HTML.EndLine);
		}

		public void WriteJs(string script)
		{
			_Script.Append(script);
		}

		public void WriteJsLine(string script)
		{
			_Script.Append(script);
			_Script.Append(Constants.HTML.EndLine);
		}

		/// <summary>
		/// Writes "var name = new type(arguments);".
		/// </summary>
		public void DeclareJsObjectVariable(string name, string type, string arguments)
		{
			_Script.Append(Constants.JS.JsVariable + name + Constants.JS.JsAssign + "new " + type
				+ Constants.JS.JsFunctionOpenParam + arguments + Constants.JS.JsFunctionCloseParam + Constants.JS.JsLineDelimiter);
		}

		/// <summary>
		/// The content as it was written.
		/// </summary>
		public string InnerJavaScript
		{
			get { return _Script.ToString(); }
		}

		/// <summary>
		/// The content inside a script block.
		/// </summary>
		public string OuterJavaScript
		{
			get { return Constants.JS.JsOpenTag + _Script.ToString() + Constants.JS.JsCloseTag; }
		}
	}
}
