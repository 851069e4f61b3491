namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// Values for AttributeType (CDATA, ID, ENTITY, etc) 
	/// Values are mapped directly to Tidy Values (In SameAs enumeration)
	/// </summary>
	public enum AttributeType {
		/// <summary>
		/// The values are explicit, so reordering members keeps their numbers; DEFAULT is zero, the
		/// unassigned value.
		/// </summary>
		DEFAULT = 0, 
		CDATA = 1, 
		ENTITY = 2, 
		ENTITIES = 3, 
		ID = 4, 
		IDREF = 5, 
		IDREFS = 6, 
		NAME = 7, 
		NAMES = 8, 
		NMTOKEN = 9, 
		NMTOKENS = 10, 
		NUMBER = 11, 
		NUMBERS = 12,  
		NUTOKEN = 13, 
		NUTOKENS = 14, 
		NOTATION = 15, 
		ENUMERATION = 16, 
	}
}
