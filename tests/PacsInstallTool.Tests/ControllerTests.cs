/*
 * Checks the site key pair from the controller's generator and the escaping rule for the key
 * model's encoded value. The private key XML must load as a 2048-bit RSA key whose public half
 * equals the public XML, and the PEM must carry the same modulus.
 */
using System.Security.Cryptography;
using NUnit.Framework;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.OpenSsl;
using PacsInstallTool.Models;

namespace PacsInstallTool.Tests
{
    public class ControllerTests
    {
        [Test]
        public void SiteKeysAreAPairWithAPemOfTheSameModulus()
        {
            RSACryptor keys = new Controller.Controller().GenerateRSACryptor();

            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            rsa.FromXmlString(keys.PrivateKeyXMLEncoded);
            Assert.AreEqual(2048, rsa.KeySize);
            Assert.AreEqual(rsa.ToXmlString(false), keys.PublicKeyXML);
            // Unlike the escaped form the model returns while the encoded value is unset (next
            // test), the generated keys report an encoded value equal to the plain XML.
            Assert.AreEqual(keys.PublicKeyXML, keys.PublicKeyXMLEncoded);

            StringAssert.StartsWith("-----BEGIN PUBLIC KEY-----", keys.PublicKeyPEMEncoded);
            RsaKeyParameters pem = (RsaKeyParameters)new PemReader(new System.IO.StringReader(keys.PublicKeyPEMEncoded)).ReadObject();
            // ToByteArrayUnsigned drops the sign byte that BouncyCastle's BigInteger can carry, so
            // its bytes line up with the unsigned big-endian modulus that .NET exports.
            CollectionAssert.AreEqual(rsa.ExportParameters(false).Modulus, pem.Modulus.ToByteArrayUnsigned());
        }

        [Test]
        public void EncodedValuesAreEscapedUntilSet()
        {
            RSACryptor keys = new RSACryptor { PublicKeyXML = "<RSAKeyValue>a&b</RSAKeyValue>" };

            Assert.AreEqual("&lt;RSAKeyValue&gt;a&amp;b&lt;/RSAKeyValue&gt;", keys.PublicKeyXMLEncoded);
            keys.PublicKeyXMLEncoded = "given";
            Assert.AreEqual("given", keys.PublicKeyXMLEncoded);
            // Whitespace counts as unset here: after " " the getter escapes PublicKeyXML again.
            keys.PublicKeyXMLEncoded = " ";
            StringAssert.StartsWith("&lt;", keys.PublicKeyXMLEncoded);
        }
    }
}
