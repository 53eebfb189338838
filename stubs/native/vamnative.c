/* Stand-in for the Windows libraries the program calls through P/Invoke: user32
 * (GetLastInputInfo, IsWindow, SendMessageA) and HHCtrl.ocx's HtmlHelp (ordinal 14).
 * Built by the build into libvamnative.so and mapped by the dllmap entries of the exe's config.
 * GetLastInputInfo reports the real idle time of the X display through the XScreenSaver
 * extension; HtmlHelp writes the requested help file and command to standard error, and hands
 * back a cookie for HH_INITIALIZE. */
#include <stdint.h>
#include <stdio.h>
#include <time.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

typedef struct { uint32_t cbSize; uint32_t dwTime; } LASTINPUTINFO;

static uint32_t tick_count(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (uint32_t)(now.tv_sec * 1000 + now.tv_nsec / 1000000);
}

/* dwTime is the tick count of the last input: now less the display's idle time. */
int GetLastInputInfo(LASTINPUTINFO *info)
{
    static Display *display;
    XScreenSaverInfo saver;
    int event_base, error_base;
    if (!display) display = XOpenDisplay(NULL);
    if (!display || !XScreenSaverQueryExtension(display, &event_base, &error_base)) return 0;
    if (!XScreenSaverQueryInfo(display, DefaultRootWindow(display), &saver)) return 0;
    info->dwTime = tick_count() - (uint32_t)saver.idle;
    return 1;
}

/* Help windows are never opened, so no handle names a live window. */
int IsWindow(int hwnd) { (void)hwnd; return 0; }

int SendMessageA(int hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

/* Answers as the viewer does for a request it served: a non-zero window handle. */
int HtmlHelp(int caller, const char *file, int command, intptr_t data)
{
    (void)caller;
    if (command == 0x1C && data) *(int *)data = 1; /* HH_INITIALIZE hands back its cookie */
    if ((command == 0 || command == 2 || command == 0xD) && data)
        fprintf(stderr, "HtmlHelp: file=%s command=%d topic=%s\n", file ? file : "", command, (const char *)data);
    else
        fprintf(stderr, "HtmlHelp: file=%s command=%d\n", file ? file : "", command);
    fflush(stderr);
    return 1;
}
