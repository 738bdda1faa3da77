using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace weldaVo.Work.ADFS
{
    /// <summary>
    /// State shared by the token brokers: the requested host and login type, the caller's process
    /// name and the login agent kept between calls.
    /// </summary>
    public abstract class CommonLoginAuthBase
    {
        protected string _hostUri = string.Empty;
        protected CommonLoginTypes _loginType = CommonLoginTypes.Undefined;
        protected string _reserved;
        protected bool _silentLogin;
        protected bool _enableAnalytics;

        protected string ClientProcName { get; set; }

        internal WLoginAgentBase LoginAgent { get; set; }

        /// <summary>
        /// Encrypts the token with the caller's RSA public key (RSAKeyValue XML), OAEP, in blocks
        /// the key size allows; the blocks are joined and returned in base64.
        /// </summary>
        protected static string EncryptToken(string token, string publicKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                byte[] data = Encoding.UTF8.GetBytes(token);
                int blockSize = rsa.KeySize / 8 - 42;
                var result = new List<byte>();
                for (int offset = 0; offset < data.Length; offset += blockSize)
                {
                    int count = Math.Min(blockSize, data.Length - offset);
                    byte[] block = new byte[count];
                    Array.Copy(data, offset, block, 0, count);
                    result.AddRange(rsa.Encrypt(block, true));
                }
                return Convert.ToBase64String(result.ToArray());
            }
        }
    }
}
