// Stand-in for the Unity engine (UnityEngine.dll), which these machines do not have: only the members that
// the game's scripts and the host's part call. It renders nothing and plays no sound; the host (the example,
// the tests) runs the frames itself with SendMessage("Update").
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object _obj)
		{
			GameObject obj = _obj as GameObject;
			// Removed at once, whereas Unity destroys at the end of the frame.
			if (obj != null) { GameObject.s_Live.Remove(obj); }
			Component component = _obj as Component;
			if (component != null) { component.gameObject.m_Components.Remove(component); }
		}

		// LoadLevel of the stand-in destroys no object
		public static void DontDestroyOnLoad(Object _target)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
	}

	public class MonoBehaviour : Component
	{
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> s_Live = new List<GameObject>();
		internal readonly List<Component> m_Components = new List<Component>();

		public bool activeSelf { get; private set; }

		public GameObject(string _name)
		{
			name = _name;
			activeSelf = true;
			s_Live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)m_Components.Find(c => c is T);
		}

		public static GameObject Find(string _name)
		{
			// Inactive objects are found too, unlike Unity's Find.
			return s_Live.Find(o => o.name == _name);
		}

		public void SetActive(bool _value)
		{
			activeSelf = _value;
		}

		// as in Unity, an inactive object gets no message
		public void SendMessage(string _method)
		{
			if (!activeSelf) { return; }
			foreach (Component component in m_Components.ToArray())
			{
				Call(component, _method);
			}
		}

		private static void Call(Component _component, string _method)
		{
			MethodInfo method = _component.GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) { method.Invoke(_component, null); }
		}
	}

	public static class Debug
	{
		public static void Log(object _message)
		{
			Console.WriteLine(_message);
		}
	}

	public static class Application
	{
		// the app's own writable folder, as Unity gives one on a desktop
		public static string persistentDataPath
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d"); }
		}

		public static string loadedLevelName { get; private set; } = string.Empty;

		public static void LoadLevel(string _name)
		{
			Debug.Log("LoadLevel : " + _name);
			// The name changes at once, whereas Unity switches levels at the end of the frame.
			loadedLevelName = _name;
		}
	}

	public static class Time
	{
		// the host's frames are 1/60 s apart
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public enum TextureFormat
	{
		RGBA32,
	}

	public class Texture2D : Texture
	{
		public Texture2D(int _width, int _height, TextureFormat _format, bool _mipmap)
		{
			width = _width;
			height = _height;
		}

		// the size comes from the PNG header (IHDR); no pixel is decoded
		public bool LoadImage(byte[] _data)
		{
			if (_data.Length < 24) { return false; }
			width = (_data[16] << 24) | (_data[17] << 16) | (_data[18] << 8) | _data[19];
			height = (_data[20] << 24) | (_data[21] << 16) | (_data[22] << 8) | _data[23];
			return true;
		}
	}

	public class Material : Object
	{
		internal Material(string _name)
		{
			name = _name;
		}
	}

	public static class Resources
	{
		// a material asset (.mat) in the program's Resources folder
		public static Object Load(string _path)
		{
			string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", _path + ".mat");
			return File.Exists(file) ? new Material(Path.GetFileName(_path)) : null;
		}
	}

	// loads a file:// URL at once
	public class WWW
	{
		private readonly string m_Url;

		public bool isDone { get; private set; }
		public string error { get; private set; }

		public WWW(string _url)
		{
			m_Url = _url;
			if (!File.Exists(new Uri(_url).LocalPath)) { error = "File not found : " + _url; }
			isDone = true;
		}

		public AudioClip GetAudioClip(bool _threeD)
		{
			return error == null ? new AudioClip(Path.GetFileName(m_Url)) : null;
		}
	}

	public class AudioClip : Object
	{
		internal AudioClip(string _name)
		{
			name = _name;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type _type)
		{
		}
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class SerializeField : Attribute
	{
	}
}
