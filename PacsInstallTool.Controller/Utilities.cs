using System.IO;
using System.Security.Cryptography;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

namespace PacsInstallTool.Utilities
{
    public static class Utilities
    {
        /// <summary>
        /// Writes an RSA public key as PEM text: "-----BEGIN PUBLIC KEY-----", the
        /// SubjectPublicKeyInfo in base64, "-----END PUBLIC KEY-----".
        /// </summary>
        public static string ConvertPublicKey(RSAParameters publicKey)
        {
            using (StringWriter writer = new StringWriter())
            {
                new PemWriter(writer).WriteObject(DotNetUtilities.GetRsaPublicKey(publicKey));
                return writer.ToString();
            }
        }
    }
}
