<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Editor_Localization_it_IT_Help" %>
<html>
<head>
    <title>Help</title>
</head>
<body>
    <h3>Help</h3>
    <p>From the start page you create a new site or open an existing one; the site's pages are written in the editor.</p>
    <p>From the editor's menu you set the page properties, the site menu, the styles, and the program's skin and language.</p>
    <p>The site is published from the Publication window, locally or over FTP.</p>
</body>
</html>
