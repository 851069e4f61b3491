<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageBanner" %>
<%@ Import Namespace="SymeZa.WebControls" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        var overflows = [<% foreach (SolviNexItem item in cboOverflow.Items) { %>"<%= item.Value %>",<% } %>];
        function iucField(id) { return document.getElementById(id); }
        // A size in px within the limits, or (where allowed) a percentage.
        function iucSize(id, perc)
        {
            var v = iucField(id).value, n = Number(perc && /%$/.test(v) ? v.slice(0, -1) : v);
            if (v == '' || isNaN(n) || n < <%= strPxValFrom %> || n > (/%$/.test(v) ? 100 : <%= strPxValTo %>)) { alert("<%= HttpUtility.JavaScriptStringEncode(strErrVal) %>"); return null; }
            return /%$/.test(v) ? v : n + 'px';
        }
        // The banner goes back to the editor as the div the public page looks for (name="iuc_banner").
        function iucInsertBanner()
        {
            var w = iucSize('txtLarg', true), h = iucSize('txtAlt', true), l = iucSize('txtLeft'), t = iucSize('txtTop');
            if (w == null || h == null || l == null || t == null) return;
            var style = 'position:absolute;width:' + w + ';height:' + h + ';left:' + l + ';top:' + t + ';';
            if (iucField('txtSfondo').value != '') style += 'background-color:' + iucField('txtSfondo').value + ';';
            var combos = { overflow: 'cboOverflow', 'overflow-x': 'cboOverflowX', 'overflow-y': 'cboOverflowY' };
            for (var p in combos) if (iucField(combos[p]).selectedIndex > 0) style += p + ':' + overflows[iucField(combos[p]).selectedIndex] + ';';
            var css = iucField('cboStile').selectedIndex > 0 ? ' class="' + iucField('cboStile_Input').value + '"' : '';
            iucReturn('ManageBanner', '<div name="iuc_banner" iucScroll="' + (iucField('chkScroll').checked ? 1 : 0) + '" iucClose="'
                + (iucField('chkClose').checked ? 1 : 0) + '" style="' + style + '"' + css + '></div>');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div><%= strTab %></div>
        <asp:Label ID="lblStruttura" runat="server" /><br />
        <asp:Label ID="lblLarg" runat="server" /> <input type="text" id="txtLarg" /> <asp:Label ID="lblpxperc1" runat="server" /><br />
        <asp:Label ID="lblAlt" runat="server" /> <input type="text" id="txtAlt" /> <asp:Label ID="lblpxperc2" runat="server" /><br />
        <asp:Label ID="lblSfondo" runat="server" /> <input type="text" id="txtSfondo" /><br />
        <asp:Label ID="lblPosition" runat="server" /><br />
        <asp:Label ID="lblLeft" runat="server" /> <input type="text" id="txtLeft" value="0" /> <asp:Label ID="lblpx1" runat="server" /><br />
        <asp:Label ID="lblTop" runat="server" /> <input type="text" id="txtTop" value="0" /> <asp:Label ID="lblpx2" runat="server" /><br />
        <asp:Label ID="lblModalita" runat="server" /> <input type="checkbox" id="chkScroll" /><asp:Label ID="lblScroll" runat="server" /><br />
        <asp:Label ID="lblPulsante" runat="server" /> <input type="checkbox" id="chkClose" /><asp:Label ID="lblbtnChiudi" runat="server" /><br />
        <asp:Label ID="lblStileB" runat="server" /><br />
        <asp:Label ID="lblStile" runat="server" /> <symeza:SolviNex ID="cboStile" runat="server" /><br />
        <asp:Label ID="lblOFtit" runat="server" /><br />
        <asp:Label ID="lblOverflow" runat="server" /> <symeza:SolviNex ID="cboOverflow" runat="server" /><br />
        <asp:Label ID="lblOverflowx" runat="server" /> <symeza:SolviNex ID="cboOverflowX" runat="server" /><br />
        <asp:Label ID="lblOverflowy" runat="server" /> <symeza:SolviNex ID="cboOverflowY" runat="server" /><br />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucInsertBanner()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('ManageBanner', null)"></button>
    </form>
</body>
</html>
