namespace SymeZa.WebControls
{
	/// <summary>
	/// MultiObject presentation direction. Vertical or Horizontal
	/// </summary>
	public enum PresentationDirection
	{
		Vertical=1,
		Horizontal=2,
		/// <summary>
		/// Vertical | Horizontal = 3 is not a named member.
		/// </summary>
		NotValid=4
	}
}
