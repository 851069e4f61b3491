// Browser differences the menu's script goes through: the event of a handler (window.event
// where the handler gets none) and the page's scroll offset (the document element's where
// pageXOffset is absent).
var SymeZaBrowser = {
	Event: function (e)
	{
		return e || window.event;
	},
	ScrollLeft: function ()
	{
		return window.pageXOffset || document.documentElement.scrollLeft;
	},
	ScrollTop: function ()
	{
		return window.pageYOffset || document.documentElement.scrollTop;
	}
};
