// Helpers of the menu's script (they read the page through SymeZaBrowser.js when called).
var SymeZaHelper = {
	// The element's position in the coordinates of the positioned element base (the page when none).
	Position: function (element, base)
	{
		var rect = element.getBoundingClientRect();
		if (base && base != document.body && base != document.documentElement)
		{
			var b = base.getBoundingClientRect();
			return { x: rect.left - b.left - base.clientLeft + base.scrollLeft, y: rect.top - b.top - base.clientTop + base.scrollTop };
		}
		return { x: rect.left + SymeZaBrowser.ScrollLeft(), y: rect.top + SymeZaBrowser.ScrollTop() };
	}
};
