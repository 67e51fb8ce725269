/* Stand-in for a real COM port's modem lines, loaded with LD_PRELOAD: Mono's SerialPort sets RTS/DTR with
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC, which a pseudo-terminal refuses with ENOTTY. For exactly those four
 * requests, when the real call fails with ENOTTY, this answers 0 (TIOCMGET: no lines set). */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int ret;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        ret = 0;
    }
    return ret;
}
