namespace SymeZa.WebControls
{
	/// <summary>
	/// Size and Distance units.
	/// </summary>
	public enum RenderUnits
	{
		Px=1,
		Em=2,
		Percent=4,
		/// <summary>
		/// Units are single bits; NotValid follows Percent.
		/// </summary>
		NotValid=8
	}
}
