// Stand-in for UnityEngine.UI's Text, Image and Slider and UnityEngine.Events' UnityEvent (plain, no rendering).
namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) { calls += call; }
		public void Invoke(T0 arg0) { calls?.Invoke(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public float fillAmount = 1f;
	}

	public class Slider : MonoBehaviour
	{
		public class SliderEvent : Events.UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float current;
		// 0..1; a changed value calls the listeners.
		public float value
		{
			get { return current; }
			set
			{
				value = Mathf.Clamp01(value);
				if (value == current)
					return;
				current = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
