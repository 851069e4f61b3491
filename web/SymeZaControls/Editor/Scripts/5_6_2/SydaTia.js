// The editor's client. SydaTiaCreate (called by the editor's initialize script) shows the content
// of the hidden field named by the control's UniqueID in an editable area, writes every change back
// into that field with the %xx encoding that LoadPostData decodes, and builds the ToolsFile's toolbars.
var SydaTiaEditors = {};

function SydaTiaEncode(html) {
	return html.replace(/[%<>!"#$&'(),:;=?\[\\\]^`{|}~+]/g, function (c) { return '%' + c.charCodeAt(0).toString(16); });
}

function SydaTiaCreate(config) {
	var area = document.getElementById('RadEContentDiv' + config.id);
	var field = document.getElementById('RadEContentTextarea' + config.id);
	var bar = document.getElementById('RadEToolbar' + config.id);
	var editor = { config: config, range: null };
	editor.GetHtml = function () { return area.innerHTML; };
	editor.Save = function () { field.value = SydaTiaEncode(area.innerHTML); };
	editor.SetHtml = function (html) { area.innerHTML = html; editor.Save(); };
	editor.Restore = function () {
		area.focus();
		if (editor.range) { var s = window.getSelection(); s.removeAllRanges(); s.addRange(editor.range); }
	};
	editor.Fire = function (command, value) { editor.Restore(); document.execCommand(command, false, value); editor.Save(); };
	editor.PasteHtml = function (html) { editor.Fire('insertHTML', html); };
	editor.InsertLink = function (href, text) {
		editor.Restore();
		if (!window.getSelection().isCollapsed) document.execCommand('createLink', false, href);
		else document.execCommand('insertHTML', false, '<a href="' + href.replace(/&/g, '&amp;').replace(/"/g, '&quot;') + '">' + text.replace(/&/g, '&amp;').replace(/</g, '&lt;') + '</a>');
		editor.Save();
	};
	area.innerHTML = decodeURIComponent(field.value);
	area.oninput = editor.Save;
	area.onkeyup = area.onmouseup = function () {
		var s = window.getSelection();
		if (s.rangeCount) editor.range = s.getRangeAt(0);
	};
	SydaTiaEditors[config.id] = editor;
	for (var i = 0; i < config.toolbars.length; i++) {
		var tools = config.toolbars[i][7];
		if (!config.toolbars[i][2]) continue;
		for (var j = 0; j < tools.length; j++) SydaTiaAddTool(editor, bar, tools[j]);
		bar.appendChild(document.createElement('br'));
	}
	if (config.showSubmitCancel) {
		SydaTiaAddButton(bar, 'Submit', function () { editor.Save(); eval(config.submit); });
		SydaTiaAddButton(bar, 'Cancel', function () { eval(config.cancel); });
	}
}

function SydaTiaText(id) {
	return (window.localization && localization[id] != null) ? localization[id] : id;
}

function SydaTiaAddButton(bar, name, action) {
	var button = document.createElement('button');
	button.type = 'button';
	button.appendChild(document.createTextNode(SydaTiaText(name)));
	button.onmousedown = function (e) { (e || window.event).preventDefault(); };
	button.onclick = action;
	bar.appendChild(button);
	return button;
}

// The lists of the drop-down buttons: [[text, value], ...].
function SydaTiaList(editor, name) {
	var c = editor.config, list = [], i;
	var pairs = function (values) { for (i = 0; i < values.length; i++) list.push([values[i], values[i]]); return list; };
	switch (name) {
		case 'FontName': return pairs(c.fontNames);
		case 'FontSize': return pairs(c.fontSizes);
		case 'ForeColor': case 'BackColor': return pairs(c.colors);
		case 'FormatBlock': return c.paragraphs;
		case 'InsertCustomLink':
			var add = function (links, indent) {
				for (var k = 0; k < links.length; k++) { list.push([indent + links[k][0], links[k][1]]); add(links[k][2], indent + '- '); }
			};
			add(c.links, '');
			return list;
	}
	return null;
}

// A tool is ['type', 'name', enabled, visible, ...]; see Tool.WriteAttributes.
function SydaTiaAddTool(editor, bar, tool) {
	var type = tool[0], name = tool[1];
	if (!tool[3]) return;
	if (type == 'S') { bar.appendChild(document.createTextNode(' | ')); return; }
	if (type == 'TD') {
		var children = tool[tool.length - 1];
		for (var i = 0; i < children.length; i++) SydaTiaAddTool(editor, bar, children[i]);
		return;
	}
	var list = (type == 'D') ? tool[tool.length - 1] : SydaTiaList(editor, name);
	if (list == null) {
		SydaTiaAddButton(bar, name, function () { SydaTiaCommand(editor, name); }).disabled = !tool[2];
		return;
	}
	var select = document.createElement('select');
	select.options[0] = new Option(SydaTiaText(name), '');
	for (var j = 0; j < list.length; j++) select.options[j + 1] = new Option(list[j][0], list[j][1]);
	select.disabled = !tool[2];
	select.onchange = function () {
		if (select.value) SydaTiaCommand(editor, name, select.value, select.options[select.selectedIndex].text.replace(/^(- )+/, ''));
		select.selectedIndex = 0;
	};
	bar.appendChild(select);
}

function SydaTiaCommand(editor, name, value, text) {
	if (name == 'LinkManager' || name == 'DocumentManager') SydaTiaOpenDialog(editor, name);
	else if (name == 'InsertCustomLink') editor.InsertLink(value, text);
	else if (name == 'SpellCheck') SydaTiaSpellCheck(editor);
	else editor.Fire(name, value);
}

// The spell tool: the TalnoLin that the editor renders beside it checks the editor's content.
function SydaTiaSpellCheck(editor) {
	var checker = TalnoLin.getSpellChecker(editor.config.spell);
	checker.getTextSource = function () { return { getText: editor.GetHtml, setText: editor.SetHtml }; };
	checker.startSpellCheck();
}

// The dialog host page (Editor/Dialog.aspx) finds the editor's data through these parameters.
function SydaTiaOpenDialog(editor, name) {
	var c = editor.config;
	window.open(c.controlsDir + 'Editor/Dialog.aspx?dialog=' + name + '&language=' + c.language + '&schemePath=' + encodeURIComponent(c.scheme)
		+ '&editorID=' + c.id + '&SessionID2=' + c.pageGuid + '&useSession=' + c.useSession + '&DocumentFilters=' + encodeURIComponent(c.documentFilters),
		'SydaTiaDialog', 'width=640,height=480,resizable=yes,scrollbars=yes');
}

// Dialog side: the browser dialogs insert a link into the editor that opened them.
if (window.localization) localization.showText = function (id) { document.write(SydaTiaText(id)); };

function SydaTiaDialogEditor() {
	var m = /[?&]editorID=([^&]*)/.exec(location.search);
	return (m && window.opener && window.opener.SydaTiaEditors) ? window.opener.SydaTiaEditors[decodeURIComponent(m[1])] : null;
}

function submitDocumentsFile() {
	var path = document.getElementById(fileBrowserID + '_selected').value, editor = SydaTiaDialogEditor();
	if (path && editor) { editor.InsertLink(path, path.substring(path.lastIndexOf('/') + 1)); window.close(); }
}

function SydaTiaDialogInsertPage(list) {
	var editor = SydaTiaDialogEditor();
	if (list.value && editor) {
		editor.InsertLink('../Public/Default.aspx?idpagina=' + list.value + '&idsito=' + idsito, list.options[list.selectedIndex].text);
		window.close();
	}
}
