/* Stand-in help for the display device (stubs/DisplayDevice): an LD_PRELOAD library that lets
   the modem-line and custom-baud ioctls succeed on a pseudo-terminal, where Linux refuses them
   with ENOTTY, so that Mono's SerialPort (DtrEnable/RtsEnable, a rate such as 6250000) opens a
   pty. The lines are only remembered; the rate has no meaning on a pty.
   Build: gcc -shared -fPIC -O2 -o ptymodem.so ptymodem.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <linux/serial.h>
#include <unistd.h>

static int lines = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    int err = errno;
    if (r == 0 || err != ENOTTY || !isatty(fd)) { errno = err; return r; }
    int *bits = arg;
    switch (request) {
    case TIOCMGET: *bits = lines; return 0;
    case TIOCMSET: lines = *bits; return 0;
    case TIOCMBIS: lines |= *bits; return 0;
    case TIOCMBIC: lines &= ~*bits; return 0;
    case TIOCGSERIAL: memset(arg, 0, sizeof(struct serial_struct)); return 0;
    case TIOCSSERIAL: return 0;
    }
    errno = err;
    return -1;
}
