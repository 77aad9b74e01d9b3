// Stand-in for UnityEngine's CanvasGroup.
namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		[SerializeField] private float _alpha = 1f;

		public float alpha
		{
			get { return _alpha; }
			set { _alpha = value; }
		}
	}
}
