using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each hair sprite's unpainted pixels by sprite name, kept for the whole run so a replay starts
/// from them.
/// </summary>
public static class HairCache {
	public static Dictionary<string, Color[]> colorCache = new Dictionary<string, Color[]> ();
	public static Dictionary<string, Color[]> grayCache = new Dictionary<string, Color[]> ();
}
