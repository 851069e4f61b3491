<%@ Page Language="C#" AutoEventWireup="true" Inherits="Page_Script_WindowFTP" %>
<html>
<head>
    <script type="text/javascript">
        // hdnStartStop: 2 = take the settings of the publication dialog and queue the commands,
        // 1 = start the publication, 3 = running (ask the server its state), 0 = ended.
        function iucField(id) { return document.getElementById(id); }
        function iucState()
        {
            var request = new XMLHttpRequest();
            request.open('POST', location.href, true);
            request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            request.onload = function ()
            {
                var state = request.responseText.replace(/^[^|]*\|/, '');
                if (state.charAt(0) == '0') iucEnd(state.substring(1));
                else setTimeout(iucState, 2000);
            };
            request.send('__EVENTTARGET=&__CALLBACKID=__Page&__CALLBACKPARAM=');
        }
        function iucEnd(message)
        {
            iucField('iucMessage').innerHTML = message.substring(message.indexOf(String.fromCharCode(3)) + 1);
        }
        window.onload = function ()
        {
            var state = iucField('hdnStartStop').value;
            if (state == '2' && window.parent.iucPublicationFields)
            {
                var fields = window.parent.iucPublicationFields();
                for (var id in fields) iucField(id).value = fields[id];
                iucField('form1').submit();
            }
            else if (state == '1') iucField('form1').submit();
            else if (state == '3') iucState();
            else iucEnd(iucField('hdnErrorMessage').value);
        };
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="hdnIDSite" runat="server" />
        <input type="hidden" id="hdntxtUser" runat="server" />
        <input type="hidden" id="hdntxtPass" runat="server" />
        <input type="hidden" id="hdntxtHost" runat="server" />
        <input type="hidden" id="hdntxtPorta" runat="server" />
        <input type="hidden" id="hdntxtTimeOut" runat="server" />
        <input type="hidden" id="hdntxtPasv" runat="server" />
        <input type="hidden" id="hdntxtPath" runat="server" />
        <input type="hidden" id="hdntxtDBSourceOther" runat="server" />
        <input type="hidden" id="hdnPblType" runat="server" />
        <input type="hidden" id="hdnDtPrimaPubblicazione" runat="server" />
        <input type="hidden" id="hdnDtUltimaPubblicazione" runat="server" />
        <input type="hidden" id="hdnDtUltimaPubblicazioneManuale" runat="server" />
        <input type="hidden" id="hdnStartStop" runat="server" />
        <input type="hidden" id="hdnNoFirstConn" runat="server" />
        <input type="hidden" id="hdnErrorMessage" runat="server" />
        <div id="iucMessage"></div>
    </form>
</body>
</html>
