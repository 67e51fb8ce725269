/* Stand-in for Windows' user32.dll under Mono: FlashWindowEx has no taskbar to flash here,
 * so it does nothing and returns 0. Built beside SA2633.exe as libuser32.so. */
int FlashWindowEx(void *pwfi)
{
    (void)pwfi;
    return 0;
}
