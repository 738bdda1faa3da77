/*
 * Finds drive documents by a local file path or by an online document ID, both through the drive
 * agent, and exposes a shared instance for COM and .NET callers. The path route first maps the
 * file path to a drive path. The ID route validates the ID and picks one document when the agent
 * returns several. It refuses a first path of MAX_PATH or more unless Windows long paths are
 * enabled in the registry.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using weldaVo.Common.Properties;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using weldaVo.Work.RestServices;
using Microsoft.Win32;

namespace weldaVo.iwObjects
{
    [Guid("CC2054FD-6693-466F-A726-8D2EDD038173")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("weldaVo.iwObjects.WDriveDocumentFactory")]
    public class WDriveDocumentFactory : IWDriveDocumentFactory
    {
        private static IWDriveDocumentFactory instance;
        private const int MAX_PATH = 260; // standard filesystem limit; long path limit is 32k

        public static IWDriveDocumentFactory Instance
        {
            // Created on first access and reused after that.
            get => instance ?? (instance = new WDriveDocumentFactory());
        }

        /// <summary>
        /// Returns null without calling the agent when the path is not under the drive's native
        /// root.
        /// </summary>
        public IWDriveDocument CreateDocumentByFilePath(string path)
        {
            Log.TraceEnter();
            var drivePath = WDriveDocument.ExtractDrivePath(path);
            if (string.IsNullOrEmpty(drivePath))
            {
                Log.TraceExit("null; not a valid drive path");
                return null;
            }

            var driveDocument = WRestAgency.DriveAgent.GetDocument(drivePath);
            Log.TraceExit(driveDocument?.DocumentProfile?.ID ?? "");
            return driveDocument;
        }

        public IWDriveDocument CreateDocumentById(string docId)
        {
            return CreateDocumentById(WObject.FromID(docId));
        }

        /// <summary>
        /// wObj must be non-null, since its ID is read before any check.
        /// </summary>
        public IWDriveDocument CreateDocumentById(IWObject wObj)
        {
            Log.TraceEnter();
            
            if (!WObject.IsWellFormedIdString(wObj.ID, WObject.WObjectIdKind.Online))
            {
                Log.TraceExit("null; bad formed document id - " + wObj.ID);
                return null;
            }

            IWDriveDocument wdoc = null;
            var driveDocuments = WRestAgency.DriveAgent.GetDocument(wObj);
            if (driveDocuments != null && driveDocuments.Any())
            {
                // With several results, a case-insensitive exact ID match wins and ends the loop.
                // Otherwise the highest VersionNumber is kept, and on a tie the earlier document
                // stays. For example, versions 2, 5 and 3 with no exact match yield the version 5
                // document.
                if (driveDocuments.Length > 1)
                {
                    foreach (var d in driveDocuments)
                    {
                        if (d.DocumentProfile.ID.Equals(wObj.ID, StringComparison.OrdinalIgnoreCase))
                        {
                            wdoc = d;
                            break;
                        }

                        if (wdoc is null)
                        {
                            wdoc = d;
                        }
                        else
                        {
                            if (d.DocumentProfile.VersionNumber > wdoc.DocumentProfile.VersionNumber)
                            {
                                wdoc = d;
                            }
                        }
                    }
                }
                else
                {
                    wdoc = driveDocuments[0];
                }
            }

            // The registry is read on each call; when long paths are off, a first path of 260
            // characters or more throws NotSupportedException.
            if (!LongPathsEnabled)
            {
                if (wdoc?.Paths != null && wdoc.Paths.Any() && wdoc.Paths[0].Length >= MAX_PATH)
                {
                    throw new NotSupportedException(LocalizableResources.ERROR_LONG_PATH_NAME);
                }
            }

            Log.TraceExit((wdoc?.Paths != null && wdoc.Paths.Any() ? wdoc.Paths[0] : "null") ?? "");
            return wdoc;
        }

        /// <summary>
        /// True only when the FileSystem LongPathsEnabled DWORD exists and is non-zero; a missing
        /// value counts as disabled.
        /// </summary>
        private static bool LongPathsEnabled
        {
            get
            {
                var value = RegistryHandler.GetDWORDValueEx(Registry.LocalMachine, "SYSTEM\\CurrentControlSet\\Control\\FileSystem", "LongPathsEnabled");
                if (value != null)
                {
                    Log.Debug($"Got from registry LongPathsEnabled = {value.Value}");
                    return value.Value != 0;
                }
                else
                {
                    Log.Debug("Did not get LongPathsEnabled from registry");
                    return false;
                }
            }
        }
    }
}
