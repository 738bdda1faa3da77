/*
 * Thin wrapper that exposes a KerberosSecurityTokenProvider through an interface. A settable
 * static factory builds it from a service principal name, an impersonation level and a credential.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Net;
using System.Security.Principal;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Wraps KerberosSecurityTokenProvider so the Kerberos ticket request can be replaced in tests.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class IWorkKerberosSecurityTokenProvider : IfIWorkKerberosSecurityTokenProvider
    {
        private KerberosSecurityTokenProvider Provider { get; set; }
        public IWorkKerberosSecurityTokenProvider(KerberosSecurityTokenProvider o) { Provider = o; }
        public KerberosSecurityTokenProvider Object { get { return Provider; } }
        /// <summary>
        /// Forwards to the wrapped provider, which requests a ticket for the service principal name
        /// given at creation within the timeout.
        /// </summary>
        public SecurityToken GetToken(TimeSpan timeout) { return Provider.GetToken(timeout); }
        /// <summary>
        /// Tests can replace this factory so that no real Kerberos ticket is requested.
        /// </summary>
        public static Func<string, TokenImpersonationLevel, NetworkCredential, IfIWorkKerberosSecurityTokenProvider> CreateInstance { get; set; }
                                        = ((spn, level, credential) => new IWorkKerberosSecurityTokenProvider(new KerberosSecurityTokenProvider(spn, level, credential)));
    }
}
