/*
 * Encrypts strings with Rijndael to Base64 and decrypts them back. The same key bytes serve as key
 * and IV, and one byte swap is applied to the ciphertext. Encrypt returns an empty string on any
 * exception, while Decrypt lets exceptions from bad Base64 or padding propagate.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace cross.utils
{
    public class SafetyUtils
    {
        /// <summary>
        /// Its UTF-16 bytes are used as both key and IV. Because the IV must match the 16-byte
        /// default block size, the string must be 8 characters long.
        /// </summary>
        public static String wodemima = "CHANGEME";
        public static string Encrypt(string input)
        {
            try
            {
                string key = wodemima;
                UnicodeEncoding UE = new UnicodeEncoding();
                byte[] Key = UE.GetBytes(key);
                MemoryStream tMemoryStream = new MemoryStream();
                RijndaelManaged RMCrypto = new RijndaelManaged();
                // The key bytes are passed as both key and IV, so the same plaintext always yields
                // the same ciphertext.
                CryptoStream tStream = new CryptoStream(tMemoryStream, RMCrypto.CreateEncryptor(Key, Key), CryptoStreamMode.Write);
                byte[] EPwd = Encoding.UTF8.GetBytes(input);
                MemoryStream mmd = new MemoryStream(EPwd);
                int iRead;
                while ((iRead = mmd.ReadByte()) != -1)
                {
                    tStream.WriteByte((byte)iRead);
                }
                tStream.FlushFinalBlock();
                byte[] retval = tMemoryStream.ToArray();
                mmd.Close();
                // Applied after padding, so the ciphertext holds at least one full block and Swap
                // always has two bytes to exchange.
                Swap(retval);
                string pp = Convert.ToBase64String(retval, 0, retval.Length);
                tMemoryStream.Close();
                tStream.Close();

                return pp;
            }
            catch (Exception ee)
            {
                Debug.Log(ee.ToString());
            }
            return string.Empty;
        }

        /// <summary>
        /// Exchanges the first and second-to-last bytes. Applying it twice restores the array,
        /// which is why Decrypt calls it before decrypting.
        /// </summary>
        private static void Swap(byte[] encryptedData)
        {
            byte temp = encryptedData[0];
            encryptedData[0] = encryptedData[encryptedData.Length - 2];
            encryptedData[encryptedData.Length - 2] = temp;
        }

        public static string Decrypt(string content)
        {
            MemoryStream tempStream = new MemoryStream();
            string key = wodemima;
            UnicodeEncoding UE = new UnicodeEncoding();
            byte[] Key = UE.GetBytes(key);
            RijndaelManaged RMCrypto = new RijndaelManaged();
            CryptoStream tStream = new CryptoStream(tempStream, RMCrypto.CreateDecryptor(Key, Key), CryptoStreamMode.Write);
            //解密方式
            byte[] DPwd = Convert.FromBase64String(content);
            // Undoes the swap from Encrypt before the bytes reach the decryptor.
            Swap(DPwd);
            tStream.Write(DPwd, 0, DPwd.Length);
            // Finishing the final block checks and strips the padding, and throws if the key or
            // the data does not match.
            tStream.FlushFinalBlock();
            byte[] retval = tempStream.ToArray();
            String pwd = Encoding.UTF8.GetString(retval, 0, retval.Length);
            tempStream.Close();
            tStream.Close();
            return pwd;
        }
    }
}
