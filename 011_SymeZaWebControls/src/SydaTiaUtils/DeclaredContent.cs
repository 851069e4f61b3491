namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Values for Element Content declaration (in DTD)
	/// </summary>
	public enum DeclaredContent {
		/// <summary>
		/// Default is zero, the value an unassigned field holds.
		/// </summary>
		Default = 0, 
		CDATA = 1, 
		RCDATA = 2, 
		EMPTY = 3, 
	}
}
