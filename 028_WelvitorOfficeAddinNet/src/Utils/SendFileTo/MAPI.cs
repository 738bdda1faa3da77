/*
 * Collects attachment paths. SendMailPopup marshals them into a native array of file descriptors,
 * passes that array to MAPISendMail inside a message, and frees it whatever happens. The list is
 * never cleared, so a second call sends the same files again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Welvitor.OfficeAddin.Net.Utils.SendFileTo
{
    /// <summary>
    /// Opens the default mail program's compose window with files attached (Simple MAPI, Windows only).
    /// </summary>
    public class MAPI
    {
        /// <summary>
        /// MAPI_DIALOG and MAPI_LOGON_UI: the compose window is shown, and the user may be asked to
        /// log on.
        /// </summary>
        private const int MapiDialog = 0x8;
        private const int MapiLogonUi = 0x1;

        private readonly List<string> attachments = new List<string>();

        /// <summary>
        /// Declared as a class so that it marshals by reference as the message pointer MAPISendMail
        /// expects. The field order follows the native message structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationID;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string Path;
            public string Name;
            public IntPtr Type;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        public IReadOnlyList<string> Attachments
        {
            get { return attachments; }
        }

        public void AddAttachment(string fileName)
        {
            attachments.Add(fileName);
        }

        /// <summary>Shows the compose window; throws when MAPI fails.</summary>
        public void SendMailPopup(string subject, string body)
        {
            Common.Logger.LogStack(Common.Level.Verbose, subject, body, string.Join(";", attachments));
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            // Allocates one block for all the descriptors, laid out back to back, so file i sits
            // at files + i * size.
            IntPtr files = Marshal.AllocHGlobal(size * attachments.Count);
            try
            {
                for (int i = 0; i < attachments.Count; i++)
                {
                    // Position -1 tells MAPI not to place the attachment inside the body text.
                    var file = new MapiFileDesc { Position = -1, Path = attachments[i], Name = Path.GetFileName(attachments[i]) };
                    Marshal.StructureToPtr(file, files + i * size, false);
                }
                var message = new MapiMessage { Subject = subject, NoteText = body, FileCount = attachments.Count, Files = files };
                int error = MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiDialog | MapiLogonUi, 0);
                // 0 means success and 1 means the user aborted, so closing the compose window is
                // not treated as an error.
                if (error > 1)
                    throw new InvalidOperationException("MAPISendMail failed with error " + error + ".");
            }
            finally
            {
                // DestroyStructure frees the ANSI strings that StructureToPtr allocated for each
                // path and name, before the block itself is freed.
                for (int i = 0; i < attachments.Count; i++)
                    Marshal.DestroyStructure(files + i * size, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(files);
            }
        }
    }
}
