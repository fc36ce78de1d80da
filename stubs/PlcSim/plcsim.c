/* Stand-in for the PLC device that LorsaTix talks to (src/Communication/Modbus.cs is the client side).
   Serves Modbus TCP (MBAP) on 127.0.0.1:<port> and Modbus RTU on a pseudo-terminal it creates and prints (and, with
   --hid, in the USB-HID reports of stubs/native/hid.c on a second one), with the
   function codes written at the top of the Modbus class: 01/02/03/04/05/06/0F/10, file records 14/15, and the
   chosen codes 41 erase, 42 system-and-check, 43 PLC init, 44 flash validate, 45/46 module read/write, 47/48 wifi.
   It keeps in memory: 65536 coils and 65536 registers; the identity block at 0x4001 (model name, model and series
   numbers from the model catalog data/PLCToCpp/usr/PLCBlock.cpp, firmware version from the command line); the clock
   at 0x400D; the scan time at 0x401B; the run/stop coil 0x6025 (0 = run), mirrored in register 0x4400; the file
   record length at 0x4407; the stored files (file 1 answers with the length of file 3 in its first 4 bytes);
   the module slots (types at 0x40C8, 82-byte records).
   Usage: plcsim [--tcp PORT] [--model NAME] [--fw N] [--catalog FILE] [--model-no N] [--serial-no N]
                 [--station N] [--reclen N] [--module SLOT:TYPE]... [--link PATH] [--hid PATH] [--run] */
#define _GNU_SOURCE
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <unistd.h>
#include <fcntl.h>
#include <poll.h>
#include <time.h>
#include <errno.h>
#include <termios.h>
#include <signal.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <sys/socket.h>

#define MAXCLI 8
#define NFILES 256
#define MODLEN 82

/* exception codes: the order of ErrCodeEnum.ModBus_* (code n = ModBus_CRC + n) */
enum { EX_ADDR = 1, EX_FUNC = 2, EX_REGADDR = 3, EX_QTY = 4, EX_READFILE = 7, EX_WRITEFILE = 8, EX_FLASH = 9,
       EX_FILENUM = 10, EX_RECNUM = 11 };

static uint16_t regs[65536];
static uint8_t coils[65536];
static uint8_t *files[NFILES];
static int flen[NFILES];
static uint8_t modules[10][MODLEN];
static uint8_t wifi[256];
static int station = 1, serialNo = 1, running = 0, eraseType = 0;
static unsigned sum = 0;
static long clockOffset = 0;

static uint16_t crc16(const uint8_t *b, int n)
{
    uint16_t c = 0xFFFF;
    for (int i = 0; i < n; i++) {
        c ^= b[i];
        for (int j = 0; j < 8; j++) c = (c & 1) ? (c >> 1) ^ 0xA001 : c >> 1;
    }
    return c;
}

static void setRun(int run)
{
    running = run;
    coils[0x6025] = !run;
    regs[0x4400] = !run;
}

/* live values read by the IDE: the clock and the scan time */
static void refresh(void)
{
    time_t t = time(NULL) + clockOffset;
    struct tm tm;
    localtime_r(&t, &tm);
    uint16_t c[7] = { tm.tm_sec, tm.tm_min, tm.tm_hour, tm.tm_mday, tm.tm_mon + 1, tm.tm_year + 1900, tm.tm_wday };
    memcpy(&regs[0x400D], c, sizeof c);
    running = coils[0x6025] == 0;
    regs[0x4400] = !running;
    regs[0x401B] = running ? 10 + rand() % 5 : 0;
}

static void clockWritten(void)
{
    struct tm tm = { 0 };
    tm.tm_sec = regs[0x400D]; tm.tm_min = regs[0x400E]; tm.tm_hour = regs[0x400F];
    tm.tm_mday = regs[0x4010]; tm.tm_mon = regs[0x4011] - 1; tm.tm_year = regs[0x4012] - 1900; tm.tm_isdst = -1;
    clockOffset = (long)(mktime(&tm) - time(NULL));
}

static void fileWrite(int f, int off, const uint8_t *d, int n)
{
    if (off + n > flen[f]) {
        files[f] = realloc(files[f], off + n);
        memset(files[f] + flen[f], 0, off + n - flen[f]);
        flen[f] = off + n;
    }
    memcpy(files[f] + off, d, n);
    if (f != 255) for (int i = 0; i < n; i++) sum += (off + i) % 2 ? d[i] << 8 : d[i];
}

