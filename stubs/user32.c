/* Stand-in for the user32 calls of the program, built as libuser32.so beside the program, where
 * Mono finds it. The window calls of the window patrol (EnumWindows, GetWindowText, GetClassName,
 * IsWindowVisible, GetWindowThreadProcessId, PostMessage with WM_CLOSE) answer from the X display
 * the program runs on: the top-level windows, their names, WM_CLASS, _NET_WM_PID and the
 * WM_DELETE_WINDOW close. The window drag (ReleaseCapture, SendMessage), the window DC of
 * TextBoxEx (no DC, so its own fallback runs) and UnregisterHotKey are plain stand-ins. */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <pthread.h>
#include <stdio.h>
#include <string.h>

#define WM_CLOSE 0x0010

typedef int (*EnumWindowsProc)(Window hwnd, void *lParam);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;

static int ignore_error(Display *d, XErrorEvent *e) { (void)d; (void)e; return 0; }

/* Opens this library's own connection to the display and catches the errors of windows that
 * go away meanwhile; end() puts the program's error handler back. */
static XErrorHandler begin(void)
{
    pthread_mutex_lock(&lock);
    if (!display) display = XOpenDisplay(NULL);
    return XSetErrorHandler(ignore_error);
}

static void end(XErrorHandler old)
{
    if (display) XSync(display, False);
    XSetErrorHandler(old);
    pthread_mutex_unlock(&lock);
}

static int copy_out(const char *text, char *buf, int max)
{
    if (max <= 0) return 0;
    snprintf(buf, max, "%s", text ? text : "");
    return (int)strlen(buf);
}

/* The window's title in UTF-8 (_NET_WM_NAME, else WM_NAME), or 0 chars. */
static int title(Window w, char *buf, int max)
{
    Atom type;
    int format, n = 0;
    unsigned long count, after;
    unsigned char *data = NULL;
    Atom net_name = XInternAtom(display, "_NET_WM_NAME", False);
    Atom utf8 = XInternAtom(display, "UTF8_STRING", False);
    if (XGetWindowProperty(display, w, net_name, 0, 4096, False, utf8, &type, &format, &count,
                           &after, &data) == Success && data && count) {
        n = copy_out((char *)data, buf, max);
        XFree(data);
        return n;
    }
    if (data) XFree(data);
    XTextProperty prop;
    if (XGetWMName(display, w, &prop) && prop.value) {
        char **list = NULL;
        int items = 0;
        if (Xutf8TextPropertyToTextList(display, &prop, &list, &items) >= 0 && items > 0)
            n = copy_out(list[0], buf, max);
        if (list) XFreeStringList(list);
        XFree(prop.value);
    }
    return n;
}

int EnumWindows(EnumWindowsProc proc, void *lParam)
{
    XErrorHandler old = begin();
    Window root, parent, *children = NULL, found[4096];
    unsigned int count = 0, n = 0;
    char name[8];
    if (display && XQueryTree(display, DefaultRootWindow(display), &root, &parent, &children, &count)) {
        for (unsigned int i = 0; i < count && n < 4096; i++) {
            Window w = children[i], *inner = NULL;
            unsigned int inner_count = 0;
            /* Under a window manager the named window sits inside its frame. */
            if (!title(w, name, sizeof name) &&
                XQueryTree(display, w, &root, &parent, &inner, &inner_count)) {
                for (unsigned int j = 0; j < inner_count; j++)
                    if (title(inner[j], name, sizeof name)) { w = inner[j]; break; }
            }
            if (inner) XFree(inner);
            found[n++] = w;
        }
    }
    if (children) XFree(children);
    end(old);
    for (unsigned int i = 0; i < n; i++)
        if (!proc(found[i], lParam)) break;
    return 1;
}

int GetWindowText(Window hwnd, char *buf, int max)
{
    XErrorHandler old = begin();
    int n = display ? title(hwnd, buf, max) : copy_out("", buf, max);
    end(old);
    return n;
}

int GetClassName(Window hwnd, char *buf, int max)
{
    XErrorHandler old = begin();
    XClassHint hint = { NULL, NULL };
    int n = copy_out("", buf, max);
    if (display && XGetClassHint(display, hwnd, &hint)) {
        n = copy_out(hint.res_class, buf, max);
        XFree(hint.res_name);
        XFree(hint.res_class);
    }
    end(old);
    return n;
}

int IsWindowVisible(Window hwnd)
{
    XErrorHandler old = begin();
    XWindowAttributes attrs;
    int visible = display && XGetWindowAttributes(display, hwnd, &attrs) &&
                  attrs.map_state == IsViewable;
    end(old);
    return visible;
}

unsigned int GetWindowThreadProcessId(Window hwnd, unsigned int *pid)
{
    XErrorHandler old = begin();
    Atom type;
    int format;
    unsigned long count, after;
    unsigned char *data = NULL;
    unsigned int found = 0;
    if (display && XGetWindowProperty(display, hwnd, XInternAtom(display, "_NET_WM_PID", False), 0, 1,
                                      False, XA_CARDINAL, &type, &format, &count, &after,
                                      &data) == Success && data && count)
        found = (unsigned int)*(unsigned long *)data;
    if (data) XFree(data);
    end(old);
    if (pid) *pid = found;
    return found ? 1 : 0;
}

/* WM_CLOSE asks the window to close as a window manager does: WM_DELETE_WINDOW. */
int PostMessage(Window hwnd, unsigned int msg, long wParam, long lParam)
{
    (void)wParam; (void)lParam;
    if (msg != WM_CLOSE) return 0;
    XErrorHandler old = begin();
    if (display) {
        XEvent ev;
        memset(&ev, 0, sizeof ev);
        ev.xclient.type = ClientMessage;
        ev.xclient.window = hwnd;
        ev.xclient.message_type = XInternAtom(display, "WM_PROTOCOLS", False);
        ev.xclient.format = 32;
        ev.xclient.data.l[0] = XInternAtom(display, "WM_DELETE_WINDOW", False);
        ev.xclient.data.l[1] = CurrentTime;
        XSendEvent(display, hwnd, False, NoEventMask, &ev);
    }
    end(old);
    return 1;
}

int ReleaseCapture(void) { return 1; }
int SendMessage(void *hwnd, int msg, int wParam, int lParam) { (void)hwnd; (void)msg; (void)wParam; (void)lParam; return 0; }
void *GetWindowDC(void *hwnd) { (void)hwnd; return NULL; }
int ReleaseDC(void *hwnd, void *hdc) { (void)hwnd; (void)hdc; return 1; }
int UnregisterHotKey(void *hwnd, int id) { (void)hwnd; (void)id; return 1; }
