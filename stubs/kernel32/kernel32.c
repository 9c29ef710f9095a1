/*
 * Stand-in for the two profile functions of Windows' kernel32 that clsIniFile calls,
 * GetPrivateProfileString and WritePrivateProfileString, built as libkernel32.so so that
 * Mono finds [DllImport("kernel32")] beside the program. It reads and writes the INI file
 * named by the last argument: [Section] and key names match without regard to case, values
 * are read without surrounding blanks, and a write keeps every other line of the file.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Trims blanks in place and returns the start of what is left. */
static char *trim(char *s)
{
    char *end = s + strlen(s);
    while (isspace((unsigned char)*s)) s++;
    while (end > s && isspace((unsigned char)end[-1])) end--;
    *end = '\0';
    return s;
}

/* If line is "[name]", copies name (trimmed) into out and returns 1. */
static int section_of(const char *line, char *out, size_t outsize)
{
    char buf[4096];
    char *s, *close;
    snprintf(buf, sizeof buf, "%s", line);
    s = trim(buf);
    if (*s != '[' || (close = strchr(s, ']')) == NULL) return 0;
    *close = '\0';
    snprintf(out, outsize, "%s", trim(s + 1));
    return 1;
}

/* If line is "key=value" with the given key, copies the trimmed value into out and returns 1. */
static int value_of(const char *line, const char *key, char *out, size_t outsize)
{
    char buf[8192];
    char *eq;
    snprintf(buf, sizeof buf, "%s", line);
    if ((eq = strchr(buf, '=')) == NULL) return 0;
    *eq = '\0';
    if (strcasecmp(trim(buf), key) != 0) return 0;
    snprintf(out, outsize, "%s", trim(eq + 1));
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char line[8192], name[4096], value[8192];
    const char *result = def ? def : "";
    int in_section = 0, n;
    FILE *f = fopen(file, "r");

    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            if (section_of(line, name, sizeof name))
                in_section = strcasecmp(name, section) == 0;
            else if (in_section && value_of(line, key, value, sizeof value))
            {
                result = value;
                break;
            }
        }
        fclose(f);
    }
    if (size <= 0) return 0;
    n = (int)strlen(result);
    if (n > size - 1) n = size - 1;
    memcpy(ret, result, n);
    ret[n] = '\0';
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *file)
{
    char **lines = NULL;
    char line[8192], name[4096], value[8192], entry[8192];
    int count = 0, i, in_section = 0, found = -1, insert_at = -1;
    FILE *f = fopen(file, "r");

    if (f != NULL)
    {
        while (fgets(line, sizeof line, f) != NULL)
        {
            line[strcspn(line, "\n")] = '\0';
            lines = realloc(lines, (count + 1) * sizeof *lines);
            lines[count++] = strdup(line);
        }
        fclose(f);
    }
    for (i = 0; i < count && found < 0; i++)
    {
        if (section_of(lines[i], name, sizeof name))
            in_section = strcasecmp(name, section) == 0;
        else if (in_section && value_of(lines[i], key, value, sizeof value))
            found = i;
        if (in_section && *trim(strcpy(line, lines[i])) != '\0') insert_at = i + 1;
    }
    snprintf(entry, sizeof entry, "%s=%s", key, val ? val : "");
    if ((f = fopen(file, "w")) == NULL) return 0;
    for (i = 0; i < count; i++)
    {
        if (i == insert_at && found < 0) fprintf(f, "%s\n", entry);
        fprintf(f, "%s\n", i == found ? entry : lines[i]);
        free(lines[i]);
    }
    if (insert_at < 0) fprintf(f, "[%s]\n%s\n", section, entry);
    else if (insert_at == count && found < 0) fprintf(f, "%s\n", entry);
    free(lines);
    return fclose(f) == 0;
}