static void fileClear(int f)
{
    free(files[f]);
    files[f] = NULL;
    flen[f] = 0;
}

static void fileRead(int f, int off, uint8_t *d, int n)
{
    memset(d, 0, n);
    for (int i = 0; i < n; i++) if (off + i < flen[f]) d[i] = files[f][off + i];
    if (f == 1)                                         /* head: bytes 0-3 = length of file 3 */
        for (int i = 0; i < n && off + i < 4; i++) d[i] = (uint8_t)(flen[3] >> (8 * (off + i)));
}

/* the 12 read-only device parameters returned by erase: the identity string */
static void idBytes(uint8_t *k)
{
    for (int i = 0; i < 6; i++) { k[2 * i] = (uint8_t)regs[0x4001 + i]; k[2 * i + 1] = regs[0x4001 + i] >> 8; }
}

/* Handles one request PDU (function code first, station and CRC removed); writes the reply PDU, returns its length */
static int handle(const uint8_t *q, int n, uint8_t *r)
{
    int fc = q[0], addr = q[1] << 8 | q[2], cnt = q[3] << 8 | q[4], ex = 0, len = 0;
    refresh();
    r[0] = fc;
    switch (fc) {
    case 0x01: case 0x02:
        if (cnt < 1 || cnt > 2000) { ex = EX_QTY; break; }
        if (addr + cnt > 65536) { ex = EX_REGADDR; break; }
        r[1] = (cnt + 7) / 8;
        memset(r + 2, 0, r[1]);
        for (int i = 0; i < cnt; i++) if (coils[addr + i]) r[2 + i / 8] |= 1 << (i % 8);
        len = 2 + r[1];
        break;
    case 0x03: case 0x04:
        if (cnt < 1 || cnt > 125) { ex = EX_QTY; break; }
        if (addr + cnt > 65536) { ex = EX_REGADDR; break; }
        r[1] = cnt * 2;
        for (int i = 0; i < cnt; i++) { r[2 + 2 * i] = regs[addr + i] >> 8; r[3 + 2 * i] = (uint8_t)regs[addr + i]; }
        len = 2 + r[1];
        break;
    case 0x05:
        coils[addr] = q[3] == 0xFF;
        memcpy(r, q, 5); len = 5;
        break;
    case 0x06:
        regs[addr] = q[3] << 8 | q[4];
        if (addr >= 0x400D && addr <= 0x4013) clockWritten();
        memcpy(r, q, 5); len = 5;
        break;
    case 0x0F:
        if (cnt < 1 || addr + cnt > 65536 || q[5] != (cnt + 7) / 8) { ex = EX_QTY; break; }
        for (int i = 0; i < cnt; i++) coils[addr + i] = (q[6 + i / 8] >> (i % 8)) & 1;
        memcpy(r, q, 5); len = 5;
        break;
    case 0x10:
        if (cnt < 1 || addr + cnt > 65536 || q[5] != cnt * 2) { ex = EX_QTY; break; }
        for (int i = 0; i < cnt; i++) regs[addr + i] = q[6 + 2 * i] << 8 | q[7 + 2 * i];
        if (addr <= 0x4013 && addr + cnt > 0x400D) clockWritten();
        memcpy(r, q, 5); len = 5;
        break;
    case 0x14: {                                        /* [14][7][6][file][record][words] */
        int f = q[3] << 8 | q[4], rec = q[5] << 8 | q[6], w = q[7] << 8 | q[8];
        if (q[2] != 6 || f >= NFILES) { ex = EX_FILENUM; break; }
        if (w < 1 || w > 120) { ex = EX_RECNUM; break; }
        r[1] = 2 + 2 * w; r[2] = 1 + 2 * w; r[3] = 6;
        fileRead(f, rec * 16, r + 4, 2 * w);
        len = 4 + 2 * w;
        break;
    }
    case 0x15: {                                        /* [15][7+n][6][file][record][words][n data bytes] */
        int f = q[3] << 8 | q[4], rec = q[5] << 8 | q[6], dn = q[1] - 7;
        if (q[2] != 6 || f >= NFILES) { ex = EX_FILENUM; break; }
        if (dn < 1 || dn + 9 > n) { ex = EX_WRITEFILE; break; }
        if (f == 255) {                                 /* old firmware commit {1,2} */
            fprintf(stderr, "plcsim: commit (file 255)\n");
            if (eraseType == 3 || eraseType == 2) regs[0x4008] = serialNo;
            eraseType = 0;
        } else fileWrite(f, rec * 16, q + 9, dn);
        memcpy(r, q, n); len = n;
        break;
    }
    case 0x41: {                                        /* erase [41][addr][type] */
        int type = q[3];
        if (type == 4 || type == 1) { int fs[] = { 1, 3, 4, 20, 21, 22, 23, 24 }; for (int i = 0; i < 8; i++) fileClear(fs[i]); }
        if (type == 1) setRun(0);
        if (type == 2) fileClear(19);
        if (type == 3) regs[0x4008] = 0;                /* boot mode */
        if (type != 6) { eraseType = type; sum = 0; }
        fprintf(stderr, "plcsim: erase %d\n", type);
        r[1] = 12; idBytes(r + 2); len = 14;
        break;
    }
    case 0x42: {                                        /* system and check [42][file][m][n][checksum hi lo] */
        unsigned want = q[4] << 8 | q[5];
        int m = q[2];
        if (eraseType == 4 && want != (sum & 0xFFFF)) {
            fprintf(stderr, "plcsim: checksum %04X, expected %04X\n", want, sum & 0xFFFF);
            ex = EX_FLASH; break;
        }
        if (eraseType == 3 || eraseType == 2) regs[0x4008] = serialNo;
        fprintf(stderr, "plcsim: commit, checksum %04X\n", sum & 0xFFFF);
        eraseType = 0;
        r[1] = m; memset(r + 2, 0, m);                  /* [status 0][file][checksum hi lo] */
        if (m >= 4) { r[3] = q[1]; r[4] = (sum >> 8) & 0xFF; r[5] = sum & 0xFF; }
        len = 2 + m;
        break;
    }
    case 0x43:                                          /* PLC init: user registers and coils cleared, stop */
        memset(regs, 0, 0x4000 * sizeof regs[0]);
        memset(coils, 0, 0x4000);
        setRun(0);
        fprintf(stderr, "plcsim: init\n");
        memcpy(r, q, 5); len = 5;
        break;
    case 0x44:                                          /* flash validate [44][type] */
        regs[0x442F] = q[1];
        r[1] = q[1]; len = 2;
        break;
    case 0x45: {                                        /* read module [45][index][type] */
        int i = q[1] - 1;
        if (i < 0 || i >= 10) { ex = EX_REGADDR; break; }
        r[1] = MODLEN;
        memcpy(r + 2, modules[i], MODLEN);
        if (regs[0x40C8 + i] != (q[2] << 8 | q[3])) r[2] = 0;
        len = 2 + MODLEN;
        break;
    }
    case 0x46: {                                        /* write module [46][index][n][data]: 1,80 -> byte 2; 4 -> 14; 8 -> 26 */
        int i = q[1] - 1, dn = q[2], off = dn == 4 ? 14 : dn == 8 ? 26 : 2;
        if (i < 0 || i >= 10 || off + dn > MODLEN) { ex = EX_REGADDR; break; }
        memcpy(modules[i] + off, q + 3, dn);
        r[1] = q[1]; r[2] = q[2]; len = 3;
        break;
    }
    case 0x47: case 0x48: {                             /* wifi [47|48][m][n][data]; the reply holds m bytes of the stored settings */
        int m = q[1], dn = q[2];
        if (fc == 0x47) memcpy(wifi, q + 3, dn);
        r[1] = m;
        memcpy(r + 2, wifi, m);
        len = 2 + m;
        break;
    }
    default:
        ex = EX_FUNC;
    }
    if (ex) { r[0] = fc | 0x80; r[1] = ex; len = 2; }
    return len;
}

