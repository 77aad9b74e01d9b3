// Stand-in for UnityEngine's SpriteRenderer (nothing is drawn; the values are kept).
namespace UnityEngine
{
	/// <summary>
	/// This derives from Component, not from Renderer as in Unity, so code that takes a Renderer
	/// won't accept it.
	/// </summary>
	public class SpriteRenderer : Component
	{
		[SerializeField] private bool _enabled = true;
		[SerializeField] private Color _color = Color.white;
		[SerializeField] private Vector2 _size = new Vector2(1f, 1f);
		[SerializeField] private SpriteDrawMode _drawMode;
		[SerializeField] private Sprite _sprite;

		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		public Color color
		{
			get { return _color; }
			set { _color = value; }
		}

		public Vector2 size
		{
			get { return _size; }
			set { _size = value; }
		}

		public SpriteDrawMode drawMode
		{
			get { return _drawMode; }
			set { _drawMode = value; }
		}

		public Sprite sprite
		{
			get { return _sprite; }
			set { _sprite = value; }
		}
	}
}
