/*
 * Wraps a security Evidence object behind IfIWorkEvidence so that host evidence lookups can be
 * replaced in tests.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Policy;

namespace weldaVo.Utilities
{
    [ExcludeFromCodeCoverage]
    public class IWorkEvidence : IfIWorkEvidence
    {
        private Evidence Evidence { get; set; }
        public IWorkEvidence(Evidence o) { Evidence = o; }
        public Evidence Object { get { return Evidence; } }
        public T GetHostEvidence<T>() where T : EvidenceBase { return Evidence.GetHostEvidence<T>(); }

        /// <summary>
        /// Null evidence gives null rather than a wrapper, so callers must check the result.
        /// </summary>
        public static Func<Evidence, IfIWorkEvidence> CreateInstance { get; set; }
                                        = o => o != null ? new IWorkEvidence(o) : null;
    }
}
