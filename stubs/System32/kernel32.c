/* Stand-in for kernel32.dll's GetSystemDirectory (Windows API), which the start page calls to find
   mshtml.dll. The system folder it answers is the folder this library lies in, where the build puts
   the stand-in mshtml.dll (mshtml.cs). Mono finds it through the dllmap that the build writes into
   SymeZa.Site.dll.config (System32.csproj). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <string.h>

unsigned int GetSystemDirectoryA(char *lpBuffer, unsigned int uSize)
{
	Dl_info info;
	const char *slash;
	unsigned int length;

	if (!dladdr((void *)GetSystemDirectoryA, &info) || (slash = strrchr(info.dli_fname, '/')) == NULL)
		return 0;
	length = (unsigned int)(slash - info.dli_fname);
	/* As on Windows: a buffer too small gets nothing and the answer is the size it needs. */
	if (length + 1 > uSize)
		return length + 1;
	memcpy(lpBuffer, info.dli_fname, length);
	lpBuffer[length] = '\0';
	return length;
}
