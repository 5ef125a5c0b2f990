using UnityEngine;
#if UNITY_IPHONE || !UNITY_EDITOR
using System;
#endif
using System.Collections;
using System.IO;

/// <summary>
/// ファイル管理マネージャ
/// </summary>
[RequireComponent(typeof(CFileObject))]
[ExecuteInEditMode()]
public class CFileManager : MonoBehaviour {

	#region 変数
		
	/// <summary>
	/// 保存先フォルダPATH　新ディレクトリ
	/// </summary>
	private static string FOLDER_PATH_NEWDIR = "datav2";
	
	/// <summary>
	/// 保存先フォルダPATH　旧ディレクトリ
	/// </summary>
	#if UNITY_EDITOR
	private static string FOLDER_PATH_OLDDIR = "data";
	#else
	private static string FOLDER_PATH_OLDDIR = "data";
	#endif

	
	/// <summary>
	/// 新ディレクトリか設定する
	/// </summary>
	private static string FOLDER_PATH_DIR = FOLDER_PATH_NEWDIR;
	
	private static string HASH_FILE_EXTENSION = ".gsp";
	
    public static string APP_NAME_DEFO = "jp.co.example.app";
    public static string APP_NAME = APP_NAME_DEFO;
    public static void SetAppNameWeb(string _app_name)
    {
    }

    public static void SetAppNameApi(string _app_name)
    {
    }

    #endregion

    #region 新・旧ディレクトリ切り替え

    /// <summary>
    /// 新ディレクトリに切り替え
    /// </summary>
    public static void ChangeNewDirPath()
    {
        FOLDER_PATH_DIR = FOLDER_PATH_NEWDIR;
    }

    /// <summary>
    /// 旧ディレクトリに切り替え
    /// </summary>
    public static void ChangeOldDirPath()
    {
        FOLDER_PATH_DIR = FOLDER_PATH_OLDDIR;
    }

    #endregion

    #region フルPATH変換

    public static string GetPath(string _str)
    {
        return GetPath(_str, FOLDER_PATH_DIR);
    }

    public static string GetPath(string _str, string _fpath)
    {
        return GetPath(_str, _fpath, TYPE_PATH.TYPE_OTHER);
    }

    public static string GetPath(string _str, CFileManager.TYPE_PATH _type)
    {        
        return GetPath(_str, FOLDER_PATH_DIR, _type);
    }

	public static string GetPath(string _str, string _fpath, CFileManager.TYPE_PATH _type)
    {
        string hash_str = GetHashPath(_str);
        return GetPath(_type) + "/" + _fpath + "/" + hash_str ;
    }
	
    public static string GetPath(CFileManager.TYPE_PATH _type)
    {
        string ret = string.Empty;
        switch (_type)
        {
            case TYPE_PATH.TYPE_OBJECT:
                ret = "/" + "data/data" + "/" + APP_NAME + "/files" + CGlobalConfig.FolderAddPath;
                break;
            case TYPE_PATH.TYPE_SAVEDATA:
                ret = "/" + "data/data" + "/" + APP_NAME + "/files" + CGlobalConfig.FolderAddPath;
                break;
            case TYPE_PATH.TYPE_PIDDATA:
                ret = "/" + "data/data" + "/" + APP_NAME + "/files" + CGlobalConfig.FolderAddPath;
                break;
            case TYPE_PATH.TYPE_OTHER:
                ret = FOLDER_PATH + CGlobalConfig.FolderAddPath;
                break;
        }

        return ret;
    }

    #endregion

	// <summary>
    /// iOSのバックアップ対象から外すフラグ
    /// </summary>
    public static void SetNoBackupFlag()
    {
    }


	#region ファイル削除

	public static bool Delete(string _p)
	{
		return Delete(_p, FOLDER_PATH_DIR);
	}

	public static bool Delete(string _p, string _fl_path)
	{
		string path = GetPath(_p, _fl_path);

		DeleteExe(path);
		
		return true;
	}

