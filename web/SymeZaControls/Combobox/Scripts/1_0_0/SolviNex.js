// SolviNex combo: the hidden field <id>_Input posts the text of the chosen item.
function SolviNex_Change(select)
{
	document.getElementById(select.id + "_Input").value = select.options[select.selectedIndex].text;
}
