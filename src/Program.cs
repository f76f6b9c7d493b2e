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
            // Each conversion starts from the previous pair, so the PEM pair at the end has gone
            // through the ASN and XML conversions and a fault in any of them shows up in every
            // later check.
            KeyPair keyPairASN = keyPair.ToASNKeyPair();
            KeyPair keyPairXML = keyPairASN.ToXMLKeyPair();
            KeyPair keyPairPEM = keyPairXML.ToPEMKeyPair();
            KeyWorker keyWorkerXML = new KeyWorker(keyPairXML.PrivateKey, KeyFormat.XML);
            KeyWorker keyWorkerXML2 = new KeyWorker(keyPairXML.PublicKey, KeyFormat.XML);

            // The public key encrypts and the private key decrypts; printing the same greeting
            // back shows that the pair matches.
            System.Console.WriteLine(keyWorkerXML.Decrypt(keyWorkerXML2.Encrypt("你好！世界")));
            // This runs the other direction, with the private key encrypting and the public key
            // decrypting.
            System.Console.WriteLine(keyWorkerXML2.Decrypt(keyWorkerXML.Encrypt("你好！中国")));

            keyWorkerXML = new KeyWorker(keyPairASN.PrivateKey, KeyFormat.ASN);
            keyWorkerXML2 = new KeyWorker(keyPairASN.PublicKey, KeyFormat.ASN);

            System.Console.WriteLine(keyWorkerXML.Decrypt(keyWorkerXML2.Encrypt("你好！世界")));
            System.Console.WriteLine(keyWorkerXML2.Decrypt(keyWorkerXML.Encrypt("你好！中国")));

            keyWorkerXML = new KeyWorker(keyPairPEM.PrivateKey, KeyFormat.PEM);
            keyWorkerXML2 = new KeyWorker(keyPairPEM.PublicKey, KeyFormat.PEM);

            System.Console.WriteLine(keyWorkerXML.Decrypt(keyWorkerXML2.Encrypt("你好！世界")));
            System.Console.WriteLine(keyWorkerXML2.Decrypt(keyWorkerXML.Encrypt("你好！中国")));
        }
    }
}
