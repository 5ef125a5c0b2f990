/*
 * Encrypts byte arrays with AES under a key derived once from a fixed string, framing the output
 * as an 8-byte header, then the IV, then the ciphertext. Decryption reads the IV from that frame.
 * DecFileCreate writes the decrypted contents of an encrypted file next to it and returns the new
 * path.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 暗号化（AES）。暗号化したデータは ヘッダ＋IV＋暗号文
/// </summary>
public class Crypto {

	private static readonly byte[] HEADER = Encoding.ASCII.GetBytes("GSPCRYPT");

	/// <summary>
	/// SHA-256 gives 32 bytes, so AES runs with a 256-bit key.
	/// </summary>
	private static readonly byte[] KEY = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("CFileManager.Crypto"));

	/// <summary>
	/// 暗号化してヘッダを付ける
	/// </summary>
	public static byte[] EnCryptAddHeder(byte[] _data)
	{
		// Aes.Create makes a fresh random IV for each call, so equal inputs give different
		// outputs; the IV is stored so that decryption can rebuild it.
		using (Aes aes = Aes.Create())
		using (ICryptoTransform encryptor = aes.CreateEncryptor(KEY, aes.IV))
		using (MemoryStream ms = new MemoryStream())
		{
			ms.Write(HEADER, 0, HEADER.Length);
			ms.Write(aes.IV, 0, aes.IV.Length);
			// With the default padding, a 5-byte input becomes one 16-byte block, so the result is
			// 8 + 16 + 16 = 40 bytes.
			byte[] body = encryptor.TransformFinalBlock(_data, 0, _data.Length);
			ms.Write(body, 0, body.Length);
			return ms.ToArray();
		}
	}

	/// <summary>
	/// ヘッダを外して復号する
	/// </summary>
	public static byte[] DecryptAddHeder(byte[] _data)
	{
		using (Aes aes = Aes.Create())
		{
			byte[] iv = new byte[aes.BlockSize / 8];
			// The header bytes are skipped by length only; the IV is the 16 bytes after them.
			Array.Copy(_data, HEADER.Length, iv, 0, iv.Length);
			int start = HEADER.Length + iv.Length;
			using (ICryptoTransform decryptor = aes.CreateDecryptor(KEY, iv))
			{
				return decryptor.TransformFinalBlock(_data, start, _data.Length - start);
			}
		}
	}

	/// <summary>
	/// 暗号化ファイルを復号したファイルを作り、そのPATHを返す（元のファイルはそのまま）
	/// </summary>
	public static string DecFileCreate(string _path, string _ext)
	{
		// "a/b" with ".mp3" gives "a/b_dec.mp3"; a second call overwrites that copy.
		string path = _path + "_dec" + _ext;
		File.WriteAllBytes(path, DecryptAddHeder(File.ReadAllBytes(_path)));
		return path;
	}
}
