/*
 * Creates a fresh 2048-bit RSA key and wraps it as a KeyPair in the requested format.
 */
using Cn.Talvotec.Security.RSA.Data;

namespace Cn.Talvotec.Security.RSA.Key
{
    public static class KeyGenerator
    {
        public static KeyPair GenerateKeyPair(KeyFormat format)
            => new KeyPair(System.Security.Cryptography.RSA.Create(2048), format);
    }
}
