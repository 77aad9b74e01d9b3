// Stand-in for Unity UI's Button; the host clicks it by invoking onClick.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		[SerializeField] private bool _interactable = true;

		public UnityEvent onClick { get; } = new UnityEvent();

		public bool interactable
		{
			get { return _interactable; }
			set { _interactable = value; }
		}
	}
}
