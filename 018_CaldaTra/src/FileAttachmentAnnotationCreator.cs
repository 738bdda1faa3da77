/*
 * Turns a FileAttachmentAnnotation model into a PDF file attachment annotation with an embedded
 * file, and reads such annotations back into the model. On creation the embedded file is built
 * first, from either base64 data-URL content or a file on disk. The name is reduced to its last
 * path segment, blocked file types are rejected, and a MIME type is filled in from the extension
 * when none is known. If any of these steps fails, it is logged and no annotation is made. Icon
 * updates and opening an attachment through an IAttachmentOpener are thin wrappers.
 */
using System;
using System.IO;
using Microsoft.AspNetCore.StaticFiles;
using TallComponents.PDF;
using TallComponents.PDF.Annotations;
using TallComponents.PDF.Annotations.Markups;
using Serilog;

namespace CaldaTra
{
    public class FileAttachmentAnnotationCreator : MarkupAnnotationCreator<FileAttachment, FileAttachmentAnnotation>
    {
        /// <summary>
        /// Separates the media type of a data URL from its base64 payload; only the first
        /// occurrence counts.
        /// </summary>
        private const string Base64Marker = ";base64,";
        private const string DataUrlScheme = "data:";

        protected override void UpdateMarkupImplementationSpecific(FileAttachmentAnnotation fileAttachment, FileAttachment tcFileAttachment,
                                                              bool isNew)
        {
            // A null icon leaves the stored icon as it is; otherwise the name is written for new
            // annotations or when it differs.
            if (fileAttachment.Icon != null)
            {
                if (isNew || fileAttachment.Icon != tcFileAttachment.IconName)
                {
                    tcFileAttachment.IconName = fileAttachment.Icon;
                }
            }
        }

        public override FileAttachment CreateImplementation(Page page, BaseAnnotation baseAnnotation)
        {
            // The embedded file is built before the base creates the annotation, so a missing
            // name, blocked type, bad data or unreadable path yields null without creating one.
            var embeddedFile = CreateEmbeddedFile(CastToSpecific(baseAnnotation));
            if (embeddedFile == null)
            {
                return null; // Cannot create file attachment without embedded file
            }

            // If the base returns null, the embedded file just built is dropped.
            var fileAttachment = base.CreateImplementation(page, baseAnnotation);
            if (fileAttachment != null)
            {
                fileAttachment.EmbeddedFile = embeddedFile;
            }
            return fileAttachment;
        }

        protected override FileAttachment CreateDefaultImplementation()
        {
            return new FileAttachment();
        }

        protected override MarkupAnnotation CreateMarkupSpecific(FileAttachment tcFileAttachment)
        {
            // FileName stays null when the PDF annotation has no embedded file; the icon name is
            // copied as is.
            return new FileAttachmentAnnotation
            {
                Icon = tcFileAttachment.IconName,
                FileName = tcFileAttachment.EmbeddedFile?.FileName
            };
        }

        public void OpenAttachment(FileAttachment tcFileAttachment, IAttachmentOpener attachmentOpener,
                                   FileLaunchType launchType, bool serialize)
        {
            // Only FileLaunchType.TempFile sets the first flag; the second flag is always false,
            // and launchType and serialize are passed through.
            attachmentOpener.OpenAttachment(tcFileAttachment.EmbeddedFile, launchType == FileLaunchType.TempFile,
                                            false, launchType, serialize);
        }

