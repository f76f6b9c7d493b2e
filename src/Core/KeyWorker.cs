/*
 * Encrypts and decrypts UTF-8 text with RSA and PKCS#1 v1.5 padding through BouncyCastle. The
 * constructor loads the key text once with KeyPair.ReadKey and converts it to a BouncyCastle key
 * parameter; Encrypt returns Base64 and Decrypt expects Base64 input.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Cn.Talvotec.Security.RSA.Data;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace Cn.Talvotec.Security.RSA.Core
{
    public class KeyWorker
    {
        readonly AsymmetricKeyParameter key;

        public KeyWorker(string key, KeyFormat format)
        {
            AsymmetricAlgorithm rsa = KeyPair.ReadKey(key, format);
            // Exporting PKCS#8 fails with CryptographicException when only public parameters were
            // loaded, so the catch keeps the public key instead.
            try
            {
                this.key = PrivateKeyFactory.CreateKey(rsa.ExportPkcs8PrivateKey());
            }
            catch (CryptographicException)
            {
                this.key = PublicKeyFactory.CreateKey(rsa.ExportSubjectPublicKeyInfo());
            }
        }

        public string Encrypt(string text)
            => Convert.ToBase64String(Run(true, Encoding.UTF8.GetBytes(text)));

        public string Decrypt(string text)
            => Encoding.UTF8.GetString(Run(false, Convert.FromBase64String(text)));

        byte[] Run(bool encrypt, byte[] data)
        {
            // A new cipher is built on every call, so calls share only the read-only key.
            IBufferedCipher cipher = CipherUtilities.GetCipher("RSA//PKCS1Padding");
            cipher.Init(encrypt, key);
            return cipher.DoFinal(data);
        }
    }
}
