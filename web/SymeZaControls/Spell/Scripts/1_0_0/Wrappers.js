// The text a spell checker reads and writes: an input's or textarea's value, else the element's HTML.
function HtmlElementTextSource(element) {
    this.element = element;
    this.isField = /^(INPUT|TEXTAREA)$/.test(element.tagName);
}

HtmlElementTextSource.prototype.getText = function () {
    return this.isField ? this.element.value : this.element.innerHTML;
};

HtmlElementTextSource.prototype.setText = function (text) {
    if (this.isField) this.element.value = text;
    else this.element.innerHTML = text;
};
