/*
 * SerialLines: a preload library (Linux, LD_PRELOAD) for the serial line to the device stand-in.
 * A pseudo-terminal has no modem-control lines, so the kernel refuses the modem-line calls
 * (TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC) on it with ENOTTY, and Mono's SerialPort, which sets DTR
 * and RTS when it opens a port, fails on a pty that socat joins to the stand-in. This library
 * answers those four calls for such a terminal from a record of the lines kept per descriptor,
 * and passes every other call, and every call on a port that has the lines, on to the C library.
 *
 * Build: gcc -shared -fPIC -O2 -o stubs/SerialLines/libserial_lines.so stubs/SerialLines/serial_lines.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

#define MAX_DESCRIPTORS 1024

typedef int (*ioctl_function)(int, unsigned long, ...);

/* The modem lines last set on each descriptor that has none of its own. */
static int lines[MAX_DESCRIPTORS];

/* The C library's ioctl, found on first use. */
static ioctl_function real_ioctl(void)
{
    static ioctl_function next = NULL;
    if (next == NULL)
        next = (ioctl_function)dlsym(RTLD_NEXT, "ioctl");
    return next;
}

/* Answers one modem-line call from the record of the descriptor's lines. */
static int answer_lines(int fd, unsigned long request, int *bits)
{
    switch (request)
    {
    case TIOCMGET:
        *bits = lines[fd];
        break;
    case TIOCMSET:
        lines[fd] = *bits;
        break;
    case TIOCMBIS:
        lines[fd] |= *bits;
        break;
    case TIOCMBIC:
        lines[fd] &= ~*bits;
        break;
    }
    return 0;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list args;
    void *argument;
    int result;
    int error;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);

    result = real_ioctl()(fd, request, argument);
    if (result == 0 || argument == NULL || fd < 0 || fd >= MAX_DESCRIPTORS)
        return result;
    if (request != TIOCMGET && request != TIOCMSET && request != TIOCMBIS && request != TIOCMBIC)
        return result;

    /* A terminal without modem lines (a pty) refuses the call with ENOTTY; anything else stands. */
    error = errno;
    if (error != ENOTTY || !isatty(fd))
    {
        errno = error;
        return result;
    }
    return answer_lines(fd, request, (int *)argument);
}
