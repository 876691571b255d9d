/* Stand-in for msvcr70.dll, the Windows C runtime, which is not to be had on Linux.
   It exports sprintf as Printf in src/Utility.cs calls it: an output buffer, a format and one
   value, a double, an int, a long or a string. The system C library's snprintf does the
   formatting. On x86-64 and arm64 a double arrives in the first floating-point register and
   the other values in the third integer register, so both are taken as parameters and the
   conversion in the format picks the one to pass on. At most 256 characters and the
   terminating zero are written, the room Printf gives. */
#include <stdio.h>
#include <string.h>

int msvcr70_sprintf(char *so, const char *sf, long v, double d) __asm__("sprintf");

int msvcr70_sprintf(char *so, const char *sf, long v, double d) {
	const char *c = sf;
	while ((c = strchr(c, '%')) && c[1] == '%') c += 2;
	const char *k = c ? strpbrk(c + 1, "diouxXcfFeEgGaAs") : NULL;
	if (k && strchr("fFeEgGaA", *k)) return snprintf(so, 257, sf, d);
	if (k && *k == 's') return snprintf(so, 257, sf, (const char *)v);
	if (k && memchr(c, 'l', k - c)) return snprintf(so, 257, sf, v);
	return snprintf(so, 257, sf, (int)v);
}
