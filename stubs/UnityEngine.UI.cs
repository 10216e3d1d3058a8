// Stand-in for Unity's UI module (UnityEngine.UI), not the module itself: the members the game's
// scripts read and set. CrossFadeAlpha sets the alpha at once; nothing is drawn.
namespace UnityEngine
{
	public class RectTransform : Transform { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public float alpha = 1;
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { this.alpha = alpha; }
	}

	public class Text : Graphic { public string text; }
	public class Image : Graphic { public float fillAmount = 1; }
	public class RawImage : Graphic { }
	public class Button : Behaviour { public bool interactable = true; }
}
