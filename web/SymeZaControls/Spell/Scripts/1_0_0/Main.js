// The spell control's client. The control's init script makes one TalnoLin per control and sets
// its properties; TalnoLin.getSpellChecker(id) is the checker of the control whose ClientID is id,
// and startSpellCheck() opens the spell dialog (Dialogs/SpellDialog.html) on its text source.
var TalnoLinNamespace = {
    AppendStyleSheet: function (id, url) {
        var link = document.createElement('link');
        link.rel = 'stylesheet';
        link.href = url;
        document.getElementsByTagName('head')[0].appendChild(link);
    }
};

function TalnoLin() {
    this.handlers = {};
}

TalnoLin.getSpellChecker = function (id) {
    return document.getElementById(id).TalnoLin;
};

// Handlers are named functions of the page: handler(checker, args).
TalnoLin.prototype.attachEvent = function (name, handler) {
    this.handlers[name] = handler;
};

TalnoLin.prototype.raise = function (name, args) {
    if (this.handlers[name])
        window[this.handlers[name]](this, args);
};

// An editor registers itself: its element gives and takes the text.
TalnoLin.prototype.registerWithEditor = function (editorId) {
    this.getTextSource = function () { return new HtmlElementTextSource(document.getElementById(editorId)); };
};

TalnoLin.prototype.startSpellCheck = function () {
    this.raise('CheckStarted');
    TalnoLin.active = this;
    TalnoLinWindow.open(this.SymeZaControlsDir + this.spellDir + 'Dialogs/SpellDialog.html', this.useClassicDialogs);
};

// The dictionary: the language picker's choice, else dictionaryLanguage.
TalnoLin.prototype.getLanguage = function () {
    var picker = this.languagesID ? document.getElementById(this.languagesID) : null;
    return picker ? picker.value : this.dictionaryLanguage;
};

// The dialog's server page, with what it needs to find the control's settings.
TalnoLin.prototype.actionUrl = function () {
    var url = this.SymeZaControlsDir + this.spellDir + 'Dialogs/SpellCheckAction.aspx?DictionaryLanguage='
        + encodeURIComponent(this.getLanguage()) + '&pageID=' + encodeURIComponent(this.pageID)
        + '&spellID=' + encodeURIComponent(this.uniqueSpellId) + '&useSession=' + this.useSession;
    if (this.sessionData) url += '&sessionData=' + this.sessionData;
    if (this.queryStringParameters) url += '&' + this.queryStringParameters;
    return url;
};

// The dialog ends: the text written back when it changed, the control marked as checked.
TalnoLin.prototype.finish = function (text, changed) {
    this.raise('DialogClosing');
    if (changed) this.getTextSource().setText(text);
    this.getPostBackStorage().value = 'true';
    TalnoLinWindow.close();
    this.raise('CheckFinished');
};

TalnoLin.prototype.cancel = function () {
    this.raise('DialogClosing');
    TalnoLinWindow.close();
    this.raise('CheckCancelled');
};
