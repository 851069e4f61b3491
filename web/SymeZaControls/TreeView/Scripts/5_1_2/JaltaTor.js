// JaltaTor client script: expand and collapse, selection, check boxes, node editing, context menus
// and drag and drop. Node states go back in the hidden fields <tree>_expanded, _checked and
// _selected (one '0'/'1' per visible node, at the node's data-i); events go back through the
// tree's postback call with "NodeClick#id", "NodeCheck#id", "NodeEdit#id:text",
// "ContextMenuClick#id:text:itemId" and "NodeDrop#srcTree#srcNode#dstTree|null#dstNode|htmlId".
var rtvTrees = {};
var rtvDrag = null;

function rtvAppendStyleSheet(id, url)
{
	var links = document.getElementsByTagName('link');
	for (var i = 0; i < links.length; i++)
		if (links[i].getAttribute('href') == url) return;
	var link = document.createElement('link');
	link.rel = 'stylesheet';
	link.type = 'text/css';
	link.href = url;
	(document.getElementsByTagName('head')[0] || document.getElementById(id + 'StyleSheetHolder')).appendChild(link);
}

function rtvInit(id, postBack, tree)
{
	tree.id = id;
	tree.postBack = postBack;
	rtvTrees[id] = tree;
	var div = document.getElementById(id + 'Div');
	div.onclick = function (e) { rtvOnClick(tree, e || window.event); };
	div.oncontextmenu = function (e) { return rtvOnContextMenu(tree, e || window.event); };
	div.onmousedown = function (e)
	{
		e = e || window.event;
		var node = rtvNode(e.target || e.srcElement);
		if (tree.dragAndDrop && node && rtvInText(node, e.target || e.srcElement))
			rtvDrag = { tree: tree, node: node };
	};
}

// The node div an element sits in, or null.
function rtvNode(el)
{
	for (; el && el.getAttribute; el = el.parentNode)
		if (el.getAttribute('data-i') != null) return el;
	return null;
}

function rtvText(node) { return document.getElementById(node.id + '_t'); }

function rtvInText(node, el)
{
	for (var text = rtvText(node); el; el = el.parentNode)
		if (el == text) return true;
	return false;
}

function rtvSetState(tree, name, node, on)
{
	var field = document.getElementById(tree.id + '_' + name);
	var i = parseInt(node.getAttribute('data-i'), 10);
	field.value = field.value.substring(0, i) + (on ? '1' : '0') + field.value.substring(i + 1);
}

