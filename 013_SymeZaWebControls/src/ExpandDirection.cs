namespace SymeZa.WebControls
{

	#region Class()	: enum ExpandDirection
	/// <summary>
	/// Directions where a component expands
	/// </summary>
	public enum ExpandDirection
	{
		Up = 1, 
		Down = 2, 
		Left = 4, 
		Right = 8, 
		/// <summary>
		/// Single bits, so Up | Left = 5 can describe a diagonal.
		/// </summary>
		NotValid = 16
	}
	#endregion

}
