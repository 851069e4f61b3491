namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Values for Literal ()
	/// </summary>
	public enum LiteralType {
		/// <summary>
		/// CDATA is zero, so an unassigned field reads as CDATA.
		/// </summary>
		CDATA = 0, 
		SDATA = 1, 
		PI = 2
	}
}
