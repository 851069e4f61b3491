namespace SymeZa.WebControls
{
	//AnimationEffects, can be used in some animation amd transition methods
	public enum AnimationEffects
	{
		/// <summary>
		/// Powers of two allow combining, e.g. FadeIn | MoveLeft = 5.
		/// </summary>
		FadeIn	=1,
		FadeOut	=2,
		MoveLeft	=4,
		MoveRight	=8,
		MoveUp	=16,
		MoveDown	=32,
		None	=64,
		NotValid	=128
	};
}
