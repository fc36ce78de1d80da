/* Stands in for the Windows kernel32 profile (INI file) functions that IniClass (src/Common/IniClass.cs) calls:
   GetPrivateProfileString, GetPrivateProfileInt, GetPrivateProfileStruct, WritePrivateProfileString and
   WritePrivateProfileStruct, with the Windows behaviour its callers rely on: sections and keys found ignoring case,
   the default when absent, the buffer-size contract, a write creating file, section and key, a null key or value
   deleting. src/App.config maps only these entry points of "kernel32" onto libkernel32.so.
   The INI files are in code page 936, as on the Windows the program was written for: the readers pass section, key
   and default as 936 bytes and decode the result as 936, while Mono hands the writers' strings over as UTF-8, so they
   are converted to 936 here. File names come as UTF-8 with Windows '\' separators, which become '/'. */
#include <ctype.h>
#include <iconv.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct
{
    char *data;
    size_t len;
} Text;

/* One line of an INI file: a section header, a key (with or without "=value") or anything else. */
typedef struct
{
    size_t start, next;          /* offsets of the line and of the line after it */
    int kind;                    /* 0 blank or comment, 1 section, 2 key */
    const char *name, *value;
    size_t nameLen, valueLen;
} Line;

static int IsLead(unsigned char c)
{
    return c >= 0x81 && c <= 0xFE;
}

static int IsBlank(unsigned char c)
{
    return c < 0x80 && isspace(c);
}

static char *UnixPath(const char *fileName)
{
    char *path = strdup(fileName), *p;
    for (p = path; *p; p++)
        if (*p == '\\') *p = '/';
    return path;
}

/* UTF-8 text as code page 936; a character 936 does not have becomes '?', as in Windows' own conversion. */
static char *To936(const char *s)
{
    size_t inLeft, outLeft;
    char *in, *out, *result;
    iconv_t cd;

    if (s == NULL) return NULL;
    inLeft = strlen(s);
    outLeft = inLeft * 2;
    result = malloc(outLeft + 1);
    in = (char *)s;
    out = result;
    cd = iconv_open("CP936", "UTF-8");
    while (inLeft > 0 && iconv(cd, &in, &inLeft, &out, &outLeft) == (size_t)-1)
    {
        *out++ = '?';
        outLeft--;
        do { in++; inLeft--; } while (inLeft > 0 && ((unsigned char)*in & 0xC0) == 0x80);
    }
    iconv_close(cd);
    *out = '\0';
    return result;
}

static void ReadText(const char *fileName, Text *text)
{
    char *path = UnixPath(fileName);
    FILE *f = fopen(path, "rb");
    long size = 0;

    free(path);
    if (f != NULL && fseek(f, 0, SEEK_END) == 0) size = ftell(f);
    text->data = malloc(size > 0 ? size + 1 : 1);
    text->len = 0;
    if (f != NULL)
    {
        rewind(f);
        text->len = fread(text->data, 1, size > 0 ? size : 0, f);
        fclose(f);
    }
    text->data[text->len] = '\0';
}

static int WriteText(const char *fileName, const char *data, size_t len)
{
    char *path = UnixPath(fileName);
    FILE *f = fopen(path, "wb");
    int ok;

    free(path);
    if (f == NULL) return 0;
    ok = fwrite(data, 1, len, f) == len;
    return fclose(f) == 0 && ok;
}

/* Parses the line at pos; returns 0 at the end of the text. */
static int NextLine(const Text *text, size_t pos, Line *line)
{
    const char *s = text->data + pos, *end, *p, *close = NULL;

    if (pos >= text->len) return 0;
    end = memchr(s, '\n', text->len - pos);
    line->start = pos;
    line->next = end != NULL ? (size_t)(end - text->data) + 1 : text->len;
    if (end == NULL) end = text->data + text->len;
    while (s < end && IsBlank(*s)) s++;
    while (end > s && IsBlank(end[-1])) end--;
    line->kind = 0;
    if (s == end || *s == ';') return 1;
    if (*s == '[')
    {
        for (p = s + 1; p < end; p++)
        {
            if (*p == ']') close = p;
            else if (IsLead(*p)) p++;
        }
        if (close == NULL) close = end;
        for (s++; s < close && IsBlank(*s); s++);
        while (close > s && IsBlank(close[-1])) close--;
        line->kind = 1;
        line->name = s;
        line->nameLen = close - s;
        return 1;
    }
    p = memchr(s, '=', end - s);
    line->kind = 2;
    line->name = s;
    line->value = p != NULL ? p + 1 : end;
    line->valueLen = end - line->value;
    if (p == NULL) p = end;
    while (p > s && IsBlank(p[-1])) p--;
    line->nameLen = p - s;
    while (line->valueLen > 0 && IsBlank(*line->value))
    {
        line->value++;
        line->valueLen--;
    }
    return 1;
}

