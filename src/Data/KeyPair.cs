/*
 * Holds an RSA key pair as private and public strings in XML, Base64 DER or PEM form, and parses
 * such strings back into a .NET RSA object. The constructor serializes an already loaded key. The
 * conversion methods reparse the stored private key in its current format and build a new pair in
 * the target format. ReadKey is also how KeyWorker loads its key.
 */
using System;
using System.Security.Cryptography;

namespace Cn.Talvotec.Security.RSA.Data
{
    public enum KeyFormat
    {
        XML,
        ASN,
        PEM
    }

    public class KeyPair
    {
        readonly KeyFormat format;

        internal KeyPair(AsymmetricAlgorithm key, KeyFormat format)
        {
            this.format = format;
            // ToXmlString(true) includes the private parameters, while false yields only the
            // modulus and exponent.
            if (format == KeyFormat.XML)
            {
                PrivateKey = key.ToXmlString(true);
                PublicKey = key.ToXmlString(false);
            }
            else if (format == KeyFormat.ASN)
            {
                // ASN means Base64 of the DER bytes: PKCS#8 for the private key,
                // SubjectPublicKeyInfo for the public key.
                PrivateKey = Convert.ToBase64String(key.ExportPkcs8PrivateKey());
                PublicKey = Convert.ToBase64String(key.ExportSubjectPublicKeyInfo());
            }
            else
            {
                PrivateKey = key.ExportPkcs8PrivateKeyPem();
                PublicKey = key.ExportSubjectPublicKeyInfoPem();
            }
        }

        public string PrivateKey { get; }

        public string PublicKey { get; }

        /// <summary>
        /// The stored private key is used, so the new pair carries both halves again.
        /// </summary>
        public KeyPair ToASNKeyPair()
            => new KeyPair(ReadKey(PrivateKey, format), KeyFormat.ASN);

        public KeyPair ToXMLKeyPair()
            => new KeyPair(ReadKey(PrivateKey, format), KeyFormat.XML);

        public KeyPair ToPEMKeyPair()
            => new KeyPair(ReadKey(PrivateKey, format), KeyFormat.PEM);

        internal static AsymmetricAlgorithm ReadKey(string text, KeyFormat format)
        {
            AsymmetricAlgorithm key = System.Security.Cryptography.RSA.Create();
            if (format == KeyFormat.XML)
            {
                key.FromXmlString(text);
            }
            else if (format == KeyFormat.PEM)
            {
                key.ImportFromPem(text);
            }
            else
            {
                // Non-Base64 text fails here with a FormatException before any import is tried.
                byte[] der = Convert.FromBase64String(text);
                try
                {
                    // PKCS#8 is tried first; a public-only SubjectPublicKeyInfo blob fails this
                    // import and falls through to the catch.
                    key.ImportPkcs8PrivateKey(der, out _);
                }
                catch (CryptographicException)
                {
                    key.ImportSubjectPublicKeyInfo(der, out _);
                }
            }
            return key;
        }
    }
}
