/*
 * Parses command-line arguments into target paths, an execute flag and input and output settings
 * in one pass. Each argument not starting with a slash is taken as a path; slash options are
 * matched by prefix ignoring case, and unrecognized ones are ignored. A repeated option overwrites
 * the earlier value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ToPDF.Enums;

namespace ToPDF.Models
{
    public class ArgModel
    {
        public bool IsExecute { get; set; } = false;

        public List<string> TargetPaths { get; set; } = new List<string>();

        public ArgInputModel Input { get; set; } = new ArgInputModel();

        public ArgOutputModel Output { get; set; } = new ArgOutputModel();



        /// <summary>
        /// Option values are taken with Split('=').Last(), so a value containing '=' keeps only the
        /// text after the last one: /OutputFolder=C:\a=b gives "b", and /InputPreFix= with nothing
        /// after it gives an empty string.
        /// </summary>
        public ArgModel(string[] args)
        {
            foreach (string arg in args)
            {
                if (!arg.StartsWith("/"))
                {
                    this.TargetPaths.Add(arg);
                }
                else if (arg.Equals("/e", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only /e itself matches, apart from case; /execute or /e=1 fall through every
                    // branch and are ignored.
                    this.IsExecute = true;
                }
                else if (arg.StartsWith("/InputPreFix=", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.Input.PreFix = arg.Split('=').Last();
                }
                else if (arg.StartsWith("/InputPostFix=", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.Input.PostFix = arg.Split('=').Last();
                }
                else if (arg.StartsWith("/InputTo=", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A value other than None, Specified or Recycle leaves Input.Folder unchanged,
                    // so an earlier /InputTo or the enum default stays.
                    var work = arg.Split('=').Last();
                    if (work.Equals("None", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.Input.Folder = InputFolderEnum.None;
                    }
                    else if (work.Equals("Specified", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.Input.Folder = InputFolderEnum.SpecifiedFolder;
                    }
                    else if (work.Equals("Recycle", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.Input.Folder = InputFolderEnum.TrashFolder;
                    }
                }
                else if (arg.StartsWith("/InputFolder=", StringComparison.CurrentCultureIgnoreCase))
                {
                    var work = arg.Split('=').Last();
                    // Folder names are trimmed of surrounding whitespace; prefixes and postfixes
                    // are kept as given.
                    this.Input.FolderName = work.Trim();
                }
                else if (arg.StartsWith("/OutputPreFix=", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.Output.PreFix = arg.Split('=').Last();
                }
                else if (arg.StartsWith("/OutputPostFix=", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.Output.PostFix = arg.Split('=').Last();
                }
                else if (arg.StartsWith("/OutputTo=", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Only SameAsFile and Specified are recognized; any other value leaves
                    // Output.Folder as it was.
                    var work = arg.Split('=').Last();
                    if (work.Equals("SameAsFile", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.Output.Folder = OutputFolderEnum.SameAsFile;
                    }
                    else if (work.Equals("Specified", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.Output.Folder = OutputFolderEnum.SpecifiedFolder;
                    }

                }
                else if (arg.StartsWith("/OutputFolder=", StringComparison.CurrentCultureIgnoreCase))
                {
                    var work = arg.Split('=').Last();
                    this.Output.FolderName = work.Trim();
                }

            }
        }
    }
}