/* Names match ignoring the case of single-byte letters and the blanks around the asked name;
   a double-byte character must match as it is. */
static int SameName(const char *a, size_t aLen, const char *b)
{
    size_t i, bLen;

    while (IsBlank(*b)) b++;
    bLen = strlen(b);
    while (bLen > 0 && IsBlank(b[bLen - 1])) bLen--;
    if (aLen != bLen) return 0;
    for (i = 0; i < aLen; i++)
    {
        unsigned char x = a[i], y = b[i];
        if (IsLead(x) && i + 1 < aLen)
        {
            if (x != y || a[i + 1] != b[i + 1]) return 0;
            i++;
        }
        else if (tolower(x) != tolower(y))
            return 0;
    }
    return 1;
}

/* Finds the first section of that name: its header line and where its body ends (the next header or the end).
   Returns the start of the header, or -1. */
static long FindSection(const Text *text, const char *section, size_t *bodyStart, size_t *bodyEnd)
{
    Line line;
    size_t pos = 0;
    long found = -1;

    while (NextLine(text, pos, &line))
    {
        if (line.kind == 1)
        {
            if (found >= 0)
            {
                *bodyEnd = line.start;
                return found;
            }
            if (SameName(line.name, line.nameLen, section))
            {
                found = line.start;
                *bodyStart = line.next;
            }
        }
        pos = line.next;
    }
    *bodyEnd = text->len;
    return found;
}

static int FindKey(const Text *text, size_t from, size_t to, const char *key, Line *found)
{
    Line line;

    for (; from < to && NextLine(text, from, &line); from = line.next)
    {
        if (line.kind == 2 && SameName(line.name, line.nameLen, key))
        {
            *found = line;
            return 1;
        }
    }
    return 0;
}

/* The value of section/key, quotes around it removed as Windows does; 0 when absent. */
static int FindValue(const Text *text, const char *section, const char *key, const char **value, size_t *len)
{
    size_t from, to;
    Line line;

    if (FindSection(text, section, &from, &to) < 0 || !FindKey(text, from, to, key, &line)) return 0;
    *value = line.value;
    *len = line.valueLen;
    if (*len >= 2 && (**value == '"' || **value == '\'') && (*value)[*len - 1] == **value)
    {
        (*value)++;
        *len -= 2;
    }
    return 1;
}

/* Copies a list of zero-terminated names, ended by a second zero, truncated to fit as Windows does. */
static unsigned CopyList(const char *list, size_t len, char *buffer, unsigned size)
{
    if (size < 2)
    {
        if (size == 1) buffer[0] = '\0';
        return 0;
    }
    if (len + 1 > size)
    {
        memcpy(buffer, list, size - 2);
        buffer[size - 2] = buffer[size - 1] = '\0';
        return size - 2;
    }
    memcpy(buffer, list, len);
    buffer[len] = '\0';
    if (len == 0) buffer[1] = '\0';
    return len;
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, unsigned size,
                                 const char *fileName)
{
    Text text;
    Line line;
    const char *value;
    size_t len = 0, pos, to;
    char *list;
    unsigned result;

    if (buffer == NULL || size == 0) return 0;
    ReadText(fileName, &text);
    if (section == NULL || key == NULL)
    {
        /* the names of all sections, or of all keys of the section */
        list = malloc(text.len + 1);
        pos = 0;
        to = text.len;
        if (section != NULL && FindSection(&text, section, &pos, &to) < 0) pos = to;
        for (; pos < to && NextLine(&text, pos, &line); pos = line.next)
        {
            if (line.kind == (section == NULL ? 1 : 2))
            {
                memcpy(list + len, line.name, line.nameLen);
                len += line.nameLen;
                list[len++] = '\0';
            }
        }
        result = CopyList(list, len, buffer, size);
        free(list);
        free(text.data);
        return result;
    }
    if (!FindValue(&text, section, key, &value, &len))
    {
        value = def != NULL ? def : "";
        len = strlen(value);
        while (len > 0 && value[len - 1] == ' ') len--;
    }
    if (len > size - 1) len = size - 1;
    memcpy(buffer, value, len);
    buffer[len] = '\0';
    free(text.data);
    return len;
}

unsigned GetPrivateProfileInt(const char *section, const char *key, int def, const char *fileName)
{
    Text text;
    const char *value;
    size_t len;
    char digits[32];
    long result = def;

    ReadText(fileName, &text);
    if (section != NULL && key != NULL && FindValue(&text, section, key, &value, &len) && len > 0)
    {
        if (len >= sizeof(digits)) len = sizeof(digits) - 1;
        memcpy(digits, value, len);
        digits[len] = '\0';
        result = strtol(digits, NULL, digits[0] == '0' && (digits[1] == 'x' || digits[1] == 'X') ? 16 : 10);
    }
    free(text.data);
    return (unsigned)result;
}

