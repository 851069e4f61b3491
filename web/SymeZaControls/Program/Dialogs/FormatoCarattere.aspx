<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_FormatoCarattere" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        // The chosen font, size, style, effects and colours hand back as a CSS declaration list.
        function iucFormat()
        {
            var css = '';
            var font = iucSelectedNodeFields('IucTreeCarattere');
            var size = iucSelectedNodeFields('IucTreeDimensione');
            if (font != null) css += 'font-family:' + font[0] + ';';
            if (size != null) css += 'font-size:' + size[0] + ';';
            var checks = { chkCorsivo: 'font-style:italic;', chkGrassetto: 'font-weight:bold;', chkApice: 'vertical-align:super;',
                chkPedice: 'vertical-align:sub;', chkBarrato: 'text-decoration:line-through;', chkSottolineato: 'text-decoration:underline;' };
            for (var id in checks)
                if (document.getElementById(id).checked) css += checks[id];
            var color = document.getElementById('txtColoreTesto').value, back = document.getElementById('txtColoreSfondo').value;
            if (color != '') css += 'color:' + color + ';';
            if (back != '') css += 'background-color:' + back + ';';
            iucReturn('FormatoCarattere', css);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnSelectedNodeClientID" />
        <div><%= strTabCarattere %></div>
        <asp:Label ID="lblCarattere" runat="server" />
        <symeza:JaltaTor ID="IucTreeCarattere" runat="server" ContentFile="~/SymeZaControls/Program/Dialogs/Caratteri.xml" />
        <asp:Label ID="lblDimensione" runat="server" />
        <symeza:JaltaTor ID="IucTreeDimensione" runat="server" ContentFile="~/SymeZaControls/Program/Dialogs/Dimensioni.xml" />
        <asp:Label ID="lblCarattereTipografico" runat="server" /><br />
        <input type="radio" name="stile" id="chkNormale" checked="checked" /><asp:Label ID="lblNormale" runat="server" />
        <input type="radio" name="stile" id="chkCorsivo" /><asp:Label ID="lblCorsivo" runat="server" />
        <input type="checkbox" id="chkGrassetto" /><asp:Label ID="lblGrassetto" runat="server" /><br />
        <asp:Label ID="lblEffetti" runat="server" /><br />
        <input type="checkbox" id="chkApice" /><asp:Label ID="lblApice" runat="server" />
        <input type="checkbox" id="chkPedice" /><asp:Label ID="lblPedice" runat="server" />
        <input type="checkbox" id="chkBarrato" /><asp:Label ID="lblBarrato" runat="server" />
        <input type="checkbox" id="chkSottolineato" /><asp:Label ID="lblSottolineato" runat="server" /><br />
        <asp:Label ID="lblColore" runat="server" /><br />
        <asp:Label ID="lblColoreTesto" runat="server" /> <input type="text" id="txtColoreTesto" />
        <asp:Label ID="lblColoreSfondo" runat="server" /> <input type="text" id="txtColoreSfondo" />
        <button type="button" onclick="iucFormat()"><%= strOKButtonOpen %></button>
        <button type="button" onclick="iucReturn('FormatoCarattere', null)"><%= strAnnullaButtonOpen %></button>
    </form>
</body>
</html>
