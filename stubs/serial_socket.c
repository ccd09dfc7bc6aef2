/*
 * Stand-in for the oscilloscope's COM port. Loaded with LD_PRELOAD into the program, it makes
 * a UNIX socket at a /dev/tty* path behave as a serial port for Mono's SerialPort: open()
 * connects to the socket, and the terminal calls (tcgetattr, tcsetattr, tcflush, the
 * modem-line ioctls) succeed on it. FIONREAD, read, write and poll work on a socket as they
 * are, except that the end of the connection reads as an I/O error, as a device that is gone.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <termios.h>
#include <unistd.h>

static unsigned char ports[65536];

static int is_port(int fd)
{
    return fd >= 0 && fd < (int)sizeof ports && ports[fd];
}

/* Connects to the socket at path; -2 when path is not a socket. */
static int open_port(const char *path, int flags)
{
    struct sockaddr_un address = { .sun_family = AF_UNIX };
    struct stat status;
    int fd;

    if (strncmp(path, "/dev/tty", 8) != 0 || stat(path, &status) != 0 || !S_ISSOCK(status.st_mode))
        return -2;
    fd = socket(AF_UNIX, SOCK_STREAM, 0);
    strncpy(address.sun_path, path, sizeof address.sun_path - 1);
    if (fd < 0 || connect(fd, (struct sockaddr *)&address, sizeof address) != 0) {
        int error = errno;
        close(fd);
        errno = error;
        return -1;
    }
    if (flags & O_NONBLOCK)
        fcntl(fd, F_SETFL, O_NONBLOCK);
    if (fd < (int)sizeof ports)
        ports[fd] = 1;
    return fd;
}

static int open_file(const char *name, const char *path, int flags, va_list arguments)
{
    int (*real_open)(const char *, int, ...) = (int (*)(const char *, int, ...))dlsym(RTLD_NEXT, name);
    mode_t mode = (flags & O_CREAT) || (flags & O_TMPFILE) == O_TMPFILE ? va_arg(arguments, mode_t) : 0;
    int fd = open_port(path, flags);

    return fd == -2 ? real_open(path, flags, mode) : fd;
}

int open(const char *path, int flags, ...)
{
    va_list arguments;
    int fd;

    va_start(arguments, flags);
    fd = open_file("open", path, flags, arguments);
    va_end(arguments);
    return fd;
}

int open64(const char *path, int flags, ...)
{
    va_list arguments;
    int fd;

    va_start(arguments, flags);
    fd = open_file("open64", path, flags, arguments);
    va_end(arguments);
    return fd;
}

int close(int fd)
{
    static int (*real_close)(int);

    if (!real_close)
        real_close = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (is_port(fd))
        ports[fd] = 0;
    return real_close(fd);
}

ssize_t read(int fd, void *buffer, size_t count)
{
    static ssize_t (*real_read)(int, void *, size_t);
    ssize_t n;

    if (!real_read)
        real_read = (ssize_t (*)(int, void *, size_t))dlsym(RTLD_NEXT, "read");
    n = real_read(fd, buffer, count);
    if (n == 0 && count > 0 && is_port(fd)) {
        errno = EIO;
        return -1;
    }
    return n;
}

int tcgetattr(int fd, struct termios *attributes)
{
    static int (*real_tcgetattr)(int, struct termios *);

    if (is_port(fd)) {
        memset(attributes, 0, sizeof *attributes);
        return 0;
    }
    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    return real_tcgetattr(fd, attributes);
}

int tcsetattr(int fd, int actions, const struct termios *attributes)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);

    if (is_port(fd))
        return 0;
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    return real_tcsetattr(fd, actions, attributes);
}

int tcflush(int fd, int queue)
{
    static int (*real_tcflush)(int, int);

    if (is_port(fd))
        return 0;
    if (!real_tcflush)
        real_tcflush = (int (*)(int, int))dlsym(RTLD_NEXT, "tcflush");
    return real_tcflush(fd, queue);
}

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list arguments;
    void *argument;

    va_start(arguments, request);
    argument = va_arg(arguments, void *);
    va_end(arguments);
    if (is_port(fd) && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC
                        || request == TIOCSBRK || request == TIOCCBRK)) {
        if (request == TIOCMGET)
            *(int *)argument = 0;
        return 0;
    }
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    return real_ioctl(fd, request, argument);
}
