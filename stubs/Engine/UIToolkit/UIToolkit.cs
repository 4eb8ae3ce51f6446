// Stand-in for the UIToolkit screen-space controls: buttons, toggles and sliders placed in screen
// pixels from the top left, with blank 90x90 px placeholder art times scale. A tap inside a visible
// control raises its events; setting selected or value from code raises nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UISliderLayout { Vertical, Horizontal }

public class UIEdgeOffsets
{
	public int top, left, bottom, right;

	public UIEdgeOffsets(int offset) : this(offset, offset, offset, offset) { }

	public UIEdgeOffsets(int top, int left, int bottom, int right)
	{
		this.top = top; this.left = left; this.bottom = bottom; this.right = right;
	}
}

public abstract class UITouchableControl
{
	public const float ArtSize = 90f;
	internal static readonly List<UITouchableControl> controls = new List<UITouchableControl>();

	public readonly int x, y;
	public Vector3 scale = Vector3.one;
	public bool hidden;
	public bool autoRefreshPositionOnScaling = true;
	public UIEdgeOffsets highlightedTouchOffsets;
	protected readonly string normalSprite;

	protected UITouchableControl(string normalSprite, int x, int y)
	{
		this.normalSprite = normalSprite;
		this.x = x;
		this.y = y;
		controls.Add(this);
	}

	public float width { get { return ArtSize * scale.x; } }
	public float height { get { return ArtSize * scale.y; } }
	public virtual string sprite { get { return normalSprite; } }

	internal bool Contains(float px, float pyFromTop)
	{
		return px >= x && px <= x + width && pyFromTop >= y && pyFromTop <= y + height;
	}

	internal abstract void Tapped(float px, float pyFromTop);
}

public class UIButton : UITouchableControl
{
	public event Action<UIButton> onTouchDown;
	public event Action<UIButton> onTouchUpInside;

	UIButton(string normal, int x, int y) : base(normal, x, y) { }

	public static UIButton create(string normalSprite, string highlightedSprite, int x, int y)
	{
		return new UIButton(normalSprite, x, y);
	}

	internal override void Tapped(float px, float pyFromTop)
	{
		onTouchDown?.Invoke(this);
		onTouchUpInside?.Invoke(this);
	}
}

public class UIToggleButton : UITouchableControl
{
	readonly string selectedSprite;
	public bool selected;
	public event Action<UIToggleButton, bool> onToggle;

	UIToggleButton(string normal, string selectedSprite, int x, int y) : base(normal, x, y) { this.selectedSprite = selectedSprite; }

	public static UIToggleButton create(string normalSprite, string selectedSprite, string highlightedSprite, int x, int y)
	{
		return new UIToggleButton(normalSprite, selectedSprite, x, y);
	}

	public override string sprite { get { return selected ? selectedSprite : normalSprite; } }

	internal override void Tapped(float px, float pyFromTop)
	{
		selected = !selected;
		onToggle?.Invoke(this, selected);
	}
}

public class UISlider : UITouchableControl
{
	readonly UISliderLayout layout;
	public float value;
	public event Action<UISlider, float> onChange;

	UISlider(string track, int x, int y, UISliderLayout layout) : base(track, x, y) { this.layout = layout; }

	public static UISlider create(string knobSprite, string trackSprite, int x, int y, UISliderLayout layout, int depth, bool knobInFront)
	{
		return new UISlider(trackSprite, x, y, layout);
	}

	internal override void Tapped(float px, float pyFromTop)
	{
		value = layout == UISliderLayout.Horizontal ? (px - x) / width : 1f - (pyFromTop - y) / height;
		onChange?.Invoke(this, value);
	}
}
