using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TelteZa
{
    /// <summary>
    /// Encrypts text for the mobile application with the symmetric algorithm T (getOrderId uses
    /// AesManaged). The pass phrase shared with the application is the EncryptionKey setting;
    /// the key and IV come from it through PBKDF2 (Rfc2898DeriveBytes) with a random salt.
    /// The result is Base64 of salt (16 bytes) + IV + cipher text.
    /// </summary>
    public class EncryptionAlgorithm
    {
        private const int SaltSize = 16;
        private const int Iterations = 10000;

        public string Encrypt<T>(string lcValue) where T : SymmetricAlgorithm, new()
        {
            string lcPassPhrase = ConfigurationManager.AppSettings["EncryptionKey"];
            if (string.IsNullOrEmpty(lcPassPhrase))
                throw new ConfigurationErrorsException("EncryptionKey is not set in the appSettings of Web.config");

            byte[] laSalt = new byte[SaltSize];
            using (RandomNumberGenerator loRng = RandomNumberGenerator.Create())
            {
                loRng.GetBytes(laSalt);
            }
            using (T loAlgorithm = new T())
            using (Rfc2898DeriveBytes loDerive = new Rfc2898DeriveBytes(lcPassPhrase, laSalt, Iterations))
            {
                loAlgorithm.Key = loDerive.GetBytes(loAlgorithm.KeySize / 8);
                loAlgorithm.GenerateIV();
                using (MemoryStream loOut = new MemoryStream())
                {
                    loOut.Write(laSalt, 0, laSalt.Length);
                    loOut.Write(loAlgorithm.IV, 0, loAlgorithm.IV.Length);
                    using (ICryptoTransform loEncryptor = loAlgorithm.CreateEncryptor())
                    using (CryptoStream loCrypto = new CryptoStream(loOut, loEncryptor, CryptoStreamMode.Write))
                    {
                        byte[] laPlain = Encoding.UTF8.GetBytes(lcValue ?? string.Empty);
                        loCrypto.Write(laPlain, 0, laPlain.Length);
                        loCrypto.FlushFinalBlock();
                        return Convert.ToBase64String(loOut.ToArray());
                    }
                }
            }
        }
    }
}
