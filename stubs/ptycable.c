/* Stand-in for a serial cable: lets Mono's SerialPort open a pseudo-terminal (stubs/radio.py).
   Mono sets the DTR/RTS lines with ioctl TIOCMGET/TIOCMSET, which a pseudo-terminal refuses;
   preloaded with LD_PRELOAD, this answers those two requests and passes every other ioctl on.
   gcc -shared -fPIC -o stubs/ptycable.so stubs/ptycable.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, void *);
	va_list args;
	va_start(args, request);
	void *arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
	int result = real_ioctl(fd, request, arg);
	if (result < 0 && request == TIOCMGET) {
		*(int *)arg = TIOCM_DTR | TIOCM_RTS;
		return 0;
	}
	return result < 0 && request == TIOCMSET ? 0 : result;
}
