/*
 * Names visual filter effects, each a distinct power of two; None is its own bit, 16384, not zero.
 */
namespace SymeZa.WebControls
{
	//IeFilters
	public enum IeFilters
	{
		Alpha	= 1, 
		AlphaImageLoader	= 2, 
		BasicImage	= 4, 
		Blur	= 8, 
		Chroma	= 16, 
		DropShadow	= 32, 
		Emboss	= 64, 
		Engrave	= 128, 
		Glow	= 256, 
		Gradient	= 512, 
		MotionBlur	= 1024, 
		Pixelate	= 2048, 
		Shadow	= 4096,
		Wave	= 8192,
		None	= 16384
	}
}
