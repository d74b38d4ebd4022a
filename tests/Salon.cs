using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>Loads the example's scene as the start does, from an empty world, and drives it with the start's commands.</summary>
static class Salon
{
	public static StringWriter Log;

	public static void Load()
	{
		HairCache.colorCache.Clear();
		HairCache.grayCache.Clear();
		System.Console.SetOut(Log = new StringWriter());
		Scene.Start();
		Run("frames 1");
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	public static GameObject Get(string name) { return Program.Find(name); }
	public static T Get<T>(string name) { return Get(name).GetComponent<T>(); }

	/// <summary>The object's screen point, as "X Y".</summary>
	public static string At(string name)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(Get(name).transform.position);
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
	}

	/// <summary>Presses on the first object, moves over the others in turn, releases.</summary>
	public static void Drag(string first, params string[] over)
	{
		Run("down " + At(first));
		foreach (string name in over)
			Run("move " + At(name));
		Run("up");
	}

	public static void Stage(int index)
	{
		while (Get<GameController>("GameController").CurStateIndex < index)
			Run("call GameController NextState");
	}

	public static int Count(string text)
	{
		string log = Log.ToString();
		int n = 0;
		for (int i = log.IndexOf(text); i >= 0; i = log.IndexOf(text, i + 1))
			n++;
		return n;
	}
}
