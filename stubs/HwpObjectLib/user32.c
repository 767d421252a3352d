/* Stand-in for the four user32.dll window functions clsWin calls; the window work is done by handlers HwpObjectLib registers. */
#include <stdint.h>
#include <unistd.h>

typedef long long (*find_fn)(const char *caption);
typedef void (*parent_fn)(long long child, long long parent);
typedef void (*move_fn)(long long hwnd, int x, int y, int cx, int cy);
static find_fn find_h;
static parent_fn parent_h;
static move_fn move_h;

void RegisterHwpWindowHandlers(find_fn f, parent_fn p, move_fn m) { find_h = f; parent_h = p; move_h = m; }

intptr_t FindWindow(const char *cls, const char *caption) { return find_h && caption ? (intptr_t)find_h(caption) : 0; }

unsigned int GetWindowThreadProcessId(intptr_t hwnd, unsigned int *pid)
{
    if (pid) *pid = hwnd ? (unsigned int)getpid() : 0;
    return hwnd ? 1 : 0;
}

long long SetParent(intptr_t child, intptr_t parent) { if (parent_h) parent_h(child, parent); return 0; }

int MoveWindow(intptr_t hwnd, int x, int y, int cx, int cy, int repaint) { if (move_h) move_h(hwnd, x, y, cx, cy); return 1; }
