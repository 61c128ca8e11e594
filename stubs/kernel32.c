/* Stand-in for the two kernel32 calls of INI.cs (GetPrivateProfileString and
 * WritePrivateProfileString), built as libkernel32.so beside the program, where Mono finds it.
 * It reads and writes real "[section]" / "key=value" files; as on Windows, backslashes in a path
 * are folder separators. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Turns a Windows path into one this system opens: a backslash becomes '/'. */
static void resolve(const char *path, char *out, size_t size)
{
    snprintf(out, size, "%s", path);
    for (char *p = out; *p; p++)
        if (*p == '\\') *p = '/';
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Reads the whole file; NULL when it can't be opened. */
static char *slurp(const char *file)
{
    FILE *f = fopen(file, "rb");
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

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char file[4096];
    const char *value = def ? def : "";
    char *found = NULL;
    resolve(path, file, sizeof file);
    char *text = slurp(file);
    if (text) {
        int in_section = 0;
        for (char *line = strtok(text, "\r\n"); line; line = strtok(NULL, "\r\n")) {
            char *l = trim(line);
            if (*l == '[') {
                char *close = strchr(l, ']');
                if (close) *close = '\0';
                in_section = strcasecmp(trim(l + 1), section) == 0;
            } else if (in_section) {
                char *eq = strchr(l, '=');
                if (!eq) continue;
                *eq = '\0';
                if (strcasecmp(trim(l), key) == 0) { found = trim(eq + 1); break; }
            }
        }
        if (found) value = found;
    }
    int n = 0;
    if (size > 0) {
        snprintf(ret, size, "%s", value);
        n = (int)strlen(ret);
    }
    free(text);
    return n;
}

/* Writes key=value into [section], adding the section or key when missing; a NULL value
 * removes the key and a NULL key removes the section, as the Windows call does. */
long WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *path)
{
    char file[4096];
    resolve(path, file, sizeof file);
    char *text = slurp(file);
    FILE *out = fopen(file, "wb");
    if (!out) { free(text); return 0; }
    int in_section = 0, done = 0;
    char *line = text, *next;
    while (line) {
        next = strchr(line, '\n');
        if (next) *next++ = '\0';
        else if (!*line) break;
        size_t len = strlen(line);
        if (len && line[len - 1] == '\r') line[--len] = '\0';
        char copy[4096];
        snprintf(copy, sizeof copy, "%s", line);
        char *l = trim(copy);
        int keep = 1;
        if (*l == '[') {
            if (in_section && !done && key && value) {
                fprintf(out, "%s=%s\r\n", key, value);
                done = 1;
            }
            char *close = strchr(l, ']');
            if (close) *close = '\0';
            in_section = strcasecmp(trim(l + 1), section) == 0;
            if (in_section && !key) keep = 0;
        } else if (in_section) {
            char *eq = strchr(l, '=');
            if (!key) keep = 0;
            else if (eq) {
                *eq = '\0';
                if (strcasecmp(trim(l), key) == 0) {
                    keep = 0;
                    if (value && !done) fprintf(out, "%s=%s\r\n", key, value);
                    done = 1;
                }
            }
        }
        if (keep) fprintf(out, "%s\r\n", line);
        line = next;
    }
    if (!done && key && value) {
        if (!in_section) fprintf(out, "[%s]\r\n", section);
        fprintf(out, "%s=%s\r\n", key, value);
    }
    fclose(out);
    free(text);
    return 1;
}
