<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Licence" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="DaldaVex.Net2" %>
<html>
<head>
    <title><%= GetApplicationTitle %></title>
    <script type="text/javascript">
        // 1 = check the uploaded licence file, 2 = go on with the demo, 3 = activate.
        function iucAcquisisci(value)
        {
            document.getElementById('hiddenAcquisisci').value = value;
            document.getElementById('form1').submit();
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hiddenAcquisisci" runat="server" />
        <input type="hidden" id="hiddenError1" runat="server" />
        <table><tr>
            <td id="tableContainer_1" runat="server"></td>
            <td id="tableContainer_2" runat="server"><img id="tableContainer_4" runat="server" alt="" /></td>
            <td id="tableContainer_3" runat="server"></td>
            <td id="tableContainer_5" runat="server"></td>
        </tr></table>
        <div id="NVe" runat="server">
            <div id="tableContainer" runat="server">
                <asp:Label ID="lblTitle" runat="server" /><br />
                <asp:Label ID="lblInfo" runat="server" />
                <div id="tableWarning1" runat="server"><asp:Label ID="lblUploadDesc1" runat="server" /> <input type="file" id="txtUploadFile" runat="server" />
                    <button type="button" id="cmdAuthorize1" runat="server" onclick="iucAcquisisci('1')"></button></div>
                <div id="tableWarning2" runat="server"><asp:Label ID="lblUploadDesc2" runat="server" />
                    <button type="button" id="cmdAuthorize2" runat="server" onclick="iucAcquisisci('3')"></button>
                    <button type="button" id="cmdDemo2" runat="server" onclick="iucAcquisisci('2')"></button></div>
                <div id="tableWarning3" runat="server"><asp:Label ID="lblUploadDesc3" runat="server" /> <button type="button" id="cmdClose3" runat="server" onclick="window.close();"></button></div>
                <div id="tableWarning5" runat="server"><asp:Label ID="lblUploadDesc5" runat="server" /> <button type="button" id="cmdClose5" runat="server" onclick="window.close();"></button></div>
                <div id="tableWarning6" runat="server"><asp:Label ID="lblUploadDesc6" runat="server" /> <button type="button" id="cmdAuthorize6" runat="server" onclick="iucAcquisisci('3')"></button></div>
                <div id="tableWarning8" runat="server"><asp:Label ID="lblUploadDesc8" runat="server" /> <button type="button" id="cmdClose8" runat="server" onclick="window.close();"></button></div>
                <div id="tableWarning9" runat="server"><asp:Label ID="lblUploadDesc9" runat="server" /> <button type="button" id="cmdClose9" runat="server" onclick="window.close();"></button></div>
                <div id="tableWarning10" runat="server"><asp:Label ID="lblUploadDesc10" runat="server" /> <button type="button" id="cmdClose10" runat="server" onclick="window.close();"></button></div>
                <div id="tableWarning13" runat="server"><asp:Label ID="lblUploadDesc13" runat="server" /> <button type="button" id="cmdClose13" runat="server" onclick="window.close();"></button></div>
            </div>
            <div id="tableContainerTrial" runat="server" visible="false">
                <div id="tableWarning14" runat="server"><asp:Label ID="lblUploadDesc14" runat="server" />
                    <button type="button" id="cmdExport14" runat="server" onclick="DaldaVexOpen('Export')"></button>
                    <button type="button" id="cmdClose14" runat="server" onclick="window.close();"></button></div>
            </div>
        </div>
        <div id="TVe" runat="server">
            <asp:Label ID="lblMsgTr1" runat="server" /><br />
            <asp:Label ID="lblMsgTr0" runat="server" /><br />
            <a href="Licence1.aspx"><asp:Label ID="lblMsgTr" runat="server" /></a><br />
            <span id="cnt1" runat="server"><button type="button" id="btnTrEx" runat="server" onclick="DaldaVexOpen('Export')"></button></span>
            <span id="cnt2" runat="server"><button type="button" id="btnTrExCl" runat="server" onclick="window.close();">X</button></span>
            <button type="button" id="btnTrCl" runat="server" onclick="window.close();"></button>
        </div>
        <symeza:DaldaVexManager ID="WindowManagerOpenSite" runat="server">
            <Windows>
                <symeza:DaldaVex ID="Export" runat="server" NavigateUrl="~/SymeZaControls/Program/Dialogs/Export.aspx" />
            </Windows>
        </symeza:DaldaVexManager>
    </form>
</body>
</html>
