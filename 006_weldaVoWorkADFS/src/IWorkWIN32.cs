/*
 * Routes Win32 credential-store and window-focus calls in NativeMethods through settable static
 * delegates. Func and Action cannot express ref or out parameters, so the nested delegate types
 * declare those shapes and CredWrite, CredRead and GetWindowThreadProcessId keep their
 * by-reference arguments.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace weldaVo.Work.ADFS
{
    //  Wrapper class of Win32 API, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    internal sealed class IWorkWIN32
    {
        /// <summary>
        /// Shape used by CredRead: three inputs plus an out fourth argument that receives the
        /// native pointer.
        /// </summary>
        public delegate TResult Func_T1_T2_T3_T4out_TResult<in T1, in T2, in T3, T4, out TResult>(T1 arg1, T2 arg2, T3 arg3, out T4 arg4);
        public delegate TResult Func_T1_T2_T3_TResult<in T1, in T2, in T3, out TResult>(T1 arg1, T2 arg2, T3 arg3);
        /// <summary>
        /// The ref second argument lets GetWindowThreadProcessId write the owning process id back
        /// into the caller's variable.
        /// </summary>
        public delegate TResult Func_T1_T2ref_TResult<in T1, T2, out TResult>(T1 arg1, ref T2 arg2);
        public delegate TResult Func_T1ref_T2_TResult<T1, in T2, out TResult>(ref T1 arg1, T2 arg2);

        public static Func_T1ref_T2_TResult<NativeMethods.CREDENTIAL, uint, bool> CredWrite { get; set; }
                                            = (ref NativeMethods.CREDENTIAL userCredential, uint flags) => NativeMethods.CredWrite(ref userCredential, flags);
        /// <summary>
        /// On success the out pointer refers to memory allocated by the credential manager; it has
        /// to be passed to CredFree once the CREDENTIAL has been read from it.
        /// </summary>
        public static Func_T1_T2_T3_T4out_TResult<string, NativeMethods.CredentialType, int, IntPtr, bool> CredRead { get; set; }
                                            = (string target, NativeMethods.CredentialType type, int reservedFlag, out IntPtr credentialPtr) => NativeMethods.CredRead(target, type, reservedFlag, out credentialPtr);
        public static Action<IntPtr> CredFree { get; set; }
                                            = cred => NativeMethods.CredFree(cred);
        public static Func_T1_T2_T3_TResult<string, NativeMethods.CredentialType, uint, bool> CredDelete { get; set; }
                                            = (target, type, flags) => NativeMethods.CredDelete(target, type, flags);
        /// <summary>
        /// Grants the given process id permission to bring its window to the front with
        /// SetForegroundWindow.
        /// </summary>
        public static Func<uint, bool> AllowSetForegroundWindow { get; set; }
                                            = (procId) => NativeMethods.AllowSetForegroundWindow(procId);
        public static Func<IntPtr, int> SetForegroundWindow { get; set; }
                                            = hwnd => NativeMethods.SetForegroundWindow(hwnd);
        public static Func<IntPtr, IntPtr, string, string, IntPtr> FindWindowEx { get; set; }
                                            = (hwndParent, hwndChildAfter, lpClassName, lpWindowName) => NativeMethods.FindWindowEx(hwndParent, hwndChildAfter, lpClassName, lpWindowName);
        public static Func_T1_T2ref_TResult<IntPtr, uint, uint> GetWindowThreadProcessId { get; set; }
                                            = (IntPtr hwnd, ref uint lpdwProcessId) => NativeMethods.GetWindowThreadProcessId(hwnd, ref lpdwProcessId);
    }
}
