/* Stand-in for the Windows DLLs the utilities call (user32, kernel32, shell32, DiskID32.dll): the dllmap in
   SystemFrame.exe.config points those names here under Mono. Only the entry points the code calls. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <glob.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/syscall.h>
#include <sys/wait.h>
#include <unistd.h>

extern char **environ;
typedef intptr_t (*HookProc)(int code, intptr_t wparam, intptr_t lparam);
static struct { int id, thread; HookProc fn; } hooks[64]; /* a hook handle is its slot + 1 */

int GetCurrentThreadId(void) { return (int)syscall(SYS_gettid); }

intptr_t SetWindowsHookEx(int id, HookProc fn, void *hmod, int thread)
{
    for (int i = 0; i < 64; i++)
        if (!hooks[i].fn) { hooks[i].id = id; hooks[i].thread = thread; hooks[i].fn = fn; return i + 1; }
    return 0;
}

int UnhookWindowsHookEx(intptr_t h)
{
    if (h < 1 || h > 64 || !hooks[h - 1].fn) return 0;
    hooks[h - 1].fn = NULL;
    return 1;
}

/* no input is dispatched here; the next hook of a chain is an earlier one of the same kind and thread */
intptr_t CallNextHookEx(intptr_t h, int code, intptr_t wparam, intptr_t lparam)
{
    for (intptr_t i = h - 2; i >= 0; i--)
        if (hooks[i].fn && hooks[i].id == hooks[h - 1].id && hooks[i].thread == hooks[h - 1].thread)
            return hooks[i].fn(code, wparam, lparam);
    return 0;
}

/* no window is known by a handle here (openFolder passes a process handle, which Windows refuses too) */
int MoveWindow(void *hwnd, int x, int y, int width, int height, int repaint) { return 0; }

/* opens the path as Windows' shell does a folder: the Explorer.exe stand-in beside this library, under mono */
intptr_t ShellExecute(void *hwnd, const char *op, const char *file, const char *params, const char *dir, int show)
{
    Dl_info self; char exe[4096]; pid_t pid; struct stat st;
    if (!file || stat(file, &st) != 0 || !dladdr((void *)ShellExecute, &self)) return 2; /* SE_ERR_FNF */
    const char *slash = strrchr(self.dli_fname, '/');
    snprintf(exe, sizeof exe, "%.*sExplorer.exe", slash ? (int)(slash + 1 - self.dli_fname) : 0, self.dli_fname);
    char *argv[] = { "sh", "-c", "mono \"$0\" \"$1\" &", exe, (char *)file, NULL }; /* detached: no child left to reap */
    if (posix_spawnp(&pid, "sh", NULL, NULL, argv, environ) != 0) return 2;
    waitpid(pid, NULL, 0);
    return 33; /* > 32: started */
}

static int read_trimmed(const char *path, char *buf)
{
    FILE *f = fopen(path, "r");
    size_t n = f ? fread(buf, 1, 99, f) : 0;
    if (f) fclose(f);
    while (n > 0 && (buf[n - 1] == '\n' || buf[n - 1] == ' ')) n--;
    buf[n] = 0;
    return n > 0;
}

/* model and serial of the first disk sysfs gives a model for (/sys/block/<disk>/device/model); 0 if none */
int DiskID32(char *model, char *serial)
{
    glob_t g; int found = 0; char path[512];
    if (glob("/sys/block/*/device/model", 0, NULL, &g) == 0) {
        found = read_trimmed(g.gl_pathv[0], model);
        snprintf(path, sizeof path, "%.*sserial", (int)(strlen(g.gl_pathv[0]) - 5), g.gl_pathv[0]);
        read_trimmed(path, serial);
        globfree(&g);
    }
    return found;
}
