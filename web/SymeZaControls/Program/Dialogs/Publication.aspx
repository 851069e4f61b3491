<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Publication" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="JaltaTor.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="SolviNex.Net2" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="DaldaVex.Net2" %>
<html>
<head>
    <title><%= strTitle %></title>
    <script type="text/javascript" src="TreeSelection.js"></script>
    <script type="text/javascript">
        function iucField(id) { return document.getElementById(id); }
        // A site chosen in the tree: "SERVER3" loads its FTP settings, "SERVER1" saves them.
        function iucServer(action)
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields == null) { alert("<%= HttpUtility.JavaScriptStringEncode(msgSelectSite) %>"); return false; }
            var sep = String.fromCharCode(3);
            // the password field is not written back by the server: hdnPasswd holds the stored one
            if (iucField('txtPass').value == '') iucField('txtPass').value = iucField('hdnPasswd').value;
            iucField('hdnSelectedNodeClientID').value = action + sep + fields[0] + sep + fields[1];
            iucField('form1').submit();
            return true;
        }
        function iucTreeClick()
        {
            var fields = iucSelectedNodeFields('IucTreeSite');
            if (fields != null && fields[0] != iucField('hdnSite').value) iucServer('SERVER3');
        }
        // The publication window (WindowFTP.aspx) asks for the settings shown here.
        function iucPublicationFields()
        {
            return { hdntxtUser: iucField('txtUser').value, hdntxtPass: iucField('txtPass').value || iucField('hdnPasswd').value,
                hdntxtHost: iucField('txtHost').value, hdntxtPorta: iucField('txtPorta').value,
                hdntxtTimeOut: iucField('txtTimeOut').value, hdntxtPasv: iucField('chkPasv').checked ? '1' : '0',
                hdntxtPath: iucField('txtPath').value, hdntxtDBSourceOther: iucField('txtDBSourceOther').value,
                hdnPblType: String(iucField('cboPblType').selectedIndex + 1),
                hdnDtPrimaPubblicazione: iucField('hdnDtPrimaPubblicazione').value,
                hdnDtUltimaPubblicazione: iucField('hdnDtUltimaPubblicazione').value };
        }
        function iucPublish()
        {
            if (iucField('hdnSite').value == '') { alert("<%= HttpUtility.JavaScriptStringEncode(msgSelectSite) %>"); return; }
            DaldaVexOpen('windowPubl', '../../../Page/Script/WindowFTP.aspx?idSite=' + iucField('hdnSite').value);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnPath" runat="server" />
        <input type="hidden" id="hdnSelectedNodeClientID" runat="server" />
        <input type="hidden" id="hdnBeforeChange" runat="server" />
        <input type="hidden" id="hdnChanges" runat="server" />
        <input type="hidden" id="hdnPasswd" runat="server" />
        <input type="hidden" id="hdnDtPrimaPubblicazione" runat="server" />
        <input type="hidden" id="hdnDtUltimaPubblicazione" runat="server" />
        <input type="hidden" id="hdnSite" value="<%= hdnSelectedNodeClientID.Value.Split((char)3)[0] %>" />
        <asp:Label ID="lblNSite" runat="server" />
        <div onclick="iucTreeClick()"><symeza:JaltaTor ID="IucTreeSite" runat="server" /></div>
        <asp:Label ID="lblparam" runat="server" />
        <div><asp:Label ID="lblUser" runat="server" /> <input type="text" id="txtUser" runat="server" /></div>
        <div><asp:Label ID="lblPass" runat="server" /> <input type="password" id="txtPass" runat="server" /></div>
        <div><asp:Label ID="lblHost" runat="server" /> <input type="text" id="txtHost" runat="server" /></div>
        <div><asp:Label ID="lblPorta" runat="server" /> <input type="text" id="txtPorta" runat="server" /></div>
        <div><asp:Label ID="lblTimeOut" runat="server" /> <input type="text" id="txtTimeOut" runat="server" /></div>
        <div><asp:Label ID="lblPath" runat="server" /> <input type="text" id="txtPath" runat="server" /></div>
        <div><asp:Label ID="lblDBSource" runat="server" /> <input type="text" id="txtDBSourceOther" runat="server" /></div>
        <div><asp:Label ID="lblpasv" runat="server" /> <input type="checkbox" id="chkPasv" runat="server" /></div>
        <div><asp:Label ID="lblmod" runat="server" /> <symeza:SolviNex ID="cboPblType" runat="server" /></div>
        <div><asp:Label ID="lblLocalPath" runat="server" /> <asp:Label ID="lblPblAll" runat="server" /> <asp:Label ID="lblData" runat="server" /></div>
        <button type="button" id="ButtonSaveParameter" runat="server" onclick="iucServer('SERVER1')"></button>
        <button type="button" id="ButtonConfirms" runat="server" onclick="iucPublish()"></button>
        <button type="button" id="ButtonCancel" runat="server" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"></button>
        <symeza:DaldaVexManager ID="DaldaVexManager1" runat="server">
            <Windows>
                <symeza:DaldaVex ID="windowPubl" runat="server" NavigateUrl="~/Page/Script/WindowFTP.aspx" />
            </Windows>
        </symeza:DaldaVexManager>
    </form>
</body>
</html>
