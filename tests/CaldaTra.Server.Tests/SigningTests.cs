/*
 * Signs an unsigned signature field with a PKCS#12 identity made on the fly, and checks the result
 * twice: as the server reports it, and by verifying the CMS signature in the saved bytes. A second
 * test checks that clicking such a field lists a certificate added to the current user's store.
 * Both use self-signed RSA certificates built in the test.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.SignalR.Client;
using Xunit;

namespace CaldaTra.Server.Tests;

[Collection(ServerCollection.Name)]
public class SigningTests(ServerFixture server)
{
    /// <summary>
    /// Builds a self-signed RSA 2048 certificate valid from a day back to 30 days ahead, and
    /// returns it as base64 PKCS#12 protected by the password.
    /// </summary>
    private static string Pfx(string password)
    {
        using var key = RSA.Create(2048);
        var request = new CertificateRequest("CN=Test Signer", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
        return Convert.ToBase64String(certificate.Export(X509ContentType.Pkcs12, password));
    }

    [Fact]
    public async Task SignProducesAVerifiableSignature()
    {
        await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceivePagesRequested", "ReceiveUpdated", "ActionCompleted", "ReceiveFetched");
        // A null value makes the second field an unsigned /Sig field.
        await client.OpenAsync(TestPdf.Form("Sign", ("name", "Ann"), ("signature", null)));
        await client.Connection.InvokeAsync("SendGetPages", new { firstPage = 0, numPages = 1 });
        await client.NextAsync("ReceivePagesRequested");
        await client.Connection.InvokeAsync("SendSign", new { name = "signature", certType = "pfx", pfx = Pfx("secret"), password = "secret", reason = "Approved" });
        // The server reports the Sign action as succeeded, and the widget's signatureData shows
        // signed, valid and the reason sent.
        var completed = await client.NextAsync("ActionCompleted");
        Assert.Equal("Sign", (string)completed["action"]);
        Assert.True((bool)completed["succeeded"]);
        var widget = (await client.NextAsync("ReceiveUpdated"))["pages"][0]["widgets"]["updated"].Single(w => (string)w["name"] == "signature");
        Assert.True((bool)widget["signatureData"]["signed"]);
        Assert.True((bool)widget["signatureData"]["valid"]);
        Assert.Equal("Approved", (string)widget["signatureData"]["reason"]);

        await client.Connection.InvokeAsync("SendSave");
        var pdf = Convert.FromBase64String(((string)(await client.NextAsync("ReceiveFetched"))["data"]).Replace("data:application/pdf;base64,", ""));
        // Latin1 maps each byte to one char, so string offsets equal byte offsets.
        var text = Encoding.Latin1.GetString(pdf);
        // ByteRange [0 start resume rest] covers everything but the hex Contents string; for
        // example, [0 100 500 50] signs bytes 0 to 99 and 500 to 549.
        var range = Regex.Match(text, @"/ByteRange\s*\[0 (\d+) (\d+) (\d+)\s*\]");
        Assert.True(range.Success);
        int start = int.Parse(range.Groups[1].Value), resume = int.Parse(range.Groups[2].Value), rest = int.Parse(range.Groups[3].Value);
        var signed = pdf.Take(start).Concat(pdf.Skip(resume).Take(rest)).ToArray();
        var cms = new SignedCms(new ContentInfo(signed), detached: true);
        // The gap from start to resume holds the hex string in angle brackets; skipping both
        // brackets leaves resume - start - 2 hex chars, 398 in the example.
        cms.Decode(Trim(Convert.FromHexString(text.Substring(start + 1, resume - start - 2))));
        // Checks only the signature over the signed bytes, not the chain of the self-signed
        // certificate.
        cms.CheckSignature(verifySignatureOnly: true);
        Assert.Equal("CN=Test Signer", cms.SignerInfos[0].Certificate!.Subject);
    }

    [Fact]
    public async Task ClickOnUnsignedSignatureListsTheStoresDigitalIds()
    {
        using var key = RSA.Create(2048);
        using var certificate = new CertificateRequest("CN=Store Signer", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
            .CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
        // Adds the certificate to the current user's personal store, where the listing must find
        // it; the finally block removes it again.
        using var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        store.Add(certificate);
        try
        {
            await using var client = await TestClient.ConnectAsync(server, "ReceiveInfo", "ReceiveSignaturesListed");
            await client.OpenAsync(TestPdf.Form("List", ("signature", null)));
            // A click event with an empty value on the unsigned field makes the server list
            // signatures, and the added certificate is matched by serial number.
            await client.Connection.InvokeAsync("SendUpdate", new { name = "signature", value = "", EventType = "click" });
            var listed = (await client.NextAsync("ReceiveSignaturesListed"))["signatures"];
            Assert.Contains(listed, s => (string)s["certDetails"]["serialNumber"] == certificate.SerialNumber);
        }
        finally
        {
            store.Remove(certificate);
        }
    }

    /// <summary>
    /// Cuts the Contents bytes to the length of the first BER-encoded value and drops whatever
    /// follows it, so SignedCms.Decode gets only the CMS structure.
    /// </summary>
    private static byte[] Trim(byte[] contents)
    {
        System.Formats.Asn1.AsnDecoder.ReadEncodedValue(contents, System.Formats.Asn1.AsnEncodingRules.BER, out _, out _, out var length);
        return contents[..length];
    }
}
