<%@ Control Language="C#" AutoEventWireup="false" Inherits="SymeZa.WebControls.EditorDialogControls.DocumentManager" %>
<%@ Register TagPrefix="ed" Namespace="SymeZa.WebControls.EditorControls" Assembly="SydaTia.Net2" %>
<div id="expireMessage" runat="server" visible="false"><script type="text/javascript">localization.showText('SessionExpired')</script></div>
<div id="divErrorMessage" runat="server"></div>
<ed:FileBrowser ID="fileBrowser" runat="server" />
<ed:FileUploader ID="fileUploader" runat="server" />
<button type="button" onclick="eval(submitButtonAction)"><script type="text/javascript">localization.showText('Insert')</script></button>
