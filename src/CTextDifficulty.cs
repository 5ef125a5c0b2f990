/// <summary>
/// テキストの難読化（同じ呼び出しで隠し、もう一度で戻す）
/// </summary>
public class CTextDifficulty {

	/// <summary>
	/// Each byte is XORed with the key byte at the same index modulo the 15-byte key length, so
	/// applying it twice restores the input.
	/// </summary>
	private static readonly byte[] KEY = System.Text.Encoding.ASCII.GetBytes("CTextDifficulty");

	public static byte[] GetObfuscated(byte[] _data)
	{
		byte[] ret = new byte[_data.Length];
		for(int i = 0; i < _data.Length; i++)
		{
			ret[i] = (byte)(_data[i] ^ KEY[i % KEY.Length]);
		}
		return ret;
	}
}
