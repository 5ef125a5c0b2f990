/*
 * Drives CMovieManager the way game scripts would, with a MobileMovieTexture and a UITexture on
 * fresh objects, running frames by hand through Host.Frames. It checks the start delay, the sound
 * that starts with the movie, the deletion of the decrypted movie copy on Clear, and playback by
 * direct path.
 */
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class CMovieManagerTest
{
	[Fact]
	public void MovieByKey_StartsAfterDelayWithSound_ThenClear()
	{
		MMT.MobileMovieTexture movie = new GameObject("Movie").AddComponent<MMT.MobileMovieTexture>();
		UITexture screen = new GameObject("Screen").AddComponent<UITexture>();
		// Playing before Init and Load starts nothing, and IsFinished reports true.
		CMovieManager.PLay("test", screen);
		Assert.True(CMovieManager.IsFinished());

		byte[] ogg = Encoding.ASCII.GetBytes("OggS movie");
		CFileManager.Save("movietexture/test/movie.ogg", ogg);
		CFileManager.Save("movietexture/test/sound.mp3", Encoding.ASCII.GetBytes("ID3 sound"));
		CMovieManager.Init(movie);
		// An empty path with a key loads movietexture/<key>/movie.ogg and sound.mp3.
		CMovieManager.Load(string.Empty, "test");
		Assert.True(CMovieManager.LoadCheck());
		CMovieManager.PLay("test", screen);
		// The movie plays from a copy whose bytes equal the saved movie, and the screen draws the
		// movie's material.
		Assert.Equal(ogg, File.ReadAllBytes(movie.Path));
		Assert.Same(movie.MovieMaterial, screen.material);

		GameObject manager = GameObject.Find("MovieManagerObject");
		AudioSource sound = GameObject.Find("SoundManagerObject").GetComponent<AudioSource>();
		// For 10 manager frames the movie stays paused and hidden and the sound stays silent; the
		// 11th frame starts both.
		Host.Frames(10, manager, movie.gameObject);
		Assert.True(movie.pause);
		Assert.False(movie.gameObject.activeSelf);
		Assert.False(sound.isPlaying);
		Host.Frames(1, manager);
		Assert.False(movie.pause);
		Assert.True(movie.gameObject.activeSelf);
		Assert.True(movie.isPlaying);
		Assert.True(sound.isPlaying);
		Assert.False(CMovieManager.IsFinished());
		// The movie's own next Update ends it, which IsFinished then reports.
		Host.Frames(1, movie.gameObject);
		Assert.True(CMovieManager.IsFinished());

		string copy = movie.Path;
		CMovieManager.Clear();
		Assert.Null(GameObject.Find("SoundManagerObject").GetComponent<AudioSource>());
		// Clear removes the sound source and the movie copy but leaves the saved files.
		Assert.False(File.Exists(copy));
		Assert.True(CFileManager.Exists("movietexture/test/movie.ogg"));
		Assert.True(CFileManager.Exists("movietexture/test/sound.mp3"));

		// Stop, or Clear, within the start delay: the movie stays stopped and the frames go on
		CMovieManager.Init(movie);
		CMovieManager.PLay("test", screen);
		// After Stop, or Clear, during the delay, frames past the delay start nothing and throw
		// nothing.
		CMovieManager.Stop();
		Host.Frames(11, manager);
		Assert.True(movie.pause);
		Assert.False(movie.gameObject.activeSelf);
		CMovieManager.PLay("test", screen);
		CMovieManager.Clear();
		Host.Frames(11, manager);
	}

	[Fact]
	public void MovieByPath_PlaysAtOnceWithSound_StopStopsBoth()
	{
		MMT.MobileMovieTexture movie = new GameObject("Movie").AddComponent<MMT.MobileMovieTexture>();
		UITexture screen = new GameObject("Screen").AddComponent<UITexture>();
		CFileManager.Save("test/moviepath/movie.ogg", Encoding.ASCII.GetBytes("OggS movie"));
		CFileManager.Save("test/moviepath/sound.mp3", Encoding.ASCII.GetBytes("ID3 sound"));
		CMovieManager.Init(movie);
		CMovieManager.Load(CFileManager.GetPath("test/moviepath/sound.mp3"));
		Assert.True(CMovieManager.LoadCheck());
		// Playing by path with true starts the movie and the sound at once, with no delay.
		CMovieManager.Play(CFileManager.GetPath("test/moviepath/movie.ogg"), screen, true);
		AudioSource sound = GameObject.Find("SoundManagerObject").GetComponent<AudioSource>();
		Assert.Equal("Material", screen.material.name);
		Assert.True(movie.isPlaying);
		Assert.True(sound.isPlaying);

		CMovieManager.Stop();
		Assert.False(movie.isPlaying);
		Assert.False(sound.isPlaying);
		Assert.True(CMovieManager.IsFinished());

		// A missing movie file is only logged: nothing plays, and IsFinished is true.
		CMovieManager.Play("test/movie.mp4", screen, true);
		Assert.False(movie.isPlaying);
		Assert.True(CMovieManager.IsFinished());
		CMovieManager.Clear();
	}
}
