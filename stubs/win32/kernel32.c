/*
 * Stand-in for the profile (ini file) functions of the Windows system library kernel32.dll,
 * as EVDARIA.Common's CIniFile imports them (ANSI strings), for Mono on Linux. They read and
 * write the ini file for real: "[section]" headers and "key=value" lines, CR LF line ends,
 * section and key names compared without case, names and values trimmed of blanks.
 * WritePrivateProfileString creates the file, section and key as needed; a NULL key deletes
 * the section, a NULL value deletes the key.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct { const char *b, *e; } span;            /* [b, e) of the file text */

/* Reads the whole file; an absent file reads as empty. */
static char *ini_read(const char *file, size_t *len)
{
    char *text = NULL;
    long n = 0;
    FILE *f = file ? fopen(file, "rb") : NULL;
    if (f && fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) > 0 && fseek(f, 0, SEEK_SET) == 0) {
        text = malloc(n + 1);
        n = (long)fread(text, 1, n, f);
    }
    if (f) fclose(f);
    if (!text) { text = malloc(1); n = 0; }
    text[n] = 0;
    *len = n;
    return text;
}

static span trim(const char *b, const char *e)
{
    span s;
    while (b < e && isspace((unsigned char)*b)) b++;
    while (e > b && isspace((unsigned char)e[-1])) e--;
    s.b = b; s.e = e;
    return s;
}

static int same(span s, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(s.e - s.b) == n && strncasecmp(s.b, name, n) == 0;
}

/* One line from p: its text without the line end; returns the start of the next line. */
static const char *next_line(const char *p, const char *end, span *line)
{
    const char *q = p;
    while (q < end && *q != '\n' && *q != '\r') q++;
    *line = trim(p, q);
    if (q < end && *q == '\r') q++;
    if (q < end && *q == '\n') q++;
    return q;
}

/* A "[name]" header line gives its name. */
static int header(span line, span *name)
{
    const char *c;
    if (line.b == line.e || *line.b != '[') return 0;
    for (c = line.b + 1; c < line.e && *c != ']'; c++) {}
    *name = trim(line.b + 1, c);
    return 1;
}

/* A "key=value" line (not a comment) gives key and value; a line without '=' is a key alone. */
static int entry(span line, span *key, span *value)
{
    const char *c;
    if (line.b == line.e || *line.b == ';' || *line.b == '[') return 0;
    for (c = line.b; c < line.e && *c != '='; c++) {}
    *key = trim(line.b, c);
    *value = trim(c < line.e ? c + 1 : c, line.e);
    return 1;
}

/* Finds section sec: the start of its header line, of its first line and of the next header. */
static int find_section(const char *text, const char *end, const char *sec,
                        const char **head, const char **body, const char **stop)
{
    const char *p = text, *q;
    span line, name;
    *head = NULL;
    for (; p < end; p = q) {
        q = next_line(p, end, &line);
        if (!header(line, &name)) continue;
        if (*head) { *stop = p; return 1; }
        if (same(name, sec)) { *head = p; *body = q; }
    }
    *stop = end;
    return *head != NULL;
}

/* Finds key in [body, stop): the start of its line and of the next line, and its value. */
static int find_key(const char *body, const char *stop, const char *key,
                    const char **from, const char **to, span *value)
{
    const char *p, *q;
    span line, k;
    for (p = body; p < stop; p = q) {
        q = next_line(p, stop, &line);
        if (entry(line, &k, value) && same(k, key)) { *from = p; *to = q; return 1; }
    }
    return 0;
}

/* Writes text with [from, to) replaced by ins. */
static int ini_write(const char *file, const char *text, size_t len, size_t from, size_t to, const char *ins)
{
    FILE *f = fopen(file, "wb");
    int ok;
    if (!f) return 0;
    ok = fwrite(text, 1, from, f) == from && fputs(ins, f) >= 0
         && fwrite(text + to, 1, len - to, f) == len - to;
    return fclose(f) == 0 && ok;
}

/* Copies n chars to out (room for size chars and the null), returns the chars copied. */
static unsigned copy_out(char *out, unsigned size, const char *s, size_t n)
{
    if (size == 0) return 0;
    if (n > size - 1) n = size - 1;
    memcpy(out, s, n);
    out[n] = 0;
    return (unsigned)n;
}

