// Dialogs and pickers exchange values with the page that opened them: a dialog asks its opener for
// its input with iucArgument(name) (the opener's iucDialogArgument) and hands back the chosen value
// with iucReturn(name, value) (the opener's iucDialogReturn), which then closes the dialog.
function iucArgument(name)
{
	return window.parent != window && window.parent.iucDialogArgument ? window.parent.iucDialogArgument(name) : null;
}

function iucReturn(name, value)
{
	if (window.parent != window && window.parent.iucDialogReturn) window.parent.iucDialogReturn(name, value);
	if (window.parent.DaldaVexClose) window.parent.DaldaVexClose(window);
}
