<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageIframe" %>
<%@ Import Namespace="SymeZa.WebControls" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        // Item values of the combos, in their order: a page's public address, a scrolling mode.
        var pages = [<% foreach (SolviNexItem item in cboPgName.Items) { %>"<%= HttpUtility.JavaScriptStringEncode(item.Value) %>",<% } %>];
        var scrolls = [<% foreach (SolviNexItem item in cboScroll.Items) { %>"<%= item.Value %>",<% } %>];
        function iucField(id) { return document.getElementById(id); }
        function iucSize(id)
        {
            var n = Number(iucField(id).value);
            if (iucField(id).value == '' || isNaN(n) || n < <%= strPxValFrom %> || n > <%= strPxValTo %>) { alert("<%= HttpUtility.JavaScriptStringEncode(strErrVal) %>"); return null; }
            return n;
        }
        // The iframe hands back as its HTML: a page of the site (iucType 2), an address (1) or a
        // plug-in (3).
        function iucInsertIframe()
        {
            var width = iucSize('txtLarg'), height = iucSize('txtAlt');
            if (width == null || height == null) return;
            var src, type, plugIn = '';
            if (iucField('rdoUrl1').checked && pages.length > 0) { src = pages[iucField('cboPgName').selectedIndex]; type = '2'; }
            else if (iucField('rdoUrl3').checked && iucField('cboPlugIn').selectedIndex > -1)
            {
                plugIn = iucField('cboPlugIn_Input').value;
                src = '../PlugIns/' + plugIn + '/' + plugIn + '.aspx'; type = '3';
            }
            else if (iucField('txtUrl').value != '') { src = iucField('txtUrl').value; type = '1'; }
            else { alert("<%= HttpUtility.JavaScriptStringEncode(msgErrorPage) %>"); return; }
            var style = iucField('cboStile').selectedIndex > 0 ? ' class="' + iucField('cboStile_Input').value + '"' : '';
            iucReturn('Iframe', '<iframe src="' + src + '" width="' + width + '" height="' + height + '"' + style
                + ' scrolling="' + scrolls[iucField('cboScroll').selectedIndex] + '" iucType="' + type + '"'
                + (plugIn != '' ? ' iucPlugIn="' + plugIn + '"' : '') + '></iframe>');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div><%= strTabPag1 %> <%= lblLayout %></div>
        <asp:Label ID="lblLarg" runat="server" /> <input type="text" id="txtLarg" /> <asp:Label ID="lblpx1" runat="server" /><br />
        <asp:Label ID="lblAlt" runat="server" /> <input type="text" id="txtAlt" /> <asp:Label ID="lblpx2" runat="server" /><br />
        <asp:Label ID="lblStile" runat="server" /> <symeza:SolviNex ID="cboStile" runat="server" /><br />
        <asp:Label ID="lblScroll" runat="server" /> <symeza:SolviNex ID="cboScroll" runat="server" />
        <div><%= strTabPag2 %> <%= lblContents %></div>
        <asp:Label ID="lblName" runat="server" /><br />
        <input type="radio" name="url" id="rdoUrl1" checked="checked" /><asp:Label ID="lblUrl1" runat="server" /> <symeza:SolviNex ID="cboPgName" runat="server" /><br />
        <input type="radio" name="url" id="rdoUrl2" /><asp:Label ID="lblUrl2" runat="server" /> <input type="text" id="txtUrl" /><br />
        <input type="radio" name="url" id="rdoUrl3" /><asp:Label ID="lblUrl3" runat="server" /> <symeza:SolviNex ID="cboPlugIn" runat="server" /><br />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucInsertIframe()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('Iframe', null)"></button>
    </form>
</body>
</html>
