/*
 * Creates a fresh 2048-bit RSA key pair and returns it inside an RSACryptor, in both XML and PEM
 * text forms.
 */
#region

using System.Security.Cryptography;
using PacsInstallTool.Models;

#endregion

namespace PacsInstallTool.Controller
{
    public class Controller
    {
        public RSACryptor GenerateRSACryptor()
        {
            var rsa = new RSACryptoServiceProvider(2048);

            // Passing true includes the private parameters, so this string holds the whole key
            // pair; false on the next line gives only the public modulus and exponent.
            string privKeyEncoded = rsa.ToXmlString(true);
            string pubKeyEncoded = rsa.ToXmlString(false);

            string pemPubKey = Utilities.Utilities.ConvertPublicKey(rsa.ExportParameters(false));

            // Both public XML properties get the same string.
            return new RSACryptor
                                        {
                                            PublicKeyXML = pubKeyEncoded,
                                            PrivateKeyXMLEncoded = privKeyEncoded,
                                            PublicKeyXMLEncoded = pubKeyEncoded,
                                            PublicKeyPEMEncoded = pemPubKey
                                        };
        }
    }
}
