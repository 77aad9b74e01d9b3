// Stand-in for UnityEngine.Playables' PlayableAsset: only its length.
namespace UnityEngine.Playables
{
	public class PlayableAsset : Object
	{
		[SerializeField] private double _duration;

		public double duration
		{
			get { return _duration; }
			set { _duration = value; }
		}
	}
}