	public static bool DeleteExe(string _Path)
	{
		if (File.Exists(_Path))
		{
			File.Delete(_Path);
		}
		
		return true;
	}
	
	// リソースの存在を確認する。
	public static bool Exists(string _Path,bool _disp = false)
	{
		bool ex =File.Exists(GetPath(_Path)); 
		if(!ex && _disp)
		{
			CDebugInfo.FileError(_Path);
		}
		return ex;
	}

	public static bool DeleteFolder(string _p)
	{
		return DeleteFolder(_p, FOLDER_PATH_DIR);
	}

	public static bool DeleteFolder(string _p, string _fl_path)
	{
		string path = GetPath(_p, _fl_path);

		DeleteFolderExe(path);
		
		return true;
	}

	public static bool DeleteFolderExe(string _Path)
	{
	    string[] directories = GetDirectories(_Path, string.Empty, CFileManager.TYPE_PATH.TYPE_NO);
	    for (int i = 0; i < directories.Length; i++)
	    {
	        DeleteFolderExe(directories[i]);
	    }
	    
	    string[] files = GetFiles(_Path, string.Empty, CFileManager.TYPE_PATH.TYPE_NO);
	    for (int i = 0; i < files.Length; i++)
	    {
	        DeleteExe(files[i]);
	    }

	    // 余計なフォルダを削除する。
	    if (System.IO.Directory.Exists(_Path))
	    {
	        System.IO.Directory.Delete(_Path);
	   	}
		
		return true;
	}
	
	#endregion

	#region ロード用（bytes・アプリケーションパス）

	#region bytesロード

    public static byte[] Load(string _path, bool _hash = true, bool _error_return = true)
    {
        return LoadBytesAppPath(_path, FOLDER_PATH_DIR, TYPE_PATH.TYPE_OTHER, true, _hash, _error_return);
    }

	public static byte[] LoadBytes(string _path, bool _hash = true, bool _error_return = true)
	{
		return Load(_path, _hash, _error_return);
	}

	#endregion

	#region charArraryロード

	public static string GetPathChararr(string _str, CFileManager.TYPE_PATH _type)
    {
        
        return GetPath(TYPE_PATH.TYPE_OTHER) + "/" + _str;
    }

	#endregion

	#region JSONロード

	/// <summary>
	/// jsonファイルの読み込み
	/// </summary>
	public static Hashtable LoadJsonSelecter(string _path, bool _error_return = true)
	{
		bool match_flg = false;
		for(int i = 0; i < OBJECTNAME_TABLE.Length; i++)
		{
			if(_path.StartsWith(OBJECTNAME_TABLE[i]))
			{
				match_flg = true;
				break;
			}
		}

		if(match_flg == true)
		{
			return LoadJson(_path, TYPE_PATH.TYPE_OBJECT, true, true);
		}
		return LoadJson(_path, _error_return);
	}
	
	/// <summary>
	/// jsonファイルの読み込み
	/// </summary>
	public static Hashtable LoadJson( string _path, bool _error_return = true)
	{
		return LoadJson(_path, TYPE_PATH.TYPE_OTHER, true, _error_return);
	}

	/// <summary>
	/// jsonファイルの読み込み
	/// </summary>
	public static Hashtable LoadJson( string _path, CFileManager.TYPE_PATH _type, bool _crypt_flg = true, bool _error_return = true)
	{
		string loadstr = LoadString(_path, _type, _crypt_flg,_error_return);
		if(loadstr == null) { return null; }
		
        Hashtable ht = null;
        try
        {
            ht = CJsonmap.getData(loadstr);
        }
        catch
        {
            return null;
        }
        return ht;
	}
	#endregion

	#region charArraryロード

	public static char[] LoadCharArrary( string _path, bool _error_return = true)
	{
	    string loadstr = LoadString(_path, _error_return);
	    if(loadstr == null) { return null; }

	    return loadstr.ToCharArray();
	}

