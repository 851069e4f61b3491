// The menu's client object, made by the script the server writes after the menu's groups:
// var <ClientID> = new NormeLor(MenuData, GroupData, ItemData, ItemCustomData).
// The arrays are read by position (NormeLor.GetClientMenuAttributes,
// MenuGroup.GetClientGroupAttributes, MenuItem.GetClientItemAttributes).
// A sub-group opens beside its item on hover (on click with ClickToOpen), an item's
// OnClientClick runs on click, and the open groups close GroupHideDelay ms after the mouse
// leaves them.
function NormeLor(menuData, groupData, itemData, customData)
{
	var menu = this;
	this.ClickToOpen = menuData[0][13] == 1;
	this.HideDelay = menuData[0][43];
	this.Groups = {};
	this.Items = {};
	this.Open = [];
	for (var i = 0; i < groupData.length; i++)
	{
		this.Groups[groupData[i][0]] = groupData[i];
		var group = document.getElementById(groupData[i][0]);
		group.onmouseover = function () { menu.Stay(); };
		group.onmouseout = function (e) { menu.GroupStatus(this, SymeZaBrowser.Event(e)); };
	}
	for (var i = 0; i < itemData.length; i++)
	{
		this.Items[itemData[i][0]] = itemData[i];
		var item = document.getElementById(itemData[i][0]);
		item.onmouseover = function () { menu.ProcItem(this, menu.Items[this.id][50]); };
		item.onmouseup = function (e) { menu.MouseUp(this, SymeZaBrowser.Event(e)); };
	}
}

// Mouse over an item: the groups below the item's own group close and its sub-group opens;
// with ClickToOpen only once a click has opened one.
NormeLor.prototype.ProcItem = function (item, groupId)
{
	this.Stay();
	if (this.ClickToOpen && this.Open.length == 0)
		return;
	this.CloseAfter(this.Items[item.id][1]);
	if (groupId != "")
		this.Show(item, groupId);
};

// Click on an enabled item: its OnClientClick, then its OnClientItemSelect run (this is the item's element); an item with a
// sub-group opens it, any other closes the menu.
NormeLor.prototype.MouseUp = function (item, e)
{
	var data = this.Items[item.id];
	if (data[43] == 0)
		return;
	if (data[52])
		new Function(data[52]).call(item);
	if (data[54])
		new Function(data[54]).call(item);
	if (data[50] == "")
		this.CloseAfter(null);
	else
	{
		this.CloseAfter(data[1]);
		this.Show(item, data[50]);
	}
};

// Mouse out of a group: the open groups close after GroupHideDelay unless the mouse comes back.
NormeLor.prototype.GroupStatus = function (group, e)
{
	var menu = this;
	this.Stay();
	this.HideTimer = setTimeout(function () { menu.CloseAfter(null); }, this.HideDelay);
};

NormeLor.prototype.Stay = function ()
{
	if (this.HideTimer)
		clearTimeout(this.HideTimer);
	this.HideTimer = null;
};

// Closes the open groups opened after groupId (all of them for null or the root group).
NormeLor.prototype.CloseAfter = function (groupId)
{
	while (this.Open.length > 0 && this.Open[this.Open.length - 1] != groupId)
		document.getElementById(this.Open.pop()).style.visibility = "hidden";
};

// Places the group beside its item by the group's ExpandDirection (Up 1, Down 2, Left 4, "" Right),
// in the coordinates of the positioned element the group sits in (the page when none).
NormeLor.prototype.Show = function (item, groupId)
{
	var group = document.getElementById(groupId);
	var rect = item.getBoundingClientRect();
	var position = SymeZaHelper.Position(item, group.offsetParent);
	var x = position.x;
	var y = position.y;
	group.style.width = "";
	group.style.height = "";
	switch (this.Groups[groupId][9])
	{
		case 1: y -= group.offsetHeight; break;
		case 2: y += rect.bottom - rect.top; break;
		case 4: x -= group.offsetWidth; break;
		default: x += rect.right - rect.left; break;
	}
	group.style.left = x + "px";
	group.style.top = y + "px";
	group.style.visibility = "visible";
	this.Open.push(groupId);
};

// Called back by ImageCache: nothing waits for the images.
NormeLor.prototype.ImagePreload = function ()
{
};
