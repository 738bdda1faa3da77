/*
 * Two tests of work done on this machine. The first swaps the four credential delegates on
 * IWorkWIN32 for an in-memory dictionary and runs a token through WProtectedDataAgent's Persist,
 * Load and Delete. It puts the original delegates back in finally so that later tests see them
 * again. The second parses the translation file copied beside the test assembly, translates, adds
 * an Italian dictionary, saves to a fresh folder and parses the result again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace weldaVo.Work.ADFS.Tests
{
    /// <summary>
    /// The jobs that stay on this machine: the token store over the credential seams and the
    /// translation dictionary. In the server collection, so the credential seams it swaps are not
    /// swapped under the sign-in tests.
    /// </summary>
    [Collection("server")]
    public class LocalJobTests
    {
        [Fact]
        public void TokenStore_SavesEncrypted_ReadsAndDeletes()
        {
            // Credentials keyed by target name, the key on which the agent's save, read and delete
            // must agree.
            var store = new Dictionary<string, NativeMethods.CREDENTIAL>();
            var write = IWorkWIN32.CredWrite;
            var read = IWorkWIN32.CredRead;
            var free = IWorkWIN32.CredFree;
            var delete = IWorkWIN32.CredDelete;
            IWorkWIN32.CredWrite = (ref NativeMethods.CREDENTIAL c, uint flags) => { store[c.TargetName] = c; return true; };
            // Like the native call, a hit returns a pointer to unmanaged memory holding the
            // credential, and a miss returns false with a zero pointer.
            IWorkWIN32.CredRead = (string target, NativeMethods.CredentialType type, int reserved, out IntPtr p) =>
            {
                p = IntPtr.Zero;
                if (!store.TryGetValue(target, out var c))
                    return false;
                p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(NativeMethods.CREDENTIAL)));
                Marshal.StructureToPtr(c, p, false);
                return true;
            };
            // Frees the block that the read delegate allocated with AllocHGlobal, pairing each
            // allocation with its release.
            IWorkWIN32.CredFree = p => Marshal.FreeHGlobal(p);
            IWorkWIN32.CredDelete = (target, type, flags) => store.Remove(target);
            try
            {
                const string url = "https://dms.example.test/work";
                Assert.True(WProtectedDataAgent.Persist("Access:", url, "JSMITH", null, "refresh-123"));

                var saved = Assert.Single(store);
                // The target name joins a fixed prefix, the given kind and the URL's host only,
                // with the scheme and path dropped.
                Assert.Equal("weldaVo_Work:Access:dms.example.test", saved.Key);
                // The blob, read as ANSI text of its stored length, must not hold the token in
                // clear.
                Assert.DoesNotContain("refresh-123", Marshal.PtrToStringAnsi(saved.Value.CredentialBlob, saved.Value.CredentialBlobSize));

                // Load finds the entry by URL alone and returns the user and the decrypted token.
                Assert.True(WProtectedDataAgent.Load("Access:", url, null, out string user, out string data));
                Assert.Equal("JSMITH", user);
                Assert.Equal("refresh-123", data);

                Assert.True(WProtectedDataAgent.Delete("Access:", url, "JSMITH", null));
                // After Delete the target is gone, so Load reports false.
                Assert.False(WProtectedDataAgent.Load("Access:", url, null, out _, out _));
            }
            finally
            {
                IWorkWIN32.CredWrite = write;
                IWorkWIN32.CredRead = read;
                IWorkWIN32.CredFree = free;
                IWorkWIN32.CredDelete = delete;
            }
        }

        [Fact]
        public void TranslationFile_ParsesTranslatesAndSaves()
        {
            var translation = WFormTranslation.Parse(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iwLoginTranslation.xml"));

            // The language ID and the source text both match in any letter case. A language with
            // no dictionary returns the text unchanged.
            Assert.Equal("Anmelden", translation.Translate("DE-de", "sign in"));
            Assert.Equal("Se connecter", translation.Translate("fr-FR", "Sign in"));
            Assert.Equal("Sign in", translation.Translate("it-IT", "Sign in"));

            var dict = new WTranslationDict { LanguageID = "it-IT" };
            dict.Add("Sign in", "Accedi");
            translation.AddTranslationDict(dict);
            // A new GUID folder that doesn't exist yet; the save below succeeds, so Save creates
            // it.
            translation.TranslationFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "iwLoginTranslation.xml");
            translation.Save();

            var reloaded = WFormTranslation.Parse(translation.TranslationFile);
            Assert.Equal("Accedi", reloaded.Translate("it-IT", "Sign in"));
            // The reloaded file keeps the dictionaries parsed earlier as well as the added one.
            Assert.Equal("Kennwort", reloaded.Translate("de-DE", "Password"));
            Directory.Delete(Path.GetDirectoryName(translation.TranslationFile), true);

            // A save that can't be written is reported to the caller.
            translation.TranslationFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "iwLoginTranslation.xml", "iwLoginTranslation.xml");
            // The path uses the existing translation file as a folder name, so the write fails
            // with an IOException or a type derived from it.
            Assert.ThrowsAny<IOException>(() => translation.Save());
        }
    }
}
