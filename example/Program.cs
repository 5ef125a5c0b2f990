// The host's part: acting as Unity, it creates what a scene would hold, runs the frames, and calls
// CFileManager and CMovieManager as the game's scripts would. It prints what comes back.
using System;
using System.Collections;
using System.Text;
using UnityEngine;

class Program
{
	static void Main()
	{
		// what the scene holds
		GameObject sceneManager = new GameObject("SceneManagerObject");
		sceneManager.AddComponent<CSceneManager>();
		// The movie object exists before Init, and the host sends it frames alongside the manager.
		MMT.MobileMovieTexture movie = new GameObject("MovieTexture").AddComponent<MMT.MobileMovieTexture>();
		UITexture screen = new GameObject("MovieScreen").AddComponent<UITexture>();

		// saved data: what the last run left, then this run's
		Console.WriteLine("last run saved: " + (CFileManager.LoadString("example/run.txt", false) ?? "(nothing)"));
		// Saved after the print, so the next run reads this run's time rather than its own.
		CFileManager.Save("example/run.txt", DateTime.Now.ToString("s"));
		Hashtable player = new Hashtable { { "name", "player" }, { "items", new ArrayList { "sword", "shield" } } };
		CFileManager.Save("example/player.json", player);
		Console.WriteLine("saved at " + CFileManager.GetPath("example/player.json"));
		Console.WriteLine("LoadJson: " + CJson.getString(CFileManager.LoadJson("example/player.json")));

		// a saved movie by key, played through with its sound
		CFileManager.Save("movietexture/opening/movie.ogg", Encoding.ASCII.GetBytes("OggS opening"));
		CFileManager.Save("movietexture/opening/sound.mp3", Encoding.ASCII.GetBytes("ID3 opening"));
		CMovieManager.Init(movie);
		// An empty path with a key loads the files saved above under movietexture/opening/.
		CMovieManager.Load(string.Empty, "opening");
		Console.WriteLine("LoadCheck: " + CMovieManager.LoadCheck());
		CMovieManager.PLay("opening", screen);
		int frames = 0;
		while (!CMovieManager.IsFinished())
		{
			// The manager object is found by name, since the host holds no other handle to it.
			Frame(sceneManager, GameObject.Find("MovieManagerObject"), movie.gameObject);
			frames++;
		}
		Console.WriteLine("movie finished after " + frames + " frames");
		CMovieManager.Clear();

		// missing data: the popup, its button, and the way back to Title
		Console.WriteLine("Load of missing data: " + (CFileManager.Load("example/missing.txt") == null ? "null" : "data"));
		Console.WriteLine("IsPopUp: " + CFileManager.IsPopUp());
		// Button 0 closes the popup and starts the fade to Title, which takes 11 frames of 1/60 s.
		GameObject.Find("Popup").GetComponent<CPopup>().PressButton(0);
		frames = 0;
		while (Application.loadedLevelName != "Title")
		{
			// Only the scene manager needs frames here, because the fade runs in its Update.
			Frame(sceneManager);
			frames++;
		}
		Console.WriteLine("IsPopUp: " + CFileManager.IsPopUp() + ", scene " + Application.loadedLevelName + " after " + frames + " frames");
	}

	static void Frame(params GameObject[] _objects)
	{
		foreach (GameObject obj in _objects) { obj.SendMessage("Update"); }
	}
}
