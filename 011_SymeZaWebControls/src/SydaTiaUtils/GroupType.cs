namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Values for Group Type declaration (in DTD)
	/// </summary>
	public enum GroupType {
		/// <summary>
		/// None is zero, the value an unassigned field holds.
		/// </summary>
		None = 0, 
		And = 1, 
		Or = 2, 
		Sequence = 3
	}
}
