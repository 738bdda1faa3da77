/* Stand-in for the native metrics.dll, which can't be had.
 * Keeps the page total and the monthly milestones in a small text file (metrics.dat) and appends
 * every recorded event to metrics_events.log, both in $WELVITOR_METRICS_DIR or else in
 * ~/.config/Welvitor/Pro/13. metrics.dat lines: "total_pages N" and "milestone SECONDS PAGES". */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <errno.h>
#include <sys/stat.h>

#define MAX_MILESTONES 512

typedef struct { long long date; long long pages; } milestone;

typedef struct {
    long long this_month_start_date;
    int last_month_pages;
    int this_month_pages;
} monthly_data;

static long long total_pages;
static milestone milestones[MAX_MILESTONES];
static int milestone_count;

static void data_dir(char *out, size_t size)
{
    const char *dir = getenv("WELVITOR_METRICS_DIR");
    if (dir && *dir) {
        snprintf(out, size, "%s", dir);
    } else if (getenv("XDG_CONFIG_HOME") && *getenv("XDG_CONFIG_HOME")) {
        snprintf(out, size, "%s/Welvitor/Pro/13", getenv("XDG_CONFIG_HOME"));
    } else {
        snprintf(out, size, "%s/.config/Welvitor/Pro/13", getenv("HOME") ? getenv("HOME") : ".");
    }
    for (char *p = out + 1; *p; p++) {
        if (*p == '/') { *p = 0; mkdir(out, 0755); *p = '/'; }
    }
    mkdir(out, 0755);
}

static void data_file(char *out, size_t size, const char *name)
{
    char dir[4096];
    data_dir(dir, sizeof dir);
    snprintf(out, size, "%s/%s", dir, name);
}

static int load(void)
{
    char path[4200], key[32];
    long long a, b;
    FILE *f;
    total_pages = 0;
    milestone_count = 0;
    data_file(path, sizeof path, "metrics.dat");
    if (!(f = fopen(path, "r")))
        return 0;
    while (fscanf(f, "%31s", key) == 1) {
        if (!strcmp(key, "total_pages") && fscanf(f, "%lld", &a) == 1) {
            total_pages = a;
        } else if (!strcmp(key, "milestone") && fscanf(f, "%lld %lld", &a, &b) == 2
                   && milestone_count < MAX_MILESTONES) {
            milestones[milestone_count].date = a;
            milestones[milestone_count].pages = b;
            milestone_count++;
        }
    }
    fclose(f);
    return 1;
}

static int save(void)
{
    char path[4200];
    FILE *f;
    data_file(path, sizeof path, "metrics.dat");
    if (!(f = fopen(path, "w")))
        return 0;
    fprintf(f, "total_pages %lld\n", total_pages);
    for (int i = 0; i < milestone_count; i++)
        fprintf(f, "milestone %lld %lld\n", milestones[i].date, milestones[i].pages);
    return fclose(f) == 0;
}

static const milestone *find_milestone(long long date)
{
    for (int i = 0; i < milestone_count; i++)
        if (milestones[i].date == date)
            return &milestones[i];
    return NULL;
}

static int add_milestone(long long date, long long pages)
{
    milestone *m = (milestone *)find_milestone(date);
    if (!m) {
        if (milestone_count >= MAX_MILESTONES)
            return 0;
        m = &milestones[milestone_count++];
        m->date = date;
    }
    m->pages = pages;
    return save();
}

static long long month_start(int months_back)
{
    time_t now = time(NULL);
    struct tm tm = *localtime(&now);
    tm.tm_mday = 1;
    tm.tm_hour = tm.tm_min = tm.tm_sec = 0;
    tm.tm_mon -= months_back;
    tm.tm_isdst = -1;
    return (long long)mktime(&tm);
}

void RecordEvent_FromSTA(const char *install_source, const char *language, const char *event_name,
                         const char *license_status, const char *license_id, const char *context)
{
    char path[4200];
    FILE *f;
    data_file(path, sizeof path, "metrics_events.log");
    if (!(f = fopen(path, "a")))
        return;
    fprintf(f, "%lld\t%s\t%s\t%s\t%s\t%s\t%s\n", (long long)time(NULL),
            install_source ? install_source : "", language ? language : "", event_name ? event_name : "",
            license_status ? license_status : "", license_id ? license_id : "", context ? context : "");
    fclose(f);
}

int get_total_pages_from_product_score(void)
{
    load();
    return (int)total_pages;
}

int create_and_init_monthly_milestone_table(void)
{
    return load() || save();
}

int get_monthly_average(void)
{
    load();
    if (milestone_count < 2)
        return 0;
    return (int)((milestones[milestone_count - 1].pages - milestones[0].pages) / (milestone_count - 1));
}

int new_monthly_milestone(long long date, long long pages)
{
    load();
    return add_milestone(date, pages);
}

long long get_last_milestone_date(void)
{
    long long last = 0;
    load();
    for (int i = 0; i < milestone_count; i++)
        if (milestones[i].date > last)
            last = milestones[i].date;
    return last;
}

/* Opens this month with a milestone holding the current total, then reports the pages processed
 * since it and, when last month has one too, the pages processed during last month. */
monthly_data execute_monthly_calc(void)
{
    monthly_data data = { 0, 0, 0 };
    long long this_month = month_start(0), last_month = month_start(1);
    const milestone *current, *previous;
    load();
    if (!find_milestone(this_month))
        add_milestone(this_month, total_pages);
    current = find_milestone(this_month);
    previous = find_milestone(last_month);
    data.this_month_start_date = this_month;
    data.this_month_pages = (int)(total_pages - current->pages);
    if (previous)
        data.last_month_pages = (int)(current->pages - previous->pages);
    return data;
}
