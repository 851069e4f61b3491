namespace SymeZa.WebControls
{
//TextAlign, can be used for all text objects
	public enum TextAlign
	{
		Top	=	1, 
		Bottom=	2, 
		Middle=	4, 
		Left	=	8, 
		Right =	16, 
		Center	=	32, 
		Justify=	64, 
		/// <summary>
		/// Vertical and horizontal alignments are separate bits, e.g. Top | Center = 33.
		/// </summary>
		NotValid=	128
	};
}
