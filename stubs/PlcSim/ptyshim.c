/* Stand-in for the modem-control lines of a serial port driver, for PlcSim's pseudo-terminal: Linux ptys refuse
   TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC (ENOTTY), which Mono's SerialPort.Open uses to set DTR/RTS. Preloaded into the
   program (LD_PRELOAD=stubs/PlcSim/libptyshim.so), it lets those calls succeed on a pty (lines read as DSR|CTS|CD);
   every other ioctl, and every call on a real serial port, goes to the C library unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, req);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, req, arg);
    struct stat st;
    if (r < 0 && errno == ENOTTY && (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)
        && fstat(fd, &st) == 0 && major(st.st_rdev) >= 136 && major(st.st_rdev) <= 143) {
        if (req == TIOCMGET) *(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CAR;
        return 0;
    }
    return r;
}
