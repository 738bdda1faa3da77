/*
 * Exposes three Environment calls as settable static delegates whose defaults forward straight to
 * System.Environment; assigning another delegate changes the behavior for every caller in the
 * process.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace weldaVo.Utilities
{
    //  Wrapper class of System.Environment, new property/method can be added based on demand
    [ExcludeFromCodeCoverage]
    public static class IWorkEnvironment
    {
        public static Func<Environment.SpecialFolder, string> GetFolderPath { get; set; }
                                        = folder => Environment.GetFolderPath(folder);
        public static Func<string> UserName { get; set; }
                                        = () => Environment.UserName;
        /// <summary>
        /// Replaces each %NAME% reference in the given string with that environment variable's
        /// value.
        /// </summary>
        public static Func<string, string> ExpandEnvironmentVariables { get; set; }
                                        = name => Environment.ExpandEnvironmentVariables(name);
    }
}
