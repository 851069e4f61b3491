<%@ Page Language="C#" AutoEventWireup="true" Inherits="ZensaRix.PlugInSendMail" %>
