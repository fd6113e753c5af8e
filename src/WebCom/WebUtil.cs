using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace WebCom
{
    public static class WebUtil
    {
        #region Deffination
        private const string CrypKey = "RenbeRel.WebCom.WebUtil";
        #endregion

        #region Functions
        /// <summary>
        /// Decrypts a setting kept encrypted in the resources: base64 of a 16-byte IV followed by the
        /// AES-256-CBC (PKCS7) cipher text of the UTF-8 text, keyed with the SHA-256 of CrypKey.
        /// </summary>
        public static string DCRYP(string cipherText)
        {
            if (string.IsNullOrEmpty(cipherText))
            {
                return string.Empty;
            }
            byte[] data = Convert.FromBase64String(cipherText);
            byte[] iv = new byte[16];
            Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
            using (SHA256 sha = SHA256.Create())
            using (Aes aes = Aes.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(CrypKey));
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
        #endregion
    }
}
