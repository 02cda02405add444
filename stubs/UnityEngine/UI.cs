// Stand-in for Unity's UI package (UnityEngine.UI): Text, Image and Button keep their values; nothing is
// drawn. Image.fillAmount is clamped to 0..1 as in Unity, which the game's code relies on.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = string.Empty;
		public Color color { get; set; } = Color.white;
	}

	public class Image : MonoBehaviour
	{
		float fill = 1f;

		public Sprite sprite { get; set; }
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }

		/// <summary>Nothing to size without a renderer.</summary>
		public void SetNativeSize()
		{
		}
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
	}
}
