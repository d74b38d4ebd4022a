/*
 * Depth-first search that returns the first transform whose name matches, checking the target
 * itself first, or null if none does.
 */
using UnityEngine;

public static class Extensions
{
	// Recursively search child gameobject by name
	public static Transform Search(this Transform target, string name)
	{
		if (target.name == name) return target;
		
		for (int i = 0; i < target.childCount; ++i)
		{
			Transform found = Search( target.GetChild(i), name );
			if (found != null) return found;
		}
		
		return null;
	}
}
