<%@ Page Language="C#" AutoEventWireup="true" Inherits="Page_Script_WriteCSS" %>
