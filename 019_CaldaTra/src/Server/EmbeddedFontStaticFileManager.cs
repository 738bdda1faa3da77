using System.Collections.Concurrent;
using System.Text;
using CaldaTra.Native;
using Serilog;

namespace CaldaTra.Server;

public sealed class EmbeddedFontStaticFileManager
{
    private readonly string _root;

    // Per-connection exclusive lock on a marker file. Sweeps only remove a folder they
    // can take this lock on, so one embedded engine instance can never recursively
    // delete another live instance's WOFF as "orphaned".
    private const string OwnerFileName = ".owner";
    private readonly ConcurrentDictionary<string, FileStream> _owned = new();

    public EmbeddedFontStaticFileManager(string rootDirectory)
    {
        _root = rootDirectory;
        Directory.CreateDirectory(_root);
    }

    public void Write(string connectionId, IEnumerable<EmbeddedFontInfo> fonts, Func<string, byte[]?> woffSource)
    {
        var id = SanitizeConnectionId(connectionId);
        var dir = Path.Combine(_root, $"doc-{id}");
        Directory.CreateDirectory(dir);
        // The exclusive owner marker lands as soon as the folder exists, before a single
        // font byte is written, so a concurrent instance's orphan sweep leaves it alone.
        _owned.GetOrAdd(id, _ => new FileStream(Path.Combine(dir, OwnerFileName),
            FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));

        var css = new StringBuilder();
        foreach (var font in fonts)
        {
            var woff = woffSource(font.Id);
            if (woff == null) continue;

            var woffPath = Path.Combine(dir, $"{font.Id}.woff");
            // A font id with separators or ".." could resolve outside the folder; such fonts are
            // skipped with no file and no CSS entry.
            if (!IsInsideDirectory(dir, woffPath))
            {
                Log.Warning("Skipping embedded font {FontId}: its file name leaves the font folder", font.Id);
                continue;
            }

            File.WriteAllBytes(woffPath, woff);
            css.AppendLine("@font-face {");
            css.AppendLine($"  font-family: \"{font.Id}\";");
            css.AppendLine($"  src: url(\"{font.Id}.woff\") format(\"woff\");");
            css.AppendLine("  font-weight: normal;");
            css.AppendLine("  font-style: normal;");
            css.AppendLine("  font-display: swap;");
            css.AppendLine("}");
        }
        // Written even when no font produced bytes, leaving an empty stylesheet.
        File.WriteAllText(Path.Combine(dir, "fonts.css"), css.ToString(), Encoding.UTF8);
    }

    public void Delete(string connectionId)
    {
        // Sanitizing the same way as Write makes both resolve to the same folder.
        var id = SanitizeConnectionId(connectionId);
        var dir = Path.Combine(_root, $"doc-{id}");
        // The marker is released first, since its open handle would make the recursive delete
        // fail.
        if (_owned.TryRemove(id, out var marker)) marker.Dispose();
        try
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, recursive: true);
        }
        catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
        {
            // A handle still open on this folder makes the recursive delete fail. That must
            // not escape into the caller; leftovers are removed by the startup sweep.
            Log.Warning(ex, "Could not remove font folder {Dir} yet; it is still in use", dir);
        }
    }

    /// <summary>Removes 'doc-' folders in the output root that no live document owns.
    /// The root is shared by every embedded host; folders whose owner marker is held by
    /// another live instance are left untouched.</summary>
    public void SweepOrphans(IReadOnlySet<string> liveConnectionIds)
    {
        if (!Directory.Exists(_root)) return;
        foreach (var dir in Directory.EnumerateDirectories(_root, "doc-*"))
        {
            var id = Path.GetFileName(dir)["doc-".Length..];
            if (liveConnectionIds.Contains(id)) continue;
            try
            {
                // A marker we hold for an id not in the live set is ours but idle, so it is
                // released and the folder removed.
                if (_owned.TryRemove(id, out var marker))
                    marker.Dispose(); // ours and idle (e.g. re-initialize) -> reclaimable
                else if (IsHeldByAnotherProcess(dir))
                    continue;
                Directory.Delete(dir, recursive: true);
            }
            catch { /* best-effort: the next startup sweep retries */ }
        }
    }

    // A folder whose marker file cannot be opened exclusively belongs to another live instance.
    private static bool IsHeldByAnotherProcess(string dir)
    {
        var path = Path.Combine(dir, OwnerFileName);
        // A folder without a marker has no owner to protect and is reclaimable.
        if (!File.Exists(path)) return false;
        try
        {
            using var _ = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            return false; // nobody holds it: reclaimable
        }
        catch (IOException)
        {
            return true;
        }
    }

    private static bool IsInsideDirectory(string dir, string path)
    {
        // The trailing separator stops "doc-a" from matching a sibling such as "doc-ab".
        var baseDir = Path.GetFullPath(dir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            + Path.DirectorySeparatorChar;
        var full = Path.GetFullPath(path);
        // Any separator after the base means a subfolder, so only files directly in the folder
        // pass.
        return full.StartsWith(baseDir, StringComparison.Ordinal)
            && full.IndexOfAny(new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar }, baseDir.Length) < 0;
    }

    private static string SanitizeConnectionId(string id)
    {
        var sb = new StringBuilder(id.Length);
        foreach (var ch in id)
        {
            // Everything else is dropped, so "a/b" and "ab" map to the same folder.
            if (char.IsLetterOrDigit(ch) || ch is '-' or '_')
                sb.Append(ch);
        }
        return sb.ToString();
    }
}
