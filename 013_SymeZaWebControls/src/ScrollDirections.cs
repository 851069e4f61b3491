namespace SymeZa.WebControls
{

	#region Class()	: enum ScrollDirections
	/// <summary>
	/// ScrollDirections is used to intialize scrolling
	/// </summary>
	public enum ScrollDirections
	{
		Vertical = 1, 
		Horizontal = 2,
		/// <summary>
		/// All equals Vertical | Horizontal (1 | 2 = 3); NotValid skips 4 to stay clear of it.
		/// </summary>
		All = 3,
		NotValid = 8
	}
	#endregion

}
