namespace SymeZa.WebControls.SydaTiaUtils {
	/// <summary>
	/// State enumeration used by XML formatter
	/// </summary>
	internal enum State {
		/// <summary>
		/// Initial is zero, so an unassigned state reads as Initial; Eof is last.
		/// </summary>
		Initial = 0, 
		Markup = 1, 
		EndTag = 2, 
		Attr = 3, 
		AttrValue = 4, 
		Text = 5, 
		PartialTag = 6, 
		AutoClose = 7, 
		CData = 8, 
		PartialText = 9, 
		PseudoStartTag = 10, 
		Eof = 11
	}
}
