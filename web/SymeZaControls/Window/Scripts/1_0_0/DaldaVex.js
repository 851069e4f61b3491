// Client windows of DaldaVexManager. A window opens its url in a frame inside a box on the page:
// when its opener element is clicked, when the page calls DaldaVexOpen(name[, url]), or at load
// with visibleOnPageLoad. DaldaVexClose(name) closes it; a page inside the frame closes its own
// window with parent.DaldaVexClose(window).

function DaldaVex_AddEvent(element, name, handler) {
	if (element.addEventListener) element.addEventListener(name, handler, false);
	else element.attachEvent("on" + name, handler);
}

function DaldaVexManager(id, settings) {
	this.id = id;
	this.settings = settings;
	this.windows = [];
	DaldaVexManager.all.push(this);
}
DaldaVexManager.all = [];

// A window's script follows its manager's, so it belongs to the last manager created.
function DaldaVex(id, name, settings) {
	this.id = id;
	this.name = name;
	this.settings = settings;
	this.manager = DaldaVexManager.all[DaldaVexManager.all.length - 1];
	this.manager.windows.push(this);
	var win = this;
	DaldaVex_AddEvent(window, "load", function () {
		var opener = settings.openerElementId ? document.getElementById(settings.openerElementId) : null;
		if (opener) DaldaVex_AddEvent(opener, "click", function (e) {
			win.show();
			if (e.preventDefault) e.preventDefault();
			e.returnValue = false;
		});
		if (settings.visibleOnPageLoad) win.show();
	});
}

DaldaVex.prototype.show = function (url) {
	var s = this.settings, m = this.manager.settings, win = this;
	if (!this.element) {
		var loc = window["localization_" + m.language] || {};
		var box = this.element = document.createElement("div");
		box.id = this.id + "_Window";
		box.style.position = "absolute";
		box.style.zIndex = 10000;
		box.style.left = s.left || m.left || "50px";
		box.style.top = s.top || m.top || "50px";
		var bar = document.createElement("div");
		bar.appendChild(document.createTextNode(s.title || m.title));
		var close = document.createElement("a");
		close.href = "#";
		close.title = loc["Close"] || "Close";
		close.appendChild(document.createTextNode("X"));
		close.onclick = function () { win.close(); return false; };
		bar.appendChild(close);
		box.appendChild(bar);
		this.frame = document.createElement("iframe");
		this.frame.name = this.name;
		this.frame.style.width = s.width || m.width || "400px";
		this.frame.style.height = s.height || m.height || "300px";
		box.appendChild(this.frame);
		document.body.appendChild(box);
	}
	this.frame.src = url || s.navigateUrl;
	this.element.style.display = "";
	return this;
};

DaldaVex.prototype.close = function () {
	if (this.element) {
		this.element.style.display = "none";
		this.frame.src = "about:blank";
	}
};

// Finds a window by its server ID or client ID, or by the page loaded in its frame.
function DaldaVex_Find(key) {
	for (var i = 0; i < DaldaVexManager.all.length; i++) {
		var windows = DaldaVexManager.all[i].windows;
		for (var j = 0; j < windows.length; j++) {
			var w = windows[j];
			if (w.name == key || w.id == key || (w.frame && w.frame.contentWindow == key)) return w;
		}
	}
	return null;
}

function DaldaVexOpen(name, url) {
	var w = DaldaVex_Find(name);
	return w ? w.show(url) : null;
}

function DaldaVexClose(nameOrWindow) {
	var w = DaldaVex_Find(nameOrWindow);
	if (w) w.close();
}
