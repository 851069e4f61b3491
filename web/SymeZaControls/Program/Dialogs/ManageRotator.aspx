<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageRotator" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        function iucChecked(name) { var r = document.getElementsByName(name); for (var i = 0; i < r.length; i++) if (r[i].checked) return r[i].value; }
        // A size in px or % within the limits of properties 32-33 and 36-37.
        function iucSize(id, fromPx, toPx, fromPerc, toPerc)
        {
            var v = iucField(id).value, perc = /%$/.test(v), n = Number(perc ? v.slice(0, -1) : v);
            if (v == '') { alert("<%= HttpUtility.JavaScriptStringEncode(strInsertValues) %>"); return null; }
            if (isNaN(n) || n < (perc ? fromPerc : fromPx) || n > (perc ? toPerc : toPx)) { alert("<%= HttpUtility.JavaScriptStringEncode(errValoreTempo) %>"); return null; }
            return perc ? v : n + 'px';
        }
        function iucNumber(id)
        {
            var n = Number(iucField(id).value);
            if (iucField(id).value == '' || isNaN(n) || n <= 0) { alert("<%= HttpUtility.JavaScriptStringEncode(strMoreThan0) %>"); return null; }
            return n;
        }
        // The scrolling text goes back to the editor as a marquee.
        function iucInsertRotator()
        {
            var w = iucSize('txtLarghezza', <%= strLargFromPx %>, <%= strLargToPx %>, <%= strLargFromPerc %>, <%= strLargToPerc %>);
            var h = w == null ? null : iucSize('txtAltezza', <%= strAltFromPx %>, <%= strAltToPx %>, <%= strAltFromPerc %>, <%= strAltToPerc %>);
            var amount = h == null ? null : iucNumber('txtAmount'), delay = amount == null ? null : iucNumber('txtDelay');
            var loop = iucField('rdoLoop').checked ? (delay == null ? null : iucNumber('txtLoop')) : -1;
            if (delay == null || loop == null) return;
            var style = 'width:' + w + ';height:' + h + ';' + (iucField('txtSfondo').value != '' ? 'background-color:' + iucField('txtSfondo').value + ';' : '');
            var css = iucField('comboFoglioStile').selectedIndex > 0 ? ' class="' + iucField('comboFoglioStile_Input').value + '"' : '';
            iucReturn('WindowRotator', '<marquee behavior="' + iucChecked('mode') + '" direction="' + iucChecked('direction') + '" scrollamount="' + amount
                + '" scrolldelay="' + delay + '" loop="' + loop + '" style="' + style + '"' + css + '></marquee>');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnComboNoValue" runat="server" />
        <div><asp:Label ID="LabelManageRotator" runat="server" /></div>
        <asp:Label ID="lblStruttura" runat="server" /><br />
        <asp:Label ID="lblLarghezza" runat="server" /> <input type="text" id="txtLarghezza" value="<%= strLarghezza %>" /><br />
        <asp:Label ID="lblAltezza" runat="server" /> <input type="text" id="txtAltezza" value="<%= strAltezza %>" /><br />
        <asp:Label ID="lblSfondo" runat="server" /> <input type="text" id="txtSfondo" /><br />
        <asp:Label ID="lblModalità" runat="server" />
        <input type="radio" name="mode" value="scroll" checked="checked" /><asp:Label ID="lblScroll" runat="server" />
        <input type="radio" name="mode" value="slide" /><asp:Label ID="lblSlide" runat="server" />
        <input type="radio" name="mode" value="alternate" /><asp:Label ID="lblAlternate" runat="server" /><br />
        <asp:Label ID="lblVelocità" runat="server" />
        <asp:Label ID="lblAmount" runat="server" /> <input type="text" id="txtAmount" value="6" />
        <asp:Label ID="lblDelay" runat="server" /> <input type="text" id="txtDelay" value="85" /><br />
        <asp:Label ID="lblRipetizione" runat="server" />
        <input type="radio" name="loop" id="rdoContinua" checked="checked" /><asp:Label ID="lblContinua" runat="server" />
        <input type="radio" name="loop" id="rdoLoop" /><asp:Label ID="lblLoop" runat="server" /> <input type="text" id="txtLoop" /><br />
        <asp:Label ID="lblDirezione" runat="server" />
        <input type="radio" name="direction" value="up" /><asp:Label ID="lblUp" runat="server" />
        <input type="radio" name="direction" value="down" /><asp:Label ID="lblDown" runat="server" />
        <input type="radio" name="direction" value="right" /><asp:Label ID="lblRight" runat="server" />
        <input type="radio" name="direction" value="left" checked="checked" /><asp:Label ID="lblLeft" runat="server" /><br />
        <asp:Label ID="lblStileTesto" runat="server" /> <asp:Label ID="lblFoglioStile" runat="server" /> <symeza:SolviNex ID="comboFoglioStile" runat="server" /><br />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucInsertRotator()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('WindowRotator', null)"></button>
    </form>
</body>
</html>
