/*
 * Names file kinds, each a distinct power of two, so values can be combined bitwise.
 */
namespace SymeZa.WebControls
{

	#region Class()	: enum FileTypes : file types
	//File types enum

	public enum FileTypes
	{
		Js =1, 
		Png = 2, 
		Css = 4, 
		Html = 8, 
		Htm = 16, 
		Gif = 32, 
		Jpg = 64, 
		Bmp = 128, 
		Ico = 256,
		All = 1024,
		NotValid = 512
	}
	#endregion

}
