/*
 * Stand-in for the printer's native libraries ZenravikPortMgrFW.dll (ports), ZenravikPrnStatFW.dll
 * (status) and DeviceIo.dll (ROM and parameter transfer), built from this one file into
 * libZenravikPortMgrFW.so, libZenravikPrnStatFW.so and libDeviceIo.so, called by
 * RenteLio.NtComDll.NtComDllCtrl. It is no device driver: it simulates ONE printer whose state
 * lives in RENTELIO_HOME/printer.txt, a key=value text file that a start command or a test
 * prepares (no file: no printer connected). Keys:
 *   bus=usb|1394     the bus it is on (usb when absent)    port=<name>  its port (USB001)
 *   model=  firmware=  serial=  iffirmware=  the values the status calls give back
 *   command=<text>   the command type (Mrlcomand)          kind=<n>     MainteCommandInfo (0)
 *   cdstat=<n>       connect state of the Step3 call (32)   status=<n>   status calls' result (0)
 *   parameters=<file> the printer's parameter file (printer.prm; relative to RENTELIO_HOME)
 *   mode=<n>         written by ModeChangeFunction, which also puts cdstat to 64 (the printer waits
 *                    in update mode: what the Step3 pages poll for; 32 is idle, 0 is "not ready")
 * A ROM file states its version on its first line, "firmware=<version>" (or a bare "<version>")
 * or "iffirmware=<version>" for interface firmware; SendROMToPrinter records that line.
 * Results, as the callers read them: 0 success; -1 no printer; -2 file error (a missing or empty
 * ROM, a missing parameter file to send or a file that can't be written); -3 stopped by the
 * callback; -4 the state file can't be written; -5 PRM file missing; -6 the printer holds no
 * parameter file. The port calls return the device count (GetDevicePort: the name's length, -1
 * for no such device).
 */
#include "stub.h"

#define USB_FLAG 65800002
#define IEEE1394_FLAG 13940000

static void state_path(char *path) { home_path(path, VAL, "printer.txt"); }

/* Reads a state value; def when absent. 1 when the printer is present (the file exists). */
static int state_get(const char *key, char *val, const char *def)
{
    char path[VAL], line[LINE];
    size_t l = strlen(key);
    FILE *in;
    state_path(path);
    snprintf(val, VAL, "%s", def);
    if (!(in = fopen(path, "r")))
        return 0;
    while (fgets(line, LINE, in)) {
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, key, l) == 0 && line[l] == '=')
            snprintf(val, VAL, "%s", line + l + 1);
    }
    fclose(in);
    return 1;
}

static int key_match(const char *line, const void *key)
{
    size_t l = strlen(key);
    return strncmp(line, key, l) == 0 && line[l] == '=';
}

static int state_set(const char *key, const char *val)
{
    char path[VAL], line[LINE];
    state_path(path);
    snprintf(line, LINE, "%s=%s", key, val);
    return rewrite(path, key_match, key, line) < 0 ? -4 : 0;
}

static int state_int(const char *key)
{
    char v[VAL];
    state_get(key, v, "0");
    return atoi(v);
}

/* 1 when the printer is present on the bus the flag names. */
static int on_bus(int flag)
{
    char bus[VAL];
    return state_get("bus", bus, "usb") && (flag == IEEE1394_FLAG) == (strcmp(bus, "1394") == 0);
}

static void out(char *buf, const char *val)
{
    if (buf)
        snprintf(buf, OUTMAX + 1, "%s", val);
}

/* ---- ZenravikPortMgrFW (Ansi) ---- */

static int fill_ports(int flag, char *prn, char *stat, char *plot, char *port)
{
    char name[VAL];
    if (!on_bus(flag))
        return 0;
    state_get("port", name, "USB001");
    out(prn, name);
    out(stat, name);
    out(plot, name);
    out(port, name);
    return 1;
}

int GetDevicePorts(int flag, char *prn, char *stat, char *plot, char *port, int *num)
{
    int n = fill_ports(flag, prn, stat, plot, port);
    if (num)
        *num = n;
    return n;
}

int GetDeviceCount(int flag, int *num)
{
    return GetDevicePorts(flag, NULL, NULL, NULL, NULL, num);
}

int GetDevicePort(int flag, int index, char *prn, char *plot, char *stat, char *port)
{
    if (index != 0 || !fill_ports(flag, prn, stat, plot, port))
        return -1;
    return prn ? (int)strlen(prn) : 0;
}

/* ---- ZenravikPrnStatFW (Ansi) ---- */