/* Length of a complete RTU request at b (n bytes buffered), 0 if more bytes are needed */
static int rtuLen(const uint8_t *b, int n)
{
    if (n < 2) return 0;
    switch (b[1]) {
    case 0x01: case 0x02: case 0x03: case 0x04: case 0x05: case 0x06: return 8;
    case 0x0F: case 0x10: return n < 7 ? 0 : 9 + b[6];
    case 0x14: case 0x15: return n < 3 ? 0 : 5 + b[2] + (b[1] == 0x15 && (b[2] - 7) % 2 ? 1 : 0);
    case 0x41: return 7;
    case 0x42: return n < 5 ? 0 : 7 + b[4];
    case 0x43: return 8;
    case 0x44: return 5;
    case 0x45: return 7;
    case 0x46: return n < 4 ? 0 : 6 + b[3];
    case 0x47: case 0x48: return n < 4 ? 0 : 6 + b[3];
    default: return 4;
    }
}

/* Answers the complete RTU requests in buf (*have bytes), each reply sent with out */
static void rtuFrames(int fd, uint8_t *buf, int *have, ssize_t (*out)(int, const void *, size_t))
{
    for (;;) {
        int l = rtuLen(buf, *have);
        if (l == 0 || l > *have) return;
        uint16_t c = crc16(buf, l - 2);
        if (buf[l - 2] != (c & 0xFF) || buf[l - 1] != c >> 8) {     /* out of step: drop a byte */
            memmove(buf, buf + 1, --*have);
            continue;
        }
        if (buf[0] == station) {
            uint8_t r[300];
            r[0] = station;
            int rl = handle(buf + 1, l - 3, r + 1) + 1;
            c = crc16(r, rl);
            r[rl] = c & 0xFF; r[rl + 1] = c >> 8;
            if (out(fd, r, rl + 2) < 0) perror("plcsim: pty write");
        }
        memmove(buf, buf + l, *have - l);
        *have -= l;
    }
}

