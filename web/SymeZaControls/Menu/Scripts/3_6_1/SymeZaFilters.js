// The menu's IE filter transitions: the plain client (NormeLor.js) plays none.
