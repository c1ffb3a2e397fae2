/*
 * Encrypts a string with AES under a key derived from the passphrase and a random salt, then
 * appends an HMAC-SHA256 tag and returns Base64. The byte layout is salt (16), ciphertext, tag
 * (32). Both directions call createAes with the same salt, so they derive the same AES key, IV and
 * MAC key.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace getEvlog
{
    // 文字列の暗号化・復号（AES、鍵は鍵文字列から導出、結果は Base64）
    public static class ClassEncrypt
    {
        private const int SaltSize = 16;
        private const int MacSize = 32;

        // 暗号化
        public static string EncryptString(string text, string key)
        {
            // Each call draws a new random salt, so the same text and key give a different result
            // every time.
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }

            byte[] cipher;
            byte[] macKey;
            using (Aes aes = createAes(key, salt, out macKey))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
            }

            byte[] body = salt.Concat(cipher).ToArray();
            using (HMACSHA256 hmac = new HMACSHA256(macKey))
            {
                return Convert.ToBase64String(body.Concat(hmac.ComputeHash(body)).ToArray());
            }
        }

        // 復号（null、不正な文字列、鍵の誤りは例外）
        public static string DecryptString(string text, string key)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            byte[] data = Convert.FromBase64String(text);
            // The smallest valid input is 64 bytes: a 16-byte salt, one 16-byte padded AES block
            // (even empty text pads to one block) and a 32-byte tag.
            if (data.Length < SaltSize + MacSize + 16)
            {
                throw new CryptographicException("暗号化された文字列ではありません。");
            }

            byte[] salt = data.Take(SaltSize).ToArray();
            byte[] body = data.Take(data.Length - MacSize).ToArray();
            byte[] macKey;
            using (Aes aes = createAes(key, salt, out macKey))
            {
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                {
                    // The tag is checked before decrypting, so a wrong key or altered data stops
                    // here with a mismatch error.
                    if (!hmac.ComputeHash(body).SequenceEqual(data.Skip(body.Length)))
                    {
                        throw new CryptographicException("鍵が一致しません。");
                    }
                }
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] plain = dec.TransformFinalBlock(body, SaltSize, body.Length - SaltSize);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes createAes(string key, byte[] salt, out byte[] macKey)
        {
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key, salt, 10000))
            {
                Aes aes = Aes.Create();
                // The three GetBytes calls read one PBKDF2 stream in order, so the key, IV and MAC
                // key all differ. Changing their order or sizes makes earlier output
                // undecryptable.
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
                macKey = kdf.GetBytes(32);
                return aes;
            }
        }
    }
}
