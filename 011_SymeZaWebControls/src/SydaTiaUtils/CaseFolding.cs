namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Enumerator controlling how formatter should treat 
	/// the TextEnumeration values (uppercase, lowercase, none)
	/// This is helpful in translating XML to HTML
	/// </summary>
	public enum CaseFolding {
		/// <summary>
		/// None is zero, so no folding applies unless a value is set.
		/// </summary>
		None = 0, 
		ToUpper = 1, 
		ToLower = 2
	}
}
