/*
 * Stand-in for the two Windows profile-string calls that clsIniFile imports from kernel32.dll:
 * GetPrivateProfileString and WritePrivateProfileString, for Mono on a system without Windows.
 * Built with gcc into libkernel32.so beside SignalSmoothing.exe and mapped to kernel32.dll by the
 * dllmap in App.config. Strings arrive as UTF-8. It keeps "[section]" / "key=value" files: a
 * missing file, section or key gives the default; a write creates the file, the section or the
 * key, or replaces the value in place. Names match without regard to case, and "\" in a path is
 * a separator like "/".
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *read_all(const char *path)
{
    char *p = unix_path(path);
    FILE *f = fopen(p, "rb");
    free(p);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *text = malloc(n + 1);
    n = (long)fread(text, 1, n, f);
    text[n] = '\0';
    fclose(f);
    return text;
}

/* The text of a line between its first and last non-blank characters, as [*s, *e). */
static void trim(const char **s, const char **e)
{
    while (*s < *e && isspace((unsigned char)**s)) (*s)++;
    while (*e > *s && isspace((unsigned char)(*e)[-1])) (*e)--;
}

static int same(const char *s, const char *e, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(e - s) == n && strncasecmp(s, name, n) == 0;
}

/*
 * Finds the key in the section. Returns 1 with the value's span when found; in any case
 * *insert is where a new line for the key belongs (after the section's last line, or the end
 * of the text when the section is missing) and *has_section tells whether the section exists.
 * The key's whole line, with its end of line, is *line_s to *line_e when found.
 */
static int find_key(const char *text, const char *app, const char *key,
                    const char **val_s, const char **val_e, const char **line_s,
                    const char **line_e, const char **insert, int *has_section)
{
    int in_section = 0;
    *has_section = 0;
    *insert = text + strlen(text);
    for (const char *line = text; *line;) {
        const char *end = strchr(line, '\n');
        const char *next = end ? end + 1 : line + strlen(line);
        if (!end) end = next;
        const char *s = line, *e = end;
        trim(&s, &e);
        if (s < e && *s == '[') {
            const char *ns = s + 1, *ne = memchr(s, ']', (size_t)(e - s));
            if (in_section) return 0;
            if (ne) {
                trim(&ns, &ne);
                in_section = same(ns, ne, app);
                if (in_section) { *has_section = 1; *insert = next; }
            }
        } else if (in_section) {
            const char *eq = memchr(s, '=', (size_t)(e - s));
            if (s < e) *insert = next;
            if (eq) {
                const char *ks = s, *ke = eq;
                trim(&ks, &ke);
                if (same(ks, ke, key)) {
                    *val_s = eq + 1;
                    *val_e = e;
                    trim(val_s, val_e);
                    *line_s = line;
                    *line_e = next;
                    return 1;
                }
            }
        }
        line = next;
    }
    return 0;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def,
                                     char *buf, unsigned int size, const char *file)
{
    const char *vs, *ve, *ls, *le, *ins;
    int has_section;
    char *text = read_all(file);
    if (!def) def = "";
    if (!text || !find_key(text, app, key, &vs, &ve, &ls, &le, &ins, &has_section)) {
        vs = def;
        ve = def + strlen(def);
    }
    unsigned int n = 0;
    if (size > 0) {
        n = (unsigned int)(ve - vs);
        if (n > size - 1) n = size - 1;
        memcpy(buf, vs, n);
        buf[n] = '\0';
    }
    free(text);
    return n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    const char *vs, *ve, *ls, *le, *ins;
    int has_section;
    char *text = read_all(file);
    if (!text) text = strdup("");
    if (!value) value = "";
    char *line = malloc(strlen(app) + strlen(key) + strlen(value) + 8);
    const char *head_end, *tail;

    if (find_key(text, app, key, &vs, &ve, &ls, &le, &ins, &has_section)) {
        head_end = ls;
        tail = le;
        sprintf(line, "%s=%s\n", key, value);
    } else {
        head_end = tail = ins;
        const char *nl = (ins > text && ins[-1] != '\n') ? "\n" : "";
        if (has_section)
            sprintf(line, "%s%s=%s\n", nl, key, value);
        else
            sprintf(line, "%s[%s]\n%s=%s\n", nl, app, key, value);
    }

    char *p = unix_path(file);
    FILE *f = fopen(p, "wb");
    free(p);
    int ok = 0;
    if (f) {
        fwrite(text, 1, (size_t)(head_end - text), f);
        fputs(line, f);
        fputs(tail, f);
        ok = fclose(f) == 0;
    }
    free(line);
    free(text);
    return ok;
}
