/*
 * Declares the handler signature for events raised when creating a thumbnail fails.
 */
using System.Drawing.Imaging;

namespace SymeZa.WebControls.EditorControls
{
	public delegate void ThumbnailCreationFailedEventHandler(object sender, ThumbnailCreationFailedEventArgs e);
}
