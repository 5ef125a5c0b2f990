/*
 * Loads sound effects by key and plays them from one long-lived object. LoadSE_Path starts a load,
 * decrypting the file into a side copy first if asked; LoadCheckSE is polled until it returns
 * true, and on completion it moves the result from the loading table to the loaded table as an
 * AudioSource and deletes the side copy. PlaySE and StopSE act only on loaded keys, and DeleteSE
 * empties all three tables. All state lives on the lazily found or created SoundManagerObject.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// サウンド管理マネージャ
/// </summary>
public class CSoundManager : MonoBehaviour
{
	static private CSoundManager instance = null;
	static private CSoundManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject obj = GameObject.Find("SoundManagerObject");
				if (obj == null)
				{
					instance = new GameObject("SoundManagerObject").AddComponent<CSoundManager>();
				}
				else
				{
					instance = obj.GetComponent<CSoundManager>();
				}
			}
			return instance;
		}
	}

	// ロード中のSE
	private Dictionary<string, WWW> m_LoadingSE = new Dictionary<string, WWW>();

	// ロード中のSEの復号したコピー
	private Dictionary<string, string> m_DecPath = new Dictionary<string, string>();

	// ロード済みのSE
	private Dictionary<string, AudioSource> m_SE = new Dictionary<string, AudioSource>();

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// SEをロードする（file:// のURLかPATH、暗号化されていれば復号したコピーから）
	/// </summary>
	public static void LoadSE_Path(string _key, string _path, bool _crypto_flg)
	{
		string path = _path.StartsWith("file://") ? _path.Substring("file://".Length) : _path;
		if(_crypto_flg)
		{
			// The decrypted copy's path is remembered so that it can be deleted once loading ends
			// or on DeleteSE.
			path = Crypto.DecFileCreate(path, ".mp3");
			Instance.m_DecPath[_key] = path;
		}
		Instance.m_LoadingSE[_key] = new WWW("file://" + path);
	}

	/// <summary>
	/// ロードが終わったか
	/// </summary>
	public static bool LoadCheckSE(string _key)
	{
		WWW www;
		// A key that is still loading, or was never loaded, falls through and returns false unless
		// it already sits in the loaded table.
		if(Instance.m_LoadingSE.TryGetValue(_key, out www) && www.isDone)
		{
			// On error the message is logged and the key still moves to the loaded table, so
			// callers that poll stop waiting.
			if(www.error != null) { Debug.Log(www.error); }

			AudioSource source = Instance.gameObject.AddComponent<AudioSource>();
			source.clip = www.GetAudioClip(false);
			Instance.m_SE[_key] = source;
			Instance.m_LoadingSE.Remove(_key);

			// 復号したコピーはロードが終われば要らない
			string dec_path;
			if(Instance.m_DecPath.TryGetValue(_key, out dec_path))
			{
				CFileManager.DeleteExe(dec_path);
				Instance.m_DecPath.Remove(_key);
			}
		}
		// True from the first completed check onward, until DeleteSE clears the table.
		return Instance.m_SE.ContainsKey(_key);
	}

	/// <summary>
	/// PlaySE and StopSE ignore unknown keys silently.
	/// </summary>
	public static void PlaySE(string _key)
	{
		AudioSource source;
		if(Instance.m_SE.TryGetValue(_key, out source)) { source.Play(); }
	}

	public static void StopSE(string _key)
	{
		AudioSource source;
		if(Instance.m_SE.TryGetValue(_key, out source)) { source.Stop(); }
	}

	/// <summary>
	/// 全てのSEを破棄する
	/// </summary>
	public static void DeleteSE()
	{
		foreach(AudioSource source in Instance.m_SE.Values)
		{
			Destroy(source);
		}
		Instance.m_SE.Clear();
		// Loads still in flight are dropped, so a later LoadCheckSE for them returns false.
		Instance.m_LoadingSE.Clear();

		// ロード中だったSEの復号したコピーも消す
		foreach(string dec_path in Instance.m_DecPath.Values)
		{
			CFileManager.DeleteExe(dec_path);
		}
		Instance.m_DecPath.Clear();
	}
}
