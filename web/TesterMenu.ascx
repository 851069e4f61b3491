<%@ Control Language="C#" AutoEventWireup="true" Inherits="TesterMenu" %>
<%@ Register TagPrefix="symeza" Namespace="SymeZa.WebControls" Assembly="NormeLor.Net2" %>
<symeza:NormeLor ID="NormeLor1" runat="server" />