	#endregion

	#region Textureロード

    public static Texture2D LoadTexture2D(string _path, bool _error_return = true)
    {
        Texture2D texture = new Texture2D(1, 1, TextureFormat.RGBA32, false);

        byte[] data = LoadBytesAppPath(_path, FOLDER_PATH_DIR, TYPE_PATH.TYPE_OTHER, true, true, _error_return);
        if(data == null) { return null; }

        texture.LoadImage(data);

        return texture;
    }

    public static Texture LoadTexture(string _path, bool _error_return = true)
    {
    	Texture2D texture = new Texture2D(1, 1, TextureFormat.RGBA32, false);

        byte[] data = LoadBytesAppPath(_path, FOLDER_PATH_DIR, TYPE_PATH.TYPE_OTHER, true, true, _error_return);
        if(data == null) { return null; }

        texture.LoadImage(data);

        return texture;
    }

	#endregion

	#region stringロード

	public static string LoadString(string _path, bool _error_return = true)
	{
        return LoadString(_path, TYPE_PATH.TYPE_OTHER, true, _error_return);
	}

    public static string LoadString(string _path, CFileManager.TYPE_PATH _type, bool _crypt_flg = true, bool _error_return = true)
    {
		byte[] data = LoadBytesAppPath(_path, FOLDER_PATH_DIR, _type, _crypt_flg, true, _error_return);
		if(data == null) { return null; }
		return System.Text.Encoding.UTF8.GetString(data);
    }

	public static string LoadObject(string _path, bool _error_return = true)
	{
		
		byte[] data = LoadBytesAppPath(_path, FOLDER_PATH_DIR, TYPE_PATH.TYPE_OBJECT, true, true, _error_return);
		if(data == null) { return null; }
		return System.Text.Encoding.UTF8.GetString(data);
	}

	#endregion

	#endregion

	#region ロード用（APPページのみ）

	public static byte[] LoadByteApp(string _path, bool _error_return = true)
	{
		return LoadBytesAppPath(_path, _error_return);
	}

	public static byte[] LoadByteApp(string _path, CFileManager.TYPE_PATH _type, bool _error_return = true)
	{
		return LoadBytesAppPath(_path, _type, _error_return);
	}

	#endregion


	#region 内部処理

	#region bytesロード

    private static byte[] LoadBytesAppPath(string _path, bool _error_return = true)
    {
        return LoadBytesAppPath(_path, TYPE_PATH.TYPE_OTHER, _error_return);
    }

	private static byte[] LoadBytesAppPath(string _path, CFileManager.TYPE_PATH _type, bool _error_return = true)
    {
        return LoadBytesAppPath(_path, FOLDER_PATH_DIR, _type, true, true, _error_return);
    }

    private static byte[] LoadBytesAppPath(string _path, string _fl_path, CFileManager.TYPE_PATH _type, bool _crypt_flg = true, bool _hash = true, bool _error_return = true)
    {
        string hash_str = _path;
		if(_hash)
		{
        	hash_str = GetHashPath(_path);
		}
		return LoadBytes(GetPath(_type) + "/" + _fl_path + "/" + hash_str, _path, _crypt_flg, _error_return);
    }
    
	#endregion

	#region ロード用（APPページのみ）

	public static string LoadStringApp(string _path, bool _error_return = true)
	{
		byte[] data = LoadBytes(_path, _path, true, _error_return);
		if(data == null) { return null; }
		return System.Text.Encoding.UTF8.GetString(data);
	}

	#endregion

	#endregion


