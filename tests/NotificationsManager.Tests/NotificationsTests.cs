/*
 * Tests the notifications manager end to end. Each test writes a configuration.json whose timers
 * fire either at once or an hour later, builds Notifications over it, and then polls the JSON
 * notifications file for the texts that appear. The constructor points the metrics environment
 * variable at a fresh temp folder. Dispose removes the first-run registry value and that folder,
 * so one test's trial state and files never reach the next. Tests run one at a time because they
 * share that registry value, the environment variable, and timers firing in the background.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AppDataStorage;
using Microsoft.Win32;
using NotificationsManager;
using WorkflowsManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class NotificationsTests : IDisposable
{
    const string PreferencesKey = @"SOFTWARE\Welvitor\Pro\13\Settings\Preferences\kPreferences";
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public NotificationsTests()
    {
        Directory.CreateDirectory(dir);
        // The page-count test writes metrics.dat into this same folder, the one this variable
        // names.
        Environment.SetEnvironmentVariable("WELVITOR_METRICS_DIR", dir);
    }

    public void Dispose()
    {
        using (var key = Registry.CurrentUser.OpenSubKey(PreferencesKey, true))
        {
            // With false, DeleteValue does not throw for a missing value. key is null when the
            // subkey was never created.
            key?.DeleteValue("kFirstRunDate", false);
        }
        Directory.Delete(dir, true);
    }

    static void SetFirstRun(int daysAgo)
    {
        using (var key = Registry.CurrentUser.CreateSubKey(PreferencesKey))
        {
            // The value is "d: " followed by Unix seconds, so SetFirstRun(3) stores the time three
            // days before now.
            key.SetValue("kFirstRunDate", "d: " + DateTimeOffset.UtcNow.AddDays(-daysAgo).ToUnixTimeSeconds());
        }
    }

    static string Timer(string name, bool now)
    {
        // A due time of 0 seconds fires the timer at once, while 3600 puts it an hour out, past
        // the end of any test.
        return $"\"{name}\":{{\"duetime_in_seconds\":{(now ? 0 : 3600)},\"period_in_seconds\":0}}";
    }

    // Builds Notifications from configuration.json with the named timers firing at once.
    Notifications Start(string notificationsFile, bool licence = false, bool discover = false,
        bool milestones = false, bool monthly = false, string extra = "", Workflows workflows = null)
    {
        var config = Path.Combine(dir, "configuration.json");
        // extra goes inside system_tray_application after the four timers, so it must begin with a
        // comma. days_since_first_run sits in a separate section with the value 3.
        File.WriteAllText(config, "{\"system_tray_application\":{" + Timer("licence_status_timer", licence) + "," +
            Timer("discover_notification_timer", discover) + "," + Timer("milestones_notification_timer", milestones) +
            "," + Timer("monthly_notification_timer", monthly) + extra + "}, \"welvitor_pro\":{\"days_since_first_run\":3}}");
        // A Workflows over workflows.json in the temp folder is used unless the test passes one.
        return new Notifications(new JsonFile(config), workflows ?? new Workflows(Path.Combine(dir, "workflows.json")),
            new NotificationsStorageJson(notificationsFile));
    }

    static List<string> Texts(string notificationsFile, int expected)
    {
        var texts = new List<string>();
        // Polls every 100 ms, at most 100 times or about ten seconds, rereading the file each
        // time. It stops as soon as at least the expected number of texts is stored.
        for (int i = 0; i < 100 && texts.Count < expected; i++)
        {
            Thread.Sleep(100);
            texts = new NotificationsStorageJson(notificationsFile).LoadNotifications().Select(n => n.Text).ToList();
        }
        return texts;
    }

    [Fact]
    public void LicenceNoticeFollowsTheTrialWithoutDuplicates()
    {
        var file = Path.Combine(dir, "notifications.json");
        SetFirstRun(3);
        var first = Start(file, licence: true);
        // Three days after first run the notice counts 11 days left, which fits the 14-day trial
        // named in the next test.
        Assert.Equal(new[] { "You have 11 days remaining in your trial." }, Texts(file, 1));

        // A second manager over the same file must not add the same notice again. The one-second
        // sleep gives its timer time to fire.
        Start(file, licence: true);
        Thread.Sleep(1000);
        Assert.Single(Texts(file, 1));

        // Thirty days after first run the trial is over, so the expired notice is stored beside
        // the earlier one, making two.
        SetFirstRun(30);
        Start(file, licence: true);
        Assert.Contains("Your trial license has expired.", Texts(file, 2));
    }

    [Fact]
    public void LicenceNoticeBeforeFirstRunAsksToStartTheTrial()
    {
        var file = Path.Combine(dir, "notifications.json");
        Start(file, licence: true);
        Assert.Equal(new[] { "Get started by signing up for a free 14-day trial." }, Texts(file, 1));
    }

    [Fact]
    public void DiscoverNoticeComesOnlyWhileNoWorkflowHasStarted()
    {
        var file = Path.Combine(dir, "notifications.json");
        Start(file, discover: true);
        Assert.Equal(new[] { "Discover Welvitor PDF Software" }, Texts(file, 1));

        var started = Path.Combine(dir, "started.json");
        var workflows = new Workflows(Path.Combine(dir, "workflows.json"));
        // Workflow 2's done status is saved to workflows.json, which the fresh Workflows passed
        // below reads back.
        workflows.SetStatus(2, WorkflowStatus.Done);
        Start(started, discover: true, workflows: new Workflows(Path.Combine(dir, "workflows.json")));
        Thread.Sleep(1000);
        Assert.Empty(Texts(started, 0));
    }

    [Fact]
    public void LicenceAndDiscoverNoticesDueTogetherAreBothStored()
    {
        // Ten runs, each with its own file, repeat the case where both timers fire together. Every
        // run must store both notices.
        for (int run = 0; run < 10; run++)
        {
            var file = Path.Combine(dir, run + ".json");
            Start(file, licence: true, discover: true);
            Assert.Equal(2, Texts(file, 2).Count);
        }
    }

    [Fact]
    public void DiscoverTabSwitchedOffInConfigurationMakesNoDiscoverNotice()
    {
        var file = Path.Combine(dir, "notifications.json");
        Start(file, discover: true, extra: ",\"discover_tab\":{\"enabled\":false}");
        Thread.Sleep(1000);
        Assert.Empty(Texts(file, 0));
    }

    [Fact]
    public void PageCountsGiveTheReachedMilestoneAndTheMonthlySummary()
    {
        var now = DateTime.Now;
        // Both stamps are local midnight on the first of a month, in Unix seconds: one for this
        // month and one for last month.
        long thisMonth = new DateTimeOffset(new DateTime(now.Year, now.Month, 1)).ToUnixTimeSeconds();
        long lastMonth = new DateTimeOffset(new DateTime(now.Year, now.Month, 1).AddMonths(-1)).ToUnixTimeSeconds();
        // With 400 pages at last month's mark, 1000 at this month's and 1200 in total, last month
        // gives 1000 − 400 = 600 and this month 1200 − 1000 = 200, as the summary text expects.
        // The 1000 mark is also the milestone reported.
        File.WriteAllText(Path.Combine(dir, "metrics.dat"),
            $"total_pages 1200\nmilestone {lastMonth} 400\nmilestone {thisMonth} 1000\n");
        var file = Path.Combine(dir, "notifications.json");

        Start(file, milestones: true, monthly: true);
        var texts = Texts(file, 3);

        Assert.Contains("You have just reached 1000 pages processed.", texts);
        Assert.Contains("Track Your Efficiency", texts);
        Assert.Contains("You processed 600 pages last month and 200 so far this month.", texts);
        Assert.Equal(3, texts.Count);
    }

    [Fact]
    public void MarkAllReadAndSetStatusAreStored()
    {
        var file = Path.Combine(dir, "notifications.json");
        var notifications = Start(file);
        var notice = new Notification("Hello", NotificationType.Default);
        Assert.True(notifications.Add(notice));
        // A second notice with the same text is refused.
        Assert.False(notifications.Add(new Notification("Hello", NotificationType.Default)));
        Assert.True(notifications.HasNew());

        notifications.MarkAllRead();
        Assert.False(notifications.HasNew());
        Assert.False(notifications.SetStatus("unknown", NotificationStatus.New));
        Assert.Equal(NotificationStatus.Read, new NotificationsStorageJson(file).LoadNotifications().Single().Status);
    }

    [Fact]
    public void NoticesAreListedNewestFirst()
    {
        var notifications = Start(Path.Combine(dir, "notifications.json"));
        // A text sort, newest first, would put "…-9-…" ahead of "…-10-…" because '9' > '1'. The
        // expected order Ten, Nine therefore needs the stamps compared as times.
        Assert.True(notifications.Add(new Notification("Ten", "2017-06-16-10-00-00", NotificationType.Default)));
        Assert.True(notifications.Add(new Notification("Nine", "2017-06-16-9-00-00", NotificationType.Default)));
        Assert.Equal(new[] { "Ten", "Nine" }, notifications.GetAll().Select(n => n.Text));
    }
}
