/* Stand-in for Display.dll, the licence checker, which can't be had here (see README.md).
 * Mono loads it as libDisplay.so. It always answers "not licensed". */
int IsLicensed(const char *component)
{
    (void)component;
    return 0;
}
