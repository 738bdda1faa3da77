using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

using TallComponents.PDF.DigitalSignatures;

namespace CaldaTra;

/// <summary>
/// Signature handler that produces a PKCS#7 CMS-detached PDF signature (<c>adbe.pkcs7.detached</c>
/// wrapping <c>Adobe.PPKLite</c>).
/// </summary>
internal sealed class CmsSignatureHandler : SignatureHandler
{
    // SHA-256 OID.
    private static readonly Oid Sha256 = new("2.16.840.1.101.3.4.2.1");

    private const string AdobePpkLite = "Adobe.PPKLite";
    private const string AdbePkcs7Detached = "adbe.pkcs7.detached";
    private const int EnvelopeOverhead = 4096;

    private readonly X509Certificate2 signer;
    private readonly X509Certificate2[] chain;
    private readonly DateTime signDate = DateTime.Now;

    public CmsSignatureHandler(X509Certificate2 signer, IEnumerable<X509Certificate2> chain)
    {
        this.signer = signer ?? throw new ArgumentNullException(nameof(signer));
        // Strip the signer's own cert from the chain we embed — it'll be appended explicitly below.
        this.chain = [.. chain.Where(cert => !cert.RawData.AsSpan().SequenceEqual(signer.RawData))];
    }

    public override string Filter => AdobePpkLite;
    public override string SubFilter => AdbePkcs7Detached;
    public override string Name => signer.GetNameInfo(X509NameType.SimpleName, forIssuer: false);
    public override string DistinguishedName => signer.Subject;

    /// <summary>Signer cert first, then chain — that is what the CmsSigner ends up embedding.</summary>
    public override byte[][] Certificates =>
        [signer.RawData, .. chain.Select(cert => cert.RawData)];

    public override DateTime SignDate => signDate;

    public override int MaxDigestLength =>
        Certificates.Sum(cert => cert.Length) + EnvelopeOverhead;

    public override bool CanSign => true;
    public override bool CanVerify => true;

    /// <summary>Builds a CMS SignedData blob over the supplied PDF bytes.</summary>
    public override byte[] Sign(byte[] bytesToSign)
    {
        var content = new SignedCms(new ContentInfo(bytesToSign), detached: true);

        var cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, signer)
        {
            DigestAlgorithm = Sha256,
            IncludeOption = X509IncludeOption.EndCertOnly,
        };
        cmsSigner.Certificates.AddRange(chain);
        cmsSigner.SignedAttributes.Add(new Pkcs9SigningTime(signDate));

        content.ComputeSignature(cmsSigner, silent: false);
        return content.Encode();
    }

    /// <summary>
    /// Verifies a CMS blob against the supplied PDF bytes. <paramref name="certificates"/> is ignored:
    /// the CMS carries its own cert chain.
    /// </summary>
    public override bool Verify(byte[] bytesToVerify, byte[] digest, byte[][] certificates)
    {
        try
        {
            var signedCms = new SignedCms(new ContentInfo(bytesToVerify), detached: true);
            // The stored signature may carry trailing zero padding from the /Contents placeholder.
            // Strip that padding before decoding, then check the signature itself.
            signedCms.Decode(WithoutPadding(digest));
            signedCms.CheckSignature(verifySignatureOnly: true);
            return true;
        }
        catch (CryptographicException)
        {
            return false;
        }
    }

    // CMS DER is length-prefixed at every TLV level, so peeking the outermost tag/length and
    // taking `byteCount` bytes strips any /Contents-placeholder zero padding without re-encoding
    // the signature. Signatures that don't parse as ASN.1 are returned unchanged so that
    // e.g. a content-mismatch during verification still surfaces as a failed signature
    // rather than an exception.
    internal static byte[] WithoutPadding(byte[] contents)
    {
        try
        {
            AsnDecoder.ReadEncodedValue(contents, AsnEncodingRules.BER, out _, out _, out var byteCount);
            return contents.AsSpan(0, byteCount).ToArray();
        }
        catch (AsnContentException)
        {
            return contents;
        }
    }
}
