// Stand-in for Unity UI's Image.
namespace UnityEngine.UI
{
	/// <summary>
	/// Image stub; its only type. Its setters below store values as given, which matters for
	/// fillAmount.
	/// </summary>
	public class Image : MonoBehaviour
	{
		[SerializeField] private float _fillAmount = 1f;
		[SerializeField] private Sprite _sprite;

		public float fillAmount
		{
			get { return _fillAmount; }
			// Stores any value, unlike Unity's Image, which clamps fillAmount to 0–1.
			set { _fillAmount = value; }
		}

		public Sprite sprite
		{
			get { return _sprite; }
			set { _sprite = value; }
		}
	}
}
