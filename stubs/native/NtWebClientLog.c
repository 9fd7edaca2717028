/*
 * Stand-in for the native NtWebClientLogFW.dll (built into libNtWebClientLogFW.so), called by
 * RenteLio.NtLogDll.NtLogDllCtrl. It is not the maker's library: it appends one line a call to
 * RENTELIO_HOME/NtWebClient.log (UTF-8):
 *   <yyyy-mm-dd hh:mm:ss> LOG <level> [<root object>] <file name>(<line>): <message>
 *   <yyyy-mm-dd hh:mm:ss> ERR <error id>/<detail code> [<root object>] <file name>(<line>): <message>
 * NtWebClientLog_Initialize gives false when the log file can't be opened for appending.
 */
#include <time.h>
#include "stub.h"

static FILE *open_log(void)
{
    char path[VAL];
    home_path(path, VAL, "NtWebClient.log");
    return fopen(path, "a");
}

static void put(const char *kind, const uint16_t *msg, const uint16_t *file, int line, intptr_t root)
{
    char m[LINE], f[VAL], stamp[32];
    time_t now = time(NULL);
    FILE *log = open_log();
    if (!log)
        return;
    u16_to_u8(msg, m, LINE);
    u16_to_u8(file, f, VAL);
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&now));
    fprintf(log, "%s %s [%ld] %s(%d): %s\n", stamp, kind, (long)root, f, line, m);
    fclose(log);
}

int NtWebClientLog_Initialize(const uint16_t *rootkey)
{
    FILE *log = open_log();
    (void)rootkey;
    if (!log)
        return 0;
    fclose(log);
    return 1;
}

void NtWebClientLog_Finalize(void) { }

void WebClientMsgLogW(int level, const uint16_t *msg, const uint16_t *file, int line, intptr_t root)
{
    char kind[32];
    snprintf(kind, sizeof kind, "LOG %d", level);
    put(kind, msg, file, line, root);
}

void WebClientMsgErrW(int errId, int detail, const uint16_t *msg, const uint16_t *file, int line, intptr_t root)
{
    char kind[48];
    snprintf(kind, sizeof kind, "ERR %d/%d", errId, detail);
    put(kind, msg, file, line, root);
}
