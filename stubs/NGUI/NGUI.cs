// Stand-in for the NGUI kit: widgets and tweens (plain, no rendering; a tween jumps to its end value).
using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
	public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text;
	public Color effectColor = Color.black;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public float fillAmount = 1f;
}

public class UISprite : UIWidget { }

public abstract class UITweener : MonoBehaviour
{
	// The direction last played (Toggle until played).
	public Direction direction { get; private set; }
	public void PlayForward() { direction = Direction.Forward; Apply(true); }
	public void PlayReverse() { direction = Direction.Reverse; Apply(false); }
	public void ResetToBeginning() { Apply(direction == Direction.Reverse); }
	protected abstract void Apply(bool atTo);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(bool atTo) { transform.localPosition = atTo ? to : from; }
}

public class TweenRotation : UITweener
{
	// Nothing sets from and to, so both ends are no turn.
	protected override void Apply(bool atTo) { transform.localRotation = Quaternion.identity; }
}

public class TweenAlpha : UITweener
{
	public float from, to;
	protected override void Apply(bool atTo) { GetComponent<UIWidget>().alpha = atTo ? to : from; }
}

public class TweenColor : UITweener
{
	// Nothing sets from and to, so both ends are clear.
	protected override void Apply(bool atTo) { GetComponent<UIWidget>().color = Color.clear; }
}

public class TweenTransform : UITweener
{
	public Transform from, to;
	protected override void Apply(bool atTo)
	{
		Transform t = atTo ? to : from;
		transform.position = t.position;
		transform.rotation = t.rotation;
	}
}

public static class RealTime
{
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