unsigned GetPrivateProfileString(const char *sec, const char *key, const char *def,
                                 char *out, unsigned size, const char *file)
{
    size_t len;
    char *text = ini_read(file, &len);
    const char *head, *body, *stop, *from, *to;
    span value;
    unsigned n;
    if (sec && key && find_section(text, text + len, sec, &head, &body, &stop)
        && find_key(body, stop, key, &from, &to, &value))
        n = copy_out(out, size, value.b, value.e - value.b);
    else {
        span d = trim(def ? def : "", def ? def + strlen(def) : "");
        n = copy_out(out, size, d.b, d.e - d.b);
    }
    free(text);
    return n;
}

unsigned GetPrivateProfileInt(const char *sec, const char *key, int def, const char *file)
{
    char value[64];
    if (GetPrivateProfileString(sec, key, "", value, sizeof value, file) == 0) return (unsigned)def;
    return (unsigned)strtol(value, NULL, 10);
}

int WritePrivateProfileString(const char *sec, const char *key, const char *value, const char *file)
{
    size_t len, at;
    char *text, *ins;
    const char *end, *head, *body, *stop, *from, *to, *p, *q;
    span line, old;
    int ok = 1;
    if (!sec || !file) return 1;
    text = ini_read(file, &len);
    end = text + len;
    ins = malloc(strlen(sec) + (key ? strlen(key) : 0) + (value ? strlen(value) : 0) + 16);
    if (!find_section(text, end, sec, &head, &body, &stop)) {
        if (key && value) {                                  /* new section at the end */
            sprintf(ins, "%s[%s]\r\n%s=%s\r\n", (len && end[-1] != '\n') ? "\r\n" : "", sec, key, value);
            ok = ini_write(file, text, len, len, len, ins);
        }
    } else if (!key)                                         /* delete the section */
        ok = ini_write(file, text, len, head - text, stop - text, "");
    else if (find_key(body, stop, key, &from, &to, &old)) {
        if (!value)                                          /* delete the key */
            ok = ini_write(file, text, len, from - text, to - text, "");
        else {                                               /* replace the key's line */
            for (q = from; q < to && *q != '\r' && *q != '\n'; q++) {}
            sprintf(ins, "%s=%s", key, value);
            ok = ini_write(file, text, len, from - text, q - text, ins);
        }
    } else if (value) {                                      /* new key after the section's last line */
        for (at = body - text, p = body; p < stop; p = q) {
            q = next_line(p, stop, &line);
            if (line.b != line.e) at = q - text;
        }
        sprintf(ins, "%s%s=%s\r\n", (at && text[at - 1] != '\n') ? "\r\n" : "", key, value);
        ok = ini_write(file, text, len, at, at, ins);
    }
    free(ins);
    free(text);
    return ok;
}

/* Appends len chars of s and a null to out if there is room for them and the closing null. */
static int put_item(char *out, unsigned size, unsigned *n, const char *s, size_t len)
{
    if (*n + len + 2 > size) return 0;
    memcpy(out + *n, s, len);
    *n += (unsigned)len;
    out[(*n)++] = 0;
    return 1;
}

static unsigned close_list(char *out, unsigned size, unsigned n)
{
    if (size >= 2) { out[n] = 0; if (n == 0) out[1] = 0; }
    else if (size == 1) out[0] = 0;
    return n;
}

unsigned GetPrivateProfileSection(const char *sec, char *out, unsigned size, const char *file)
{
    size_t len;
    char *text = ini_read(file, &len);
    const char *head, *body, *stop, *p, *q;
    span line, key, value;
    unsigned n = 0;
    if (sec && find_section(text, text + len, sec, &head, &body, &stop))
        for (p = body; p < stop; p = q) {
            char *item;
            int ok;
            q = next_line(p, stop, &line);
            if (!entry(line, &key, &value)) continue;
            item = malloc((line.e - line.b) + 2);          /* "key=value", or "key" alone */
            sprintf(item, "%.*s%s%.*s", (int)(key.e - key.b), key.b,
                    memchr(line.b, '=', line.e - line.b) ? "=" : "", (int)(value.e - value.b), value.b);
            ok = put_item(out, size, &n, item, strlen(item));
            free(item);
            if (!ok) break;
        }
    free(text);
    return close_list(out, size, n);
}

unsigned GetPrivateProfileSectionNames(char *out, unsigned size, const char *file)
{
    size_t len;
    char *text = ini_read(file, &len);
    const char *p, *q, *end = text + len;
    span line, name;
    unsigned n = 0;
    for (p = text; p < end; p = q) {
        q = next_line(p, end, &line);
        if (header(line, &name) && !put_item(out, size, &n, name.b, name.e - name.b)) break;
    }
    free(text);
    return close_list(out, size, n);
}
