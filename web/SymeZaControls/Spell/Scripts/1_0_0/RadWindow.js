// The spell dialog's window: a frame over the page, or a window of its own with useClassicDialogs.
var TalnoLinWindow = {
    open: function (url, classic) {
        if (classic) {
            this.popup = window.open(url, 'TalnoLinDialog', 'width=460,height=360');
            return;
        }
        this.frame = document.createElement('iframe');
        this.frame.src = url;
        this.frame.style.cssText = 'position:fixed;left:40px;top:40px;width:460px;height:360px;background:#fff;z-index:10000';
        document.body.appendChild(this.frame);
    },
    close: function () {
        if (this.popup) this.popup.close();
        if (this.frame) this.frame.parentNode.removeChild(this.frame);
        this.popup = this.frame = null;
    }
};
