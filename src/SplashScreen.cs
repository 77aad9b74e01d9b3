/*
 * Plays a timed splash sequence, then loads the next scene by name.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
	[SerializeField]
	private string _nextSceneName;

	[SerializeField]
	private Animator _lei31Animator;

	[SerializeField]
	private Animator _x7Animator;

	[SerializeField]
	private SpriteRenderer _frontground;

	void Start()
	{
		// Forces full opacity while keeping the colour, so the first fade starts from opaque.
		_frontground.color = new Color(_frontground.color.r, _frontground.color.g, _frontground.color.b, 1);
		StartCoroutine(AnimFlow());
	}

	/// <summary>
	/// Timeline: the fade-out runs 0–3s, the animators trigger at 2s, the fade back to opaque runs
	/// 4–6s, and the scene loads at 6s.
	/// </summary>
	IEnumerator AnimFlow()
	{
		_frontground.DOFade(0, 3);

		yield return Yielders.Get(2);
		_lei31Animator.SetTrigger("TriggerAction");

		_x7Animator.SetTrigger("TriggerAction");

		yield return Yielders.Get(2);

		_frontground.DOFade(1, 2);

		yield return Yielders.Get(2);
		UnityEngine.SceneManagement.SceneManager.LoadScene(_nextSceneName);
	}
}
