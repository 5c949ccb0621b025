/* Stand-in for the Windows kernel32 calls that Help > Platform Information makes, built to
 * libkernel32.so beside the exe (the exe's config maps kernel32.dll to it under Mono). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <sys/utsname.h>

/* The handle of a loaded library: kernel32.dll is this library; "x.dll" is looked up as
 * libx.so or x.so. NULL when the library is not loaded, as on Windows. */
void *GetModuleHandle(const char *name) {
    char buf[512];
    size_t n;
    Dl_info info;
    void *h;
    if (name == NULL) return dlopen(NULL, RTLD_LAZY);
    if (strcasecmp(name, "kernel32.dll") == 0 || strcasecmp(name, "kernel32") == 0) {
        if (!dladdr((void *)GetModuleHandle, &info)) return NULL;
        return dlopen(info.dli_fname, RTLD_LAZY | RTLD_NOLOAD);
    }
    n = strlen(name);
    if (n > 4 && strcasecmp(name + n - 4, ".dll") == 0) n -= 4;
    snprintf(buf, sizeof buf, "lib%.*s.so", (int)n, name);
    h = dlopen(buf, RTLD_LAZY | RTLD_NOLOAD);
    if (h == NULL) {
        snprintf(buf, sizeof buf, "%.*s.so", (int)n, name);
        h = dlopen(buf, RTLD_LAZY | RTLD_NOLOAD);
    }
    return h;
}

void *GetProcAddress(void *module, const char *name) {
    return module ? dlsym(module, name) : NULL;
}

/* The pseudo-handle of the current process, as on Windows. */
void *GetCurrentProcess(void) {
    return (void *)-1;
}

/* True only for a 32-bit process on a 64-bit machine. */
int IsWow64Process(void *process, int *wow64) {
    struct utsname u;
    (void)process;
    if (wow64 == NULL || uname(&u) != 0) return 0;
    *wow64 = sizeof(void *) == 4 && (strstr(u.machine, "64") != NULL);
    return 1;
}
