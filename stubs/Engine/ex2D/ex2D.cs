// Stand-in for the ex2D sprite plug-in: sprites, bitmap-font labels, borders, frame animations and
// screen positions. Nothing is drawn; each keeps the state the game sets so it can be shown.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class exPlane : MonoBehaviour { }

public class exSprite : exPlane
{
	public Color color = Color.white;
	public bool flipped;

	public void HFlip() { flipped = !flipped; }
}

public class exSpriteFont : exPlane
{
	public string text = "";
	public Color topColor = Color.white;
	public Color botColor = Color.white;
}

public class exSpriteBorder : exPlane
{
	public Color color = Color.white;
	public float width = 100f;
	public float height = 100f;

	public Rect boundingRect { get { return new Rect(-width / 2f, -height / 2f, width, height); } }
}

public class exSpriteAnimation : exPlane
{
	public string clip = "";
	public int frame;

	public void Play(string clipName) { clip = clipName; frame = 0; }

	public void SetFrame(string clipName, int frameIndex) { clip = clipName; frame = frameIndex; }
}

public class exScreenPosition : exPlane
{
	public float x;
	public float y;
}
