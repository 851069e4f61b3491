namespace SymeZa.WebControls
{

	#region Class()	: enum Browser : browser types
	/// <summary>
	/// Browser flags for constructing custom browser methods Auto, DownLevel, UpLevel, IeMac, Ie5, Ie6,
	/// 	Gecko, Opera, Safari and Konqueror
	/// </summary>
	public enum Browser
	{
		/// <summary>
		/// To decide which script to run by broeser detection (DownLevel, Ie5+, Gecko)
		/// </summary>
		Auto 	= 1, 
		///<summary>
		///Some scripts that work with or in old browsers (less than IE5, Netscape DOM0..)
		///</summary>
		DownLevel = 2, 
		/// <summary>
		/// Mark scripts, the work only on UpLevel browsers (IE5+, Gecko...) or doesn't work on
		/// old browsers, we recomend to change this method name to smart option, if its possible
		///</summary>
		UpLevel= 4, 
		/// <summary>
		/// Script and CSS that works only on IE.Mac version 5 (Intergration Kit)
		/// </summary>
		IeMac= 8, 
		/// <summary>
		/// Script and CSS that works only on MS Internet Explorer version 5
		/// </summary>
		Ie5 	= 16, 
		/// <summary>
		/// Script and CSS that works only on MS Internet Explorer version 6
		/// </summary>
		Ie6	= 32, 
		/// <summary>
		/// Script and CSS that works only on Gecko Browsers (Netscape 6.2+, Firefox, Mozilla etc..)
		/// </summary>
		Gecko	= 64, 
		/// <summary>
		/// Script and CSS that works only on Opera
		/// </summary>
		Opera	= 128, 
		/// <summary>
		/// Script and CSS that works only on Apple's Safari
		/// </summary>
		Safari	= 256, 
		/// <summary>
		/// Script and CSS that works only on KDE's Konqueror
		/// </summary>
		Konqueror	= 512,
		/// <summary>
		/// Sits one bit above Konqueror, so it never overlaps a real browser flag. Values are
		/// powers of two, so several browsers can be combined, e.g. Ie5 | Ie6 = 48. Auto, DownLevel
		/// and UpLevel are also single bits, so a combined value can mix a detection mode with
		/// specific browsers. Keep new members on unused bits.
		/// </summary>
		NotValid = 1024
	}
	#endregion

}
