<%@ Page Language="C#" AutoEventWireup="true" Inherits="SymeZaControls_Editor_Localization_it_IT_Help" %>
<html>
<head>
    <title>Guida</title>
</head>
<body>
    <h3>Guida</h3>
    <p>Dalla pagina iniziale si crea un nuovo sito o se ne apre uno esistente; le pagine del sito si scrivono nell'editor.</p>
    <p>Dal menu dell'editor si impostano le proprietà delle pagine, il menu del sito, gli stili, l'aspetto e la lingua del programma.</p>
    <p>Il sito si pubblica dalla finestra Pubblicazione, in locale o via FTP.</p>
</body>
</html>
