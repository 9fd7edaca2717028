/*
 * Stand-in for the native NtWebClientCom.dll and NtWebClientComFW.dll (built from this one file
 * into libNtWebClientCom.so and libNtWebClientComFW.so), called by RenteLio.NtComDll.NtComDllCtrl.
 * It is not the maker's library: it keeps the values in plain files under RENTELIO_HOME.
 *
 * store.txt  the config store, one entry a line:  <id> TAB <subkey> TAB <key> TAB <value>
 *            (id: 0 HKEY_CURRENT_USER, 1 HKEY_LOCAL_MACHINE; subkey and key compared without
 *            case, as the registry does; DWord values are kept as decimal text).
 *            GetLogLevel(module) reads the DWord entry  1 TAB LogLevel TAB <module>  (1 when absent).
 * info.txt   the info records, one a line:  <Prn|Cut|Win|Env> TAB <key1> TAB <key2> TAB <name>
 *            TAB <field>...  (name: the printer key of Prn, the folder of Cut, empty for Win/Env).
 * Return codes, as the callers test them: 0 (NT_SUCCESS) success, -1 (NT_FAILED) failure or not
 * found; IsWinInfo/IsEllerenEnvInfo give 0 when the record exists, -1 when not.
 * The Env and Win records' first field, the auth mode, is always read back empty, whatever info.txt
 * holds, so that no file makes ConfirmLicense's check pass; their other fields are read as stored.
 * GetCodeInfo gives a 32-character key and 16-character IV (AES-256 as CodeCtrl uses it), hashed
 * from its inputs. CheckSerialkey and GetRlArgKey are licence calls: they always refuse.
 */
#include "stub.h"

#define NT_SUCCESS 0
#define NT_FAILED (-1)

/* A value that would break the line format (a line end; a tab unless tab_ok). */
static int bad(const char *s, int tab_ok)
{
    return strpbrk(s, tab_ok ? "\r\n" : "\t\r\n") != NULL;
}

/* ---- config store ---- */

struct entry { int id; const char *sub, *key; int tree; };

static int entry_match(const char *line, const void *ctx)
{
    const struct entry *q = ctx;
    char buf[LINE], *f[4];
    size_t l = strlen(q->sub);
    strcpy(buf, line);
    if (split(buf, f, 4) < 4 || atoi(f[0]) != q->id)
        return 0;
    if (q->tree) /* the subkey itself or any key below it */
        return strncasecmp(f[1], q->sub, l) == 0 && (f[1][l] == 0 || f[1][l] == '\\');
    return strcasecmp(f[1], q->sub) == 0 && strcasecmp(f[2], q->key) == 0;
}

/* Reads an entry's value (UTF-8) into val; 1 found, 0 not. */
static int store_get(int id, const uint16_t *subkey, const uint16_t *key, char *val)
{
    char path[VAL], sub[VAL], k[VAL], line[LINE], *f[4];
    struct entry q = { id, sub, k, 0 };
    u16_to_u8(subkey, sub, VAL);
    u16_to_u8(key, k, VAL);
    home_path(path, VAL, "store.txt");
    if (!find_line(path, entry_match, &q, line))
        return 0;
    split(line, f, 4);
    snprintf(val, VAL, "%s", f[3]);
    return 1;
}

static int store_set(int id, const uint16_t *subkey, const uint16_t *key, const char *val)
{
    char path[VAL], sub[VAL], k[VAL], line[LINE];
    struct entry q = { id, sub, k, 0 };
    u16_to_u8(subkey, sub, VAL);
    u16_to_u8(key, k, VAL);
    if (!*sub || bad(sub, 0) || bad(k, 0) || bad(val, 1))
        return NT_FAILED;
    snprintf(line, LINE, "%d\t%s\t%s\t%s", id, sub, k, val);
    home_path(path, VAL, "store.txt");
    return rewrite(path, entry_match, &q, line) < 0 ? NT_FAILED : NT_SUCCESS;
}

/* Deletes one entry (key) or a whole subkey (key NULL); NT_FAILED when nothing was there. */
static int store_del(int id, const uint16_t *subkey, const uint16_t *key)
{
    char path[VAL], sub[VAL], k[VAL];
    struct entry q = { id, sub, k, key == NULL };
    u16_to_u8(subkey, sub, VAL);
    u16_to_u8(key, k, VAL);
    home_path(path, VAL, "store.txt");
    return rewrite(path, entry_match, &q, NULL) > 0 ? NT_SUCCESS : NT_FAILED;
}

