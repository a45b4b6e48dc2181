/*
 * Encrypts and decrypts strings with Triple DES, using a key and IV fixed in the constructor, so
 * text encrypted by one instance decrypts with any other. Text becomes UTF-16 bytes, is encrypted
 * and is returned as Base64, and DecryptionString reverses each step. Each EncryptionString call
 * overwrites the cryptData field.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace sf220pxs.Util
{
    class EncryptionUtil
    {
        //鍵となる文字列からの取得
        byte[] DesKey;
        //初期ベクトルとなる文字列
        byte[] DesIV;
        //暗号化結果の受け取り
        byte[] cryptData;

        public EncryptionUtil()
        {
            //鍵、初期ベクトルを設定
            DesKey = Encoding.ASCII.GetBytes("REPLACE_WITH_24CHAR_KEY!");
            // Triple DES needs a 16- or 24-byte key and an 8-byte IV, and CreateEncryptor and
            // CreateDecryptor throw on other lengths.
            DesIV = Encoding.ASCII.GetBytes("YOUR__IV");
        }

        // 暗号化
        public string EncryptionString(string value)
        {
            //テキストをバイト型配列に設定
            byte[] plainData = Encoding.Unicode.GetBytes(value);
            //暗号化オブジェクト生成
            TripleDESCryptoServiceProvider cTripleDes =
                new TripleDESCryptoServiceProvider();

            //暗号化処理
            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(
                msEncrypt,
                cTripleDes.CreateEncryptor(DesKey, DesIV),
                CryptoStreamMode.Write);
            csEncrypt.Write(plainData, 0, plainData.Length);
            // Closing the CryptoStream flushes the final padded block, so reading msEncrypt before
            // this would lose the last bytes.
            csEncrypt.Close();
            //暗号化データのセット
            cryptData = msEncrypt.ToArray();
            msEncrypt.Close();

            //暗号化データを文字列に変換
            string result = Convert.ToBase64String(cryptData);
            return result;
        }

        // 復号化
        public string DecryptionString(string value)
        {
            //暗号文字列をデータに持つバイト型配列
            byte[] wCryptData = Convert.FromBase64String(value);
            //暗号化オブジェクト生成
            TripleDESCryptoServiceProvider cTripleDes =
                new TripleDESCryptoServiceProvider();

            //復号化処理
            MemoryStream msEncrypt = new MemoryStream();
            CryptoStream csEncrypt = new CryptoStream(
                msEncrypt,
                cTripleDes.CreateDecryptor(DesKey, DesIV),
                CryptoStreamMode.Write);
            csEncrypt.Write(wCryptData, 0, wCryptData.Length);
            // Close also checks and strips the padding, so a wrong key or altered data can throw a
            // CryptographicException here, while input that is not Base64 throws a FormatException
            // earlier.
            csEncrypt.Close();
            //暗号化データのセット
            byte[] wPlainData = msEncrypt.ToArray();
            msEncrypt.Close();

            //復号化した文字列を出力
            string result = Encoding.Unicode.GetString(wPlainData);
            return result;
        }
    }
}
