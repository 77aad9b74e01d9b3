/*
 * Starts the scene's background music on Start, using one flag for both fade in and fade out, and
 * stops it when the component is disabled.
 */
using Garlalor.Utils;
using UnityEngine;

public class AudioData
{
	public AudioClip TargetClip;

	public bool NeedFadeIn;

	public float Volume;
}
public class SceneAudio : MonoBehaviour
{
	[SerializeField]
	private bool _useFadeInOut;

	[SerializeField]
	private AudioClip _clip;

	[SerializeField]
	private float _volume = 1f;

	private void Start()
	{
		MonoSingleton<AudioManager>.Instance.PlayBGM(_clip, _volume, _useFadeInOut, _useFadeInOut);
	}

	private void OnDisable()
	{
		// The stop is skipped while the audio manager is quitting or before the basic scene has
		// loaded.
		if (Singleton<App>.Instance.SceneManager.BasicSceneLoaded && !MonoSingleton<AudioManager>.IsQuiting)
		{
			MonoSingleton<AudioManager>.Instance.StopBGM();
		}
	}
}