	/// <summary>
    /// 指定したパスから、バイト配列を読み込む
    /// </summary>
    /// <returns>読み込みに失敗した場合はnullを返す</returns>
    private static byte[] LoadBytes(string _path, string _moto_path, bool _crypt_flg = true, bool _error_return = true)
    {
		 // パスが存在しない時
        if (!System.IO.Directory.Exists(Path.GetDirectoryName(_path)))
        {
			if(_error_return) {
				CPopup popup = new GameObject("Popup").AddComponent<CPopup>();
				string textstr = "新しいデータがありますので更新します。";

				m_PopUpFlg = true;
				popup.OnButtonPressed = OnPopupButtonPressedReturnTitle;
				popup.CreatePopup(
				                  CPopup.eWINDOW_TYPE.NORMAL,
				                  CPopup.eTITLE_TYPE.confirm,
				                  1085,
				                  textstr,
				                  CPopup.eBUTTON_TYPE.yes,
				                  CPopup.eBUTTON_TYPE.none,
				                  true
				                  );
			}
					
			return null;
        }

        // ファイルが存在しない時
        if (!System.IO.File.Exists(_path))
        {
			Debug.Log("Read Error : " + _path);
			
			if(_error_return) {
				CPopup popup = new GameObject("Popup").AddComponent<CPopup>();
				string textstr = "新しいデータがありますので更新します。";

				m_PopUpFlg = true;
				popup.OnButtonPressed = OnPopupButtonPressedReturnTitle;
				popup.CreatePopup(
				                  CPopup.eWINDOW_TYPE.NORMAL,
				                  CPopup.eTITLE_TYPE.confirm,
				                  1085,
				                  textstr,
				                  CPopup.eBUTTON_TYPE.yes,
				                  CPopup.eBUTTON_TYPE.none,
				                  true
				                  );
			}

			return null;
        }


        // 指定したパスのファイルをバイト配列として取り出す
        FileStream fs = new FileStream(_path, FileMode.Open);
        BinaryReader reader = new BinaryReader(fs);
		
		byte[] fileBin = null;
		if(_crypt_flg)
		{
			fileBin = Crypto.DecryptAddHeder(reader.ReadBytes((int)reader.BaseStream.Length));
		}
		else
		{
			fileBin = reader.ReadBytes((int)reader.BaseStream.Length);
		}

        reader.Close();

		#region 無意味な処理を入れる

		if(DIFFICULT_ON)
		{
			for(int i = 0; i < DIFFICULT_LIST.Length; i++)
			{
				FileInfo def_fileInfo = new FileInfo(_moto_path);
				if(def_fileInfo.Extension == DIFFICULT_LIST[i])
				{
					fileBin = CTextDifficulty.GetObfuscated(fileBin);
					break;
				}
			}
		}
		#endregion
		
		
        fs.Close();

        return fileBin;
    }

    #region 保存先、保存

    /// <summary>
    /// ファイル保存＆暗号化
    /// </summary>
    public static bool SaveObject(string _p, string _h)
    {
		byte[] buf = System.Text.Encoding.UTF8.GetBytes(_h);
		Save(_p, buf, TYPE_PATH.TYPE_OBJECT);
        return true;
    }

    public static bool Save(string _p, Hashtable _h)
    {
        Save(_p, CJson.getString(_h));
        return true;
    }

    public static bool Save(string _p, string _h)
    {
        Save(_p, _h, TYPE_PATH.TYPE_OTHER);
        return true;
    }

    public static bool Save(string _p, string _h, CFileManager.TYPE_PATH _type, bool _crypt_flg = true)
    {
		byte[] buf = System.Text.Encoding.UTF8.GetBytes(_h);
        Save(_p, buf, _type, _crypt_flg);
        return true;
    }

    public static bool Save(string _p, byte[] _b, bool _crypt_flg = true)
    {
        return Save(_p, _b, FOLDER_PATH_DIR, TYPE_PATH.TYPE_OTHER, _crypt_flg);
    }

    public static bool Save(string _p, byte[] _b, CFileManager.TYPE_PATH _type, bool _crypt_flg = true)
    {
        return Save(_p, _b, FOLDER_PATH_DIR, _type, _crypt_flg);
    }

