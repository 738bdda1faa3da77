/*
 * Copies the attached paths into an unmanaged array of file descriptors and wraps it with the
 * subject and body in a message. The message goes to MAPISendMail with no session and no parent
 * window. Attach only collects paths, so every later Send includes all of them. The unmanaged
 * buffer, and the strings marshalled into it, are released in finally whatever the call returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Win32Mapi
{
    /// <summary>
    /// Hands a new e-mail with the attached files to the default mail client through Windows
    /// Simple MAPI (MAPISendMail in MAPI32.DLL).
    /// </summary>
    public class SimpleMapi
    {
        private const int MAPI_LOGON_UI = 0x1;
        private const int MAPI_DIALOG = 0x8;

        /// <summary>
        /// Sequential ANSI layout mirrors the native structure, so field order and types must not
        /// change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int reserved;
            public int flags;
            /// <summary>
            /// -1 tells MAPI not to place the attachment at a position within the body text.
            /// </summary>
            public int position = -1;
            public string path;
            public string name;
            public IntPtr type;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        private readonly List<string> attachments = new List<string>();

        public void Attach(string path)
        {
            attachments.Add(path);
        }

        /// <summary>
        /// Returns the MAPI result code, 0 on success.
        /// </summary>
        public int Send(string subject, string body, bool showDialog)
        {
            int size = Marshal.SizeOf(typeof(MapiFileDesc));
            // With no attachments the pointer stays zero, and both loops are skipped.
            IntPtr files = attachments.Count == 0 ? IntPtr.Zero : Marshal.AllocHGlobal(size * attachments.Count);
            try
            {
                for (int i = 0; i < attachments.Count; i++)
                {
                    var file = new MapiFileDesc { path = attachments[i], name = Path.GetFileName(attachments[i]) };
                    // Descriptor i starts i descriptors into the block, so the third file is
                    // written at files + 2 * size.
                    Marshal.StructureToPtr(file, files + i * size, false);
                }
                var message = new MapiMessage { subject = subject, noteText = body, fileCount = attachments.Count, files = files };
                // Logon UI is always allowed so the client can ask for a profile. showDialog adds
                // MAPI_DIALOG so the user sees and edits the mail before it is sent.
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, showDialog ? MAPI_DIALOG | MAPI_LOGON_UI : MAPI_LOGON_UI, 0);
            }
            finally
            {
                for (int i = 0; i < attachments.Count; i++)
                    Marshal.DestroyStructure(files + i * size, typeof(MapiFileDesc));
                if (files != IntPtr.Zero)
                    Marshal.FreeHGlobal(files);
            }
        }
    }
}
