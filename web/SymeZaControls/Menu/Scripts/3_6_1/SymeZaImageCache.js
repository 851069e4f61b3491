// ImageCache(images, onCached): the server writes it when the menu lists images. The plain client
// swaps no images on hover or click, so there is nothing to load ahead: it only calls back.
function ImageCache(images, onCached)
{
	if (onCached)
		onCached();
}
