/*
 * Declares the handler signature for events raised after a thumbnail has been created.
 */
using System.Drawing.Imaging;

namespace SymeZa.WebControls.EditorControls
{
	public delegate void ThumbnailCreatedEventHandler(object sender, ThumbnailCreatedEventArgs e);
}
