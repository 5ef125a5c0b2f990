/*
 * Plays movie textures through one lazily created, scene-persistent instance, with static methods
 * forwarding to it. Init must be given a MobileMovieTexture first, or the play methods return
 * without doing anything. Load and LoadCheck register the sound under a movie key in
 * CSoundManager. The key-based PLay starts the movie paused and hidden, and Update reveals it
 * later together with its sound. Clear drops the texture and any decrypted temporary file, so Init
 * is needed again before the next play.
 */
using UnityEngine;
using System;

public class CMovieManager : MonoBehaviour
{
	/// <summary>
	/// Counted in Update calls, so it is a delay in frames, not seconds.
	/// </summary>
	private const int START_DELAY = 10;

    private MMT.MobileMovieTexture	m_movieTexture;

    [SerializeField]
    private Material m_Material;

    static private CMovieManager instance = null;
    static private CMovieManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject obj = GameObject.Find("MovieManagerObject");
                if (obj == null)
                {
                    instance = new GameObject("MovieManagerObject").AddComponent<CMovieManager>();
                }
                else
                {
                    instance = obj.GetComponent<CMovieManager>();
                }
            }
            return instance;
        }
    }

    UITexture m_texture;

    private bool m_isFinish;

	private string m_MovieKey;

	private PLAY_MODE m_Mode;

	private bool m_Crypto_flg;
	
	// 遅延スタート
	private int m_StartDelay;
	private bool m_StartFlag;

    private enum PLAY_MODE{
        OGG,
        MP4,
    };

    void Awake()
    {
        // Keeps the instance, and the movie texture it holds, alive across scene loads.
        DontDestroyOnLoad(gameObject);

        m_isFinish = true;  // ロードはしない
        m_MovieKey = string.Empty;
        m_texture = null;
    }

    void Update()
    {
		// With a delay of 10, ten Update calls decrement the counter, and the eleventh unpauses,
		// shows the movie and starts the sound.
		if(m_StartFlag)
		{
			if(m_StartDelay > 0)
			{
				m_StartDelay--;
			}
			else
			{
		        m_movieTexture.pause = false;
				m_movieTexture.gameObject.SetActive(true);
		        CSoundManager.PlaySE(m_MovieKey);
				m_StartFlag = false;
			}
		}
	}

	void OnDestroy()
	{
	}

    private void PlayMovie(string _movie_key, UITexture _texture, bool _crypto_flg)
    {
        if(m_movieTexture == null)
        {
            return;
        }

		m_MovieKey = _movie_key;

		// CFileManager.GetPath hashes each segment of the path, so the key must match the layout
		// used when the files were saved.
		string path = CFileManager.GetPath("movietexture/" + m_MovieKey + "/movie.ogg");
		if(_crypto_flg)
		{
			// Remembered only when true, so that ClearMovie deletes the decrypted copy; a false
			// call leaves any earlier setting untouched.
			m_Crypto_flg = _crypto_flg;
			path = Crypto.DecFileCreate(path, ".ogg");			
		}
        m_movieTexture.Path = path;
        
        Debug.Log(m_movieTexture.Path);
        
        _texture.material = m_movieTexture.MovieMaterial;

		m_movieTexture.Play();
		
		m_StartFlag = true;
		m_movieTexture.pause = true;
		m_StartDelay = START_DELAY;
		m_movieTexture.gameObject.SetActive(false);

	
		
        m_isFinish = false;
    }

	private void PlayMovie(string _movie_path, UITexture _texture, bool _absolutePath, bool _crypto_flg)
	{
        if(m_movieTexture == null)
        {
            return;
        }

		// Only paths that do not contain "mp4" are played, as Ogg, with the sound fixed to the key
		// "MOVIE" and started at once, without the start delay.
		if(!_movie_path.Contains("mp4")) //ogg
		{
			if(_crypto_flg)
			{
				m_Crypto_flg = _crypto_flg;
				_movie_path = Crypto.DecFileCreate(_movie_path, ".ogg");			
			}

			m_MovieKey = "MOVIE";

			m_movieTexture.Path = _movie_path;

			Material material = Resources.Load("Movie/Material") as Material;
			_texture.material = material;
			
			m_movieTexture.Play();
			CSoundManager.PlaySE(m_MovieKey);

			m_isFinish = false;

			m_Mode = PLAY_MODE.OGG;

			Debug.Log("OGG"+_movie_path);

		}
	}

	private void StopMovie()
	{
		// m_Mode starts as OGG, the first enum value, and PLay never changes it, so a movie
		// started by key can still be stopped.
		if(m_Mode != PLAY_MODE.MP4)
		{
			if(m_movieTexture == null)
	        {
	            return;
	        }
			
			m_movieTexture.Stop();
	        
	        m_texture = null;
	        m_isFinish = true;
	        m_StartFlag = false;

	        CSoundManager.StopSE(m_MovieKey);
		}
	}

	private void OnFinished(MMT.MobileMovieTexture sender)
	{
		m_texture = null;
		m_isFinish = true;
        Debug.Log(sender.Path + " has finished ");
	}

	private bool IsFinishedMovie()
    {
        return m_isFinish;
    }

    private void LoadSound(string _sound_path, string _movie_key, bool _crypto_flg = true)
    {
		m_MovieKey = _movie_key;
		if(m_MovieKey == "MOVIE")
		{
			CSoundManager.LoadSE_Path(m_MovieKey, _sound_path, _crypto_flg);			
			
		}
		else
		{
			string path = "file://" + CFileManager.GetPath("movietexture/" + m_MovieKey + "/sound.mp3");
			Debug.Log(path);
        	CSoundManager.LoadSE_Path(m_MovieKey, path, _crypto_flg);
		}
    }

	bool WaitLoadSound()
	{
		// An empty key means no sound has been requested, so this returns false.
		if(m_MovieKey == string.Empty) { return false; }
		return CSoundManager.LoadCheckSE(m_MovieKey);
	}
    
    private void InitMovie(MMT.MobileMovieTexture _movie_texture)    
    {
        m_movieTexture = _movie_texture;
        // Each Init adds another handler to the texture it is given.
        m_movieTexture.onFinished += OnFinished;
    }

	// ＯＧＧのムービーをクリアする。
	private void ClearMovie()
	{
		if(m_MovieKey != string.Empty)
		{
			m_isFinish = true;
			m_StartFlag = false;
			CSoundManager.DeleteSE();
			m_MovieKey = string.Empty;
			m_texture = null;

			if(m_Crypto_flg)
			{
				CFileManager.DeleteExe(m_movieTexture.Path);
				m_Crypto_flg = false;
			}

			m_movieTexture = null;
		}
	}

    public static void PLay(string _movie_key, UITexture _texture, bool _crypto_flg=true)
    {
        Instance.PlayMovie(_movie_key, _texture, _crypto_flg);
    }

	public static void Play(string _movie_path, UITexture _texture, bool _absolutePath, bool _crypto_flg=true)
    {
        Instance.PlayMovie(_movie_path, _texture, _absolutePath, _crypto_flg);
    }

    public static void Stop()
    {
        Instance.StopMovie();
    }

    public static bool IsFinished()
    {
        return Instance.IsFinishedMovie();
    }

    public static void Load(string _sound_path, string _movie_key = "MOVIE", bool _crypto_flg = true)
    {
        Instance.LoadSound(_sound_path, _movie_key, _crypto_flg);
    }

	public static bool LoadCheck()
	{
		return Instance.WaitLoadSound();
	}

    public static void Init(MMT.MobileMovieTexture _movie_texture)
    {
        Instance.InitMovie(_movie_texture);
    }
    
    public static void Clear()
    {
        Instance.ClearMovie();
    }

}
