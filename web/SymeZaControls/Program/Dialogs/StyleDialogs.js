// Style dialogs (menu, page, text/table/link styles, link picker): the page saves what its hidden
// fields hold. A field or combo writes the hidden fields its data-h lists ('*' stands for the
// menu state being edited); a command sets its hidden field and posts the page back.
var iucState = '';
var iucValues = {};
function iucGet(id) { return document.getElementById(id); }
function iucPost(id, value) { if (id) iucGet(id).value = value; document.forms[0].submit(); }
// A combo's value is its item's (iucValues, written by the page); a font-style item such as
// 'italic-bold' gives the style fields 'italic' and the weight fields 'bold'.
function iucChange(holder, e) {
    var f = e ? (e.target || e.srcElement) : holder;
    var v = f.tagName == 'SELECT' ? iucValues[f.id][f.selectedIndex] : (f.type == 'checkbox' ? (f.checked ? '1' : '') : f.value);
    var h = holder.getAttribute('data-h').split(' ');
    for (var i = 0; i < h.length; i++) {
        var w = h[i].indexOf('FontStyle') > -1 ? (v.indexOf('italic') > -1 ? 'italic' : 'normal') : h[i].indexOf('FontWeight') > -1 ? (v.indexOf('bold') > -1 ? 'bold' : 'normal') : v;
        iucGet(h[i].replace('*', iucState)).value = w;
    }
}
// Menu styles: the fields show the values of the state chosen.
function iucSetState(state) {
    iucState = state;
    var all = document.querySelectorAll('[data-h*="*"]');
    for (var i = 0; i < all.length; i++) {
        var v = iucGet(all[i].getAttribute('data-h').split(' ')[0].replace('*', state)).value;
        var f = all[i].tagName == 'SPAN' ? all[i].getElementsByTagName('select')[0] : all[i];
        if (f.tagName == 'SELECT') { var n = iucValues[f.id].indexOf(v); f.selectedIndex = n < 0 ? 0 : n; } else f.value = v;
    }
}
// Saving is refused without a name.
function iucSave(message) {
    if (iucGet('hdnNameCSS').value.replace(/ /g, '') == '') { alert(message); return; }
    iucPost('hdnSaveCSS', '1');
}
// New style (CreateNewStile): its name, and the style it copies from, if any.
function iucNewStyle(name, id, table) {
    iucGet('hdnNameCSS').value = name;
    if (id) { iucGet('hdnCSSIDDaCaricare').value = id; iucGet('hdnTabellaCopiaCss').value = table; }
    iucPost('hdnNuovoCss', '2');
}
// Link styles (CSSContent): a link state (1 to visit, 2 visited, 3 hover) is set in the link-style
// picker, which hands its values back here.
var iucLinkFields = { 1: 'hdnDaVisitare', 2: 'hdnVisitato', 3: 'hdnMouseOver' };
function iucLinkDialog(win, tipo, p) {
    var q = '&Cursore=' + iucGet(p + 'Cursore').value + '&Colore=' + iucGet(p + 'Colore').value.replace('#', '') + '&Carattere=' + iucGet(p + 'Carattere').value
        + '&Dimensione=' + iucGet(p + 'Dimensione').value + '&Tipografico=' + iucGet(p + 'Tipografico').value + '&Allineamento=' + iucGet(p + 'Allineamento').value + '&Effetti=' + iucGet(p + 'Effetti').value;
    DaldaVexOpen(win, 'PopupLinkStyle.aspx?IDSito=' + iucGet('hdnIdSito').value + '&Tipo=' + tipo + encodeURI(q));
}
function iucLinkStyle(tipo, v) {
    var p = iucLinkFields[tipo];
    for (var k in v) iucGet(p + k).value = v[k];
    iucGet(p + (tipo == 2 ? 'eFontStyle' : 'FontStyle')).value = v.Tipografico.indexOf('italic') > -1 ? 'italic' : 'normal';
    iucGet(p + 'FontWeight').value = v.Tipografico.indexOf('bold') > -1 ? 'bold' : 'normal';
}
