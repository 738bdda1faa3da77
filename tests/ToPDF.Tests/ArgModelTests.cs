/*
 * Checks how ArgModel turns a command-line array into target paths and options. Plain arguments
 * become target paths in their original order. Recognised slash switches set the execute flag and
 * the input and output settings. Unknown switches and unknown values leave the defaults untouched.
 * The assembly attribute below makes every test in this assembly run one at a time.
 */
using ToPDF.Enums;
using ToPDF.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ToPDF.Tests
{
    public class ArgModelTests
    {
        [Fact]
        public void ParsesPathsAndOptions()
        {
            var arg = new ArgModel(new[]
            {
                @"C:\docs\a.docx", "/e", "/InputTo=Recycle", "/InputPreFix=old_", "/OutputTo=specified",
                "/OutputFolder= out ", "/OutputPostFix=_v2", @"C:\docs\b.xlsx"
            });

            Assert.Equal(new[] { @"C:\docs\a.docx", @"C:\docs\b.xlsx" }, arg.TargetPaths);
            Assert.True(arg.IsExecute);
            // The switch value Recycle maps to the enum member TrashFolder, so the text on the
            // command line and the enum name differ.
            Assert.Equal(InputFolderEnum.TrashFolder, arg.Input.Folder);
            Assert.Equal("old_", arg.Input.PreFix);
            Assert.Equal(OutputFolderEnum.SpecifiedFolder, arg.Output.Folder);
            // The folder value was given as " out " with spaces and is stored trimmed.
            Assert.Equal("out", arg.Output.FolderName);
            Assert.Equal("_v2", arg.Output.PostFix);
        }

        [Fact]
        public void UnknownSwitchesAndValuesAreIgnored()
        {
            // An unknown switch, an unknown InputTo value and an OutputTo value of Desktop all
            // leave the defaults, None and SameAsFile.
            var arg = new ArgModel(new[] { "/x", "/InputTo=Nowhere", "/OutputTo=Desktop" });

            Assert.Empty(arg.TargetPaths);
            Assert.False(arg.IsExecute);
            Assert.Equal(InputFolderEnum.None, arg.Input.Folder);
            Assert.Equal(OutputFolderEnum.SameAsFile, arg.Output.Folder);
        }
    }
}