static void serveRtu(int fd, uint8_t *buf, int *have)
{
    int n = read(fd, buf + *have, 1024 - *have);
    if (n <= 0) return;
    *have += n;
    rtuFrames(fd, buf, have, write);
}

/* The USB-HID link (--hid): the device end of stubs/native/hid.c. Reports of HIDREP bytes both ways, [0] the report
   id 0, [1] the number of data bytes, then the data: the bytes of RTU frames, a frame cut into as many reports as it
   needs, as USBHID (src/Communication/USB/USBHID.cs) writes and reads them. */
#define HIDREP 65

static ssize_t hidWrite(int fd, const void *d, size_t n)
{
    for (size_t off = 0; off < n;) {
        uint8_t rep[HIDREP] = { 0 };
        size_t k = n - off < HIDREP - 2 ? n - off : HIDREP - 2;
        rep[1] = k;
        memcpy(rep + 2, (const uint8_t *)d + off, k);
        if (write(fd, rep, HIDREP) < 0) return -1;
        off += k;
    }
    return n;
}

static void serveHid(int fd, uint8_t *buf, int *have)
{
    static uint8_t rep[HIDREP];
    static int got;
    int n = read(fd, rep + got, HIDREP - got);
    if (n <= 0 || (got += n) < HIDREP) return;
    got = 0;
    int k = rep[1] < HIDREP - 2 ? rep[1] : HIDREP - 2;
    if (k > 1024 - *have) k = 1024 - *have;
    memcpy(buf + *have, rep + 2, k);
    *have += k;
    rtuFrames(fd, buf, have, hidWrite);
}

/* The device node of the HID link: a raw pseudo-terminal whose slave is linked at path; returns the master */
static int hidPty(const char *path)
{
    int pty = posix_openpt(O_RDWR | O_NOCTTY);
    if (pty < 0 || grantpt(pty) || unlockpt(pty)) { perror("plcsim: hid pty"); exit(1); }
    int keep = open(ptsname(pty), O_RDWR | O_NOCTTY);  /* held open so the master never sees a hang-up */
    struct termios tio;
    tcgetattr(keep, &tio);
    cfmakeraw(&tio);
    tcsetattr(keep, TCSANOW, &tio);
    unlink(path);
    if (symlink(ptsname(pty), path)) perror("plcsim: hid link");
    printf("plcsim: USB-HID %s = %s\n", ptsname(pty), path);
    return pty;
}

