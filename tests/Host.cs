using System;
using System.IO;
using UnityEngine;
using Xunit;

// the folder switch, the popup flag and the managers are static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: the scene's objects, the frames and the log.
/// </summary>
static class Host
{
	public static GameObject SceneManagerObject()
	{
		// Reused because created objects are never cleared between tests.
		GameObject obj = GameObject.Find("SceneManagerObject");
		if (obj == null)
		{
			obj = new GameObject("SceneManagerObject");
			obj.AddComponent<CSceneManager>();
		}
		return obj;
	}

	public static void Frames(int _count, params GameObject[] _objects)
	{
		for (int i = 0; i < _count; i++)
		{
			// Objects get Update in the order given, once per frame.
			foreach (GameObject obj in _objects) { obj.SendMessage("Update"); }
		}
	}

	public static string Log(Action _action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { _action(); }
		finally { Console.SetOut(console); }
		return log.ToString();
	}
}
