/*
 * Checks what a failed load does: it returns null, shows a popup with one yes button and locks the
 * view; pressing the button removes the popup, clears the lock and starts a fade back to Title,
 * which CSceneManager completes after the fade time.
 */
using UnityEngine;
using Xunit;

public class MissingDataTest
{
	[Fact]
	public void MissingFile_PopupButtonReturnsToTitleAfterFade()
	{
		GameObject scene = Host.SceneManagerObject();
		// The level is set first so that the switch to Title can be seen.
		Application.LoadLevel("Game");
		// A file is saved first so that its folder exists and only the file is missing.
		CFileManager.Save("test/missing/saved.txt", "a");
		string log = Host.Log(() => Assert.Null(CFileManager.Load("test/missing/never.txt")));
		Assert.Contains("新しいデータがありますので更新します。", log);
		Assert.Contains("[yes]", log);
		Assert.True(CFileManager.IsPopUp());
		Assert.True(CCommonManager.Instance.IsUpdateViewLock());

		// Button 0 removes the popup, clears the flag and the lock, and starts the fade.
		GameObject.Find("Popup").GetComponent<CPopup>().PressButton(0);
		Assert.Null(GameObject.Find("Popup"));
		Assert.False(CFileManager.IsPopUp());
		Assert.False(CCommonManager.Instance.IsUpdateViewLock());

		// the fade is 0.17 s: 10 frames of 1/60 s are not yet enough
		Host.Frames(10, scene);
		Assert.Equal("Game", Application.loadedLevelName);
		Host.Frames(1, scene);
		Assert.Equal("Title", Application.loadedLevelName);
	}

	[Fact]
	public void MissingFolder_PopupOnlyWhenErrorReturn()
	{
		Host.SceneManagerObject();
		// With its third argument false, a load that fails for a missing folder shows no popup;
		// the default arguments show it.
		Assert.Null(CFileManager.Load("test/nofolder/never.txt", true, false));
		Assert.False(CFileManager.IsPopUp());
		Assert.Null(GameObject.Find("Popup"));

		Assert.Null(CFileManager.Load("test/nofolder/never.txt"));
		Assert.True(CFileManager.IsPopUp());
		GameObject.Find("Popup").GetComponent<CPopup>().PressButton(0);
		Assert.False(CFileManager.IsPopUp());
	}
}
