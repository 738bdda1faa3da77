/* Stand-in for the native services_c.dll, which can't be had.
 * Builds the Buy now / Contact sales URLs from the caller's parameters, copies a workflow's
 * sample file (Workflows/<type>.pdf beside this library) into ~/.config/Welvitor/Pro/13/Workflows,
 * and frees the strings it hands out. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

static const char *workflow_names[] = {
    "EditTextAndImages", "Esign", "CreateAndOrganize", "ConvertAndCombine", "ReviewAndMarkup"
};
static const char *location_names[] = { "AboveRibbon", "OnRibbon", "Sta" };

void free_str(char *str)
{
    free(str);
}

static void encode(char *out, size_t size, const char *in)
{
    static const char hex[] = "0123456789ABCDEF";
    size_t n = 0;
    for (; in && *in && n + 4 < size; in++) {
        unsigned char c = (unsigned char)*in;
        if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || strchr("-_.~", c)) {
            out[n++] = c;
        } else {
            out[n++] = '%';
            out[n++] = hex[c >> 4];
            out[n++] = hex[c & 15];
        }
    }
    out[n] = 0;
}

static char *make_url(const char *page, int location, const char *install_source, int license_status,
                      int trial_days_remaining, const char *language, int days_from_first_run)
{
    char source[512], lang[64], *url = malloc(1024);
    encode(source, sizeof source, install_source);
    encode(lang, sizeof lang, language);
    snprintf(url, 1024, "https://www.vendor.example/%s?location=%s&source=%s&license=%d&trialdays=%d&lang=%s&days=%d",
             page, (location >= 0 && location < 3) ? location_names[location] : "", source, license_status,
             trial_days_remaining, lang, days_from_first_run);
    return url;
}

char *get_buy_now_url(int location, const char *install_source, int license_status, int trial_days_remaining,
                      const char *language, int days_from_first_run)
{
    return make_url("buy", location, install_source, license_status, trial_days_remaining, language,
                    days_from_first_run);
}

char *get_contact_sales_url(int location, const char *install_source, int license_status,
                            int trial_days_remaining, const char *language, int days_from_first_run)
{
    return make_url("contact-sales", location, install_source, license_status, trial_days_remaining, language,
                    days_from_first_run);
}

/* Returns the copied file's path, or "" when the type is unknown or no sample file is installed. */
char *copy_and_get_from_app_data(int workflow_type)
{
    char source[4096], target[4096], dir[4096], buffer[65536];
    Dl_info info;
    FILE *in, *out;
    size_t n;
    const char *home = getenv("HOME");

    if (workflow_type < 0 || workflow_type >= 5 || !dladdr((void *)copy_and_get_from_app_data, &info))
        return strdup("");
    snprintf(source, sizeof source, "%s", info.dli_fname);
    *(strrchr(source, '/') ? strrchr(source, '/') + 1 : source) = 0;
    strncat(source, "Workflows/", sizeof source - strlen(source) - 1);
    strncat(source, workflow_names[workflow_type], sizeof source - strlen(source) - 5);
    strcat(source, ".pdf");
    if (!(in = fopen(source, "rb")))
        return strdup("");

    if (getenv("XDG_CONFIG_HOME") && *getenv("XDG_CONFIG_HOME"))
        snprintf(dir, sizeof dir, "%s/Welvitor/Pro/13/Workflows", getenv("XDG_CONFIG_HOME"));
    else
        snprintf(dir, sizeof dir, "%s/.config/Welvitor/Pro/13/Workflows", home ? home : ".");
    for (char *p = dir + 1; *p; p++) {
        if (*p == '/') { *p = 0; mkdir(dir, 0755); *p = '/'; }
    }
    mkdir(dir, 0755);
    snprintf(target, sizeof target, "%s/%s.pdf", dir, workflow_names[workflow_type]);
    if (!(out = fopen(target, "wb"))) {
        fclose(in);
        return strdup("");
    }
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
        fwrite(buffer, 1, n, out);
    fclose(in);
    fclose(out);
    return strdup(target);
}