function rtvEscape(s)
{
	return s.replace(/'/g, '&squote').replace(/#/g, '&ssharp').replace(/:/g, '&scolon');
}

function rtvPostBack(tree, argument)
{
	eval(tree.postBack.replace('@@arguments@@', argument.replace(/\\/g, '\\\\').replace(/"/g, '\\"')));
}

function rtvOnClick(tree, e)
{
	var el = e.target || e.srcElement;
	var node = rtvNode(el);
	if (!node) return;
	if (el.className == 'rtvToggle')
		rtvToggle(tree, node, el);
	else if (el.type == 'checkbox')
	{
		rtvSetState(tree, 'checked', node, el.checked);
		if (tree.autoPostBackOnCheck) rtvPostBack(tree, 'NodeCheck#' + node.id);
	}
	else if (el.type != 'text' && rtvInText(node, el))
	{
		var text = rtvText(node);
		if (tree.allowNodeEditing && text.className == text.getAttribute('data-s') && !e.ctrlKey)
			rtvEdit(tree, node);
		else
		{
			rtvSelect(tree, node, tree.multipleSelect && e.ctrlKey);
			if (tree.autoPostBack) rtvPostBack(tree, 'NodeClick#' + node.id);
		}
	}
}

function rtvToggle(tree, node, toggle)
{
	var children = document.getElementById(node.id + '_c');
	var open = children.style.display == 'none';
	children.style.display = open ? '' : 'none';
	toggle.innerHTML = open ? '-' : '+';
	rtvSetState(tree, 'expanded', node, open);
}

function rtvSelect(tree, node, keepOthers)
{
	if (!keepOthers)
	{
		var nodes = document.getElementById(tree.id + 'Div').querySelectorAll('[data-i]');
		for (var i = 0; i < nodes.length; i++)
		{
			var other = rtvText(nodes[i]);
			other.className = other.getAttribute('data-c');
			rtvSetState(tree, 'selected', nodes[i], false);
		}
	}
	var text = rtvText(node);
	text.className = text.getAttribute('data-s');
	rtvSetState(tree, 'selected', node, true);
}

// Puts an input in place of the node text: Enter (or leaving it) posts the new text, Esc cancels.
function rtvEdit(tree, node)
{
	var text = rtvText(node);
	var oldHtml = text.innerHTML;
	var oldText = text.textContent || text.innerText;
	var input = document.createElement('input');
	input.type = 'text';
	input.className = tree.editCss;
	input.value = oldText;
	text.innerHTML = '';
	text.appendChild(input);
	input.focus();
	input.select();
	var done = false;
	function finish(save)
	{
		if (done) return;
		done = true;
		if (save && input.value != oldText)
			rtvPostBack(tree, 'NodeEdit#' + node.id + ':' + rtvEscape(input.value));
		else
			text.innerHTML = oldHtml;
	}
	input.onkeydown = function (e)
	{
		e = e || window.event;
		if (e.keyCode == 13 || e.keyCode == 27)
		{
			finish(e.keyCode == 13);
			return false;
		}
	};
	input.onblur = function () { finish(true); };
}

function rtvHideMenus()
{
	var menus = document.querySelectorAll('[data-rtvmenu]');
	for (var i = 0; i < menus.length; i++) menus[i].style.display = 'none';
}

function rtvOnContextMenu(tree, e)
{
	var el = e.target || e.srcElement;
	var node = rtvNode(el);
	if (!node || !rtvInText(node, el)) return true;
	var name = rtvText(node).getAttribute('data-m');
	var menu = name ? document.getElementById(tree.id + '_cm_' + name) : null;
	if (!menu) return true;
	rtvHideMenus();
	rtvSelect(tree, node, false);
	document.body.appendChild(menu);
	menu.style.left = (e.pageX || e.clientX + document.documentElement.scrollLeft) + 'px';
	menu.style.top = (e.pageY || e.clientY + document.documentElement.scrollTop) + 'px';
	menu.style.display = 'block';
	menu.onclick = function (ev)
	{
		ev = ev || window.event;
		for (var item = ev.target || ev.srcElement; item && item != menu; item = item.parentNode)
		{
			if (item.getAttribute('data-t') != null)
			{
				menu.style.display = 'none';
				if (item.getAttribute('data-p') == '1')
					rtvPostBack(tree, 'ContextMenuClick#' + node.id + ':' + rtvEscape(item.getAttribute('data-t')) + ':' + rtvEscape(item.getAttribute('data-id')));
				return;
			}
		}
	};
	if (e.preventDefault) e.preventDefault();
	return false;
}

// A node dragged with the mouse is dropped on another node (of any tree) or on an element with an id.
function rtvOnMouseUp(e)
{
	if (!rtvDrag) return;
	var drag = rtvDrag;
	rtvDrag = null;
	var el = (e || window.event).target || window.event.srcElement;
	var node = rtvNode(el);
	if (node)
	{
		if (node == drag.node || !rtvInText(node, el)) return;
		var treeDiv = node;
		while (!treeDiv.getAttribute('data-tree')) treeDiv = treeDiv.parentNode;
		rtvPostBack(drag.tree, 'NodeDrop#' + drag.tree.id + '#' + drag.node.id + '#' + treeDiv.getAttribute('data-tree') + '#' + node.id);
	}
	else if (el.id)
		rtvPostBack(drag.tree, 'NodeDrop#' + drag.tree.id + '#' + drag.node.id + '#null#' + el.id);
}

if (document.addEventListener)
{
	document.addEventListener('mouseup', rtvOnMouseUp, false);
	document.addEventListener('click', function (e) { if (e.button != 2) rtvHideMenus(); }, false);
}
