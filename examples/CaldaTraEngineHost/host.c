/* A native host of the embeddable form engine, as the native programs that embed it call it: loads
 * the NativeAOT library, opens a PDF form, sets one field, saves and writes the saved PDF.
 *
 *   caldatra-engine-host <library.so> <form.pdf> <field name> <new value> <saved.pdf>
 */
#define _XOPEN_SOURCE 700
#include <dlfcn.h>
#include <ftw.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef void (*emit_fn)(const char *session, const char *envelope);
static int (*engine_initialize)(const char *options, emit_fn emit);
static int (*engine_create_session)(char *session, int capacity);
static int (*engine_send)(const char *session, const char *envelope);
static int (*engine_close_session)(const char *session);
static int (*engine_shutdown)(void);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t arrived = PTHREAD_COND_INITIALIZER;
static char *envelopes[256];
static int received;
static char folder[] = "/tmp/caldatra-host-XXXXXX";

/* Called on the engine's threads: keeps a copy of each envelope for the main thread. */
static void on_emit(const char *session, const char *envelope)
{
    pthread_mutex_lock(&lock);
    if (received < 256)
        envelopes[received++] = strdup(envelope);
    pthread_cond_broadcast(&arrived);
    pthread_mutex_unlock(&lock);
}

/* Waits up to 30 s for an envelope of the given type after those already seen. */
static const char *wait_for(const char *type, int *seen)
{
    char pattern[128];
    struct timespec deadline;
    const char *found = NULL;
    snprintf(pattern, sizeof pattern, "\"type\":\"%s\"", type);
    clock_gettime(CLOCK_REALTIME, &deadline);
    deadline.tv_sec += 30;
    pthread_mutex_lock(&lock);
    while (!found)
    {
        for (; *seen < received && !found; (*seen)++)
            if (strstr(envelopes[*seen], pattern))
                found = envelopes[*seen];
        if (!found && pthread_cond_timedwait(&arrived, &lock, &deadline) != 0)
            break;
    }
    pthread_mutex_unlock(&lock);
    if (!found)
        fprintf(stderr, "no %s from the engine\n", type);
    return found;
}

/* Copies text into a JSON string body, escaping quotes and backslashes. */
static void json_text(char *out, const char *text)
{
    for (; *text; text++)
    {
        if (*text == '"' || *text == '\\')
            *out++ = '\\';
        *out++ = *text;
    }
    *out = 0;
}

static int base64_value(char c)
{
    const char *digits = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    const char *at = c ? strchr(digits, c) : NULL;
    return at ? (int)(at - digits) : -1;
}

static int remove_entry(const char *path, const struct stat *info, int flag, struct FTW *walk)
{
    return remove(path);
}

/* Removes the temp folder (fonts, logs) when the host exits. */
static void remove_folder(void)
{
    nftw(folder, remove_entry, 16, FTW_DEPTH | FTW_PHYS);
}

/* Decodes the base64 text up to its closing quote into out; returns the byte count. */
static size_t base64_decode(const char *text, unsigned char *out)
{
    size_t length = 0;
    unsigned bits = 0;
    int count = 0, value;
    for (; *text && *text != '"'; text++)
    {
        if ((value = base64_value(*text)) < 0)
            continue;
        bits = (bits << 6) | (unsigned)value;
        if ((count += 6) >= 8)
            out[length++] = (unsigned char)(bits >> (count -= 8));
    }
    return length;
}

#define LOAD(name, symbol) \
    if (!(*(void **)&name = dlsym(library, symbol))) { fprintf(stderr, "%s missing\n", symbol); return 1; }

int main(int argc, char **argv)
{
    if (argc != 6)
    {
        fprintf(stderr, "usage: %s <library.so> <form.pdf> <field name> <new value> <saved.pdf>\n", argv[0]);
        return 2;
    }
    void *library = dlopen(argv[1], RTLD_NOW);
    if (!library)
    {
        fprintf(stderr, "%s\n", dlerror());
        return 1;
    }
    LOAD(engine_initialize, "xfa_engine_initialize");
    LOAD(engine_create_session, "xfa_engine_create_session");
    LOAD(engine_send, "xfa_engine_send");
    LOAD(engine_close_session, "xfa_engine_close_session");
    LOAD(engine_shutdown, "xfa_engine_shutdown");

    char options[1024], session[64];
    char *message = malloc(strlen(argv[2]) * 2 + strlen(argv[3]) * 2 + strlen(argv[4]) * 2 + 256);
    char name[512], value[512], path[1024];
    int seen = 0, result;
    if (!mkdtemp(folder) || strlen(argv[2]) > 500 || strlen(argv[3]) > 250 || strlen(argv[4]) > 250)
        return 2;
    atexit(remove_folder);
    snprintf(options, sizeof options,
             "{\"fontsDirectory\":\"%s\",\"fontsOutputDirectory\":\"%s/fonts\",\"fontsBaseUrl\":\"/fonts\",\"logDirectory\":\"%s/logs\"}",
             folder, folder, folder);
    if ((result = engine_initialize(options, on_emit)) != 0 || (result = engine_create_session(session, sizeof session)) != 0)
    {
        fprintf(stderr, "engine start failed: %d\n", result);
        return 1;
    }

    json_text(path, argv[2]);
    sprintf(message, "{\"type\":\"SendOpen\",\"payload\":{\"filePath\":\"%s\"}}", path);
    if (engine_send(session, message) != 0 || !wait_for("ReceiveInfo", &seen))
        return 1;
    printf("opened %s\n", argv[2]);

    json_text(name, argv[3]);
    json_text(value, argv[4]);
    sprintf(message, "{\"type\":\"SendUpdate\",\"payload\":{\"name\":\"%s\",\"value\":\"%s\",\"EventType\":\"update\"}}", name, value);
    if (engine_send(session, message) != 0 || !wait_for("ReceiveUpdated", &seen))
        return 1;
    printf("set %s to %s\n", argv[3], argv[4]);

    const char *fetched;
    if (engine_send(session, "{\"type\":\"SendSave\",\"payload\":null}") != 0 || !(fetched = wait_for("ReceiveFetched", &seen)))
        return 1;
    const char *data = strstr(fetched, "base64,");
    unsigned char *pdf = malloc(strlen(fetched));
    size_t length = data ? base64_decode(data + 7, pdf) : 0;
    FILE *out = fopen(argv[5], "wb");
    if (!length || !out || fwrite(pdf, 1, length, out) != length)
    {
        fprintf(stderr, "could not write %s\n", argv[5]);
        return 1;
    }
    fclose(out);
    printf("saved %zu bytes to %s\n", length, argv[5]);

    engine_close_session(session);
    return engine_shutdown();
}
