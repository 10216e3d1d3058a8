// Stand-ins for the outside packages the game uses (SWS spline movement, NGUI-style tweens,
// ContinuousLine and AutoFade), not the packages themselves: plain versions of the called members.
using UnityEngine;

namespace SWS
{
	/// <summary>Moves an object along a path while enabled; the path itself is not kept here.</summary>
	public class splineMove : MonoBehaviour { }
}

/// <summary>
/// Plays while enabled, on unscaled time, from `from` to `to` over `duration` (PlayForward) or back
/// (PlayReverse), then disables itself and sends callWhenFinished to eventReceiver, where set.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	int direction = 1;

	public void PlayForward() { direction = 1; enabled = true; }
	public void PlayReverse() { direction = -1; enabled = true; }

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
		Sample(factor);
		if (factor != (direction > 0 ? 1 : 0)) return;
		enabled = false;
		if (eventReceiver != null) eventReceiver.SendMessage(callWhenFinished);
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener
{
	public Vector3 from, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public static class AutoFade
{
	public static void LoadLevel(int level, float fadeOutTime, float fadeInTime, Color color) { Application.LoadLevel(level); }
}

namespace ContinuousLine
{
	/// <summary>A line through points given in pixels, drawn with GL.</summary>
	public class Line
	{
		System.Collections.Generic.List<Vector2> points = new System.Collections.Generic.List<Vector2>();
		Color color;
		int size;

		public Line(Color color, int size, Vector2 start) { this.color = color; this.size = size; points.Add(start); }
		public void AddPoint(Vector2 point) { points.Add(point); }
		public void ClearPoints() { points.Clear(); }

		public static void AssignLineMaterial(ref Material material)
		{
			if (material == null) material = new Material("Lines/Colored Blended");
		}

		public void Draw()
		{
			GL.Begin(GL.LINES);
			GL.Color(color);
			foreach (Vector2 p in points) GL.Vertex3(p.x, p.y, 0);
			GL.End();
		}
	}
}
