/*
 * Runs a named public static method of CustomActions that carries CustomActionAttribute and passes
 * it a Session built from PROPERTY=VALUE arguments. Afterwards it prints the result, the
 * properties the action added or changed, and the session's log lines. The exit code is 0 on
 * Success, 1 on any other result and 2 on bad usage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Deployment.WindowsInstaller;
using SyteLix;

namespace InstallerHost
{
    /// <summary>
    /// Plays the installer's part: InstallerHost ACTION [PROPERTY=VALUE ...] runs the custom action
    /// on a session holding those properties, with no user interface.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: InstallerHost ACTION [PROPERTY=VALUE ...]");
                return 2;
            }
            MethodInfo action = typeof(CustomActions).GetMethod(args[0], BindingFlags.Public | BindingFlags.Static);
            if (action == null || action.GetCustomAttribute<CustomActionAttribute>() == null)
            {
                Console.WriteLine("No custom action " + args[0]);
                return 2;
            }

            // Each argument is split at its first '=' only, so "A=b=c" gives A the value "b=c",
            // and "A" alone gives an empty value. A repeated property name makes ToDictionary
            // throw.
            var properties = args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
            var session = new Session(properties);

            var result = (ActionResult)action.Invoke(null, new object[] { session });

            Console.WriteLine("Result: " + result);
            // Only properties that are new, or whose value differs from the one passed on the
            // command line, are printed.
            foreach (var property in session.Properties.Where(p => !properties.TryGetValue(p.Key, out string value) || value != p.Value))
                Console.WriteLine("Property " + property.Key + " = " + property.Value);
            foreach (string line in session.LogLines)
                Console.WriteLine("Log: " + line);
            return result == ActionResult.Success ? 0 : 1;
        }
    }
}
