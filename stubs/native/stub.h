/*
 * Shared helpers of the native stand-ins in this folder (NtWebClientCom.c, NtWebClientLog.c,
 * printer.c). Every file they keep lies in the folder named by the environment variable
 * RENTELIO_HOME (the current folder when it is unset), read again at each call.
 * Strings of CharSet.Unicode arrive as UTF-16 (uint16_t), Ansi ones as 8-bit; files hold UTF-8.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>

#define LINE 16384  /* longest line of a stand-in's file */
#define VAL 1024    /* longest value kept (UTF-8 bytes) */
#define OUTMAX 255  /* longest string given back into a caller's StringBuilder (capacity 256) */

/* out = RENTELIO_HOME/name */
static inline void home_path(char *out, size_t n, const char *name)
{
    const char *h = getenv("RENTELIO_HOME");
    snprintf(out, n, "%s/%s", (h && *h) ? h : ".", name);
}

/* Windows paths as the callers write them: backslashes become slashes. */
static inline void fix_path(char *p)
{
    for (; *p; p++)
        if (*p == '\\')
            *p = '/';
}

/* UTF-16 to UTF-8 (NULL gives ""). */
static inline void u16_to_u8(const uint16_t *s, char *out, size_t n)
{
    size_t o = 0;
    for (; s && *s; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (o + 5 > n)
            break;
        if (c < 0x80)
            out[o++] = c;
        else if (c < 0x800) {
            out[o++] = 0xC0 | c >> 6;
            out[o++] = 0x80 | (c & 0x3F);
        } else if (c < 0x10000) {
            out[o++] = 0xE0 | c >> 12;
            out[o++] = 0x80 | (c >> 6 & 0x3F);
            out[o++] = 0x80 | (c & 0x3F);
        } else {
            out[o++] = 0xF0 | c >> 18;
            out[o++] = 0x80 | (c >> 12 & 0x3F);
            out[o++] = 0x80 | (c >> 6 & 0x3F);
            out[o++] = 0x80 | (c & 0x3F);
        }
    }
    out[o] = 0;
}

/* UTF-8 into a caller's UTF-16 buffer: at most max units and a terminating 0. NULL out is skipped. */
static inline void u8_to_u16(const char *s, uint16_t *out, size_t max)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t o = 0;
    if (!out)
        return;
    while (*p && o < max) {
        uint32_t c = *p++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= extra == 3 ? 0x07 : extra == 2 ? 0x0F : extra == 1 ? 0x1F : 0x7F;
        while (extra-- && (*p & 0xC0) == 0x80)
            c = c << 6 | (*p++ & 0x3F);
        if (c >= 0x10000) {
            if (o + 2 > max)
                break;
            c -= 0x10000;
            out[o++] = 0xD800 | c >> 10;
            out[o++] = 0xDC00 | (c & 0x3FF);
        } else
            out[o++] = c;
    }
    out[o] = 0;
}

/* Splits a line on tabs into at most max fields (the last keeps the rest); drops the line end. */
static inline int split(char *line, char **f, int max)
{
    int n = 0;
    line[strcspn(line, "\r\n")] = 0;
    f[n++] = line;
    while (n < max && (line = strchr(line, '\t'))) {
        *line++ = 0;
        f[n++] = line;
    }
    return n;
}

/* Finds the first line of the file that match() accepts; copies it into line. 1 found, 0 not. */
static inline int find_line(const char *path, int (*match)(const char *, const void *), const void *ctx, char *line)
{
    FILE *in = fopen(path, "r");
    int found = 0;
    while (in && !found && fgets(line, LINE, in))
        found = match(line, ctx);
    if (in)
        fclose(in);
    return found;
}

/* Rewrites the file without the lines that drop() accepts, then appends add (if given).
 * Returns the number of lines dropped, -1 when the file can't be written. */
static inline int rewrite(const char *path, int (*drop)(const char *, const void *), const void *ctx, const char *add)
{
    char line[LINE], tmp[VAL + 8];
    int n = 0;
    FILE *in, *out;
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    if (!(out = fopen(tmp, "w")))
        return -1;
    if ((in = fopen(path, "r"))) {
        while (fgets(line, LINE, in)) {
            if (drop(line, ctx))
                n++;
            else
                fputs(line, out);
        }
        fclose(in);
    }
    if (add)
        fprintf(out, "%s\n", add);
    if (fclose(out) != 0 || rename(tmp, path) != 0)
        return -1;
    return n;
}
