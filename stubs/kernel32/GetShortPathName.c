/*
 * Stand-in for kernel32.dll's GetShortPathName, which Form_Main calls through DllImport.
 * Under Mono, kernel32.dll resolves to Mono's own process, so this library is loaded with
 * LD_PRELOAD. Linux has no 8.3 names: the path is given back in the form this system's
 * command line takes, with each backslash turned into '/'.
 * Returns the length copied, or the buffer size needed (with the closing NUL) when
 * shortPathLength is too small, as the Windows call does.
 */
#include <string.h>

int GetShortPathName(const char *path, char *shortPath, int shortPathLength)
{
    int length = (int)strlen(path);
    int i;

    if (shortPath == NULL || length + 1 > shortPathLength)
        return length + 1;

    for (i = 0; i <= length; i++)
        shortPath[i] = path[i] == '\\' ? '/' : path[i];

    return length;
}
