// Stand-in for UnityEngine's AudioSource (silent: it keeps what it would play).
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		[SerializeField] private AudioClip _clip;
		[SerializeField] private float _volume = 1f;
		[SerializeField] private bool _loop;
		private bool _isPlaying;

		public AudioClip clip
		{
			get { return _clip; }
			set { _clip = value; }
		}

		public float volume
		{
			get { return _volume; }
			set { _volume = value; }
		}

		public bool loop
		{
			get { return _loop; }
			set { _loop = value; }
		}

		public bool isPlaying
		{
			get { return _isPlaying; }
		}

		public void Play()
		{
			// True until Stop here; in Unity a non-looping clip stops at its end.
			_isPlaying = true;
		}

		public void Stop()
		{
			_isPlaying = false;
		}
	}
}
