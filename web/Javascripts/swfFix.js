// Embedded movies (object tags) written again from an outside script, so that Internet Explorer
// runs them without first asking for a click to activate them.
if (document.all) { var iucObjects = document.getElementsByTagName('object'); for (var i = 0; i < iucObjects.length; i++) iucObjects[i].outerHTML = iucObjects[i].outerHTML; }
