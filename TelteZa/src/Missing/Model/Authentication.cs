using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Model.Authentication
{
    /// <summary>
    /// The CDSL DP database login that TelteZa hands to the report layer
    /// (TelteZa.DAL.Reports): the connect string, the user and the password as
    /// EncryptionUtility.Encrypt gives it.
    /// </summary>
    public class UserSC
    {
        public string DataString { get; set; }
        public string LoginName { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Keeps a password out of plain text while it travels in a UserSC from TelteZa to the
    /// report layer. AES with a key and IV drawn at random once per process: the text is only
    /// meant for Decrypt in the same process, so no key is stored anywhere.
    /// </summary>
    public static class EncryptionUtility
    {
        private static readonly byte[] moKey = NewRandom(32);
        private static readonly byte[] moIV = NewRandom(16);

        private static byte[] NewRandom(int lnLength)
        {
            byte[] laBytes = new byte[lnLength];
            using (RandomNumberGenerator loRng = RandomNumberGenerator.Create())
            {
                loRng.GetBytes(laBytes);
            }
            return laBytes;
        }

        public static string Encrypt(string lcPlainText)
        {
            if (lcPlainText == null) return null;
            using (Aes loAes = Aes.Create())
            using (ICryptoTransform loEncryptor = loAes.CreateEncryptor(moKey, moIV))
            {
                byte[] laPlain = Encoding.UTF8.GetBytes(lcPlainText);
                return Convert.ToBase64String(loEncryptor.TransformFinalBlock(laPlain, 0, laPlain.Length));
            }
        }

        public static string Decrypt(string lcCipherText)
        {
            if (lcCipherText == null) return null;
            using (Aes loAes = Aes.Create())
            using (ICryptoTransform loDecryptor = loAes.CreateDecryptor(moKey, moIV))
            {
                byte[] laCipher = Convert.FromBase64String(lcCipherText);
                return Encoding.UTF8.GetString(loDecryptor.TransformFinalBlock(laCipher, 0, laCipher.Length));
            }
        }
    }
}
