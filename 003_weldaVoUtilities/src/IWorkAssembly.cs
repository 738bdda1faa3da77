using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

namespace weldaVo.Utilities
{
    /// <summary>
    /// Wraps Assembly behind IfIWorkAssembly so assembly lookups can be replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkAssembly : IfIWorkAssembly
    {
        private Assembly Assembly { get; set; }
        public IWorkAssembly(Assembly o) { Assembly = o; }
        public Assembly Object { get { return Assembly; } }
        public Type[] GetTypes() { return Assembly.GetTypes(); }
        public string[] GetManifestResourceNames() { return Assembly.GetManifestResourceNames(); }
        public Stream GetManifestResourceStream(String name) { return Assembly.GetManifestResourceStream(name); }
        public IfIWorkEvidence Evidence { get { return IWorkEvidence.CreateInstance(Assembly.Evidence); } }
        public string CodeBase { get { return Assembly.CodeBase; } }

        public static Func<Assembly, IfIWorkAssembly> CreateInstance { get; set; }
                                        = o => new IWorkAssembly(o);
        /// <summary>
        /// The assembly that holds this library, the one its own callers run from.
        /// </summary>
        public static Func<IfIWorkAssembly> GetExecutingAssembly { get; set; }
                                        = () => CreateInstance(typeof(IWorkAssembly).Assembly);
    }
}
