namespace SymeZa.WebControls.SydaTiaUtils
{
	/// <summary>
	/// Summary description for LocalizationType
	/// </summary>
	public enum LocalizationType
	{
		/// <summary>
		/// Editor is zero, the default when no type is chosen.
		/// </summary>
		Editor,
		Dialog
	}
}
