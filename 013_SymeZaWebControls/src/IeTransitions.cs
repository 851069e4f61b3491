/*
 * Names transition effects, each a distinct power of two from 1 to 65536; None takes its own bit,
 * 131072, rather than zero.
 */
namespace SymeZa.WebControls
{

	public enum IeTransitions
	{
		Barn	= 1	,
		Blinds	= 2	,
		CheckerBoard	= 4	,
		Fade	= 8	,
		GradientWipe	= 16	,
		Inset	= 32	,
		Iris	= 64	,
		Pixelate	= 128,
		RadialWipe	= 256	,
		RandomBars	= 512	,
		RandomDissolve	= 1024	,
		Slide	= 2048	,
		Spiral	= 4096	,
		Stretch	= 8192	,
		Strips	= 16384	,
		Wheel	= 32768	,
		Zigzag	= 65536	,
		None	= 131072
	}
}
