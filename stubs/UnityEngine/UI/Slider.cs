// Stand-in for Unity UI's Slider (no min/max clamping: the callers set sizes and angles).
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		[SerializeField] private float _value;

		public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

		public float value
		{
			get { return _value; }
			set
			{
				if (_value == value)
				{
					return;
				}

				_value = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}
