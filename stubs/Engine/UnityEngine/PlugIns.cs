// Stand-in for the Unity engine: the hooks that let the plug-in stand-ins take part in the frame
// loop (billing answers, fades, taps on controls), scene unloads, resets and the show listing.
using System.Collections.Generic;
using System.Linq;
using Prime31;

namespace UnityEngine
{
	internal static class PlugIns
	{
		internal static void BeforeFrame()
		{
			Engine.Guard(GoogleIAB.Answer);
			AutoFade.Tick();
			if (!Input.GetMouseButtonDown(0)) return;
			float px = Input.mousePosition.x, pyFromTop = Screen.height - Input.mousePosition.y;
			UITouchableControl hit = UITouchableControl.controls.LastOrDefault(c => !c.hidden && c.Contains(px, pyFromTop));
			if (hit != null) Engine.Guard(() => hit.Tapped(px, pyFromTop));
		}

		internal static void SceneUnloaded() { UITouchableControl.controls.Clear(); }

		internal static void Reset()
		{
			UITouchableControl.controls.Clear();
			AutoFade.Reset();
			EtceteraAndroid.Reset();
			EtceteraAndroidManager.Reset();
			GoogleIAB.Reset();
			GoogleIABManager.Reset();
		}

		internal static string Describe(GameObject go)
		{
			string line = "";
			exSpriteFont font = go.GetComponent<exSpriteFont>();
			if (font != null && font.text != "") line += " \"" + font.text.Replace("\n", "\\n").Replace("\r", "") + "\"";
			exSpriteAnimation anim = go.GetComponent<exSpriteAnimation>();
			if (anim != null && anim.clip != "") line += " [" + anim.clip + " #" + anim.frame + "]";
			return line == "" ? null : line;
		}

		internal static IEnumerable<string> Controls()
		{
			foreach (UITouchableControl c in UITouchableControl.controls.Where(c => !c.hidden))
				yield return "  control " + c.sprite + " at (" + c.x + ", " + c.y + ") " + c.width + "x" + c.height;
			if (EtceteraAndroid.openAlert != null)
				yield return "  alert: " + string.Join(" | ", EtceteraAndroid.openAlert.Take(2)) + " [" + string.Join("] [", EtceteraAndroid.openAlert.Skip(2)) + "]";
		}
	}
}
