// The value of the node selected in a JaltaTor tree of a dialog (null when none is selected) and the
// fields of a site tree's node value, separated by char 3: a site is "IDSito,SITE,Nome[,HomePageID]",
// a page "IDSito,IDPagina,TitoloPagina,Nome".
function iucSelectedNodeFields(treeId)
{
	var selected = document.getElementById(treeId + '_selected').value.indexOf('1');
	if (selected < 0) return null;
	var node = document.getElementById(treeId + 'Div').querySelector('[data-i="' + selected + '"]');
	// The pages find the node to select again by the start of its value.
	document.getElementById('hdnSelectedNodeClientID').value = node.getAttribute('data-v');
	return node.getAttribute('data-v').split(String.fromCharCode(3));
}
