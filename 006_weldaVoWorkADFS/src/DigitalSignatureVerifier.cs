using System;
using System.Security.Cryptography.X509Certificates;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// Checks that a file carries an embedded (Authenticode) signature whose signer certificate
    /// chains to a trusted root.
    /// </summary>
    internal static class DigitalSignatureVerifier
    {
        internal static bool VerifyEmbeddedSignature(string fileName)
        {
            try
            {
                X509Certificate signer = X509Certificate.CreateFromSignedFile(fileName);
                using (var certificate = new X509Certificate2(signer))
                {
                    return certificate.Verify();
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.Message, nameof(VerifyEmbeddedSignature));
                return false;
            }
        }
    }
}
