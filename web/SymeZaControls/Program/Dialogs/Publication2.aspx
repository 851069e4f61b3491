<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.SymeZaControls_Program_Dialogs_Publication2" %>
<html>
<head>
    <script type="text/javascript">
        // The log of the publication, newest first, after the start/stop marker ('0' = ended):
        // asked again every two seconds while the publication runs.
        function iucLog()
        {
            var request = new XMLHttpRequest();
            request.open('POST', location.href, true);
            request.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            request.onload = function ()
            {
                var text = request.responseText.replace(/^[^|]*\|/, '');
                document.getElementById('hdnStartStop').value = text.charAt(0);
                document.getElementById('txtlog').innerHTML = text.substring(1);
                if (text.charAt(0) != '0') setTimeout(iucLog, 2000);
            };
            request.send('__EVENTTARGET=&__CALLBACKID=__Page&__CALLBACKPARAM=');
        }
    </script>
</head>
<body onload="iucLog()">
    <form id="form1" runat="server">
        <input type="hidden" id="hdnStartStop" runat="server" />
        <div id="txtlog" runat="server"></div>
    </form>
</body>
</html>
