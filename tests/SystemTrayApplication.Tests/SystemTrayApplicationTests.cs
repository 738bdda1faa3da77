/*
 * Checks the tray application's view models and URL builder against real state: a workflows file
 * in the temp folder, a recent-files registry key, and licence status values. Tests run one at a
 * time because they write under the current user's registry.
 */
using System;
using System.IO;
using System.Linq;
using LicenseInformationSWIG;
using Microsoft.Win32;
using SystemTrayApplication;
using WelvitorInteropServices;
using WorkflowsManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SystemTrayApplicationTests
{
    [Fact]
    public void DiscoverProgressFollowsWorkflowsSetDone()
    {
        var file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var model = new DiscoverViewModel(new Workflows(file));
        Assert.Equal("Upload a document to start", model.DiscoverProgressText);
        Assert.Equal("Upload Discover Document", model.DiscoverTitle);

        // Marking workflow 3 done moves the progress text on. The expected opacities are one
        // segment at 0 and four at 1. A fresh Workflows over the same file sees the change, so the
        // status was saved.
        model.Workflows.SetStatus(3, WorkflowStatus.Done);
        model.UpdateProgress();

        Assert.Equal("Now convert to an editable document", model.DiscoverProgressText);
        Assert.Equal(new float[] { 0, 1, 1, 1, 1 }, model.SegmentedProgressBar.Segments.Select(s => s.Opacity));
        Assert.False(model.AllWorkflowsCompleted());
        Assert.True(new Workflows(file).Started());

        foreach (var workflow in model.Workflows.GetAll())
            model.Workflows.SetStatus(workflow.Id, WorkflowStatus.Done);
        // A new view model over the same file reads every workflow as done.
        Assert.True(new DiscoverViewModel(new Workflows(file)).AllWorkflowsCompleted());
        File.Delete(file);
    }

    [Fact]
    public void RecentDocumentsShowFileNamesOrNoRecentDocuments()
    {
        const string key = @"Software\Welvitor\Pro\13\Recent File List";
        using (var recent = Registry.CurrentUser.CreateSubKey(key))
        {
            recent.SetValue("File1", "/home/user/Documents/report.pdf");
            // The empty File2 entry is skipped, leaving report.pdf as the only file.
            recent.SetValue("File2", "");
        }
        try
        {
            var files = new RecentFilesViewModel().RecentFiles;
            Assert.Equal("report.pdf", files.Single().FileName);
            Assert.Equal("/home/user/Documents/report.pdf", files.Single().Path);
        }
        finally
        {
            Registry.CurrentUser.DeleteSubKeyTree(key);
        }

        // With the key deleted, the list holds one placeholder entry with an empty path.
        var none = new RecentFilesViewModel().RecentFiles.Single();
        Assert.Equal("No recent documents", none.FileName);
        Assert.Equal(string.Empty, none.Path);
    }

    [Fact]
    public void FooterUrlsCarryTheLicenceStatusAndTrial()
    {
        var buy = UrlCreator.GetBuyNowUrl(UrlCreator.Location.Sta, "web store", ERegistrationStatus.kERegistrationStatusEvaluation,
            9, "de", 6);
        // Evaluation status appears as license=1 and trial-expired as license=2. The space in the
        // source is encoded as %20, and the other arguments go into the query in order.
        Assert.Equal("https://www.vendor.example/buy?location=Sta&source=web%20store&license=1&trialdays=9&lang=de&days=6", buy);

        var sales = UrlCreator.GetContactSalesUrl(UrlCreator.Location.Sta, null, ERegistrationStatus.kERegistrationStatusTrialExpired,
            0, "en", 20);
        Assert.StartsWith("https://www.vendor.example/contact-sales?", sales);
        Assert.Contains("license=2", sales);
    }
}
