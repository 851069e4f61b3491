// The menu's utilities: the plain client (NormeLor.js) calls none.
