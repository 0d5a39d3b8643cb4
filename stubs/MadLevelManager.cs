// Stand-in for the level-manager asset: the level configuration that the host sets, and levels
// marked completed in PlayerPrefs.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type { Level }

		// The levels in order, each with its type.
		public static List<(string name, Type type)> configuration = new List<(string name, Type type)>();

		public static bool HasNext(Type type)
		{
			int current = configuration.FindIndex(l => l.name == Application.loadedLevelName);
			return configuration.Skip(current + 1).Any(l => l.type == type);
		}
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed)
		{
			PlayerPrefs.SetInt(levelName + " completed", completed ? 1 : 0);
		}
	}
}
