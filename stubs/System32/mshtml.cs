// Stand-in for mshtml.dll (Internet Explorer's HTML engine) in the folder that the stand-in
// GetSystemDirectory (kernel32.c) answers. The start page only reads its file version: it carries
// the version of its own build and nothing else.
