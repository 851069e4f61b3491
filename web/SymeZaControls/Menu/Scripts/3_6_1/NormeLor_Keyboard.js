// The menu's keyboard support: the plain client (NormeLor.js) takes no keys.
