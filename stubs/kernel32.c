/* Stand-in for the two INI calls of Windows' kernel32 that FormMain imports, built as
 * libkernel32.so beside FENMEFEN.exe. It reads and writes a plain UTF-8 INI file: [section]
 * lines and key=value lines, the key taken as it stands before '=' (so "Порт " keeps its space). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n = 0;
    char *text;
    if (f) {
        fseek(f, 0, SEEK_END);
        n = ftell(f);
        fseek(f, 0, SEEK_SET);
    }
    text = calloc(n + 2, 1);
    if (f) {
        n = (long)fread(text, 1, n, f);
        fclose(f);
    }
    if (n > 0 && text[n - 1] != '\n')
        text[n] = '\n';
    return text;
}

/* Finds key in section: *start and *end bound the whole line, the value begins at the result.
 * Without the key, *start is where a new line for it goes and the result is NULL; *end is -1
 * when the section itself is missing. */
static char *find_key(char *text, const char *section, const char *key, char **start, long *end)
{
    size_t klen = strlen(key), slen = strlen(section);
    int inside = 0;
    char *line = text, *next;
    *start = text + strlen(text);
    *end = -1;
    for (; *line; line = next) {
        next = strchr(line, '\n');
        next = next ? next + 1 : line + strlen(line);
        if (line[0] == '[') {
            inside = strncmp(line + 1, section, slen) == 0 && line[slen + 1] == ']';
            if (inside) {
                *start = next;
                *end = 0;
            }
        } else if (inside) {
            if (strncmp(line, key, klen) == 0 && line[klen] == '=') {
                *start = line;
                *end = next - text;
                return line + klen + 1;
            }
            if (line[0] != '\r' && line[0] != '\n')
                *start = next;
        }
    }
    return NULL;
}

long GetPrivateProfileString(const char *section, const char *key, const char *def,
                             char *ret, int size, const char *path)
{
    char *text = read_all(path), *start, *value;
    long end;
    size_t n;
    value = find_key(text, section, key, &start, &end);
    if (value)
        n = strcspn(value, "\r\n");
    else {
        value = (char *)(def ? def : "");
        n = strlen(value);
    }
    if (size <= 0) {
        free(text);
        return 0;
    }
    if (n > (size_t)size - 1)
        n = size - 1;
    memcpy(ret, value, n);
    ret[n] = 0;
    free(text);
    return (long)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *path)
{
    char *text = read_all(path), *start;
    long end;
    FILE *f;
    find_key(text, section, key, &start, &end);
    f = fopen(path, "wb");
    if (!f) {
        free(text);
        return 0;
    }
    fwrite(text, 1, start - text, f);
    if (end < 0)
        fprintf(f, "[%s]\n", section);
    fprintf(f, "%s=%s\n", key, val ? val : "");
    fputs(end > 0 ? text + end : start, f);
    fclose(f);
    free(text);
    return 1;
}
