using System;
using System.IO;

namespace OfficeHost
{
    /// <summary>
    /// OfficeHost word|excel|powerpoint|outlook FILE RIBBON_ACTION [Option=Value ...] [Select=WHAT]
    /// Loads the PDF add-in into a stand-in Office application holding FILE (for Outlook: a message file
    /// or a folder of them), sets the given options through the add-in's automation object, selects WHAT
    /// as the user would (Host.Select), invokes the ribbon action and unloads the add-in.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: OfficeHost word|excel|powerpoint|outlook FILE RIBBON_ACTION [Option=Value ...] [Select=WHAT]");
                return 2;
            }
            object application;
            try
            {
                application = Host.CreateApplication(args[0], Path.GetFullPath(args[1]));
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            var host = new Host(args[0], application);
            host.Start();
            Console.WriteLine("Ribbon tab: {0}", host.Get("WelvitorTab", "getLabel"));
            for (int i = 3; i < args.Length; i++)
            {
                string[] option = args[i].Split(new[] { '=' }, 2);
                if (option[0] == "Select")
                    Console.WriteLine("Select {0}: {1}", option[1], host.Select(option[1]));
                else
                    Console.WriteLine("SetOption {0}: {1}", option[0], host.Utilities.SetOption(option[0], option.Length > 1 ? option[1] : string.Empty));
            }
            Console.WriteLine("Invoking {0}", args[2]);
            host.Invoke(args[2]);
            host.Stop();
            string folder = Directory.Exists(args[1]) ? args[1] : Path.GetDirectoryName(Path.GetFullPath(args[1]));
            foreach (string pdf in Directory.GetFiles(folder, "*.pdf"))
                Console.WriteLine("PDF: {0}", pdf);
            return 0;
        }
    }
}