void NtWebClientCom_Initialize(const uint16_t *rootkey) { (void)rootkey; }

void NtWebClientCom_Finalize(void) { }

int GetLogLevel(const uint16_t *moduleName)
{
    static const uint16_t sub[] = { 'L', 'o', 'g', 'L', 'e', 'v', 'e', 'l', 0 };
    char val[VAL];
    if (moduleName && store_get(1, sub, moduleName, val))
        return atoi(val);
    return 1;
}

int GetSzEntry(int id, const uint16_t *subkey, const uint16_t *key, uint16_t *value)
{
    char val[VAL];
    if (!store_get(id, subkey, key, val))
        return NT_FAILED;
    u8_to_u16(val, value, OUTMAX);
    return NT_SUCCESS;
}

int GetDWordEntry(int id, const uint16_t *subkey, const uint16_t *key, uint32_t *value)
{
    char val[VAL], *end;
    unsigned long v;
    if (!store_get(id, subkey, key, val))
        return NT_FAILED;
    v = strtoul(val, &end, 10);
    if (!*val || *end)
        return NT_FAILED;
    if (value)
        *value = (uint32_t)v;
    return NT_SUCCESS;
}

int SetSzEntry(int id, const uint16_t *subkey, const uint16_t *key, const uint16_t *value)
{
    char val[VAL];
    u16_to_u8(value, val, VAL);
    return store_set(id, subkey, key, val);
}

int SetDWordEntry(int id, const uint16_t *subkey, const uint16_t *key, uint32_t value)
{
    char val[16];
    snprintf(val, sizeof val, "%u", value);
    return store_set(id, subkey, key, val);
}

int IsExistKey(int id, const uint16_t *subkey)
{
    char path[VAL], sub[VAL], line[LINE];
    struct entry q = { id, sub, NULL, 1 };
    u16_to_u8(subkey, sub, VAL);
    home_path(path, VAL, "store.txt");
    return *sub && find_line(path, entry_match, &q, line);
}

int IsExistEntry(int id, const uint16_t *subkey, const uint16_t *key)
{
    char val[VAL];
    return store_get(id, subkey, key, val);
}

int DelKey(int id, const uint16_t *subkey) { return store_del(id, subkey, NULL); }

int DelEntry(int id, const uint16_t *subkey, const uint16_t *key)
{
    static const uint16_t none[] = { 0 };
    return store_del(id, subkey, key ? key : none);
}

/* ---- info records ---- */

struct record { const char *kind; int k1, k2; const char *name; };

static int record_match(const char *line, const void *ctx)
{
    const struct record *r = ctx;
    char buf[LINE], *f[5];
    strcpy(buf, line);
    return split(buf, f, 5) >= 4 && strcmp(f[0], r->kind) == 0 && atoi(f[1]) == r->k1
        && atoi(f[2]) == r->k2 && strcasecmp(f[3], r->name) == 0;
}

static int info_set(const char *kind, int k1, int k2, const uint16_t *name, int n, const uint16_t **vals)
{
    char path[VAL], nm[VAL], v[VAL], line[LINE];
    struct record r = { kind, k1, k2, nm };
    int i, len;
    u16_to_u8(name, nm, VAL);
    if (bad(nm, 0))
        return NT_FAILED;
    len = snprintf(line, LINE, "%s\t%d\t%d\t%s", kind, k1, k2, nm);
    for (i = 0; i < n; i++) {
        u16_to_u8(vals[i], v, VAL);
        if (bad(v, 0))
            return NT_FAILED;
        len += snprintf(line + len, LINE - len, "\t%s", v);
    }
    home_path(path, VAL, "info.txt");
    return rewrite(path, record_match, &r, line) < 0 ? NT_FAILED : NT_SUCCESS;
}

static int info_get(const char *kind, int k1, int k2, const uint16_t *name, int n, uint16_t **outs)
{
    char path[VAL], nm[VAL], line[LINE], *f[16];
    struct record r = { kind, k1, k2, nm };
    int i, got;
    u16_to_u8(name, nm, VAL);
    home_path(path, VAL, "info.txt");
    if (!find_line(path, record_match, &r, line))
        return NT_FAILED;
    got = split(line, f, 4 + n);
    for (i = 0; i < n; i++)
        u8_to_u16(4 + i < got ? f[4 + i] : "", outs[i], OUTMAX);
    return NT_SUCCESS;
}

