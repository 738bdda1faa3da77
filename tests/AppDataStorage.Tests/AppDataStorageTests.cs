/*
 * Checks two storage helpers against temporary files. JsonFile reads typed values by dotted key
 * paths, and a TimerOptions built on it takes its period from the same file. JsonStoreCollection
 * stores a list at a path that does not yet exist and loads it back.
 */
using System.Collections.Generic;
using System.IO;
using AppDataStorage;
using Xunit;

public class AppDataStorageTests
{
    [Fact]
    public void JsonFileReadsValuesByDottedPath()
    {
        var path = Path.GetTempFileName();
        File.WriteAllText(path, "{\"system_tray_application\":{\"name\":\"tray\",\"discover\":{\"period_in_seconds\":60},\"enabled\":true}}");
        var file = new JsonFile(path);
        Assert.Equal("tray", file.GetStringValue("system_tray_application.name"));
        Assert.Equal(60, file.GetIntegerValue("system_tray_application.discover.period_in_seconds"));
        Assert.True(file.GetBooleanValue("system_tray_application.enabled"));
        // A key that is not in the file yields null instead of a default value.
        Assert.Null(file.GetIntegerValue("system_tray_application.missing"));
        Assert.Equal(60, new TimerOptions("discover", 1, 2, file).PeriodInSeconds);
        // Rewriting the same path with text that is not JSON makes the constructor itself throw,
        // so the file is parsed when the object is built.
        File.WriteAllText(path, "not json");
        Assert.Throws<JsonFileException>(() => new JsonFile(path));
    }

    [Fact]
    public void JsonStoreCollectionStoresThenLoadsBack()
    {
        var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var store = new JsonStoreCollection<List<string>>("unused.json", path);
        // The path is new and random, so nothing is there to load yet and the result is null.
        Assert.Null(store.LoadCollection());
        Assert.True(store.StoreCollection(new List<string> { "a", "b" }));
        Assert.Equal(new[] { "a", "b" }, store.LoadCollection());
    }
}
