using System.Threading;
using TallComponents.Licensing;

namespace CaldaTra.Engine;

/// <summary>
/// Registers the PDFKit.NET license for this process.
/// Idempotent: safe to call from every entry point.
/// </summary>
public static class PdfKitLicense
{
    private static int _done;

    public static void EnsureRegistered()
    {
        // Exchange sets the flag atomically, so concurrent first callers register the keys once
        // only.
        if (Interlocked.Exchange(ref _done, 1) == 1)
            return;

        LicenseCollection.Add("PDFKit.NET 5.0 Client Application Key", "<PDFKIT_5_LICENSE_KEY>");
        LicenseCollection.Add("PDFKit.NET 6.0 Client Application Key", "<PDFKIT_6_LICENSE_KEY>");
    }
}
