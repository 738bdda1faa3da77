/*
 * Turns a drive document profile from the REST layer into a read-only COM-visible drive document,
 * and lets callers act on it through the drive agent. Parse validates the input, copies its
 * fields, builds the document profile from the server meta-data and then lays checkout info over
 * it. TakeOffline and the two content-type setters take one route: they take the first entry of
 * Paths, map it to a drive path with ExtractDrivePath, pass that to the drive agent and return its
 * result.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;

namespace weldaVo.iwObjects
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("weldaVo.iwObjects.WDriveDocument")]
    [Guid("EADD9E3F-CF34-4EFA-A749-C1866312C460")]
    [ComVisible(true)]
    [DefaultMember("Name")]
    public class WDriveDocument : IWDriveDocument
    {
        /// <summary>
        /// Only the object initializer in Parse sets these properties; the type offers no other way
        /// to change them.
        /// </summary>
        public IWDocument DocumentProfile { get; private set; }
        public string ServerUrl { get; private set; }
        public string[] Paths { get; private set; }
        public string Name { get; private set; }
        public long Size { get; private set; }
        public string Hash { get; private set; }
        public DateTime CreatedDate { get; private set; }
        public DateTime ModifiedDate { get; private set; }
        public bool Updated { get; private set; }
        public bool ServerUpdated { get; private set; }
        public bool InUse { get; private set; }
        public bool CheckedOutLocally { get; private set; }
        public bool Downloaded { get; private set; }

        /// <summary>
        /// Returns null when IsValidInput rejects the input or when any step throws; the exception
        /// is logged at debug level and swallowed, so callers must check for null.
        /// </summary>
        public static IWDriveDocument Parse(DriveDocProfile input)
        {
            Log.TraceEnter();
            WDriveDocument wdd = null;
            try
            {
                if (IsValidInput(input))
                {
                    wdd = new WDriveDocument
                    {
                        DocumentProfile = new WDocument(input.ServerMetaData, input.ServerUrl),
                        Paths = input.Paths,
                        ServerUrl = input.ServerUrl,
                        Name = input.Name,
                        Size = input.Size,
                        Hash = input.Hash,
                        CreatedDate = input.CreatedDate,
                        ModifiedDate = input.ModifiedDate,
                        Updated = input.Updated,
                        ServerUpdated = input.ServerUpdated,
                        InUse = input.InUse,
                        CheckedOutLocally = input.CheckedOutLocally,
                        Downloaded = input.Downloaded
                    };

                    // apply checkout info from server meta-data
                    ApplyCheckoutInfo(wdd.DocumentProfile, WRestConvert.ToWCheckoutInfo(input.ServerMetaData.CheckoutInfo));
                }
            }
            catch (Exception e)
            {
                Log.PublishException(ExceptionType.Debug, e, "");
            }
            // Paths[0] can be read here whenever wdd is non-null, because IsValidInput has already
            // required at least one path.
            Log.TraceExit(wdd?.DocumentProfile?.ID + " - " + wdd?.Paths?[0]);
            return wdd;
        }

        /// <summary>
        /// Lays server checkout data over the profile, and does nothing if either argument is null.
        /// InUse and IsCheckedOut are forced to true. An existing in_use_by value is kept and
        /// filled only when empty, while the checkout fields and the checked-out-by description are
        /// overwritten, even with empty values.
        /// </summary>
        private static void ApplyCheckoutInfo(IWDocument wdoc, IWCheckoutInfo docCheckoutInfo)
        {
            if (wdoc == null || docCheckoutInfo == null) return;

            if (!wdoc.InUse)
            {
                wdoc.InUse = true;
            }
            if (!wdoc.IsCheckedOut)
            {
                wdoc.IsCheckedOut = true;
            }

            if (string.IsNullOrEmpty(wdoc.in_use_by))
            {
                wdoc.in_use_by = docCheckoutInfo.in_use_by;
            }

            wdoc.checkout_path = docCheckoutInfo.checkout_path;
            wdoc.checkout_location = docCheckoutInfo.checkout_location;
            wdoc.checkout_due_date = docCheckoutInfo.checkout_due_date;
            wdoc.checkout_date = docCheckoutInfo.checkout_date;
            wdoc.checkout_comments = docCheckoutInfo.checkout_comment;
            wdoc.SetAttributeByID(WSProfileAttributeID.ATTR_ID_CHECKED_OUT_BY_DESCRIPTION, docCheckoutInfo.in_use_by_description);
        }

        /// <summary>
        /// Requires a non-null input, a non-empty server meta-data Id and at least one path; each
        /// rejection is logged with its reason.
        /// </summary>
        private static bool IsValidInput(DriveDocProfile input)
        {
            if (input is null)
            {
                Log.Debug("invalid input: null object");
                return false;
            }

            if (string.IsNullOrEmpty(input.ServerMetaData?.Id))
            {
                Log.Debug("invalid input: missing document id");
                return false;
            }

            if (input.Paths is null || !input.Paths.Any())
            {
                Log.Debug("invalid input: missing drive document path");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the first path is used. ExtractDrivePath returns null when that path is not under
        /// the drive's native root, and that result goes to the agent as it is.
        /// </summary>
        public bool TakeOffline()
        {
            Log.TraceEnter();

            if (Paths == null || !Paths.Any())
            {
                Log.TraceExit("false, reason: empty path");
                return false;
            }

            var drivePath = ExtractDrivePath(Paths[0]);
            Log.Debug("take drive document offline, drive path: " + drivePath);

            var result = WRestAgency.DriveAgent.TakeOffline(drivePath);
            Log.TraceExit($"{result}");
            return result;
        }

        public bool SetAsWorkOleLinkDocument()
        {
            return UpdateDocumentContentType("5");
        }

        public bool SetAsNormalDocument()
        {
            return UpdateDocumentContentType("D");
        }

        /// <summary>
        /// Shared by both content-type setters; takes the same first-path-to-drive-path route as
        /// TakeOffline and passes the content-type code unchanged to the drive agent, returning its
        /// success flag.
        /// </summary>
        private bool UpdateDocumentContentType(string contentType)
        {
            Log.TraceEnter();

            if (Paths == null || !Paths.Any())
            {
                Log.TraceExit("false, reason: empty path");
                return false;
            }

            var drivePath = ExtractDrivePath(Paths[0]);
            Log.Debug("update drive document content type, drive path: " + drivePath + ", content type: " + contentType);

            var result = WRestAgency.DriveAgent.UpdateDocumentContentType(drivePath, contentType);
            Log.TraceExit($"{result}");
            return result;
        }

        /// <summary>
        /// Returns null if the drive settings have no native root path, if filePath is not rooted,
        /// or if its root differs from the native root in a case-insensitive comparison.
        /// </summary>
        public static string ExtractDrivePath(string filePath)
        {
            var settings = WRestAgency.DriveAgent.GetDriveSettings();
            if (string.IsNullOrEmpty(settings?.NativeRootPath) || !System.IO.Path.IsPathRooted(filePath))
            {
                return null;
            }

            var rootFilePath = FileUtil.GetPathRoot(filePath);
            if (!rootFilePath.Equals(settings.NativeRootPath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // Swaps the root for a slash and turns backslashes into slashes; for example, with
            // root X:\ and path X:\a\b.txt the result is /a/b.txt.
            return filePath.Replace(rootFilePath, "/").Replace(@"\", "/");
        }
    }
}
