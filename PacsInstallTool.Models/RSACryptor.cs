/*
 * Stores RSA key text in XML and PEM form and serves XML-escaped copies of it. Each escaped
 * property returns the value given to its setter unless that value is null, empty or whitespace.
 * In that case it escapes the matching raw key property at read time, so the result follows later
 * changes to the raw key.
 */
using System;
using System.Security.Cryptography;

namespace PacsInstallTool.Models
{
    public class RSACryptor
    {
        /// <summary>
        /// Backing fields start empty, so the escaped getters compute from the raw keys until a
        /// non-blank value is set.
        /// </summary>
        private string _PrivateKeyXML_Encoded = "";
        private string _PublicKeyXML_Encoded = "";
        private string _PublicKeyPEM_Encoded = "";

        public String PrivateKeyXML { get; set; }
        public String PublicKeyXML { get; set; }
        public String PublicKeyPEM { get; set; }

        public String PrivateKeyXMLEncoded
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_PrivateKeyXML_Encoded))
                {
                    return XmlEncode(this.PrivateKeyXML);
                }
                else
                {
                    return _PrivateKeyXML_Encoded;
                }
            }
            set
            {
                _PrivateKeyXML_Encoded = value;
            }
        }

        public String PublicKeyXMLEncoded
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_PublicKeyXML_Encoded))
                {
                    return XmlEncode(this.PublicKeyXML);
                }
                else
                {
                    return _PublicKeyXML_Encoded;
                }
            }
            set
            {
                _PublicKeyXML_Encoded = value;
            }
        }

        public String PublicKeyPEMEncoded
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_PublicKeyPEM_Encoded))
                {
                    return XmlEncode(this.PublicKeyPEM);
                }
                else
                {
                    return _PublicKeyPEM_Encoded;
                }
            }
            set
            {
                _PublicKeyPEM_Encoded = value;
            }
        }

        /// <summary>
        /// Escapes by having the XML DOM serialize the text as element content; for example,
        /// "&lt;RSAKeyValue&gt;" comes back as "&amp;lt;RSAKeyValue&amp;gt;".
        /// </summary>
        private String XmlEncode(string unescaped)
        {
            var doc = new System.Xml.XmlDocument();
            var root = doc.CreateElement("root");
            root.InnerText = unescaped;
            return root.InnerXml;
        }


    }
}
