<%@ Control Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Program_Controls_CaptionBar" %>
