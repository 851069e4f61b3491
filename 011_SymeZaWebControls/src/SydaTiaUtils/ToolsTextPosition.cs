namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Values for the position of a tool's text
	/// </summary>
	public enum ToolsTextPosition
	{		
		/// <summary>
		/// Bottom comes first, so it is the default zero value.
		/// </summary>
		Bottom,
		Right
	}
}