    public static bool Save(string _p, byte[] _b, string _fl_path, CFileManager.TYPE_PATH _type, bool _crypt_flg = true)
    {
		#region 無意味な処理を入れる

		if(DIFFICULT_ON)
		{
			for(int i = 0; i < DIFFICULT_LIST.Length; i++)
			{
				FileInfo def_fileInfo = new FileInfo(_p);
				if(def_fileInfo.Extension == DIFFICULT_LIST[i])
				{
					_b = CTextDifficulty.GetObfuscated(_b);
					break;
				}
			}
		}

		#endregion
		
		
		// pathが新旧で一つ下のhashがなくなったからこっちでだしてやる
		string hash_str = GetHashPath(_p);
		CreateDirectory(hash_str ,_fl_path, GetPath(_type));

		string path = GetPath(_type) + "/" + _fl_path + "/" + hash_str;
		return SavePath(path, _b, _crypt_flg);
    }

    public static bool SavePath(string _Path, byte[] _b, bool _crypt_flg = true)
    {
        byte[] save_data = null;

		if(_crypt_flg)
		{
        	save_data = Crypto.EnCryptAddHeder(_b);
		}

        // Byte配列をファイルに収める
        try
        {
			if(_crypt_flg)
			{
        		File.WriteAllBytes(_Path, save_data);
			}
			else
			{
				File.WriteAllBytes(_Path, _b);
			}
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e);
            // 失敗したのでfalse
            return false;
        }

