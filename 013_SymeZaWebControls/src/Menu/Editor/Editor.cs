namespace SymeZa.WebControls.Menu.Editor
{
	// MenuGroup.cs imports this namespace; no type of it is used.
}
