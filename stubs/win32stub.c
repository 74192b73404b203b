/* win32stub: stand-in on Linux for Windows APIs Mono lacks: kernel32's INI
   reader (GetPrivateProfileString, UTF-8) and the imm32 IME API (no IME here:
   no context, nothing done). Mapped by <dllmap> in App.config. */
#include <stdio.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
	char *e;
	while (isspace((unsigned char)*s)) s++;
	e = s + strlen(s);
	while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
	return s;
}

/* Appends s and its NUL to a list; *p may pass size - 1 to mark truncation. */
static void put(char *buf, unsigned size, unsigned *p, const char *s)
{
	do {
		if (*p < size - 1) buf[*p] = *s;
		++*p;
	} while (*s++);
}

unsigned GetPrivateProfileStringA(const char *sec, const char *key,
	const char *def, char *buf, unsigned size, const char *file)
{
	char path[4096], line[4096], *s, *v, *e;
	unsigned p = 0;
	int in = 0, first = 1;
	FILE *f;

	if (!buf || !size) return 0;
	snprintf(path, sizeof path, "%s", file ? file : "");
	for (s = path; *s; s++) if (*s == '\\') *s = '/';
	f = fopen(path, "r");
	while (f && fgets(line, sizeof line, f)) {
		s = line;
		if (first && !strncmp(s, "\xEF\xBB\xBF", 3)) s += 3;
		first = 0;
		s = trim(s);
		if (!*s || *s == ';') continue;
		if (*s == '[') {
			if ((e = strchr(s, ']'))) *e = 0;
			s = trim(s + 1);
			if (!sec) put(buf, size, &p, s);
			else in = !strcasecmp(s, sec);
			continue;
		}
		if (!in) continue;
		if ((v = strchr(s, '='))) *v++ = 0;
		s = trim(s);
		if (!key) put(buf, size, &p, s);
		else if (v && !strcasecmp(s, key)) { def = trim(v); break; }
	}
	if (f) fclose(f);
	if (!sec || !key) {		/* list: names, each NUL-ended, plus a NUL */
		if (p < size) { buf[p] = 0; return p; }
		if (size > 1) buf[size - 2] = 0;
		buf[size - 1] = 0;
		return size > 1 ? size - 2 : 0;
	}
	for (def = def ? def : ""; *def && p < size - 1; p++) buf[p] = *def++;
	buf[p] = 0;
	return p;
}

unsigned GetPrivateProfileString(const char *sec, const char *key,
	const char *def, char *buf, unsigned size, const char *file)
{
	return GetPrivateProfileStringA(sec, key, def, buf, size, file);
}

/* imm32 */
void *ImmCreateContext(void) { return 0; }
int ImmAssociateContextEx(void *w, void *c, unsigned fl) { return 0; }
void *ImmGetContext(void *w) { return 0; }
int ImmGetOpenStatus(void *c) { return 0; }
void ImmSetOpenStatus(void *c, int on) { }
int ImmGetCompositionWindow(void *c, void *cf) { return 0; }
int ImmSetCompositionWindow(void *c, void *cf) { return 0; }
int ImmSetCompositionFont(void *c, void *lf) { return 0; }
int ImmReleaseContext(void *w, void *c) { return 0; }
