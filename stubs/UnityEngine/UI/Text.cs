// Stand-in for Unity UI's Text.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		[SerializeField] private string _text = "";

		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
	}
}
