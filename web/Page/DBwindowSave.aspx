<%@ Page Language="C#" %>
<html>
<head>
    <script type="text/javascript">
        // The editor's window DBwindowSave: the page open in the editor (its site, its page and the
        // editor's content) is saved through ContentSave, whose answer then shows in this window.
        window.onload = function ()
        {
            var editor = window.parent.document;
            document.getElementById('hdnIDSito').value = editor.getElementById('hdnSiteID').value;
            document.getElementById('hdnIDPagina').value = editor.getElementById('hdnPageID').value;
            document.getElementById('hdnContenuto').value = window.parent.SydaTiaEditors['SydaTia1'].GetHtml();
            document.getElementById('form1').submit();
        };
    </script>
</head>
<body>
    <form id="form1" method="post" action="Script/ContentSave.aspx?Type=ContentSave">
        <input type="hidden" name="__EVENTTARGET" value="" />
        <input type="hidden" id="hdnIDSito" name="hdnIDSito" />
        <input type="hidden" id="hdnIDPagina" name="hdnIDPagina" />
        <input type="hidden" id="hdnContenuto" name="hdnContenuto" />
    </form>
</body>
</html>
