<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_VisualizzaColore" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        // The colour of the red, green and blue values (0-255) as its code #RRGGBB.
        function iucCode()
        {
            var code = '#';
            var parts = ['Rosso', 'Verde', 'Blu'];
            for (var i = 0; i < 3; i++)
            {
                var n = parseInt(document.getElementById('txt' + parts[i]).value, 10);
                if (isNaN(n) || n < 0 || n > 255) return null;
                code += (n < 16 ? '0' : '') + n.toString(16).toUpperCase();
            }
            document.getElementById('txtCodice').value = code;
            document.getElementById('divColore').style.backgroundColor = code;
            return code;
        }
        function iucCapture()
        {
            var code = iucCode();
            if (code == null) { alert("<%= HttpUtility.JavaScriptStringEncode(strNoValore) %>"); return; }
            iucReturn('ShowColor', code);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblColorRGB" runat="server" /><br />
        <asp:Label ID="lblRosso" runat="server" /> <input type="text" id="txtRosso" value="0" onchange="iucCode()" /><br />
        <asp:Label ID="lblVerde" runat="server" /> <input type="text" id="txtVerde" value="0" onchange="iucCode()" /><br />
        <asp:Label ID="lblBlu" runat="server" /> <input type="text" id="txtBlu" value="0" onchange="iucCode()" /><br />
        <asp:Label ID="lblColore" runat="server" /> <div id="divColore" style="width:40px;height:20px;background-color:#000000"></div>
        <asp:Label ID="lblCodice" runat="server" /> <input type="text" id="txtCodice" value="#000000" readonly="readonly" /><br />
        <asp:Label ID="lblCopia" runat="server" /> <asp:Label ID="lblIncolla" runat="server" /><br />
        <button type="button" id="ButtonCapture" runat="server" onclick="iucCapture()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('ShowColor', null)"></button>
    </form>
</body>
</html>
