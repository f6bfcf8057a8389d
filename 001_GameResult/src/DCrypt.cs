using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class DCrypt
{
#region Private Members
	private static readonly string AesKey = "AES_KEY_16_BYTES";
	private static readonly string AesIV = "AES_IV_16_BYTES_";

#endregion

	#region Public Member
	public static string Encrypt(string text)
	{
		RijndaelManaged aesManaged = new RijndaelManaged();
		aesManaged.BlockSize = 128;
		aesManaged.KeySize = 128;
		// ISO10126 padding fills with random bytes, so the same text can encrypt to different
		// output.
		aesManaged.Padding = PaddingMode.ISO10126;
		aesManaged.Mode = CipherMode.CBC;
		// The key comes from the UTF-8 bytes of the string and must be 16 bytes for a 128-bit key.
		// The IV is the fixed AesIV, which Decrypt uses too.
		aesManaged.Key = Encoding.UTF8.GetBytes(AesKey);
		aesManaged.IV = Encoding.UTF8.GetBytes(AesIV);

		ICryptoTransform encryptor = aesManaged.CreateEncryptor();
		MemoryStream mStream = new MemoryStream();
		CryptoStream cStream = new CryptoStream(mStream, encryptor, CryptoStreamMode.Write);
		byte[] textBytes = Encoding.UTF8.GetBytes(text);
		cStream.Write(textBytes,0,textBytes.Length);
		cStream.FlushFinalBlock();
		byte[] encrypted = mStream.ToArray();
	
		return Convert.ToBase64String(encrypted);
	}

	public static string Decrypt(string cryptText)
	{
		RijndaelManaged aesManaged = new RijndaelManaged();
		aesManaged.BlockSize = 128;
		aesManaged.KeySize = 128;
		aesManaged.Padding = PaddingMode.ISO10126;
		aesManaged.Mode = CipherMode.CBC;
		aesManaged.Key = Encoding.UTF8.GetBytes(AesKey);
		aesManaged.IV = Encoding.UTF8.GetBytes(AesIV);

		ICryptoTransform decryptor = aesManaged.CreateDecryptor();
		byte[] cryptTextBytes = Convert.FromBase64String(cryptText);
		// The buffer is as long as the ciphertext, which the text never exceeds.
		byte[] buffer = new byte[cryptTextBytes.Length];

		MemoryStream mStream = new MemoryStream(cryptTextBytes);
		CryptoStream cStream = new CryptoStream(mStream,decryptor,CryptoStreamMode.Read);
		// A single Read may return fewer bytes than the buffer holds, so it reads until the stream
		// ends and decodes only the bytes read.
		int total = 0;
		int read;
		while ((read = cStream.Read(buffer,total,buffer.Length - total)) > 0) {
			total += read;
		}
		
		return Encoding.UTF8.GetString(buffer,0,total);
	}
#endregion

}