static int serveTcp(int fd, uint8_t *buf, int *have)
{
    int n = read(fd, buf + *have, 1024 - *have);
    if (n <= 0) return -1;
    *have += n;
    while (*have >= 7) {
        int l = 6 + (buf[4] << 8 | buf[5]);
        if (l > *have) return 0;
        uint8_t r[300];
        memcpy(r, buf, 4);
        r[6] = buf[6];
        int rl = handle(buf + 7, l - 7, r + 7) + 1;
        r[4] = rl >> 8; r[5] = rl & 0xFF;
        if (write(fd, r, 6 + rl) < 0) return -1;
        memmove(buf, buf + l, *have - l);
        *have -= l;
    }
    return 0;
}

/* Model and series numbers of a model name from the catalog INI: [<Series>_modelN] with PLCName=<name> and
   HXModNo, [HXSrlK] with name=<Series> and HXSrlNo; [serial_cnt] PLCSystemMax is the default firmware version */
static char isec[2048][64], ikey[2048][32], ival[2048][64];
static int ni;

static const char *iniGet(const char *sec, const char *key)
{
    for (int i = 0; i < ni; i++) if (!strcmp(isec[i], sec) && !strcmp(ikey[i], key)) return ival[i];
    return NULL;
}

static int catalog(const char *path, const char *model, int *modNo, int *srlNo, int *sysMax)
{
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    char line[256], sec[64] = "";
    for (ni = 0; fgets(line, sizeof line, f) && ni < 2048;) {
        line[strcspn(line, "\r\n")] = 0;
        char *eq = strchr(line, '=');
        if (line[0] == '[') sscanf(line, "[%63[^]]", sec);
        else if (eq) {
            *eq = 0;
            snprintf(isec[ni], 64, "%s", sec); snprintf(ikey[ni], 32, "%.31s", line); snprintf(ival[ni], 64, "%.63s", eq + 1);
            ni++;
        }
    }
    fclose(f);
    if (iniGet("serial_cnt", "PLCSystemMax")) *sysMax = atoi(iniGet("serial_cnt", "PLCSystemMax"));
    for (int i = 0; i < ni; i++) {
        char *m = strstr(isec[i], "_model");
        if (!m || strcmp(ikey[i], "PLCName") || strcmp(ival[i], model) || !iniGet(isec[i], "HXModNo")) continue;
        *modNo = atoi(iniGet(isec[i], "HXModNo"));
        for (int j = 0; j < ni; j++)
            if (!strncmp(isec[j], "HXSrl", 5) && !strcmp(ikey[j], "name") && (int)strlen(ival[j]) == m - isec[i]
                && !strncmp(ival[j], isec[i], m - isec[i]) && iniGet(isec[j], "HXSrlNo")) {
                *srlNo = atoi(iniGet(isec[j], "HXSrlNo"));
                return 1;
            }
    }
    return 0;
}

