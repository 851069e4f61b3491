<%@ Page Language="C#" AutoEventWireup="true" Inherits="Page_WindowLanguageDictionary" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="LanreVan.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript">
        // A click on a dictionary of the list puts its name in the name box.
        function iucChooseDict(e)
        {
            var row = e.target;
            while (row && row.tagName != 'TR') row = row.parentNode;
            if (row && row.cells[0].tagName == 'TD') document.getElementById('TextBoxDictName').value = row.cells[0].textContent;
        }
        // The chosen name is posted back and saved as the dictionary in use.
        function iucSaveDict()
        {
            var name = document.getElementById('TextBoxDictName').value;
            if (name == '') { alert(document.getElementById('HiddenAlertNoDict').value); return; }
            document.getElementById('HiddenNomeDict').value = name;
            document.getElementById('HiddenSalva').value = '1';
            document.getElementById('form1').submit();
        }
        // Once saved, the editor that opened the dialog spell-checks with the new dictionary.
        function iucSaved()
        {
            if (document.getElementById('HiddenSalva').value != '2') return;
            var editor = window.parent.document;
            if (editor.getElementById('hiddenLinguaDict')) editor.getElementById('hiddenLinguaDict').value = document.getElementById('HiddenValore').value;
            if (editor.getElementById('hiddenLinguaDictString')) editor.getElementById('hiddenLinguaDictString').value = document.getElementById('HiddenNomeDict').value;
            if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);
        }
    </script>
</head>
<body onload="iucSaved()">
    <form id="form1" runat="server">
        <input type="hidden" id="HiddenNomeDict" runat="server" />
        <input type="hidden" id="HiddenSalva" runat="server" />
        <input type="hidden" id="HiddenValore" runat="server" />
        <input type="hidden" id="HiddenAlertNoDict" runat="server" />
        <asp:Label ID="LabelDictList" runat="server" />
        <div onclick="iucChooseDict(event)">
            <symeza:LanreVan ID="LanreVan1" runat="server" AutoGenerateColumns="false">
                <ClientSettings AllowRowSelect="true" />
                <Columns><symeza:GridBoundColumn /></Columns>
            </symeza:LanreVan>
        </div>
        <asp:Label ID="LabelDictName" runat="server" />
        <input type="text" id="TextBoxDictName" runat="server" />
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucSaveDict()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
    </form>
</body>
</html>
