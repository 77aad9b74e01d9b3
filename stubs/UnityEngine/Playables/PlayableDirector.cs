// Stand-in for UnityEngine.Playables' PlayableDirector: once played, time runs to the asset's duration and holds there.
using System;

namespace UnityEngine.Playables
{
	public class PlayableDirector : Behaviour
	{
		[SerializeField] private PlayableAsset _playableAsset;
		private double _time;
		private bool _playing;

		public double time
		{
			get { return _time; }
			set { _time = value; }
		}

		public double duration
		{
			get { return _playableAsset == null ? 0d : _playableAsset.duration; }
		}

		public PlayableAsset playableAsset
		{
			get { return _playableAsset; }
			set { _playableAsset = value; }
		}

		public void Play()
		{
			_playing = true;
		}

		private void Update()
		{
			if (_playing)
			{
				_time = Math.Min(_time + Time.deltaTime, duration);
			}
		}
	}
}
