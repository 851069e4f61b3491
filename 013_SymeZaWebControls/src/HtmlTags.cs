namespace SymeZa.WebControls
{
	/// <summary>
	/// The HTML tags the renderer writes; each name is written lower-cased.
	/// </summary>
	public enum HtmlTags
	{
		A,
		Div,
		Li,
		Link,
		Noscript,
		Ol,
		Span
	};
}
