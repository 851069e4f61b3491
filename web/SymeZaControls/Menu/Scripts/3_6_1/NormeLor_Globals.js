// The menu's stylesheet (CssFile) is linked from the hidden holder span the server writes
// before the menu.
var NormeLorNamespace = {
	NormeLorAppendStyleSheet: function (isPartialPostback, id, url)
	{
		if (url == "")
			return;
		var link = document.createElement("link");
		link.rel = "stylesheet";
		link.type = "text/css";
		link.href = url;
		document.getElementById(id + "StyleSheetHolder").appendChild(link);
	}
};