        return true;
    }

    public static bool SavePath(string _Path, System.Collections.Hashtable _data, bool _crypt_flg = true)
    {
        string save_data_value = CJson.getString(_data);

        byte[] save_data_value_byte = System.Text.Encoding.UTF8.GetBytes(save_data_value);
        byte[] save_data = Crypto.EnCryptAddHeder(save_data_value_byte);

        // Byte配列をファイルに収める

        try
        {
			if(_crypt_flg)
			{
        		File.WriteAllBytes(_Path, save_data);
			}
			else
			{
				File.WriteAllBytes(_Path, save_data_value_byte);
			}
        }
        catch (System.Exception e)
        {
            System.Console.WriteLine(e);
            // 失敗したのでfalse
            return false;
        }

        return true;
    }

	#endregion

    #region ファイルPATHをハッシュ値に変更
	
	static bool HASH_ON = true;
    public static string GetHashPath( string _path )
    {
        if (HASH_ON)
        {
            string[] names = _path.Split('/');
            
            string path = string.Empty;
            for (int i = 0; i < names.Length; ++i)
            {
                if (names[i].Length <= 0)
                {
                    path += "/";
                    continue;
                }

                path = path + names[i].GetHashCode() + "/";
            }
            if (names[names.Length-1].IndexOf(".") >= 0)
            {
                if (FOLDER_PATH_DIR == FOLDER_PATH_OLDDIR)
                {
                    return path.Substring(0, path.Length - 1) + GetHashPathOption();
                }
                else {
                    string addkakutyoushi = names[names.Length - 1];
                    addkakutyoushi = addkakutyoushi.Substring(addkakutyoushi.IndexOf("."));
                    return path.Substring(0, path.Length - 1) + addkakutyoushi;
                }
            }

            return path.Substring(0, path.Length - 1);
        }

        return _path;
    }

    public static string GetHashPathOption()
    {
        if (HASH_ON)
        {
            return HASH_FILE_EXTENSION;
        }

        return string.Empty;
    }

	private static bool DIFFICULT_ON = false;
	private static string[] DIFFICULT_LIST = new string[]{
		".txt"
	};
    #endregion

    #region フォルダ取得
	
	public static string[] GetDirectories(string _path)
    {
        return GetDirectories(_path, FOLDER_PATH_DIR);
    }

    public static string[] GetDirectories(string _path, CFileManager.TYPE_PATH _type)
    {
        return GetDirectories(_path, FOLDER_PATH_DIR, _type);
    }
    
    public static string[] GetDirectories(string _path, string _fl_path)
    {
        return GetDirectories(_path, _fl_path, TYPE_PATH.TYPE_OTHER);
    }

	public static string[] GetDirectories(string _path, string _fl_path, CFileManager.TYPE_PATH _type)
    {
		if(_type != CFileManager.TYPE_PATH.TYPE_NO)
		{
            if (_path == null)
            {
                _path = GetPath(_type) + "/" + _fl_path + "/";
            }
            else if (_path.Length == 0)
            {
                _path = GetPath(_type) + "/" + _fl_path + "/";
            }
            else
            {
                _path = GetHashPath(_path);
                _path = GetPath(_type) + "/" + _fl_path + "/" + _path;
            }
		}

        if (!System.IO.Directory.Exists(_path))
        {
            return new string[] { };
        }

        return System.IO.Directory.GetDirectories(_path, "*", System.IO.SearchOption.TopDirectoryOnly);
    }
    #endregion
    
	#region ファイル一覧取得
	
	public static string[] GetFiles(string _path)
    {
        return GetFiles(_path, FOLDER_PATH_DIR);
    }

    public static string[] GetFiles(string _path, CFileManager.TYPE_PATH _type)
    {
        return GetFiles(_path, FOLDER_PATH_DIR, _type);
    }

    public static string[] GetFiles(string _path, string _fl_path)
    {
        return GetFiles(_path, _fl_path, TYPE_PATH.TYPE_OTHER);
    }

	public static string[] GetFiles(string _path, string _fl_path, CFileManager.TYPE_PATH _type)
    {
        if (_type != CFileManager.TYPE_PATH.TYPE_NO)
        {
            if (_path == null)
            {
                _path = GetPath(_type) + "/" + _fl_path + "/";
            }
            else
            {
                _path = GetHashPath(_path);
                _path = GetPath(_type) + "/" + _fl_path + "/" + _path;
            }
        }

        if (!System.IO.Directory.Exists(_path))
        {
            return new string[] { };
        }

        return System.IO.Directory.GetFiles(_path, "*", System.IO.SearchOption.TopDirectoryOnly);
    }
    #endregion
	
	private static string[] OBJECTNAME_TABLE = new string[]{
		"player.name",
		"player.play_status",
		"player.item",
		"player.wallet",
		"player.equip_item",
		"character.album_still",
		"character.album_voice",
		"character.room",
		"scenario.pass",
		"player.vmail",
		"character.status",
		"character.banner",
		"game.status",
	     };

    #region 内部

        private static string FOLDER_PATH = Application.persistentDataPath;

        private static bool m_PopUpFlg = false;

		#region 終了ボタンをしたら

        private static void OnPopupButtonPressed(CPopup popup, int index)
        {
            UnityEngine.Object.Destroy(popup.gameObject);
            m_PopUpFlg = false;
        }

		private static void OnPopupButtonPressedReturnTitle(CPopup popup, int index)
		{
			UnityEngine.Object.Destroy(popup.gameObject);
			m_PopUpFlg = false;
			
			CCommonManager.Instance.SetUpdateViewLock(false);		
			
			// タイトルに戻る
			GameObject scenemanagerobj = GameObject.Find("SceneManagerObject");
        	CSceneManager scenemanager = scenemanagerobj.GetComponent<CSceneManager>();
			scenemanager.NextSceneFadeAnime("Title", 0.17f, false, false, string.Empty);		
		}

		#endregion

        public static bool IsPopUp()
        {
            return m_PopUpFlg;
        }
        #region ディレクトリ

        public static bool CheckDirectory(string _path)
        {
            return CheckDirectory(_path, FOLDER_PATH_DIR);
        }

        public static bool CheckDirectory(string _path, string _fl_path)
        {
            return CheckDirectory(_path, _fl_path, GetPath(TYPE_PATH.TYPE_OTHER));
        }

        /// <summary>
        /// ディレクトリがなかったら、作成
        /// </summary>
        public static bool CheckDirectory(string _path, string _fl_path, string _apppath)
        {
            bool hantei = true;

            if (_path == null)
            {
                string move_path = _apppath + "/" + _fl_path + "/";

                if (!System.IO.Directory.Exists(move_path))
                {
                    hantei = false;
                }
            }
            else
            {
                _path = _path.Replace("\\", "/");
                _path = GetHashPath(_path);
                string save_path = _apppath + "/" + _fl_path + "/" + _path;
                save_path = save_path.Replace("\\", "/");

                string[] dic_path = save_path.Split('/');
				Debug.Log("#########1111 "+save_path );

                for (int j = 0; j < dic_path.Length; ++j)
                {
                    string new_path = string.Empty;

                    for (int i = 0; i < dic_path.Length; ++i)
                    {
                        if (i <= j)
                        {
                            if (dic_path[i].Length > 0)
                            {
                                if (new_path.Length == 0)
                                {
                                    if (i == 0)
                                    {
                                        new_path = dic_path[i];
                                    }
                                    else
                                    {
                                        new_path = "/" + dic_path[i];
                                    }
                                }
                                else
                                {
                                    new_path = new_path + "/" + dic_path[i];
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (new_path.Length > 0 && !System.IO.Directory.Exists(new_path))
                    {
                        hantei = false;
                    }
                }

            }
            return hantei;
        }

        #endregion

        #region ディレクトリを作成

        public static void CreateDirectory(string _path)
        {
            CreateDirectory(_path, FOLDER_PATH_DIR);
        }

        public static void CreateDirectory(string _path, string _fl_path)
        {
            CreateDirectory(_path, _fl_path, GetPath(TYPE_PATH.TYPE_OTHER));
        }

        /// <summary>
        /// ディレクトリを作成
        /// </summary>
        public static bool CreateDirectory(string _path, string _fl_path, string _apppath)
        {
            if (_path == null)
            {
                string save_path = _apppath + "/" + _fl_path + "/";

                if (!System.IO.Directory.Exists(save_path))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(save_path);
                    }
                    catch (System.Exception e)
                    {
                        System.Console.WriteLine(e);
                        // 失敗したのでfalse
                        return false;
                    }
                }
            }
            else
            {
                _path = _path.Replace("\\", "/");
                string save_path = _apppath + "/" + _fl_path + "/" + _path;
                save_path = save_path.Replace("\\", "/");

                string[] dic_path = save_path.Split('/');

                for (int j = 0; j < dic_path.Length - 1; ++j)
                {
                    string new_path = string.Empty;

                    for (int i = 0; i < dic_path.Length; ++i)
                    {
                        if (i <= j)
                        {
                            if (dic_path[i].Length > 0)
                            {
                                if (new_path.Length == 0)
                                {
                                    if (i == 0)
                                    {
                                        new_path = dic_path[i];
                                    }
                                    else
                                    {
                                        new_path = "/" + dic_path[i];
                                    }
                                }
                                else
                                {
                                    new_path = new_path + "/" + dic_path[i];
                                }
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    if (new_path.Length > 0 && !System.IO.Directory.Exists(new_path))
                    {
                        try
                        {
                            System.IO.Directory.CreateDirectory(new_path);
                        }
                        catch (System.Exception e)
                        {
                            System.Console.WriteLine(e);
                            // 失敗したのでfalse
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        #endregion

        public enum TYPE_PATH
    	{	
    	    TYPE_OBJECT,            // オブジェクトデータ
    	    TYPE_SAVEDATA,          // クリアデータ
    	    TYPE_PIDDATA,			// PIDディレクトリ
    	    TYPE_OTHER,             // そのた
            TYPE_NO,                // パスなし
    	};


    #endregion

}
