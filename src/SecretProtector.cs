using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Pomoc_RentaFen
{
    /// <summary>
    /// Deobfuscation of fixed password values that are embedded with the application.
    ///
    /// The AES-256 key and IV are never stored as plain literals; they are split into
    /// two XOR-masked byte arrays assembled at runtime from the methods below, which
    /// keeps simple string searches from revealing the passwords via the binary.
    /// </summary>
    internal static class SecretProtector
    {
        /// <summary>
        /// Each array holds 16 bytes. The two key halves join into a 32-byte AES-256 key, and the
        /// IV pair gives the 16-byte AES block. Every part must stay the same length as its mask.
        /// </summary>
        private static readonly byte[] KeyPart1 = new byte[16];
        private static readonly byte[] MaskPart1 = new byte[16];
        private static readonly byte[] KeyPart2 = new byte[16];
        private static readonly byte[] MaskPart2 = new byte[16];
        private static readonly byte[] IvPart    = new byte[16];
        private static readonly byte[] IvMask    = new byte[16];

        private const string VncPasswordCipher  = "<VNC_PASSWORD_CIPHER>";
        private const string SmtpPasswordCipher = "<SMTP_PASSWORD_CIPHER>";

        /// <summary>
        /// Each read decrypts again, and nothing is cached.
        /// </summary>
        public static string VncPassword { get { return Decrypt(VncPasswordCipher); } }
        public static string SmtpPassword { get { return Decrypt(SmtpPasswordCipher); } }

        /// <summary>
        /// The result takes a's length. If b is shorter, indexing throws IndexOutOfRangeException.
        /// </summary>
        private static byte[] XorBytes(byte[] a, byte[] b)
        {
            var result = new byte[a.Length];
            for (int i = 0; i < a.Length; i++) result[i] = (byte)(a[i] ^ b[i]);
            return result;
        }

        private static byte[] BuildKey()
        {
            var part1 = XorBytes(KeyPart1, MaskPart1);
            var part2 = XorBytes(KeyPart2, MaskPart2);
            var key = new byte[part1.Length + part2.Length];
            Buffer.BlockCopy(part1, 0, key, 0, part1.Length);
            Buffer.BlockCopy(part2, 0, key, part1.Length, part2.Length);
            return key;
        }

        private static byte[] BuildIv()
        {
            return XorBytes(IvPart, IvMask);
        }

        /// <summary>
        /// Text that is not valid Base64 throws FormatException. A wrong key, wrong IV or damaged
        /// data usually ends in a CryptographicException from the PKCS7 padding check. The
        /// plaintext is read back as UTF-8.
        /// </summary>
        private static string Decrypt(string base64Ciphertext)
        {
            using (var aes = Aes.Create())
            {
                // Aes accepts only 16-, 24- or 32-byte keys, so a different length throws here.
                aes.Key = BuildKey();
                aes.IV = BuildIv();
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;

                byte[] cipherBytes = Convert.FromBase64String(base64Ciphertext);

                using (var decryptor = aes.CreateDecryptor())
                using (var ms = new MemoryStream(cipherBytes))
                using (var cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs, Encoding.UTF8))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
