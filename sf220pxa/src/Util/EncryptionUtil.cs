/*
 * Encrypts strings with Triple DES under a fixed key and IV and returns Base64, and decrypts that
 * back. Text is encoded as UTF-16 little-endian, so a value round-trips only through this pair of
 * methods.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace sf220pxa.Util
{
    class EncryptionUtil
    {
        // 暗号鍵
        private byte[] DesKey;
        // 初期化ベクトル
        private byte[] DesIV;
        // 暗号化した字列バイト配列
        private byte[] cryptData;


        public EncryptionUtil()
        {
            // TripleDES accepts a 16- or 24-byte key, so the literal's ASCII length sets the key
            // size; the IV must be 8 bytes.
            DesKey = System.Text.Encoding.ASCII.GetBytes("REPLACE_WITH_24CHAR_KEY!");
            DesIV = System.Text.Encoding.ASCII.GetBytes("YOUR__IV");
            
           
           
        }
        public string EncryptionString(string value)
        {
            
            byte[] bDec =  System.Text.Encoding.Unicode.GetBytes(value);

            TripleDESCryptoServiceProvider tDESCrypto = new TripleDESCryptoServiceProvider();
            MemoryStream ms;
            ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, tDESCrypto.CreateEncryptor(DesKey, DesIV), CryptoStreamMode.Write);

            cs.Write(bDec, 0, bDec.Length);
            // Close flushes the final padded block, so reading ms before it would miss the last
            // bytes.
            cs.Close();
            
             cryptData = ms.ToArray();
            ms.Close();

            string result = System.Convert.ToBase64String(cryptData);
            
            return result;
            
        }

        public string DecryptionString(string value)
        {
            // 復号する文字列のバイト配列
            byte[] decData = System.Convert.FromBase64String(value);

            TripleDESCryptoServiceProvider tDESCrypto = new TripleDESCryptoServiceProvider();

            MemoryStream ms = new MemoryStream();

            CryptoStream cs = new CryptoStream(ms, tDESCrypto.CreateDecryptor(DesKey, DesIV), CryptoStreamMode.Write);

            cs.Write(decData, 0, decData.Length);
            // A wrong key, a wrong IV or corrupted input surfaces here as a CryptographicException
            // from the padding check; invalid Base64 fails earlier, with a FormatException.
            cs.Close();
      
            byte[] bytes = ms.ToArray();
            
            ms.Close();

            string result = System.Text.Encoding.Unicode.GetString(bytes);

            return result;
           

        }

    }

}
