/*
 * Reads assembly binding redirects from an embedded resource whose name ends in
 * "custombinding.config", then from a ".config" file beside the executing assembly, and merges
 * them into one map keyed by simple assembly name. Because the file is parsed second, its entries
 * replace resource entries with the same name. Each entry then gets its own
 * AppDomain.AssemblyResolve handler. When the runtime fails to resolve a matching name, that
 * handler returns an already loaded assembly of the name, or unhooks itself and loads the
 * configured version, token and culture. Read and parse failures are written to Trace and
 * swallowed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace weldaVo.Utilities
{
    internal static class WCustomBinding
    {
        internal static void Execute()
        {
            // Each key is the assemblyIdentity name, compared case-sensitively. Its value holds
            // the newVersion, the publicKeyToken and the culture.
            var redirectList =  new Dictionary<string, Tuple<Version, string, CultureInfo>>();

            // Parse config from embedded resource
            string xml = ReadResource("custombinding.config");
            WCustomBinding.ParseConfig(xml, redirectList);

            // Parse config file from assembly
            xml = ReadConfigFile();
            // Runs after the resource parse, so the file overrides the resource for any shared
            // name.
            WCustomBinding.ParseConfig(xml, redirectList);

            //
            // for each redirect, register an event handler to redirect the assembly to the correct one.
            //
            if (redirectList.Any())
            {
                foreach (var keyPair in redirectList)
                {
                    WCustomBinding.RedirectAssembly(keyPair.Key, keyPair.Value.Item1,keyPair.Value.Item2, keyPair.Value.Item3);
                }
            }
        }

        private static void ParseConfig(string xml, Dictionary<string, Tuple<Version, string, CultureInfo>> redirectList)
        {
            try
            {
                // A missing resource or config file arrives here as an empty string and adds
                // nothing.
                if (string.IsNullOrEmpty(xml))
                    return;

                XmlDocument document = new XmlDocument();
                document.LoadXml(xml);

                // Matching is by qualified name, so the unprefixed dependentAssembly elements of a
                // standard runtime section are found whatever their XML namespace.
                var dependList = document.GetElementsByTagName("dependentAssembly");
                if (dependList == null)
                    return;

                foreach (XmlNode item in dependList)
                {
                    var qualifiedName = string.Empty;
                    var publicKeyToken = string.Empty;
                    var targetVersion = string.Empty;
                    var culture = string.Empty;

                    // If an element has several assemblyIdentity or bindingRedirect children, the
                    // last one wins. A missing attribute yields null through the null-conditional
                    // operator. oldVersion is never read.
                    foreach (XmlNode node in item)
                    {
                        if (node.Name == "assemblyIdentity")
                        {
                            qualifiedName = node.Attributes.GetNamedItem("name")?.Value.Trim();
                            publicKeyToken = node.Attributes.GetNamedItem("publicKeyToken")?.Value.Trim();
                            culture = node.Attributes.GetNamedItem("culture")?.Value.Trim();
                        }
                        else if (node.Name == "bindingRedirect")
                        {
                            targetVersion = node.Attributes.GetNamedItem("newVersion")?.Value.Trim();
                        }
                    }

                    Version version = null;
                    if (!(string.IsNullOrEmpty(qualifiedName) || string.IsNullOrEmpty(publicKeyToken) ||
                          string.IsNullOrEmpty(targetVersion) || !Version.TryParse(targetVersion, out version)))
                    {
                        CultureInfo c;
                        try
                        {
                            // An empty culture or "neutral" maps to the invariant culture. A name
                            // .NET does not recognise throws, and the catch below falls back to
                            // invariant as well.
                            c = string.IsNullOrEmpty(culture) || culture.Equals("neutral", StringComparison.InvariantCultureIgnoreCase) ? CultureInfo.InvariantCulture : new System.Globalization.CultureInfo( culture);
                        }
                        catch
                        {
                            c = CultureInfo.InvariantCulture;
                        }

                        // A later dependentAssembly with the same name, in this document or the
                        // next, overwrites the earlier one.
                        if (redirectList.ContainsKey(qualifiedName))
                        {
                            redirectList[qualifiedName] = new Tuple<Version, string, CultureInfo>(version, publicKeyToken, c);
                        }
                        else
                        {
                            redirectList.Add(qualifiedName, new Tuple<Version, string, CultureInfo>(version, publicKeyToken, c));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Malformed XML aborts the rest of this document, but entries added before the
                // failure stay in the map.
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
        }



        private static string ReadResource(string name)
        {
            string content = string.Empty;
            try
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                // Single throws when zero or several resource names end with the given name. The
                // catch then returns an empty string, so the resource contributes nothing.
                string resourceName = executingAssembly.GetManifestResourceNames().Single(str => str.EndsWith(name));
                using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream(resourceName))
                {
                    using (StreamReader streamReader = new StreamReader(manifestResourceStream))
                        content = streamReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return content;
        }

        private static string ReadConfigFile()
        {
            var xml = string.Empty;
            try
            {
                // The path is GetFullPath's result with ".config" appended. A missing file leaves
                // xml empty.
                var location = Assembly.GetExecutingAssembly().GetFullPath() + ".config";

                if (File.Exists(location))
                    xml = File.ReadAllText(location);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.ToString());
            }
            return xml;
        }

        private static void RedirectAssembly(string qualifiedName, Version targetVersion, string publicKeyToken, CultureInfo culture)
        {
            //
            // The event AppDomain.AssemblyResolve occurs when the resolution of an
            // assembly is not successful. By default, assemblies are searched in
            // the application base directory and in the private path sub-directories.
            //
            ResolveEventHandler handler = null;
            // The handler is assigned after its declaration so the lambda can refer to itself when
            // it unsubscribes.
            handler = (sender, args) =>
            {
                Assembly resolvedAssembly = null;
                try
                {
                    //
                    // the parameter of the args is the qualified name of the assembly being resolved.
                    // 
                    var requestedAssembly = new AssemblyName(args.Name);
                    // Only the simple name is compared, so a request for any version, token or
                    // culture of this assembly is redirected.
                    if (requestedAssembly.Name == qualifiedName)
                    {
                        System.Diagnostics.Trace.WriteLine("Redirecting assembly load of " + args.Name + ", loaded by " + (args.RequestingAssembly?.FullName));
                        //
                        // check whether the assembly with the same name or same assembly in wrong version is loaded
                        //
                        var loadedAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == requestedAssembly.Name);
                        // An assembly of the same name that is already loaded is returned whatever
                        // its version, which avoids loading a second copy.
                        if (loadedAssembly != null)
                        {
                            resolvedAssembly = loadedAssembly;
                        }
                        else
                        {
                            //
                            // now load the target assembly
                            //
                            requestedAssembly.Version = targetVersion;
                            // The hex token string is parsed through a throwaway assembly name,
                            // which converts it to the byte array that SetPublicKeyToken needs.
                            requestedAssembly.SetPublicKeyToken(new AssemblyName("x, PublicKeyToken=" + publicKeyToken).GetPublicKeyToken());
                            requestedAssembly.CultureInfo = culture;
                            
                            // Remove the event handler before calling assembly load
                            // otherwise it may lead to deadlock as a new binding redirection might be required
                            AppDomain.CurrentDomain.AssemblyResolve -= handler;

                            // The handler is already detached at this point. If this load fails,
                            // the exception is traced, null is returned, and later failures for
                            // this name are no longer handled by this handler.
                            resolvedAssembly = Assembly.Load(requestedAssembly);
                        }
                    }
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.ToString());
                }
                // Null tells the runtime this handler did not resolve the request, so resolution
                // continues or fails normally.
                return resolvedAssembly;
            };

            AppDomain.CurrentDomain.AssemblyResolve += handler;
        }

    }
}
