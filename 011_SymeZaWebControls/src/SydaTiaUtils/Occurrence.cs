namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Values for Item Occurrence declaration (* + ?) in DTD
	/// </summary>
	public enum Occurrence {
		/// <summary>
		/// Required is zero, so it is the default occurrence.
		/// </summary>
		Required = 0, 
		Optional = 1, 
		ZeroOrMore = 2, 
		OneOrMore = 3
	}
}
