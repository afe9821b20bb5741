/* Stand-in for coredll, the Windows CE system library of the device. Only the calls that
 * HandNotes makes are here; there is no window system or display power to drive, so each
 * call reports success. */
#include <stdint.h>

void *FindWindow(const uint16_t *className, const uint16_t *windowName)
{
    return (void *)1;
}

int ShowWindow(void *hwnd, int nCmdShow)
{
    return 1;
}

void *GetDC(void *hwnd)
{
    return (void *)1;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    return 1;
}

int ExtEscape(void *hdc, int escape, int inputSize, const char *input, int outputSize, char *output)
{
    return 1;
}
