namespace SymeZa.WebControls
{
//ContainerTag is used for tags of other elemetns
	public enum ContainerTag
	{
		Default	= 0, 
		Table	= 1, 
		Tr	= 2, 
		Td	= 4, 
		Div	= 8, 
		Span	= 16, 
		/// <summary>
		/// Single-bit values; NotValid takes the next free bit.
		/// </summary>
		NotValid	= 32
	};
}
