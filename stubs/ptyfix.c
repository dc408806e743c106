/*
 * ptyfix: an LD_PRELOAD shim that makes a pseudo-terminal pass for a modem's serial port, so
 * Mono's SerialPort can open a pty that a device stand-in serves.
 *
 * ioctl: a pty has no modem control lines, so TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC fail on
 * it with ENOTTY, and SerialPort.Open() gives up with "Inappropriate ioctl for device". When the
 * real call fails, these four succeed as on a port with a modem attached; TIOCMGET reports DTR,
 * RTS, CTS, DSR and CD set.
 *
 * tcsetattr: a pty has no parity either; the kernel drops PARENB, and glibc reports EINVAL when
 * none of the requested settings took effect. So the first open of a pty with parity works (the
 * speed changes) and every later open with the same settings fails. When the real call fails
 * with EINVAL, PARENB was asked for, and the line already holds everything else asked for, this
 * reports success as a UART that can do parity would.
 *
 * Everything else goes to the real functions.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyfix.so stubs/ptyfix.c -ldl
 * Use:   LD_PRELOAD=$PWD/stubs/ptyfix.so mono Program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>
#include <termios.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);
typedef int (*tcsetattr_fn)(int, int, const struct termios *);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int saved_errno = errno;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    if (!real_ioctl) {
        errno = ENOSYS;
        return -1;
    }

    rc = real_ioctl(fd, request, arg);
    if (rc != -1)
        return rc;

    switch (request) {
    case TIOCMGET:
        if (arg)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        break;
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
        break;
    default:
        return rc;
    }
    errno = saved_errno;
    return 0;
}

int tcsetattr(int fd, int optional_actions, const struct termios *t)
{
    static tcsetattr_fn real_tcsetattr;
    struct termios now;
    int saved_errno = errno;
    int rc;

    if (!real_tcsetattr)
        real_tcsetattr = (tcsetattr_fn)dlsym(RTLD_NEXT, "tcsetattr");
    if (!real_tcsetattr) {
        errno = ENOSYS;
        return -1;
    }

    rc = real_tcsetattr(fd, optional_actions, t);
    if (rc == 0 || errno != EINVAL || t == NULL || !(t->c_cflag & PARENB))
        return rc;
    if (tcgetattr(fd, &now) != 0)
        return rc;
    if ((now.c_cflag & ~PARENB) == (t->c_cflag & ~PARENB) && now.c_iflag == t->c_iflag
        && now.c_oflag == t->c_oflag && now.c_lflag == t->c_lflag) {
        errno = saved_errno;
        return 0;
    }
    errno = EINVAL;
    return rc;
}
