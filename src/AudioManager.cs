/*
 * Plays background music and sound effects through two serialized AudioSources, plus one-off point
 * sounds drawn from a pool. IsOpen gates only the three play methods; StopBGM and ContinueBGM
 * ignore it. PlayBGM stores its request in the shared _currentAudioData. It then either fades the
 * current music out first or calls DoFadeOutComplete at once. DoFadeOutComplete starts the stored
 * clip looping and sets or fades in its volume.
 */
using DG.Tweening;
using UnityEngine;

public class AudioManager : MonoSingleton<AudioManager>
{
	public bool IsOpen = true;

	/// <summary>
	///  漸出時間
	/// </summary>
	[SerializeField]
	private float _fadeOutDuration = 2;

	/// <summary>
	///  漸入時間
	/// </summary>
	[SerializeField]
	private float _fadeInDuration = 2;

	[SerializeField]
	private AudioSource _bgmSource;

	[SerializeField]
	private AudioSource _soundSource;

	private AudioData _currentAudioData;

	private const string PointSourceID = "PointSource";

	protected override void HandleAwake()
	{
		// Must exist before PlayBGM runs, since PlayBGM writes into it and DoFadeOutComplete reads
		// it back.
		_currentAudioData = new AudioData();
	}
	public void StopBGM()
	{
		_bgmSource.Stop();
	}

	public void ContinueBGM()
	{
		_bgmSource.Play();
	}

	public void PlayPointSound(AudioClip clip, float time)
	{
		if (IsOpen)
		{
			// The pooled object must carry an AudioSource; time goes to the pool unchanged.
			var pool = PoolManager.Instance.CreateObject(PointSourceID, time);
			AudioSource pointSource = pool.GetComponent<AudioSource>();
			pointSource.clip = clip;
			pointSource.Play();
		}
	}

	public void PlaySoundEffect(AudioClip clip)
	{
		if (IsOpen)
		{
			if (clip != null)
			{
				_soundSource.clip = clip;
				_soundSource.Play();
			}
			else
			{
				Debug.LogWarning("clip are null");
			}
		}
	}

	public void PlayBGM(AudioClip clip, float volume, bool useFadeOut = false, bool useFadeIn = false)
	{
		if (IsOpen == false)
		{
			return;
		}

		// Returns early only when the same clip is already playing, so re-requesting the current
		// track never restarts it.
		if (_bgmSource.isPlaying && clip.Equals(_bgmSource.clip))
		{
			return;
		}

		_currentAudioData.Volume = volume;
		_currentAudioData.TargetClip = clip;
		_currentAudioData.NeedFadeIn = useFadeIn;

		if (useFadeOut && _bgmSource.isPlaying)
		{
			// The completion callback reads _currentAudioData when it fires, so a later PlayBGM
			// call during the fade changes what gets played.
			_bgmSource.DOFade(0, _fadeOutDuration).OnComplete(DoFadeOutComplete);
		}
		else
		{
			DoFadeOutComplete();
		}
	}

	private void DoFadeOutComplete()
	{
		_bgmSource.Stop();

		_bgmSource.clip = _currentAudioData.TargetClip;
		// Starting at zero lets the fade-in rise from silence; without a fade, it is overwritten
		// with the target volume.
		_bgmSource.volume = 0;
		_bgmSource.loop = true;
		_bgmSource.Play();

		// A fade-in duration of zero or less skips tweening and applies the volume directly.
		if (_currentAudioData.NeedFadeIn && _fadeInDuration > float.Epsilon)
		{
			_bgmSource.DOFade(_currentAudioData.Volume, _fadeInDuration);
		}
		else
		{
			_bgmSource.volume = _currentAudioData.Volume;
		}
	}
}
