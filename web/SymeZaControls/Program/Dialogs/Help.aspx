<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Dialogs_Help" %>
<html>
<head>
    <title><%= strTitle %></title>
</head>
<body>
    <div><%= strTab %></div>
    <iframe src="../../Editor/Localization/<%= strCodeLanguage %>/Help.aspx" width="100%" height="400"></iframe>
    <button type="button" onclick="if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);"><%= strChiudi %></button>
</body>
</html>
