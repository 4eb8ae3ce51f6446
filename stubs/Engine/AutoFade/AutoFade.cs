// Stand-in for the AutoFade screen-fade helper: no fade is drawn; the scene loads once the fade-out
// time has passed, and calls made while a load is pending are ignored.
using UnityEngine;

public static class AutoFade
{
	static string pendingLevel;
	static float loadAt;

	public static void LoadLevel(string levelName, float fadeOutTime, float fadeInTime, Color color)
	{
		if (pendingLevel != null) return;
		pendingLevel = levelName;
		loadAt = Time.realtime + fadeOutTime;
	}

	internal static void Tick()
	{
		if (pendingLevel == null || Time.realtime < loadAt) return;
		Application.LoadLevel(pendingLevel);
		pendingLevel = null;
	}

	internal static void Reset() { pendingLevel = null; }
}
