/*
 * Declares the handler signature used for events raised when an editable state changes.
 */
namespace SymeZa.WebControls
{	
	public delegate void EditableChangedEventHandler(object sender, EditableChangedEventArgs e);
}
