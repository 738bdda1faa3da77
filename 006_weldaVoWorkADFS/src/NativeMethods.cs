/*
 * Declares the P/Invoke signatures and native types for reading, writing, freeing and deleting
 * stored Windows credentials, and for finding windows and bringing them to the foreground.
 */
using System;
using System.Runtime.InteropServices;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Win32 calls of the sign-in library: Credential Manager (advapi32) and window focus (user32).
    /// Callers go through IWorkWIN32, so tests can replace them.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The values match the Windows CRED_TYPE constants; Generic is the type for credentials an
        /// application stores for its own use.
        /// </summary>
        internal enum CredentialType
        {
            Generic = 1,
            DomainPassword = 2,
            DomainCertificate = 3,
            DomainVisiblePassword = 4
        }

        /// <summary>
        /// The values match CRED_PERSIST: Session lasts for the logon session, LocalMachine stays
        /// on this computer for this user, and Enterprise also roams with the user's profile.
        /// </summary>
        internal enum CredentialPersist
        {
            Session = 1,
            LocalMachine = 2,
            Enterprise = 3
        }

        /// <summary>
        /// The sequential Unicode layout mirrors the native CREDENTIALW structure, so the struct
        /// can be passed by reference to CredWriteW with its strings marshalled as wide-character
        /// pointers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct CREDENTIAL
        {
            public int Flags;
            public int Type;
            public string TargetName;
            public string Comment;
            public System.Runtime.InteropServices.ComTypes.FILETIME LastWritten;
            /// <summary>
            /// The byte count of the unmanaged buffer that CredentialBlob points to; a UTF-16
            /// password of 8 characters takes 16 bytes.
            /// </summary>
            public int CredentialBlobSize;
            public IntPtr CredentialBlob;
            public int Persist;
            public int AttributeCount;
            public IntPtr Attributes;
            public string TargetAlias;
            public string UserName;
        }

        [DllImport("advapi32.dll", EntryPoint = "CredWriteW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool CredWrite(ref CREDENTIAL userCredential, uint flags);

        /// <summary>
        /// On success credentialPtr points at memory allocated by the system, which must be
        /// released with CredFree after its fields have been copied.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "CredReadW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool CredRead(string target, CredentialType type, int reservedFlag, out IntPtr credentialPtr);

        [DllImport("advapi32.dll", EntryPoint = "CredFree", SetLastError = true)]
        internal static extern void CredFree(IntPtr cred);

        [DllImport("advapi32.dll", EntryPoint = "CredDeleteW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool CredDelete(string target, CredentialType type, uint flags);

        /// <summary>
        /// AllowSetForegroundWindow lets the given process take the focus. SetForegroundWindow
        /// returns nonzero when it succeeds.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern bool AllowSetForegroundWindow(uint dwProcessId);

        [DllImport("user32.dll")]
        internal static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// A null class or title matches any window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr FindWindowEx(IntPtr hwndParent, IntPtr hwndChildAfter, string lpszClass, string lpszWindow);

        /// <summary>
        /// Returns the thread id and writes the owning process id into lpdwProcessId.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);
    }
}
