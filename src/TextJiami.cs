/*
 * Encrypts strings to Base64 and back with Rijndael, using the UTF-16 bytes of wodemima as both
 * key and IV. Encrypt turns UTF-8 text into ciphertext, swaps two bytes and Base64-encodes the
 * result; Decrypt undoes those steps in reverse order. Encrypt logs any exception and returns an
 * empty string, while Decrypt lets exceptions reach the caller.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class TextJiami {
	public static string wodemima="CHANGEME";

	
	public static string Encrypt(string input)
	{
		try
		{
			string key = wodemima;
			UnicodeEncoding encoding = new UnicodeEncoding();
			byte[] byKey = encoding.GetBytes(key);
			MemoryStream inputms = new MemoryStream();
			RijndaelManaged RMCrypto = new RijndaelManaged();
			// The same bytes serve as key and IV, so their length must be one Rijndael accepts for
			// both.
			CryptoStream tStream = new CryptoStream(inputms, RMCrypto.CreateEncryptor(byKey, byKey), CryptoStreamMode.Write);
			byte[] tIn = System.Text.Encoding.UTF8.GetBytes(input);
			MemoryStream tory = new MemoryStream(tIn);
			int data;
			while ((data = tory.ReadByte()) != -1)
			{
				tStream.WriteByte((byte)data);
			}
			tStream.FlushFinalBlock();
			byte[] aa = inputms.ToArray();
			tory.Close();
			Swap(aa);
			string bbb= System.Convert.ToBase64String(aa, 0, aa.Length);
			inputms.Close();
			tStream.Close();
			return bbb;
		}
		catch (System.Exception error)
		{
			Debug.Log(error.ToString());
		}
		return string.Empty;
	}
	

	/// <summary>
	/// Exchanges the first and second-to-last bytes; applying it twice restores the array, which is
	/// why Decrypt calls it before decrypting.
	/// </summary>
	static void Swap(byte[] encryptedData)
	{
		byte b = encryptedData[0];
		encryptedData[0] = encryptedData[encryptedData.Length - 2];
		encryptedData[encryptedData.Length - 2] = b;
	}

	

	public static string Decrypt(string content)
	{
		
		MemoryStream outms = new MemoryStream();
		string key = wodemima;
		UnicodeEncoding encoding = new UnicodeEncoding();
		byte[] byKey = encoding.GetBytes(key);
		RijndaelManaged RMCrypto = new RijndaelManaged();
		CryptoStream outcs = new CryptoStream(outms, RMCrypto.CreateDecryptor(byKey, byKey), CryptoStreamMode.Write);
		byte[] oneclickSign = System.Convert.FromBase64String(content);
		// Must come before decryption so the ciphertext is back in its encrypted byte order.
		Swap(oneclickSign);
		outcs.Write(oneclickSign, 0, oneclickSign.Length);
		outcs.FlushFinalBlock();
		byte[] oute = outms.ToArray();
		string oarr = System.Text.Encoding.UTF8.GetString(oute, 0, oute.Length);
		outms.Close();
		outcs.Close();
		return oarr;
	}

	
}
