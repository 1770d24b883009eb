/*
 * Stand-in for a UART's modem lines on the pty that socat links as the controller's COM port,
 * loaded with LD_PRELOAD. Mono's SerialPort.Open sets DTR and RTS through TIOCMGET/TIOCMSET/
 * TIOCMBIS/TIOCMBIC, which a pty refuses with ENOTTY; here a pty answers them as a UART with a
 * device attached would (CTS, DSR and carrier up, DTR and RTS as last set). Every other ioctl,
 * and these on anything but a pty, go to the C library untouched.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

#define UNIX98_PTY_SLAVE_MAJOR 136

#define OUTPUT_LINES (TIOCM_DTR | TIOCM_RTS)

static int modem_lines = TIOCM_CTS | TIOCM_DSR | TIOCM_CAR;

static int is_pty(int fd)
{
    struct stat st;
    return fstat(fd, &st) == 0 && S_ISCHR(st.st_mode)
        && major(st.st_rdev) >= UNIX98_PTY_SLAVE_MAJOR && major(st.st_rdev) < UNIX98_PTY_SLAVE_MAJOR + 8;
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (real_ioctl == 0)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == 0 || errno != ENOTTY || !is_pty(fd))
        return result;
    switch (request)
    {
    case TIOCMGET: *(int *)arg = modem_lines; return 0;
    case TIOCMSET: modem_lines = (modem_lines & ~OUTPUT_LINES) | (*(int *)arg & OUTPUT_LINES); return 0;
    case TIOCMBIS: modem_lines |= *(int *)arg & OUTPUT_LINES; return 0;
    case TIOCMBIC: modem_lines &= ~(*(int *)arg & OUTPUT_LINES); return 0;
    }
    return result;
}
