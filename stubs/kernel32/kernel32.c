/*
 * Stand-in for the three INI functions of Windows' kernel32 that AppSettings calls
 * (GetPrivateProfileInt, GetPrivateProfileString, WritePrivateProfileString), built into
 * libkernel32.so beside the .exe so that Mono's DllImport("kernel32") finds it.
 * The file holds "[section]" lines followed by "key=value" lines; section and key names
 * compare without regard to case. A missing key gives the default, the file is created on
 * the first write, and writing a null value removes the key.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096
#define MAX_LINE 1024

static int read_lines(const char *path, char lines[][MAX_LINE])
{
    FILE *file = fopen(path, "r");
    int count = 0;

    if (file == NULL) {
        return 0;
    }
    while (count < MAX_LINES && fgets(lines[count], MAX_LINE, file) != NULL) {
        lines[count][strcspn(lines[count], "\r\n")] = '\0';
        count++;
    }
    fclose(file);
    return count;
}

static char *trim(char *text)
{
    char *end;

    while (isspace((unsigned char)*text)) {
        text++;
    }
    end = text + strlen(text);
    while (end > text && isspace((unsigned char)end[-1])) {
        *--end = '\0';
    }
    return text;
}

/* Returns 1 when the line is the header of the named section. */
static int is_section(const char *line, const char *section)
{
    char copy[MAX_LINE];
    char *name;
    char *close;

    strcpy(copy, line);
    name = trim(copy);
    if (*name != '[' || (close = strchr(name, ']')) == NULL) {
        return 0;
    }
    *close = '\0';
    return strcasecmp(trim(name + 1), section) == 0;
}

/* Returns the value part when the line holds the named key, else NULL. */
static const char *key_value(const char *line, const char *key, char *buffer)
{
    char *equals;

    strcpy(buffer, line);
    equals = strchr(buffer, '=');
    if (equals == NULL) {
        return NULL;
    }
    *equals = '\0';
    if (strcasecmp(trim(buffer), key) != 0) {
        return NULL;
    }
    return trim(equals + 1);
}

/* Finds the value of section/key in the file; NULL when it is not there. */
static const char *find_value(const char *path, const char *section, const char *key, char *result)
{
    static char lines[MAX_LINES][MAX_LINE];
    char buffer[MAX_LINE];
    int count = read_lines(path, lines);
    int in_section = 0;
    int i;

    for (i = 0; i < count; i++) {
        const char *value;

        if (trim(strcpy(buffer, lines[i]))[0] == '[') {
            in_section = is_section(lines[i], section);
        }
        else if (in_section && (value = key_value(lines[i], key, buffer)) != NULL) {
            strcpy(result, value);
            return result;
        }
    }
    return NULL;
}

int GetPrivateProfileInt(const char *section, const char *key, int def, const char *path)
{
    char value[MAX_LINE];

    if (find_value(path, section, key, value) == NULL) {
        return def;
    }
    return (int)strtol(value, NULL, 10);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *result, int size, const char *path)
{
    char value[MAX_LINE];
    const char *found = find_value(path, section, key, value);

    if (size <= 0) {
        return 0;
    }
    if (found == NULL) {
        found = (def != NULL) ? def : "";
    }
    strncpy(result, found, size - 1);
    result[size - 1] = '\0';
    return (int)strlen(result);
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    static char lines[MAX_LINES][MAX_LINE];
    char buffer[MAX_LINE];
    int count = read_lines(path, lines);
    int section_end = -1;
    int in_section = 0;
    int written = 0;
    int i;
    FILE *file = fopen(path, "w");

    if (file == NULL) {
        return 0;
    }
    for (i = 0; i < count; i++) {
        if (trim(strcpy(buffer, lines[i]))[0] == '[') {
            if (in_section && !written && value != NULL) {
                fprintf(file, "%s=%s\n", key, value);
                written = 1;
            }
            in_section = is_section(lines[i], section);
            if (in_section) {
                section_end = i;
            }
        }
        else if (in_section && key_value(lines[i], key, buffer) != NULL) {
            if (value != NULL && !written) {
                fprintf(file, "%s=%s\n", key, value);
            }
            written = 1;
            continue;
        }
        fprintf(file, "%s\n", lines[i]);
    }
    if (!written && value != NULL) {
        if (section_end < 0) {
            fprintf(file, "[%s]\n", section);
        }
        fprintf(file, "%s=%s\n", key, value);
    }
    fclose(file);
    return 1;
}
