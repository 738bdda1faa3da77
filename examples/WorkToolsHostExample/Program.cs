/*
 * Checks the arguments, signs in through one session made for the server URL, shows the picker
 * named by the second argument and prints the profile JSON of whatever is picked when the dialog
 * ends with OK, then signs out. The one session is handed to whichever picker is made, so the
 * sign-in must succeed first; the version picker also takes the document id from the third
 * argument.
 */
using System;
using System.Windows.Forms;
using weldaVo.Work.Tools.Host;

namespace WorkToolsHostExample
{
    /// <summary>
    /// An SDK caller: signs in to the server, opens one picker, prints what was picked, signs out.
    /// WorkToolsHostExample.exe serverUrl open|location|save|version [documentId]
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// ShowModal returns a Windows Forms DialogResult, and Windows Forms windows need the
        /// single-threaded apartment this attribute gives the main thread.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // && binds tighter than ||, so usage is printed for fewer than two arguments, or for
            // "version" without a document id: "url version" fails, "url open" passes.
            if (args.Length < 2 || args[1] == "version" && args.Length < 3)
            {
                Console.Error.WriteLine("usage: WorkToolsHostExample serverUrl open|location|save|version [documentId]");
                return 2;
            }

            IWHostSession2 session = WHostFactory.CreateOAuth2Session3(args[0], "WorkToolsHostExample");
            // When sign-in fails the program exits with 1 before any picker and without
            // Disconnect.
            if (!session.Connect())
            {
                Console.WriteLine($"sign-in failed: {session.LastErrorCode} {session.LastError}");
                return 1;
            }
            Console.WriteLine($"signed in as {session.UserId}, library {session.PreferredLibrary}");

            switch (args[1])
            {
                case "open":
                    // The using block disposes the picker even if ShowModal throws; any result
                    // other than OK prints nothing.
                    using (var picker = new WFilePicker3(session))
                    {
                        if (picker.ShowModal() == DialogResult.OK)
                            foreach (var doc in picker.SelectedDocuments)
                                Console.WriteLine(doc.ProfileAsJson);
                    }
                    break;
                case "location":
                    using (var picker = new WLocationPicker3(session))
                    {
                        if (picker.ShowModal() == DialogResult.OK)
                            foreach (var location in picker.SelectedLocations)
                                Console.WriteLine(location.ProfileAsJson);
                    }
                    break;
                case "save":
                    using (var picker = new WNewProfilePicker3(session))
                    {
                        // Prints the new document's profile followed by the profile of the
                        // location chosen for it.
                        if (picker.ShowModal() == DialogResult.OK)
                            Console.WriteLine($"{picker.NewDocument.ProfileAsJson} in {picker.SaveLocation.ProfileAsJson}");
                    }
                    break;
                case "version":
                    // args[2] is always present here, because the check at the start rejects
                    // "version" with fewer than three arguments.
                    using (var picker = new WNewVersionPicker2(session, args[2]))
                    {
                        if (picker.ShowModal() == DialogResult.OK)
                            Console.WriteLine(picker.NewVersion.ProfileAsJson);
                    }
                    break;
                // An unknown picker name only prints an error: the session is still signed out and
                // the exit code is 0.
                default:
                    Console.Error.WriteLine("unknown picker: " + args[1]);
                    break;
            }

            // Sign-out is tried after every branch; its failure is only printed and does not
            // change the exit code.
            Console.WriteLine(session.Disconnect() ? "signed out" : $"sign-out failed: {session.LastErrorCode} {session.LastError}");
            return 0;
        }
    }
}
