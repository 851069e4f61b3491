namespace SymeZa.WebControls
{
	/// <summary>
	/// Which node flag a hidden state field (_expanded, _checked, _selected) carries.
	/// </summary>
	public enum StateString
	{
		Expanded,
		Checked,
		Selected
	}

	public enum JaltaTorSort
	{
		None,
		Ascending,
		Descending
	}

	public enum LoadingMessagePosition
	{
		None,
		BeforeNodeText
	}
}
