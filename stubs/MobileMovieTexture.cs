// Stand-in for MobileMovieTexture's MMT.MobileMovieTexture (an asset-store package that no registry serves).
// It decodes no Theora: Play opens the file at Path (a missing file is logged and does not play), and while
// it plays unpaused, its Update plays the movie through and raises onFinished.
using System.IO;
using UnityEngine;

namespace MMT
{
	public class MobileMovieTexture : MonoBehaviour
	{
		public delegate void OnFinished(MobileMovieTexture _sender);

		public event OnFinished onFinished;

		public string Path { get; set; }
		public bool pause { get; set; }
		public bool isPlaying { get; private set; }
		public Material MovieMaterial { get; private set; }

		void Awake()
		{
			MovieMaterial = new Material("MovieMaterial");
		}

		public void Play()
		{
			if (!File.Exists(Path))
			{
				Debug.Log("Movie not found : " + Path);
				return;
			}
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		void Update()
		{
			// Ends on the first unpaused frame, unlike a real movie.
			if (isPlaying && !pause)
			{
				isPlaying = false;
				if (onFinished != null) { onFinished(this); }
			}
		}
	}
}
