/*
 * Encrypts text with RC2 or AES in CBC mode and returns the result as Base64. The key is derived
 * from a fixed passphrase.
 */
using System.Security.Cryptography;
using System.Text;

namespace Calsatec.Class
{
    public class Encrypt
    {
        public enum CryptoTypes { encTypeRC2, encTypeRijndael }

        const string Passphrase = "Calsatec passphrase";

        public string Encrypts(string text, CryptoTypes type)
        {
            using SymmetricAlgorithm algorithm = type == CryptoTypes.encTypeRC2 ? RC2.Create() : Aes.Create();
            // The key is the first KeySize/8 bytes of the passphrase's SHA-256 hash. That is 16
            // bytes for RC2's default 128-bit size and 32 bytes for AES's default 256-bit size.
            algorithm.Key = SHA256.HashData(Encoding.UTF8.GetBytes(Passphrase))[..(algorithm.KeySize / 8)];
            // The IV is one block of zero bytes: 8 for RC2, 16 for AES. So a given text and type
            // always encrypt to the same string.
            return Convert.ToBase64String(algorithm.EncryptCbc(Encoding.UTF8.GetBytes(text), new byte[algorithm.BlockSize / 8]));
        }
    }
}
