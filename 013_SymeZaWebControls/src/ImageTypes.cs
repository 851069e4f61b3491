namespace SymeZa.WebControls
{
	/// <summary>
	/// ImageTypes enum, supports certain image types for representation, as the most
	/// </summary>
	public enum ImageTypes
	{
		Png = 1, 
		Gif = 2, 
		Jpg = 4, 
		Bmp = 8, 
		Ico = 16, 
		/// <summary>
		/// Single bits; these overlap FileTypes numerically, so never cast between them.
		/// </summary>
		NotValid = 32
	}
}