/* Writes, replaces or deletes one entry (key NULL: the whole section; value NULL: the key); names in code page 936. */
static int WriteEntry(const char *section, const char *key, const char *value, const char *fileName)
{
    Text text;
    Line line;
    size_t from = 0, to = 0, cut = 0, cutEnd = 0, pos, newLen;
    long header;
    char *add = NULL, *data;
    int ok;

    ReadText(fileName, &text);
    header = FindSection(&text, section, &from, &to);
    if (key == NULL)
    {
        if (header >= 0)
        {
            cut = header;
            cutEnd = to;
        }
    }
    else if (header >= 0 && FindKey(&text, from, to, key, &line))
    {
        cut = line.start;
        cutEnd = line.next;
    }
    else if (header >= 0)
    {
        /* a new key goes after the last line of its section that is not blank */
        cut = cutEnd = from;
        for (pos = from; pos < to && NextLine(&text, pos, &line); pos = line.next)
            if (line.kind != 0) cut = cutEnd = line.next;
    }
    else
        cut = cutEnd = text.len;

    if (key != NULL && value != NULL)
    {
        add = malloc(strlen(section) + strlen(key) + strlen(value) + 16);
        add[0] = '\0';
        if (cut > 0 && cut == text.len && text.data[cut - 1] != '\n') strcat(add, "\r\n");
        if (header < 0) sprintf(add + strlen(add), "[%s]\r\n", section);
        sprintf(add + strlen(add), "%s=%s\r\n", key, value);
    }
    if (add == NULL && cut == cutEnd)
    {
        free(text.data);
        return 1;
    }
    newLen = cut + (add != NULL ? strlen(add) : 0) + (text.len - cutEnd);
    data = malloc(newLen + 1);
    memcpy(data, text.data, cut);
    if (add != NULL) memcpy(data + cut, add, strlen(add));
    memcpy(data + newLen - (text.len - cutEnd), text.data + cutEnd, text.len - cutEnd);
    ok = WriteText(fileName, data, newLen);
    free(data);
    free(add);
    free(text.data);
    return ok;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *fileName)
{
    char *s, *k, *v;
    int ok;

    if (section == NULL || fileName == NULL) return 0;
    s = To936(section);
    k = To936(key);
    v = To936(value);
    ok = WriteEntry(s, k, v, fileName);
    free(s);
    free(k);
    free(v);
    return ok;
}

/* A struct is stored as the hex digits of its bytes followed by those of their sum modulo 256. */
int WritePrivateProfileStruct(const char *section, const char *key, const char *data, unsigned size,
                              const char *fileName)
{
    char *hex, *s, *k;
    unsigned i;
    unsigned char sum = 0;
    int ok;

    if (section == NULL || key == NULL || fileName == NULL) return 0;
    hex = NULL;
    if (data != NULL)
    {
        hex = malloc(2 * size + 3);
        for (i = 0; i < size; i++)
        {
            sprintf(hex + 2 * i, "%02X", (unsigned char)data[i]);
            sum += (unsigned char)data[i];
        }
        sprintf(hex + 2 * size, "%02X", sum);
    }
    s = To936(section);
    k = To936(key);
    ok = WriteEntry(s, k, hex, fileName);
    free(s);
    free(k);
    free(hex);
    return ok;
}

int GetPrivateProfileStruct(const char *section, const char *key, unsigned char *buffer, unsigned size,
                            const char *fileName)
{
    Text text;
    const char *value;
    size_t len;
    char *s, *k, pair[3] = { 0 };
    unsigned i;
    unsigned char sum = 0, b;
    int ok = 0;

    if (section == NULL || key == NULL || buffer == NULL) return 0;
    ReadText(fileName, &text);
    s = To936(section);
    k = To936(key);
    if (FindValue(&text, s, k, &value, &len) && len == 2 * (size_t)size + 2
        && strspn(value, "0123456789abcdefABCDEF") >= len)
    {
        for (i = 0; i <= size; i++)
        {
            memcpy(pair, value + 2 * i, 2);
            b = (unsigned char)strtoul(pair, NULL, 16);
            if (i < size) sum += b;
            else ok = b == sum;
        }
        for (i = 0; ok && i < size; i++)
        {
            memcpy(pair, value + 2 * i, 2);
            buffer[i] = (unsigned char)strtoul(pair, NULL, 16);
        }
    }
    free(s);
    free(k);
    free(text.data);
    return ok;
}