int main(int argc, char **argv)
{
    int port = 2020, fw = -1, modNo = -1, srlNo = -1, recLen = 128, sysMax = 1;
    const char *model = "HX3U-32MT", *cat = NULL, *link = NULL, *hid = NULL;
    int run = 0;
    signal(SIGPIPE, SIG_IGN);
    for (int i = 1; i < argc; i++) {
        const char *a = argv[i], *v = i + 1 < argc ? argv[i + 1] : "";
        if (!strcmp(a, "--tcp")) port = atoi(v), i++;
        else if (!strcmp(a, "--model")) model = v, i++;
        else if (!strcmp(a, "--fw")) fw = atoi(v), i++;
        else if (!strcmp(a, "--catalog")) cat = v, i++;
        else if (!strcmp(a, "--model-no")) modNo = atoi(v), i++;
        else if (!strcmp(a, "--serial-no")) srlNo = atoi(v), i++;
        else if (!strcmp(a, "--station")) station = atoi(v), i++;
        else if (!strcmp(a, "--reclen")) recLen = atoi(v), i++;
        else if (!strcmp(a, "--link")) link = v, i++;
        else if (!strcmp(a, "--hid")) hid = v, i++;
        else if (!strcmp(a, "--run")) run = 1;
        else if (!strcmp(a, "--module")) {
            int s, t;
            if (sscanf(v, "%d:%d", &s, &t) == 2 && s >= 1 && s <= 10) {
                regs[0x40C8 + s - 1] = t;
                modules[s - 1][0] = 1;
                modules[s - 1][1] = t;
            }
            i++;
        } else { fprintf(stderr, "plcsim: unknown option %s\n", a); return 2; }
    }
    if (modNo < 0 || srlNo < 0) {
        int m, s;
        const char *paths[] = { cat, "data/PLCToCpp/usr/PLCBlock.cpp", "../../data/PLCToCpp/usr/PLCBlock.cpp" };
        int ok = 0;
        for (int i = 0; i < 3 && !ok; i++) if (paths[i]) ok = catalog(paths[i], model, &m, &s, &sysMax);
        if (!ok) { fprintf(stderr, "plcsim: model %s not found in the catalog (give --catalog, or --model-no and --serial-no)\n", model); return 2; }
        if (modNo < 0) modNo = m;
        if (srlNo < 0) srlNo = s;
    }
    if (fw < 0) fw = sysMax;

    /* identity block 0x4001..0x400C: bytes 0-11 the name, 0x4007 model no, 0x4008 series no, 0x400C system firmware */
    uint8_t id[12] = { 0 };
    memcpy(id, model, strlen(model) < 12 ? strlen(model) : 12);
    for (int i = 0; i < 6; i++) regs[0x4001 + i] = id[2 * i] | id[2 * i + 1] << 8;
    regs[0x4007] = modNo;
    regs[0x4008] = serialNo = srlNo;
    regs[0x400C] = fw;
    regs[0x4407] = recLen;
    setRun(run);

    int ls = socket(AF_INET, SOCK_STREAM, 0), one = 1;
    setsockopt(ls, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    struct sockaddr_in sa = { .sin_family = AF_INET, .sin_port = htons(port), .sin_addr.s_addr = htonl(INADDR_LOOPBACK) };
    if (bind(ls, (struct sockaddr *)&sa, sizeof sa) || listen(ls, 4)) { perror("plcsim: tcp"); return 1; }

    int pty = posix_openpt(O_RDWR | O_NOCTTY);
    if (pty < 0 || grantpt(pty) || unlockpt(pty)) { perror("plcsim: pty"); return 1; }
    const char *slave = ptsname(pty);
    int keep = open(slave, O_RDWR | O_NOCTTY);         /* held open so the master never sees a hang-up */
    struct termios tio;
    tcgetattr(keep, &tio);
    cfmakeraw(&tio);
    tcsetattr(keep, TCSANOW, &tio);
    if (link) { unlink(link); if (symlink(slave, link)) perror("plcsim: link"); }

    printf("plcsim: %s (model %d, series %d, firmware %d), station %d, %s\n", model, modNo, srlNo, fw, station, run ? "run" : "stop");
    printf("plcsim: TCP 127.0.0.1:%d\n", port);
    printf("plcsim: RTU %s%s%s\n", slave, link ? " = " : "", link ? link : "");
    int hidFd = hid ? hidPty(hid) : -1;
    fflush(stdout);

    struct pollfd pf[3 + MAXCLI];
    uint8_t buf[3 + MAXCLI][1024];
    int have[3 + MAXCLI] = { 0 }, nc = 0;
    pf[0].fd = ls; pf[0].events = POLLIN;
    pf[1].fd = pty; pf[1].events = POLLIN;
    pf[2].fd = hidFd; pf[2].events = POLLIN;
    for (;;) {
        if (poll(pf, 3 + nc, -1) < 0) { if (errno == EINTR) continue; break; }
        if (pf[0].revents & POLLIN) {
            int c = accept(ls, NULL, NULL);
            if (c >= 0 && nc < MAXCLI) { pf[3 + nc].fd = c; pf[3 + nc].events = POLLIN; have[3 + nc] = 0; nc++; }
            else if (c >= 0) close(c);
        }
        if (pf[1].revents & POLLIN) serveRtu(pty, buf[1], &have[1]);
        if (pf[2].revents & POLLIN) serveHid(hidFd, buf[2], &have[2]);
        for (int i = 3; i < 3 + nc; i++) {
            if (pf[i].revents & (POLLIN | POLLHUP | POLLERR)) {
                if (serveTcp(pf[i].fd, buf[i], &have[i]) < 0) {
                    close(pf[i].fd);
                    pf[i] = pf[2 + nc];
                    have[i] = have[2 + nc];
                    memcpy(buf[i], buf[2 + nc], have[i]);
                    nc--; i--;
                }
            }
        }
    }
    return 0;
}
