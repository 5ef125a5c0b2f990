using UnityEngine;

/// <summary>
/// デバッグ情報
/// </summary>
public class CDebugInfo {

	/// <summary>
	/// ファイルがない事を知らせる
	/// </summary>
	public static void FileError(string _path)
	{
		// Only logs the path. Nothing is thrown or shown.
		Debug.Log("File Error : " + _path);
	}
}
