<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_ManageMailElement" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="Dialog.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // The page's form fields ("name" char 3 "type", char 1 between them, or "-1" for none) come
        // from the opener; the chosen field of each combo is restored from cboSelect (char 1
        // between them, in this order).
        var combos = ['m_cbo_From', 'm_cbo_To', 'm_cbo_Cc', 'm_cbo_Bcc', 'm_cbo_Subject', 'm_cbo_Submit', 'm_cbo_Reset', 'm_cbo_Close'];
        window.onload = function ()
        {
            if (iucField('hdnElements').value == '')
            {
                var elements = iucArgument('ManageMailElement');
                if (elements == null) return;
                iucField('hdnElements').value = elements == '' ? '-1' : elements;
                iucField('form1').submit();
                return;
            }
            var chosen = iucField('cboSelect').value.split(String.fromCharCode(1));
            for (var i = 0; i < combos.length && i < chosen.length; i++)
            {
                var combo = iucField(combos[i]);
                for (var j = 0; j < combo.options.length; j++)
                    if (combo.options[j].text == chosen[i]) { combo.selectedIndex = j; SolviNex_Change(combo); }
            }
        };
        function iucConfirm()
        {
            if (iucField('m_cbo_From').selectedIndex < 1 && iucField('m_txt_From').value == '') { alert("<%= HttpUtility.JavaScriptStringEncode(errFrom) %>"); return false; }
            if (iucField('m_cbo_To').selectedIndex < 1 && iucField('m_txt_To').value == '') { alert("<%= HttpUtility.JavaScriptStringEncode(errTo) %>"); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnElements" runat="server" />
        <input type="hidden" id="hdnFirstTime" runat="server" />
        <input type="hidden" id="cboSelect" runat="server" />
        <div><%= strTabPag1 %></div>
        <span id="m_From" runat="server"></span> <symeza:SolviNex ID="m_cbo_From" runat="server" /> <input type="text" id="m_txt_From" runat="server" /><br />
        <span id="m_To" runat="server"></span> <symeza:SolviNex ID="m_cbo_To" runat="server" /> <input type="text" id="m_txt_To" runat="server" /><br />
        <span id="m_Cc" runat="server"></span> <symeza:SolviNex ID="m_cbo_Cc" runat="server" /> <input type="text" id="m_txt_Cc" runat="server" /><br />
        <span id="m_Bcc" runat="server"></span> <symeza:SolviNex ID="m_cbo_Bcc" runat="server" /> <input type="text" id="m_txt_Bcc" runat="server" /><br />
        <span id="m_Subject" runat="server"></span> <symeza:SolviNex ID="m_cbo_Subject" runat="server" /> <input type="text" id="m_txt_Subject" runat="server" /><br />
        <%= strButton %><br />
        <span id="m_Submit" runat="server"></span> <symeza:SolviNex ID="m_cbo_Submit" runat="server" />
        <span id="m_Reset" runat="server"></span> <symeza:SolviNex ID="m_cbo_Reset" runat="server" />
        <span id="m_Close" runat="server"></span> <symeza:SolviNex ID="m_cbo_Close" runat="server" /><br />
        <%= strServer %><br />
        <span id="m_Smtp" runat="server"></span> <input type="text" id="m_txt_Smtp" runat="server" />
        <span id="m_Port" runat="server"></span> <input type="text" id="m_txt_Port" runat="server" />
        <div><%= strTabPag2 %></div>
        <%= strBodyMail %> <%= strBodyDesc %><br />
        <span id="m_Body" runat="server"></span> <textarea id="m_txt_Body" runat="server"></textarea>
        <%= strModule %> <table id="m_list_Body" runat="server"></table>
        <%= strValid %> <%= strObbl %> <table id="m_list_Obbl" runat="server"></table>
        <%= strMessage %><br />
        <span id="m_MessageOk" runat="server"></span> <textarea id="m_txt_MessageOk" runat="server"></textarea>
        <span id="m_MessageKo" runat="server"></span> <textarea id="m_txt_MessageKo" runat="server"></textarea>
        <span id="m_MessageObbl" runat="server"></span> <textarea id="m_txt_MessageObbl" runat="server"></textarea>
        <input type="submit" id="ButtonConfirms" runat="server" onclick="return iucConfirm()" />
        <button type="button" id="ButtonCancel" runat="server" onclick="iucReturn('ManageMailElement', null)"></button>
    </form>
</body>
</html>