int GetRefreshedStatus_Step3(int flag, const char *dev, char *model, char *ver, char *cmd, int *cdstat, int *mainte, char *serial, char *ifver)
{
    char v[VAL];
    (void)dev;
    if (!on_bus(flag))
        return -1;
    state_get("model", v, ""); out(model, v);
    state_get("firmware", v, ""); out(ver, v);
    state_get("command", v, ""); out(cmd, v);
    state_get("serial", v, ""); out(serial, v);
    state_get("iffirmware", v, ""); out(ifver, v);
    if (cdstat) {
        state_get("cdstat", v, "32");
        *cdstat = atoi(v);
    }
    if (mainte)
        *mainte = state_int("kind");
    return state_int("status");
}

int GetRefreshedStatus(int flag, const char *dev, char *model, char *ver, char *cmd, int *mainte, char *serial, char *ifver)
{
    return GetRefreshedStatus_Step3(flag, dev, model, ver, cmd, NULL, mainte, serial, ifver);
}

/* ---- DeviceIo (Unicode) ---- */

typedef int (*callback)(int prog); /* the delegate's bool: nonzero to go on */

/* Reports progress 10..100; -3 when the callback asks to stop. */
static int progress(callback cb)
{
    int p;
    for (p = 10; p <= 100; p += 10)
        if (cb && !cb(p))
            return -3;
    return 0;
}

/* The printer's parameter file. */
static void params_path(char *path)
{
    char v[VAL];
    state_get("parameters", v, "printer.prm");
    fix_path(v);
    if (v[0] == '/')
        snprintf(path, VAL, "%s", v);
    else
        home_path(path, VAL, v);
}

static int exists(const uint16_t *file)
{
    char p[VAL];
    FILE *f;
    u16_to_u8(file, p, VAL);
    fix_path(p);
    if (!*p || !(f = fopen(p, "rb")))
        return 0;
    fclose(f);
    return 1;
}

/* Copies src to dst: 0, -1 when src can't be read, -2 when dst can't be written. */
static int copy(const char *src, const char *dst)
{
    char buf[8192];
    size_t n;
    int rc = 0;
    FILE *in = fopen(src, "rb"), *o;
    if (!in)
        return -1;
    if (!(o = fopen(dst, "wb"))) {
        fclose(in);
        return -2;
    }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0)
        if (fwrite(buf, 1, n, o) != n)
            rc = -2;
    fclose(in);
    if (fclose(o) != 0)
        rc = -2;
    return rc;
}

int SendROMToPrinter(int flag, const uint16_t *dev, const uint16_t *rom, callback cb)
{
    char path[VAL], line[VAL], *key = "firmware", *ver = line, *eq;
    FILE *f;
    int rc;
    (void)dev;
    if (!on_bus(flag))
        return -1;
    u16_to_u8(rom, path, VAL);
    fix_path(path);
    if (!*path || !(f = fopen(path, "rb")))
        return -2;
    rc = fgets(line, VAL, f) ? 0 : -2;
    fclose(f);
    line[strcspn(line, "\r\n")] = 0;
    if ((eq = strchr(line, '='))) {
        *eq = 0;
        key = line;
        ver = eq + 1;
        if (strcmp(key, "firmware") != 0 && strcmp(key, "iffirmware") != 0)
            rc = -2;
    }
    if (rc == 0 && !*ver)
        rc = -2;
    if (rc == 0)
        rc = progress(cb);
    return rc ? rc : state_set(key, ver);
}

int GetPRMMainFunction(int flag, const uint16_t *dev, const uint16_t *prmFile, int cmd)
{
    char src[VAL], dst[VAL];
    (void)dev; (void)cmd;
    if (!on_bus(flag))
        return -1;
    params_path(src);
    u16_to_u8(prmFile, dst, VAL);
    fix_path(dst);
    switch (copy(src, dst)) {
    case 0: return 0;
    case -1: return -6;
    default: return -2;
    }
}

int ModeChangeFunction(int flag, const uint16_t *dev, int cmd)
{
    char v[16];
    (void)dev;
    if (!on_bus(flag))
        return -1;
    snprintf(v, sizeof v, "%d", cmd);
    return state_set("mode", v) ? -4 : state_set("cdstat", "64");
}

int BackUpParametersFunction(int cmd, int flag, const uint16_t *dev, const uint16_t *prmFile, const uint16_t *prmTemp, callback cb)
{
    int rc;
    if (!on_bus(flag))
        return -1;
    if (!exists(prmFile))
        return -5;
    rc = GetPRMMainFunction(flag, dev, prmTemp, cmd);
    return rc ? rc : progress(cb);
}

int DownloadParametersFunction(int cmd, int flag, const uint16_t *dev, const uint16_t *prmFile, const uint16_t *prmTemp, callback cb)
{
    char src[VAL], dst[VAL];
    (void)cmd; (void)dev;
    if (!on_bus(flag))
        return -1;
    if (!exists(prmFile))
        return -5;
    u16_to_u8(prmTemp, src, VAL);
    fix_path(src);
    params_path(dst);
    if (copy(src, dst) != 0)
        return -2;
    return progress(cb);
}
