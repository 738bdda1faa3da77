/*
 * Gives each add-in test its own environment. A GUID-named temp folder holds the documents, the
 * add-in's config folder and, for Outlook, the PDF output folder. The constructor points the
 * config variables at that folder and deletes any old log, so settings and Log start empty. Start
 * builds and starts a Host, then sets options so no filename prompt or PDF viewer appears and the
 * output lands where the tests look. Dispose removes the folder.
 */
using System;
using System.IO;
using System.Linq;
using OfficeHost;
using Welvitor.OfficeAddin.Net.Common;

namespace Welvitor.OfficeAddin.Net.Tests
{
    /// <summary>
    /// A test's Office: a temp folder for its documents and the add-in's settings, and the host example
    /// driving the add-in.
    /// </summary>
    public sealed class Office : IDisposable
    {
        public Office()
        {
            Folder = Path.Combine(Path.GetTempPath(), "OfficeAddinTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            // Both variables are set, so the settings end up in the temp folder whether a
            // Unix-style or a Windows-style lookup is used.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Folder, "config"));
            Environment.SetEnvironmentVariable("APPDATA", Path.Combine(Folder, "config"));
            // Logger.LogFile is static rather than per test, so it is deleted here to make Log
            // show only this test's lines.
            if (File.Exists(Logger.LogFile))
                File.Delete(Logger.LogFile);
        }

        public string Folder { get; private set; }

        /// <summary>Where the Outlook tests' PDFs go (the settings' specific folder).</summary>
        public string Output
        {
            get { return Path.Combine(Folder, "pdf"); }
        }

        public string[] Pdfs
        {
            // Returns sorted bare file names, or an empty array when the output folder was never
            // created, so assertions can compare arrays directly.
            get { return Directory.Exists(Output) ? Directory.GetFiles(Output, "*.pdf").Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0]; }
        }

        public string Log
        {
            get { return File.Exists(Logger.LogFile) ? File.ReadAllText(Logger.LogFile) : string.Empty; }
        }

        /// <summary>The text of a PDF's pages.</summary>
        public static string Text(string pdf)
        {
            using (var document = UglyToad.PdfPig.PdfDocument.Open(pdf))
                return string.Join("\n", document.GetPages().Select(p => p.Text));
        }

        public string Write(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Starts the host with the add-in loaded and set for unattended runs into the document's folder.</summary>
        public Host Start(string kind, string documentPath)
        {
            return Start(kind, Host.CreateApplication(kind, documentPath));
        }

        public Host Start(string kind, object application)
        {
            var host = new Host(kind, application);
            host.Start();
            // These options can only be set once the host has started.
            host.Utilities.SetOption("PromptForFilename", false);
            host.Utilities.SetOption("OpenPDFFileAfterCreation", false);
            if (kind == "outlook")
            {
                Directory.CreateDirectory(Output);
                // Outlook uses folder type 1 with Output as the specific folder. Every other host
                // uses type 3, and its tests look for the PDF beside the document.
                host.Utilities.SetOption("TargetFolderType", 1);
                host.Utilities.SetOption("SpecificFolder", Output);
            }
            else
            {
                host.Utilities.SetOption("TargetFolderType", 3);
            }
            return host;
        }

        public void Dispose()
        {
            try
            {
                // An IOException, for example from a file still held open, is ignored so that
                // cleanup never fails a test.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
