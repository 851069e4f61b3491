<%@ Control Language="C#" AutoEventWireup="false" Inherits="SymeZa.WebControls.EditorDialogControls.LinkManager" %>
<%@ Register TagPrefix="ed" Namespace="SymeZa.WebControls.EditorControls" Assembly="SydaTia.Net2" %>
<div id="expireMessage" runat="server" visible="false"><script type="text/javascript">localization.showText('SessionExpired')</script></div>
<div id="divErrorMessage" runat="server"></div>
<p><script type="text/javascript">localization.showText('InsertPage')</script>
<asp:DropDownList ID="siteList" runat="server" onchange="SydaTiaDialogInsertPage(this)" AppendDataBoundItems="true"><asp:ListItem Value="" Text="" /></asp:DropDownList></p>
<ed:FileBrowser ID="fileBrowser" runat="server" />
<ed:FileUploader ID="fileUploader" runat="server" />
<button type="button" onclick="eval(submitButtonAction)"><script type="text/javascript">localization.showText('Insert')</script></button>
