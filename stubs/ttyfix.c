/* Preload library for trying the program against the controller stand-in: Mono's SerialPort.Open
 * sets and reads the modem lines, which a pseudo-terminal does not have ("Inappropriate ioctl for
 * device"). This turns that ENOTTY into success for those four requests only. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    void *argument;
    va_list arguments;
    int result;

    va_start(arguments, request);
    argument = va_arg(arguments, void *);
    va_end(arguments);
    if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMBIS || request == TIOCMBIC || request == TIOCMGET || request == TIOCMSET)) {
        if (request == TIOCMGET) *(int *)argument = 0;
        return 0;
    }
    return result;
}