        private static EmbeddedFile CreateEmbeddedFile(FileAttachmentAnnotation fileAttachment)
        {
            if (fileAttachment == null)
            {
                return null;
            }

            // An explicit FileName wins; otherwise the path supplies the name, e.g. FilePath
            // C:\docs\report.pdf gives report.pdf.
            var rawName = string.IsNullOrEmpty(fileAttachment.FileName) ? fileAttachment.FilePath : fileAttachment.FileName;
            var fileName = BaseFileName(rawName);
            if (string.IsNullOrEmpty(fileName))
            {
                Log.Error("Cannot create file attachment annotation - no file name provided.");
                return null;
            }

            // The check runs on the reduced name, so directory parts of the path play no role in
            // it.
            if (BlockedAttachmentExtensions.IsBlocked(fileName))
            {
                Log.Warning("Refusing to attach {FileName}: its file type is blocked by policy.", fileName);
                return null;
            }

            EmbeddedFile embeddedFile;
            string mimeType = null;
            // Inline data takes priority over FilePath when both are set; only the data-URL route
            // can supply a MIME type.
            if (!string.IsNullOrEmpty(fileAttachment.FileData))
            {
                var content = DecodeDataUrl(fileAttachment.FileData, out mimeType);
                if (content == null)
                {
                    Log.Error("Cannot create file attachment annotation - invalid file data.");
                    return null;
                }
                embeddedFile = new EmbeddedFile(new MemoryStream(content), fileName);
            }
            else if (!string.IsNullOrEmpty(fileAttachment.FilePath))
            {
                try
                {
                    // Read failures of the four listed exception types are logged and return null;
                    // any other exception propagates to the caller.
                    using (var stream = File.OpenRead(fileAttachment.FilePath))
                    {
                        embeddedFile = new EmbeddedFile(stream, fileName);
                    }
                }
                catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException or NotSupportedException)
                {
                    Log.Error(ex, "Cannot create file attachment annotation - could not read {FilePath}.", fileAttachment.FilePath);
                    return null;
                }
            }
            else
            {
                Log.Error("Cannot create file attachment annotation - no file data or path provided.");
                return null;
            }

            // Example: data:;base64,... gives an empty MIME type, so a name ending in .pdf
            // resolves to application/pdf; if the extension is unknown, no MIME type is set.
            mimeType = ResolveMimeType(fileName, mimeType);

            if (!string.IsNullOrEmpty(mimeType))
            {
                embeddedFile.MimeType = mimeType;
            }
            return embeddedFile;
        }

        /// <summary>
        /// Reduces a possibly path-like file name to its last segment. Both '/'
        /// and '\' count as separators, independent of the server's own OS.
        /// </summary>
        internal static string BaseFileName(string rawName)
        {
            if (string.IsNullOrEmpty(rawName))
            {
                return rawName;
            }
            // Example: a/b\c.txt splits into a, b and c.txt and returns c.txt; a trailing
            // separator yields an empty string, which CreateEmbeddedFile treats as no name.
            var segments = rawName.Split('/', '\\');
            return segments[segments.Length - 1];
        }

        /// <summary>
        /// Falls back to the file name's extension when no MIME type is known.
        /// </summary>
        internal static string ResolveMimeType(string baseName, string mimeType)
        {
            // A concrete type other than application/octet-stream is kept even if the extension
            // suggests another. The generic or missing type is replaced only when the extension
            // maps to a known type.
            if (string.IsNullOrEmpty(mimeType) || mimeType == "application/octet-stream")
            {
                if (new FileExtensionContentTypeProvider().TryGetContentType(baseName, out var resolved))
                {
                    return resolved;
                }
            }
            return mimeType;
        }

        internal static byte[] DecodeDataUrl(string dataUrl, out string mimeType)
        {
            mimeType = null;
            // Anything not starting with data: (compared case-sensitively) or lacking the ;base64,
            // marker is rejected with a null result and a null MIME type.
            if (string.IsNullOrEmpty(dataUrl) || !dataUrl.StartsWith(DataUrlScheme, StringComparison.Ordinal))
            {
                return null;
            }

            var markerIndex = dataUrl.IndexOf(Base64Marker, StringComparison.Ordinal);
            if (markerIndex < 0)
            {
                return null;
            }

            // Everything between data: and the marker is the media type, and parameters after its
            // first semicolon are cut, e.g. data:text/plain;charset=utf-8;base64,... yields
            // text/plain.
            mimeType = dataUrl.Substring(DataUrlScheme.Length, markerIndex - DataUrlScheme.Length).Trim();
            var parameterSeparator = mimeType.IndexOf(';');
            if (parameterSeparator >= 0)
            {
                mimeType = mimeType.Substring(0, parameterSeparator).Trim();
            }

            try
            {
                // Malformed base64 is logged and returns null, but mimeType keeps the value parsed
                // above.
                return Convert.FromBase64String(dataUrl.Substring(markerIndex + Base64Marker.Length));
            }
            catch (FormatException exception)
            {
                Log.Error(exception, "File attachment data is not valid base64.");
                return null;
            }
        }
    }
}
