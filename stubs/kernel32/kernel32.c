/*
 * Stand-in for the two functions of Windows' kernel32 that Ini calls through DllImport("kernel32"):
 * GetPrivateProfileString and WritePrivateProfileString, built with gcc into libkernel32.so beside
 * the assemblies (Mono looks there). Strings arrive as UTF-8. The Windows behaviour kept is what
 * Ini relies on: [section] and key=value lines, names matched without regard to case, a missing key
 * gives the default, the result is cut to the buffer size; a write replaces an existing key or
 * appends a new key or section, creating the file if missing; a null value deletes the key and a
 * null key deletes the whole section.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The whole file as one NUL-terminated string ("" when it is missing). */
static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    long size = 0;
    char *text;
    if (f != NULL) {
        fseek(f, 0, SEEK_END);
        size = ftell(f);
        fseek(f, 0, SEEK_SET);
    }
    text = calloc(size + 1, 1);
    if (f != NULL) {
        size = (long)fread(text, 1, size, f);
        text[size] = '\0';
        fclose(f);
    }
    return text;
}

/* Whether text[0..length) equals name once blanks around it are dropped, ignoring case. */
static int same_name(const char *text, size_t length, const char *name)
{
    while (length > 0 && isspace((unsigned char)*text)) { text++; length--; }
    while (length > 0 && isspace((unsigned char)text[length - 1])) length--;
    return strlen(name) == length && strncasecmp(text, name, length) == 0;
}

/* For a "[name]" line: 1 and the name's span. */
static int section_line(const char *line, size_t length, const char **name, size_t *name_length)
{
    const char *close;
    while (length > 0 && isspace((unsigned char)*line)) { line++; length--; }
    if (length == 0 || *line != '[') return 0;
    close = memchr(line, ']', length);
    if (close == NULL) return 0;
    *name = line + 1;
    *name_length = (size_t)(close - line - 1);
    return 1;
}

/* For a "key=value" line whose key is name: 1, and where the value starts. */
static int key_line(const char *line, size_t length, const char *name, const char **value)
{
    const char *equals = memchr(line, '=', length);
    if (equals == NULL || !same_name(line, (size_t)(equals - line), name)) return 0;
    *value = equals + 1;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buffer, int size, const char *path)
{
    char *text = read_all(path);
    const char *line = text, *result = def != NULL ? def : "", *name, *value;
    size_t result_length = strlen(result), name_length, length;
    int in_section = 0;

    while (*line != '\0') {
        const char *end = strchr(line, '\n');
        length = end != NULL ? (size_t)(end - line) : strlen(line);
        if (section_line(line, length, &name, &name_length)) {
            in_section = same_name(name, name_length, section);
        } else if (in_section && key_line(line, length, key, &value)) {
            result_length = (size_t)(line + length - value);
            while (result_length > 0 && isspace((unsigned char)*value)) { value++; result_length--; }
            while (result_length > 0 && isspace((unsigned char)value[result_length - 1])) result_length--;
            result = value;
            break;
        }
        line += length + (end != NULL ? 1 : 0);
    }

    if (size <= 0) { free(text); return 0; }
    if (result_length > (size_t)size - 1) {
        result_length = (size_t)size - 1;
        /* Cut at the start of a UTF-8 character, never inside one. */
        while (result_length > 0 && ((unsigned char)result[result_length] & 0xC0) == 0x80) result_length--;
    }
    memmove(buffer, result, result_length);
    buffer[result_length] = '\0';
    free(text);
    return (int)result_length;
}

int64_t WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    char *text = read_all(path);
    const char *line = text, *name, *old;
    size_t name_length, length;
    int in_section = 0, found_section = 0, written = 0;
    FILE *out;

    if (section == NULL) { free(text); return 0; }
    out = fopen(path, "wb");
    if (out == NULL) { free(text); return 0; }

    while (*line != '\0') {
        const char *end = strchr(line, '\n');
        length = end != NULL ? (size_t)(end - line + 1) : strlen(line);
        if (section_line(line, length, &name, &name_length)) {
            if (in_section && key != NULL && value != NULL && !written) {
                fprintf(out, "%s=%s\r\n", key, value);
                written = 1;
            }
            in_section = same_name(name, name_length, section);
            found_section |= in_section;
        }
        if (in_section && (key == NULL || key_line(line, length, key, &old))) {
            if (key != NULL && value != NULL && !written) {
                fprintf(out, "%s=%s\r\n", key, value);
                written = 1;
            }
        } else {
            fwrite(line, 1, length, out);
            if (end == NULL) fputs("\r\n", out);
        }
        line += length;
    }

    if (key != NULL && value != NULL && !written) {
        if (!found_section) fprintf(out, "[%s]\r\n", section);
        fprintf(out, "%s=%s\r\n", key, value);
    }
    fclose(out);
    free(text);
    return 1;
}
