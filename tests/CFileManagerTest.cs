/*
 * Tests CFileManager through its public calls and the real files it writes under the app data
 * folder. Most tests save under a logical name, then compare what GetPath resolves to or what the
 * load calls return; one test switches the static folder layout and must restore it. Tests run one
 * at a time because of that shared state.
 */
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class CFileManagerTest
{
	[Fact]
	public void SaveThenLoad_EncryptedUnderHashedPath()
	{
		CFileManager.Save("test/save/text.txt", "テキスト");
		// The stored bytes differ from the UTF-8 text, which shows that the default Save
		// transforms the content; LoadString reverses it.
		Assert.NotEqual(Encoding.UTF8.GetBytes("テキスト"), File.ReadAllBytes(CFileManager.GetPath("test/save/text.txt")));
		Assert.Equal("テキスト", CFileManager.LoadString("test/save/text.txt"));
		Assert.Equal("テキスト".ToCharArray(), CFileManager.LoadCharArrary("test/save/text.txt"));

		byte[] bytes = { 0, 1, 2, 255 };
		CFileManager.Save("test/save/bytes.bin", bytes);
		Assert.Equal(bytes, CFileManager.Load("test/save/bytes.bin"));
		Assert.Equal(bytes, CFileManager.LoadBytes("test/save/bytes.bin"));

		Hashtable table = new Hashtable { { "name", "a" }, { "status", new Hashtable { { "level", 3 } } }, { "items", new ArrayList { "x", "y" } } };
		CFileManager.Save("test/save/table.json", table);
		Hashtable loaded = CFileManager.LoadJson("test/save/table.json");
		Assert.Equal("a", loaded["name"]);
		// Nested objects load as Hashtable, and JSON integers come back as long, hence 3L.
		Assert.Equal(3L, ((Hashtable)loaded["status"])["level"]);
		Assert.Equal(new ArrayList { "x", "y" }, loaded["items"]);
	}

	[Fact]
	public void SaveWithoutCrypt_StoredPlain()
	{
		// With crypt off, the file holds the plain text, and the load must pass the same flag to
		// read it back.
		CFileManager.Save("test/plain.txt", "plain", CFileManager.TYPE_PATH.TYPE_OTHER, false);
		Assert.Equal("plain", File.ReadAllText(CFileManager.GetPath("test/plain.txt")));
		Assert.Equal("plain", CFileManager.LoadString("test/plain.txt", CFileManager.TYPE_PATH.TYPE_OTHER, false));
	}

	[Fact]
	public void LoadJsonSelecter_ObjectNamesFromObjectData()
	{
		// The same name is saved through both stores with different contents; the selecter returns
		// the object-store copy for this name and the other store's copy for test/stage.json.
		CFileManager.SaveObject("player.name.json", "{\"from\":\"object\"}");
		CFileManager.Save("player.name.json", "{\"from\":\"other\"}");
		CFileManager.Save("test/stage.json", "{\"from\":\"other\"}");
		Assert.Equal("{\"from\":\"object\"}", CFileManager.LoadObject("player.name.json"));
		Assert.Equal("object", CFileManager.LoadJsonSelecter("player.name.json")["from"]);
		Assert.Equal("other", CFileManager.LoadJsonSelecter("test/stage.json")["from"]);
	}

	[Fact]
	public void LoadTexture_SizeOfSavedPng()
	{
		// Texture2D.LoadImage reads width and height as big-endian ints at offsets 16 and 20, so
		// these bytes give 3 by 2.
		byte[] png = { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 3, 0, 0, 0, 2, 8, 6, 0, 0, 0 };
		CFileManager.Save("test/image.png", png);
		Texture2D texture = CFileManager.LoadTexture2D("test/image.png");
		Assert.Equal(3, texture.width);
		Assert.Equal(2, texture.height);
		Assert.Equal(3, CFileManager.LoadTexture("test/image.png").width);
	}

	[Fact]
	public void Exists_SavedNameOnly_MissingOneLogged()
	{
		CFileManager.Save("test/exists.txt", "a");
		Assert.True(CFileManager.Exists("test/exists.txt"));
		// Host.Log captures the console; with its second argument true, a missing file is logged
		// with its name.
		string log = Host.Log(() => Assert.False(CFileManager.Exists("test/absent.txt", true)));
		Assert.Contains("test/absent.txt", log);
	}

	[Fact]
	public void Delete_FileAndFolder()
	{
		CFileManager.Save("test/delete/file.txt", "a");
		CFileManager.Save("test/delete/folder/sub/file.txt", "a");
		Assert.True(CFileManager.Delete("test/delete/file.txt"));
		Assert.False(CFileManager.Exists("test/delete/file.txt"));
		CFileManager.DeleteFolder("test/delete/folder");
		Assert.False(CFileManager.CheckDirectory("test/delete/folder"));

		CFileManager.Save("test/delete/exe.txt", "a");
		// DeleteExe and DeleteFolderExe take real paths from GetPath, while Delete and
		// DeleteFolder take logical names.
		CFileManager.DeleteExe(CFileManager.GetPath("test/delete/exe.txt"));
		Assert.False(CFileManager.Exists("test/delete/exe.txt"));
		CFileManager.DeleteFolderExe(Path.GetDirectoryName(CFileManager.GetPath("test/delete/exe.txt")));
		Assert.False(CFileManager.CheckDirectory("test/delete"));
	}

	[Fact]
	public void GetDirectoriesAndFiles_ListSaved()
	{
		CFileManager.Save("test/list/sub/a.txt", "a");
		CFileManager.Save("test/list/b.txt", "b");
		// GetDirectories and GetFiles return real paths under the hashed layout, not logical
		// names.
		Assert.Equal(new[] { Path.GetDirectoryName(CFileManager.GetPath("test/list/sub/a.txt")) }, CFileManager.GetDirectories("test/list"));
		Assert.Equal(new[] { CFileManager.GetPath("test/list/b.txt") }, CFileManager.GetFiles("test/list"));
	}

	[Fact]
	public void CheckDirectory_TrueOnceCreated()
	{
		CFileManager.DeleteFolder("test/created");
		Assert.False(CFileManager.CheckDirectory("test/created"));
		// CreateDirectory is given a hashed file path and creates its folder, which CheckDirectory
		// then finds by logical name.
		CFileManager.CreateDirectory(CFileManager.GetHashPath("test/created/file.txt"));
		Assert.True(CFileManager.CheckDirectory("test/created"));
	}

	[Fact]
	public void OldAndNewDir_FolderAndEnding_PathsAgreeWithSave()
	{
		// The layout switch is static, so finally restores it, or later tests would save into the
		// old layout.
		CFileManager.ChangeOldDirPath();
		try
		{
			CFileManager.Save("test/dir.txt", "old");
			string old_path = CFileManager.GetPath("test/dir.txt");
			Assert.StartsWith(CFileManager.GetPath(CFileManager.TYPE_PATH.TYPE_OTHER) + "/data/", old_path);
			Assert.EndsWith(".gsp", old_path);
			Assert.True(File.Exists(old_path));
		}
		finally
		{
			CFileManager.ChangeNewDirPath();
		}

		CFileManager.Save("test/dir.txt", "new");
		string path = CFileManager.GetPath("test/dir.txt");
		// In the new layout, the real path is the TYPE_OTHER root plus "datav2/" plus the hashed
		// path, which keeps the name's extension; the old layout uses "data/" and ".gsp".
		Assert.Equal(CFileManager.GetPath(CFileManager.TYPE_PATH.TYPE_OTHER) + "/datav2/" + CFileManager.GetHashPath("test/dir.txt"), path);
		Assert.EndsWith(".txt", path);
		Assert.True(File.Exists(path));
		Assert.Equal(path, CFileManager.GetPath("test/dir.txt", "datav2"));
		Assert.Equal(path, CFileManager.GetPath("test/dir.txt", CFileManager.TYPE_PATH.TYPE_OTHER));
		Assert.Equal(path, CFileManager.GetPathChararr("datav2/" + CFileManager.GetHashPath("test/dir.txt"), CFileManager.TYPE_PATH.TYPE_OTHER));
	}

	[Fact]
	public void SavePathThenLoadApp()
	{
		CFileManager.Save("test/app.txt", "app");
		// LoadByteApp accepts a logical name; LoadStringApp is given the full path used by
		// SavePath.
		Assert.Equal(Encoding.UTF8.GetBytes("app"), CFileManager.LoadByteApp("test/app.txt"));

		string path = CFileManager.GetPath("test/app.txt") + ".full";
		CFileManager.SavePath(path, Encoding.UTF8.GetBytes("full"));
		Assert.Equal("full", CFileManager.LoadStringApp(path));
	}

	[Fact]
	public void HashPath_SameInEveryRun()
	{
		// string.GetHashCode has no per-process seed on Mono, as on Unity: the next run finds the file
		Assert.Equal("1280972671/-1727396895/-1635050218.ogg", CFileManager.GetHashPath("movietexture/op/movie.ogg"));
	}
}
