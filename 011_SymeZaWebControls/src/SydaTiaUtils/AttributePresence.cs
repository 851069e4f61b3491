namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Values for Attribute Presence (#IMPLIED, #REQUIRED, #FIXED)
	/// Values are mapped directly to Tidy Values (In PresVal enumeration)
	/// </summary>
	public enum AttributePresence {
		/// <summary>
		/// DEFAULT is zero, so an unassigned field reads as DEFAULT.
		/// </summary>
		DEFAULT = 0, 
		/// <summary>#FIXED</summary>
		FIXED = 1, 
		/// <summary>#REQUIRED</summary>
		REQUIRED = 2, 
		/// <summary>#IMPLIED</summary>
		IMPLIED = 3
	}
}