static int info_is(const char *kind, int k1, int k2)
{
    char path[VAL], line[LINE];
    struct record r = { kind, k1, k2, "" };
    home_path(path, VAL, "info.txt");
    return find_line(path, record_match, &r, line) ? NT_SUCCESS : NT_FAILED;
}

typedef const uint16_t *S;
typedef uint16_t *B;

int SetPrnInfo(int k1, int k2, S key, S a, S b, S c, S d, S e, S f, S g, S h)
{
    S v[] = { a, b, c, d, e, f, g, h };
    return info_set("Prn", k1, k2, key, 8, v);
}

int GetPrnInfo(int k1, int k2, S key, B a, B b, B c, B d, B e, B f, B g, B h)
{
    B v[] = { a, b, c, d, e, f, g, h };
    return info_get("Prn", k1, k2, key, 8, v);
}

int SetCutInfo(int k1, int k2, S folder, S a, S b)
{
    S v[] = { a, b };
    return info_set("Cut", k1, k2, folder, 2, v);
}

int GetCutInfo(int k1, int k2, S folder, B a, B b)
{
    B v[] = { a, b };
    return info_get("Cut", k1, k2, folder, 2, v);
}

int SetWinInfo(int k1, int k2, S a, S b, S c, S d, S e, S f, S g, S h, S i, S j, S k)
{
    S v[] = { a, b, c, d, e, f, g, h, i, j, k };
    return info_set("Win", k1, k2, NULL, 11, v);
}

int GetWinInfo(int k1, int k2, B a, B b, B c, B d, B e, B f, B g, B h, B i, B j, B k)
{
    B v[] = { a, b, c, d, e, f, g, h, i, j, k };
    int ret = info_get("Win", k1, k2, NULL, 11, v);
    *a = 0; /* the auth mode, as in GetEllerenEnvInfo */
    return ret;
}

int IsWinInfo(int k1, int k2) { return info_is("Win", k1, k2); }

int SetEllerenEnvInfo(int k1, int k2, S a, S b, S c, S d, S e, S f, S g, S h, S i, S j, S k)
{
    S v[] = { a, b, c, d, e, f, g, h, i, j, k };
    return info_set("Env", k1, k2, NULL, 11, v);
}

int GetEllerenEnvInfo(int k1, int k2, B a, B b, B c, B d, B e, B f, B g, B h, B i, B j, B k)
{
    B v[] = { a, b, c, d, e, f, g, h, i, j, k };
    int ret = info_get("Env", k1, k2, NULL, 11, v);
    *a = 0; /* the auth mode: no licence state that ConfirmLicense accepts */
    return ret;
}

int IsEllerenEnvInfo(int k1, int k2) { return info_is("Env", k1, k2); }

/* ---- code and licence ---- */

static uint64_t mix(uint64_t h, uint64_t v)
{
    return (h ^ v) * 1099511628211ULL; /* FNV-1a step */
}

/* Fills out with len hex digits hashed from the inputs and a salt. */
static void derive(uint64_t seed, int salt, uint16_t *out, int len)
{
    int i;
    uint64_t h = mix(seed, salt);
    for (i = 0; i < len; i++) {
        h = mix(mix(h, i), h >> 29);
        out[i] = "0123456789abcdef"[h >> 60];
    }
    out[len] = 0;
}

int GetCodeInfo(int k1, int k2, int flg, const uint16_t *keyIn, const uint16_t *ivIn, uint16_t *keyOut, uint16_t *ivOut)
{
    uint64_t h = 14695981039346656037ULL;
    h = mix(mix(mix(h, (uint32_t)k1), (uint32_t)k2), (uint32_t)flg);
    for (; keyIn && *keyIn; keyIn++)
        h = mix(h, *keyIn);
    h = mix(h, 0x10000);
    for (; ivIn && *ivIn; ivIn++)
        h = mix(h, *ivIn);
    if (!keyOut || !ivOut)
        return NT_FAILED;
    derive(h, 'K', keyOut, 32);
    derive(h, 'I', ivOut, 16);
    return NT_SUCCESS;
}

int CheckSerialkey(const uint16_t *serialKey, int *result)
{
    (void)serialKey;
    if (result)
        *result = 0;
    return NT_FAILED;
}

int GetRlArgKey(uint16_t *outputval)
{
    if (outputval)
        *outputval = 0;
    return NT_FAILED;
}
