/*
 * Generates one key pair and passes it through the ASN, XML and PEM forms. For each of the XML,
 * ASN and PEM pairs, it builds a private-key and a public-key KeyWorker. It then prints two round
 * trips: encrypting with the public key and decrypting with the private key, and the reverse.
 */
using Cn.Talvotec.Security.RSA.Data;
using Cn.Talvotec.Security.RSA.Core;
using Cn.Talvotec.Security.RSA.Key;

namespace Cn.Talvotec.Security.RSA.Test
{
    class Program
    {
        static void Main(string[] args)
        {
            KeyPair keyPair = KeyGenerator.GenerateKeyPair(KeyFormat.XML);
            KeyPair keyPairASN = keyPair.ToASNKeyPair();
            // The XML pair used below comes from the ASN pair, not the generated one, so the first
            // round trips also exercise the ASN-to-XML conversion.
            KeyPair keyPairXML = keyPairASN.ToXMLKeyPair();
            KeyPair keyPairPEM = keyPairXML.ToPEMKeyPair();
            KeyWorker privateKeyWorker = new KeyWorker(keyPairXML.PrivateKey, KeyFormat.XML);
            KeyWorker publicKeyWorker = new KeyWorker(keyPairXML.PublicKey, KeyFormat.XML);

            System.Console.WriteLine(privateKeyWorker.Decrypt(publicKeyWorker.Encrypt("你好！世界")));
            System.Console.WriteLine(publicKeyWorker.Decrypt(privateKeyWorker.Encrypt("你好！中国")));

            privateKeyWorker = new KeyWorker(keyPairASN.PrivateKey, KeyFormat.ASN);
            publicKeyWorker = new KeyWorker(keyPairASN.PublicKey, KeyFormat.ASN);

            System.Console.WriteLine(privateKeyWorker.Decrypt(publicKeyWorker.Encrypt("你好！世界")));
            System.Console.WriteLine(publicKeyWorker.Decrypt(privateKeyWorker.Encrypt("你好！中国")));

            // The PEM pair is derived from the XML pair, which was itself derived from the ASN
            // pair, so these calls depend on every conversion in the chain.
            privateKeyWorker = new KeyWorker(keyPairPEM.PrivateKey, KeyFormat.PEM);
            publicKeyWorker = new KeyWorker(keyPairPEM.PublicKey, KeyFormat.PEM);

            System.Console.WriteLine(privateKeyWorker.Decrypt(publicKeyWorker.Encrypt("你好！世界")));
            System.Console.WriteLine(publicKeyWorker.Decrypt(privateKeyWorker.Encrypt("你好！中国")));
        }
    }
}
