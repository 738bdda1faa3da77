/*
 * Keeps strings as generic credentials, encrypted first, under a target name built from a
 * category, the URL's host and an optional encrypted client ID. Persist, Load and Delete are
 * settable delegate properties. Each first rejects a URL that is not a well-formed absolute URI by
 * throwing ArgumentOutOfRangeException. Persist encrypts the data and hands the Base64 text to
 * IWorkWIN32.CredWrite; Load reads it back with CredRead, frees the native buffer and decrypts it.
 * Encrypt and Decrypt build the same Rijndael key and IV through InitSymmetric and push bytes
 * through Transform, while IsRunningProcessCertified checks the current process's name and its
 * executable's embedded signature.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using weldaVo.Utilities;

namespace weldaVo.Work.ADFS
{
    internal static class WProtectedDataAgent
    {
        /// <summary>
        /// Builds the credential key from the fixed prefix, the category and the URL's DnsSafeHost
        /// with no separator, so category "A" and host "h" give "weldaVo_Work:Ah". A client ID adds
        /// ":" and its ciphertext. Because key and IV come from fixed inputs, the same ID always
        /// encrypts to the same text, which lets Load and Delete find what Persist wrote. If
        /// Encrypt fails it returns null, and the target then ends in a bare ":".
        /// </summary>
        static string GetTarget(string category, string url, string registeredClientID)
        {
            string target;
            if (!string.IsNullOrEmpty(registeredClientID))
            {
                var registeredClientIDEnc = Encrypt(registeredClientID);
                target = string.Format("{0}{1}{2}:{3}", "weldaVo_Work:", category, new Uri(url).DnsSafeHost, registeredClientIDEnc);
            }
            else
            {
                target = string.Format("{0}{1}{2}", "weldaVo_Work:", category, new Uri(url).DnsSafeHost);
            }
            return target;
        }

        /// <summary>
        /// Returns DigitalSignatureVerifier's result unchanged; the two branches differ only in the
        /// debug message they write.
        /// </summary>
        static bool IsFileDigitallySigned(string localFile)
        {
            Logger.Debug("check digtial signature of " + localFile, nameof(IsFileDigitallySigned));

            // Verifies the embedded signature of a file.
            bool isSigned = DigitalSignatureVerifier.VerifyEmbeddedSignature(localFile);
            if (isSigned)
            {
                Logger.Debug($"{localFile} is digitally signed.", nameof(IsFileDigitallySigned));
                return isSigned;
            }
            else
            {
                Logger.Debug($"{localFile} is not digitally signed.", nameof(IsFileDigitallySigned));
                return isSigned;
            }
        }

        /// <summary>
        /// Derives a 128-bit key from the password, encrypts the UTF-8 bytes and returns Base64
        /// text. Any exception, including the one a null plainText causes in GetBytes, is logged at
        /// debug level and yields null instead of being thrown.
        /// </summary>
        private static string Encrypt(string plainText)
        {
            string cipherText = null;
            try
            {
                using (var alg = InitSymmetric(Rijndael.Create(), 
                    MiscUtility.RestoreString("ENCRYPTION_PASSWORD_PLACEHOLDER"), 128))
                {
                    cipherText = Convert.ToBase64String(
                        Transform(Encoding.UTF8.GetBytes(plainText), alg.CreateEncryptor));
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, nameof(Encrypt));
            }
            return cipherText;
        }

        /// <summary>
        /// Reverses Encrypt with the same derived key and IV. Input that is not valid Base64 or
        /// does not decrypt under that key throws inside the try, so the caller gets null.
        /// </summary>
        private static string Decrypt(string encryptedText)
        {
            string plainText = null;
            try
            {
                using (var alg = InitSymmetric(Rijndael.Create(), 
                    MiscUtility.RestoreString("ENCRYPTION_PASSWORD_PLACEHOLDER"), 128))
                {
                    var bytes = Transform(Convert.FromBase64String(encryptedText), alg.CreateDecryptor);
                    plainText = Encoding.UTF8.GetString(bytes);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, nameof(Decrypt));
            }
            return plainText;
        }

        /// <summary>
        /// Fills the given algorithm's Key and IV from one PBKDF2 stream with 234 iterations, then
        /// returns that same instance, which the caller disposes. The two GetBytes calls read
        /// consecutive bytes: with keyBitLength 128 and Rijndael's default 128-bit block, the key
        /// is the first 16 bytes and the IV the next 16. Reordering the calls changes both.
        /// </summary>
        private static SymmetricAlgorithm InitSymmetric
            (SymmetricAlgorithm algorithm, string password, int keyBitLength)
        {
            var salt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
            using (var rfc2898DeriveBytes = new Rfc2898DeriveBytes(password, salt, 234))
            {
                algorithm.Key = rfc2898DeriveBytes.GetBytes(keyBitLength / 8);
                algorithm.IV = rfc2898DeriveBytes.GetBytes(algorithm.BlockSize / 8);
                return algorithm;
            }
        }

        /// <summary>
        /// The delegate is invoked here, so each call gets a fresh encryptor or decryptor from the
        /// algorithm it was bound to.
        /// </summary>
        private static byte[] Transform(byte[] bytes, Func<ICryptoTransform> selectCryptoTransform)
        {
            using (var memStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream
                    (memStream, selectCryptoTransform(), CryptoStreamMode.Write))
                {
                    cryptoStream.Write(bytes, 0, bytes.Length);
                }
                // The buffer is read only after the CryptoStream is disposed, because disposal
                // writes the final padded block; MemoryStream.ToArray still works on the closed
                // stream.
                return memStream.ToArray();
            }
        }

        internal static Func<string, string, string, string, string, bool> Persist { get; set; } = (category, url, user, 
            registeredClientID, data) =>
        {
            // The URL check sits outside the try, so a bad URL throws to the caller. Any later
            // failure, including null data reaching data.Length, is logged and returns false.
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                throw new ArgumentOutOfRangeException("url");
            }
            bool result = false;
            try
            {
                var target = GetTarget(category, url, registeredClientID);
                Logger.Debug($"persist protected data, category: {category}, url: {url}, user: {user}, data length: {data.Length}", nameof(Persist));
                var protectedData = Encrypt(data);

                // The Base64 text is ASCII, so its UTF-8 byte count equals the number of ANSI
                // bytes put in the blob; Load uses that size to read the string back exactly.
                var bytes = Encoding.UTF8.GetBytes(protectedData);
                // Machine mode stores with LocalMachine persistence; otherwise Enterprise
                // persistence is used.
                bool machine = RefreshToken.IsTokenPersistModeMachine();
                var credential = new NativeMethods.CREDENTIAL
                {
                    TargetName = target, UserName = user,
                    CredentialBlob = Marshal.StringToCoTaskMemAnsi(protectedData),
                    CredentialBlobSize = bytes.Length,
                    Comment = "",
                    Type = (int)NativeMethods.CredentialType.Generic,
                    Persist = machine ?
                        (int)NativeMethods.CredentialPersist.LocalMachine :
                        (int)NativeMethods.CredentialPersist.Enterprise,
                };
                result = IWorkWIN32.CredWrite(ref credential, 0);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.Message, nameof(Persist));
            }

            return result;
        };

        internal static Func<string, string, string, string, bool> Delete { get; set; } = (category, url, user, 
            registeredClientID) =>
        {
            // Unlike Persist and Load there is no try here, so exceptions from GetTarget or
            // CredDelete reach the caller. Otherwise the result is CredDelete's return value.
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                throw new ArgumentOutOfRangeException("url");
            }
            var target = GetTarget(category, url, registeredClientID);
            Logger.Debug($"delete protected data, {category}, url: {url}, user: {user}", nameof(Delete));
            return IWorkWIN32.CredDelete(target, 
                NativeMethods.CredentialType.Generic, 0);
        };

        /// <summary>
        /// Func cannot declare out parameters, so this delegate type gives Load its user and data
        /// outputs.
        /// </summary>
        internal delegate TResult Func_T1_T2_T3_T4out_T5out<in T1, in T2, in T3, T4,
            T5, out TResult>(T1 arg1, T2 arg2, T3 arg3, out T4 arg4, out T5 arg5);

        internal static Func_T1_T2_T3_T4out_T5out<string, string, string, string, 
            string, bool> Load { get; set; } = (string category, string url, string registeredClientID, out string user, out string data) =>
        {
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                throw new ArgumentOutOfRangeException("url");
            }
            Logger.Debug("load protected data, category: " + category + ", url: " + url, nameof(Load));
            // The outputs are cleared first so that every early return and the exception path
            // leave them null unless the read fully succeeds.
            user = null;
            data = null;
            bool result = false;
            try
            {
                var target = GetTarget(category, url, registeredClientID);
                if (!IWorkWIN32.CredRead(target,
                    NativeMethods.CredentialType.Generic, 0, out var pCredential))
                {
                    // A missing credential returns false with no native buffer to free.
                    Logger.LogMessage($"Can not find credential for {target}", nameof(Load));
                    return result;
                }

                var credential = (NativeMethods.CREDENTIAL)Marshal.PtrToStructure(pCredential,
                    typeof(NativeMethods.CREDENTIAL));
                // Get the user.
                if (credential.CredentialBlobSize <= 0)
                {
                    // An empty blob counts as failure: the buffer is freed and user stays null.
                    Logger.LogMessage($"Unable to read credential for {target}", nameof(Load));
                    IWorkWIN32.CredFree(pCredential);
                    return result;
                }
                user = credential.UserName;

                // Get the password.
                var protectedData = Marshal.PtrToStringAnsi(
                    credential.CredentialBlob, credential.CredentialBlobSize);
                // Decrypt returns null on failure, so a true result can still come with data null,
                // and callers need to check data too.
                data = Decrypt(protectedData);

                IWorkWIN32.CredFree(pCredential);
                result = true;
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.Message, nameof(Load));
            }

            return result;
        };

        /// <summary>
        /// The name comparison ignores case and uses ProcessName, which has no extension. Only on a
        /// match is the main module's file checked for an embedded signature. Any exception, such
        /// as being refused access to MainModule, gives false.
        /// </summary>
        internal static Func<string, bool> IsRunningProcessCertified { get; set; } = (expectedName) =>
        {
            bool result = false;
            try
            {
                var process = IWorkProcess.GetCurrentProcess();
                if (string.Compare(process.ProcessName, expectedName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    return false;
                }
                var executable = process.MainModule.FileName;
                Logger.Debug($"running process executable path: {executable}", nameof(IsRunningProcessCertified));
                result = IsFileDigitallySigned(executable);
            }
            catch (Exception ex)
            {
                Logger.LogMessage(ex.Message, nameof(IsRunningProcessCertified));
            }
            return result;
        };
    }
}
