namespace SymeZa.WebControls
{
	/// <summary>
	/// The HTML attributes the renderer writes; each name is written lower-cased.
	/// </summary>
	public enum Htmlattributes
	{
		Href,
		Accesskey,
		Alt,
		Class,
		Height,
		Longdesc,
		Onmousedown,
		Onmouseout,
		Onmouseover,
		Onmouseup,
		Rel,
		Src,
		Style,
		Tabindex,
		Title,
		Type,
		Width
	};
}
