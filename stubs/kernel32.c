/*
 * Stand-in for Windows' kernel32 on Linux: only GetPrivateProfileString, which Program reads
 * melnolix.ini and the job files with. Built into libkernel32.so beside melnolix.exe.
 * "[section]" and "key=value" are matched without regard to case, names and values are trimmed,
 * lines beginning with ';' are comments, and a backslash in the path is a folder separator.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

static int copy_out(const char *value, char *ret, int size)
{
    int n = (int)strlen(value);
    if (size <= 0)
        return 0;
    if (n > size - 1)
        n = size - 1;
    memcpy(ret, value, n);
    ret[n] = '\0';
    return n;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char line[4096];
    char *file, *p, *name, *eq;
    int in_section = 0, n = -1;
    FILE *fp;

    file = strdup(path);
    for (p = file; *p; p++)
        if (*p == '\\')
            *p = '/';
    fp = fopen(file, "r");
    free(file);
    while (fp != NULL && n < 0 && fgets(line, sizeof line, fp) != NULL) {
        name = trim(line);
        if (*name == ';')
            continue;
        if (*name == '[') {
            p = strchr(name, ']');
            if (p != NULL)
                *p = '\0';
            in_section = strcasecmp(trim(name + 1), section) == 0;
            continue;
        }
        eq = strchr(name, '=');
        if (!in_section || eq == NULL)
            continue;
        *eq = '\0';
        if (strcasecmp(trim(name), key) == 0)
            n = copy_out(trim(eq + 1), ret, size);
    }
    if (fp != NULL)
        fclose(fp);
    return n >= 0 ? n : copy_out(def != NULL ? def : "", ret, size);
}
