// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): the widgets keep their
// state, which the example's `look` prints in place of drawing it.
namespace UnityEngine.UI
{
	public enum HorizontalWrapMode
	{
		Wrap,
		Overflow
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
		public int resizeTextMaxSize;
		public bool resizeTextForBestFit;
		public HorizontalWrapMode horizontalOverflow;
	}

	public class Image : MonoBehaviour
	{
		public Sprite overrideSprite;
		public Color color;
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
