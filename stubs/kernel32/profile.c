/*
 * Replacement for the Windows INI-file calls of kernel32.dll that the program uses:
 * GetPrivateProfileString, WritePrivateProfileString and WritePrivateProfileSection, ANSI strings,
 * doing the real work on real files. A '\' in a file's path is taken as '/'. Section and key names
 * match without regard to case, as on Windows.
 *
 * Mono's own configuration sends kernel32.dll entry points to the process's own symbols, so this
 * library has to be loaded with the process: LD_PRELOAD=.../libkernel32.so.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static void unix_path(const char *path, char *out, size_t size)
{
	size_t i = 0;
	for (; path[i] && i + 1 < size; i++)
		out[i] = path[i] == '\\' ? '/' : path[i];
	out[i] = 0;
}

/* Reads the whole file; an empty text when it does not exist. */
static char *read_file(const char *path)
{
	char name[4096];
	FILE *file;
	long size = 0;
	char *text;
	unix_path(path, name, sizeof name);
	file = fopen(name, "rb");
	if (file && fseek(file, 0, SEEK_END) == 0)
		size = ftell(file);
	text = calloc(1, (size_t)(size > 0 ? size : 0) + 1);
	if (file) {
		rewind(file);
		size = (long)fread(text, 1, (size_t)size, file);
		text[size] = 0;
		fclose(file);
	}
	return text;
}

static int write_file(const char *path, const char *text)
{
	char name[4096];
	FILE *file;
	int ok;
	unix_path(path, name, sizeof name);
	file = fopen(name, "wb");
	if (!file)
		return 0;
	ok = fputs(text, file) >= 0;
	return fclose(file) == 0 && ok;
}

static const char *skip_blanks(const char *p, const char *end)
{
	while (p < end && (*p == ' ' || *p == '\t'))
		p++;
	return p;
}

static const char *line_end(const char *p)
{
	const char *end = strchr(p, '\n');
	return end ? end : p + strlen(p);
}

/* Is the line [p, end) the header of the section? */
static int is_section(const char *p, const char *end, const char *section)
{
	size_t length = strlen(section);
	p = skip_blanks(p, end);
	return p < end && *p == '[' && (size_t)(end - p) > length + 1
		&& strncasecmp(p + 1, section, length) == 0 && p[length + 1] == ']';
}

static int is_any_section(const char *p, const char *end)
{
	p = skip_blanks(p, end);
	return p < end && *p == '[';
}

/* Finds the body of the section: the lines after its header up to the next header. */
static int find_section(const char *text, const char *section, const char **body, const char **body_end)
{
	for (const char *p = text; *p; ) {
		const char *end = line_end(p);
		const char *next = *end ? end + 1 : end;
		if (is_section(p, end, section)) {
			*body = next;
			for (p = next; *p && !is_any_section(p, line_end(p)); )
				p = *line_end(p) ? line_end(p) + 1 : line_end(p);
			*body_end = p;
			return 1;
		}
		p = next;
	}
	return 0;
}

/* Finds the line "key=value" in [p, end); returns the line and where its value starts and ends. */
static const char *find_key(const char *p, const char *end, const char *key, const char **value, const char **value_end)
{
	size_t length = strlen(key);
	while (p < end) {
		const char *stop = line_end(p);
		const char *name = skip_blanks(p, stop);
		const char *equals = memchr(name, '=', (size_t)(stop - name));
		if (equals) {
			const char *name_end = equals;
			while (name_end > name && (name_end[-1] == ' ' || name_end[-1] == '\t'))
				name_end--;
			if ((size_t)(name_end - name) == length && strncasecmp(name, key, length) == 0) {
				*value = skip_blanks(equals + 1, stop);
				*value_end = stop;
				while (*value_end > *value && ((*value_end)[-1] == '\r' || (*value_end)[-1] == ' ' || (*value_end)[-1] == '\t'))
					(*value_end)--;
				return p;
			}
		}
		p = *stop ? stop + 1 : stop;
	}
	return NULL;
}

/* Puts text in place of [from, to) and writes the file. */
static int replace_and_write(const char *path, const char *text, const char *from, const char *to, const char *insert)
{
	size_t head = (size_t)(from - text);
	char *result = malloc(strlen(text) + strlen(insert) + 1);
	int ok;
	memcpy(result, text, head);
	strcpy(result + head, insert);
	strcat(result, to);
	ok = write_file(path, result);
	free(result);
	return ok;
}

/* Text that ends the file's last line before a new section is added after it. */
static const char *separator(const char *text)
{
	size_t length = strlen(text);
	return length > 0 && text[length - 1] != '\n' ? "\r\n" : "";
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *fallback,
	char *buffer, unsigned int size, const char *path)
{
	char *text = read_file(path);
	const char *body, *body_end, *value = fallback ? fallback : "", *value_end = value + strlen(value);
	size_t length;
	if (size == 0) {
		free(text);
		return 0;
	}
	if (section && key && find_section(text, section, &body, &body_end))
		find_key(body, body_end, key, &value, &value_end);
	length = (size_t)(value_end - value);
	if (length > size - 1)
		length = size - 1;
	memcpy(buffer, value, length);
	buffer[length] = 0;
	free(text);
	return (unsigned int)length;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
	char *text = read_file(path);
	const char *body, *body_end, *old, *old_end, *line;
	char *insert = malloc(strlen(section) + strlen(key) + strlen(value ? value : "") + 16);
	int ok;
	if (!find_section(text, section, &body, &body_end)) {
		sprintf(insert, "%s[%s]\r\n%s=%s\r\n", separator(text), section, key, value ? value : "");
		body = body_end = text + strlen(text);
	} else if ((line = find_key(body, body_end, key, &old, &old_end)) != NULL) {
		sprintf(insert, "%s=%s", key, value ? value : "");
		body = line;
		body_end = old_end;
	} else {
		/* after the section's last line, in place of the line breaks that end it */
		const char *last = body_end;
		while (last > body && (last[-1] == '\n' || last[-1] == '\r'))
			last--;
		sprintf(insert, "%s%s=%s\r\n", last[-1] == '\n' ? "" : "\r\n", key, value ? value : "");
		body = last;
	}
	ok = replace_and_write(path, text, body, body_end, insert);
	free(insert);
	free(text);
	return ok;
}

/* Replaces the body of the section with the strings of a list that ends in an empty string. */
int WritePrivateProfileSection(const char *section, const char *strings, const char *path)
{
	char *text = read_file(path);
	const char *body, *body_end;
	size_t length = 0;
	char *insert;
	int ok;
	for (const char *s = strings; s && *s; s += strlen(s) + 1)
		length += strlen(s) + 2;
	insert = malloc(length + strlen(section) + 8);
	insert[0] = 0;
	if (!find_section(text, section, &body, &body_end)) {
		sprintf(insert, "%s[%s]\r\n", separator(text), section);
		body = body_end = text + strlen(text);
	}
	for (const char *s = strings; s && *s; s += strlen(s) + 1)
		strcat(strcat(insert, s), "\r\n");
	ok = replace_and_write(path, text, body, body_end, insert);
	free(insert);
	free(text);
	return ok;
}
