namespace SymeZa.WebControls
{
	/// <summary>
	/// For some tags there are various versions they can render, we describe this options
	/// in the enum, it can be changed in the future, for reaching more diffrent ways
	/// and more options, that can be achivable only by this or that browser, for
	/// encreasing the speed etc...
	/// </summary>
	public enum TagVersion
	{
		Long	= 1,
		Short	= 2,
		/// <summary>
		/// Compat is 3, which equals Long | Short, so these values are not usable as independent
		/// flags; NotValid is 4.
		/// </summary>
		Compat	= 3,
		NotValid	= 4
	};
}
