/* Stand-in for MAPI32.DLL, the mail system's Simple MAPI, which this machine lacks.
 * MAPISendMail writes each message into its own folder of the outbox ($MAPI_OUTBOX, or else
 * mapi_outbox in the user's temp folder, $TMPDIR or /tmp): message.txt holds the recipients,
 * the subject, the attachments' names and the body; a copy of each attachment lies beside it
 * under its display name. No window is shown (MAPI_DIALOG): the message is sent as handed.
 * Structures as the callers marshal them (Simple MAPI's layouts, ULONG as 32 bits). */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <sys/stat.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

typedef unsigned int ULONG;

typedef struct {
    ULONG ulReserved;
    ULONG ulRecipClass;
    char *lpszName;
    char *lpszAddress;
    ULONG ulEIDSize;
    void *lpEntryID;
} MapiRecipDesc;

typedef struct {
    ULONG ulReserved;
    ULONG flFlags;
    ULONG nPosition;
    char *lpszPathName;
    char *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    ULONG ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    ULONG flFlags;
    MapiRecipDesc *lpOriginator;
    ULONG nRecipCount;
    MapiRecipDesc *lpRecips;
    ULONG nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

static const char *recip_classes[] = { "From", "To", "Cc", "Bcc" };

static int make_dirs(char *path)
{
    for (char *p = path + 1; *p; p++) {
        if (*p == '/') {
            *p = 0;
            if (mkdir(path, 0700) != 0 && errno != EEXIST)
                return -1;
            *p = '/';
        }
    }
    return mkdir(path, 0700) != 0 && errno != EEXIST ? -1 : 0;
}

/* The name the attachment goes under: its display name, else the file name of its path. */
static const char *display_name(const MapiFileDesc *file)
{
    const char *slash;
    if (file->lpszFileName && *file->lpszFileName)
        return file->lpszFileName;
    slash = strrchr(file->lpszPathName, '/');
    return slash ? slash + 1 : file->lpszPathName;
}

static int copy_file(const char *from, const char *to)
{
    char buffer[65536];
    size_t n;
    int result = 0;
    FILE *in = fopen(from, "rb"), *out = in ? fopen(to, "wb") : NULL;
    if (!in || !out)
        result = -1;
    while (result == 0 && (n = fread(buffer, 1, sizeof buffer, in)) > 0)
        if (fwrite(buffer, 1, n, out) != n)
            result = -1;
    if (in && ferror(in))
        result = -1;
    if (in)
        fclose(in);
    if (out && fclose(out) != 0)
        result = -1;
    return result;
}

ULONG MAPISendMail(void *session, void *ui_param, MapiMessage *message, ULONG flags, ULONG reserved)
{
    static unsigned counter;
    char folder[4096], path[4096];
    const char *outbox = getenv("MAPI_OUTBOX"), *temp = getenv("TMPDIR");
    struct stat st;
    FILE *text;
    ULONG i;
    (void)session; (void)ui_param; (void)flags; (void)reserved;

    if (!message || (message->nRecipCount == 0 && message->nFileCount == 0
                     && !(message->lpszSubject && *message->lpszSubject)
                     && !(message->lpszNoteText && *message->lpszNoteText)))
        return MAPI_E_FAILURE;
    for (i = 0; i < message->nFileCount; i++)
        if (!message->lpFiles[i].lpszPathName || stat(message->lpFiles[i].lpszPathName, &st) != 0
            || !S_ISREG(st.st_mode))
            return MAPI_E_ATTACHMENT_NOT_FOUND;

    if (outbox && *outbox)
        snprintf(folder, sizeof folder, "%s", outbox);
    else
        snprintf(folder, sizeof folder, "%s/mapi_outbox", temp && *temp ? temp : "/tmp");
    if (make_dirs(folder) != 0)
        return MAPI_E_FAILURE;
    /* One folder a message, named by the time it was sent. */
    do {
        snprintf(path, sizeof path, "%s/%lld-%d-%u", folder, (long long)time(NULL), (int)getpid(), ++counter);
    } while (mkdir(path, 0700) != 0 && errno == EEXIST);
    if (stat(path, &st) != 0)
        return MAPI_E_FAILURE;
    snprintf(folder, sizeof folder, "%s", path);

    for (i = 0; i < message->nFileCount; i++) {
        snprintf(path, sizeof path, "%s/%s", folder, display_name(&message->lpFiles[i]));
        if (copy_file(message->lpFiles[i].lpszPathName, path) != 0)
            return MAPI_E_FAILURE;
    }

    snprintf(path, sizeof path, "%s/message.txt", folder);
    if (!(text = fopen(path, "w")))
        return MAPI_E_FAILURE;
    if (message->lpOriginator)
        fprintf(text, "From: %s <%s>\n", message->lpOriginator->lpszName ? message->lpOriginator->lpszName : "",
                message->lpOriginator->lpszAddress ? message->lpOriginator->lpszAddress : "");
    for (i = 0; i < message->nRecipCount; i++) {
        const MapiRecipDesc *recip = &message->lpRecips[i];
        fprintf(text, "%s: %s <%s>\n", recip_classes[recip->ulRecipClass < 4 ? recip->ulRecipClass : 1],
                recip->lpszName ? recip->lpszName : "", recip->lpszAddress ? recip->lpszAddress : "");
    }
    fprintf(text, "Subject: %s\n", message->lpszSubject ? message->lpszSubject : "");
    for (i = 0; i < message->nFileCount; i++)
        fprintf(text, "Attachment: %s (from %s)\n", display_name(&message->lpFiles[i]), message->lpFiles[i].lpszPathName);
    fprintf(text, "\n%s", message->lpszNoteText ? message->lpszNoteText : "");
    return fclose(text) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
