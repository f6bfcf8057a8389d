using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

public class DCrypt
{
#region Private Members
	private static readonly string AesKey = "AES_KEY_16_BYTES";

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
		// No IV is set, so the generated one is not stored with the output.
		aesManaged.Key = Encoding.UTF8.GetBytes(AesKey);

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

		ICryptoTransform decryptor = aesManaged.CreateDecryptor();
		byte[] cryptTextBytes = Convert.FromBase64String(cryptText);
		// The buffer is as long as the ciphertext, so the decoded string can end in trailing NUL
		// characters.
		byte[] buffer = new byte[cryptTextBytes.Length];

		MemoryStream mStream = new MemoryStream(cryptTextBytes);
		CryptoStream cStream = new CryptoStream(mStream,decryptor,CryptoStreamMode.Read);
		// A single Read may return fewer bytes than the buffer holds; the count is not checked.
		cStream.Read(buffer,0,buffer.Length);
		
		return Encoding.UTF8.GetString(buffer);
	}
#endregion

}
