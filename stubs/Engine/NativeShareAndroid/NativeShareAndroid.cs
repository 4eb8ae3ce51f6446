// Stand-in for the Android native share sheet plug-in: logs the image path and the text it gets.
using UnityEngine;

public static class NativeShareAndroid
{
	public static void ShareImageAndText(string imagePath, string subject, string text)
	{
		Debug.Log("[share] image " + imagePath + " text " + text);
	}
}
