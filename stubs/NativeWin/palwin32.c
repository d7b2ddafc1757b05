/*
 * Plain stand-in for the few user32.dll / gdi32.dll functions the terminal calls, for running
 * it under Mono on a machine without Windows. Mono's dllmap (TerminalDesktop.exe.config) maps
 * user32.dll and gdi32.dll to this library. Windows Forms itself runs on Mono's own X11 driver,
 * so there is no Win32 message queue, window style or device context behind these calls:
 *
 *   PeekMessage        - the Win32 queue is always empty: nothing to peek or remove.
 *   SetForegroundWindow - the window of the calling form is already the active one: succeeds.
 *   GetWindowLong / SetWindowLong - keep the values per window and index, so a value that was
 *                        set reads back (window styles have no effect on X11).
 *   SendMessage        - no Win32 window procedure receives the message: returns 0.
 *   GetDesktopWindow / GetWindowDC / BitBlt - there is no Win32 device context to copy from:
 *                        the copy fails (BitBlt returns FALSE), as it does for an invalid DC.
 *
 * Built by the TerminalDesktop project: gcc -shared -fPIC -o libpalwin32.so palwin32.c
 */
#include <stdint.h>
#include <stdlib.h>
#include <pthread.h>

typedef int32_t BOOL;
typedef void *HANDLE;

#define FALSE 0
#define TRUE 1

/* window long values: a small list of (window, index) -> value */
struct window_long
{
    HANDLE hwnd;
    int32_t index;
    intptr_t value;
    struct window_long *next;
};

static struct window_long *window_longs = NULL;
static pthread_mutex_t window_longs_lock = PTHREAD_MUTEX_INITIALIZER;

static struct window_long *find_window_long(HANDLE hwnd, int32_t index, int create)
{
    struct window_long *entry;
    for (entry = window_longs; entry != NULL; entry = entry->next)
    {
        if (entry->hwnd == hwnd && entry->index == index)
        {
            return entry;
        }
    }

    if (!create)
    {
        return NULL;
    }

    entry = (struct window_long *)calloc(1, sizeof(struct window_long));
    if (entry != NULL)
    {
        entry->hwnd = hwnd;
        entry->index = index;
        entry->next = window_longs;
        window_longs = entry;
    }

    return entry;
}

intptr_t GetWindowLong(HANDLE hwnd, int32_t index)
{
    intptr_t value = 0;
    struct window_long *entry;

    pthread_mutex_lock(&window_longs_lock);
    entry = find_window_long(hwnd, index, 0);
    if (entry != NULL)
    {
        value = entry->value;
    }
    pthread_mutex_unlock(&window_longs_lock);

    return value;
}

intptr_t SetWindowLong(HANDLE hwnd, int32_t index, intptr_t newValue)
{
    intptr_t previous = 0;
    struct window_long *entry;

    pthread_mutex_lock(&window_longs_lock);
    entry = find_window_long(hwnd, index, 1);
    if (entry != NULL)
    {
        previous = entry->value;
        entry->value = newValue;
    }
    pthread_mutex_unlock(&window_longs_lock);

    return previous;
}

BOOL PeekMessage(void *msg, HANDLE hwnd, int32_t msgMin, int32_t msgMax, int32_t remove)
{
    return FALSE;
}

BOOL SetForegroundWindow(HANDLE hwnd)
{
    return TRUE;
}

intptr_t SendMessage(HANDLE hwnd, int32_t msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

HANDLE GetDesktopWindow(void)
{
    return NULL;
}

HANDLE GetWindowDC(HANDLE hwnd)
{
    return NULL;
}

BOOL BitBlt(HANDLE hdcDest, int32_t xDest, int32_t yDest, int32_t width, int32_t height,
            HANDLE hdcSrc, int32_t xSrc, int32_t ySrc, uint32_t rop)
{
    return FALSE;
}
