/*
 * Shows the Chinese or English object to match the app language. It applies the current language
 * on every enable and follows changes while enabled, so a language other than these two hides both
 * objects.
 */
using Garlalor.Utils;
using UnityEngine;

public class LocalizationObject : MonoBehaviour
{
	[SerializeField]
	private GameObject ChineseObj;

	[SerializeField]
	private GameObject EnglishObj;

	private void OnEnable()
	{
		Singleton<App>.Instance.Model.OnLanguageChange += LanguageChange;
		LanguageChange(Singleton<App>.Instance.Model.Language);
	}

	private void OnDisable()
	{
		Singleton<App>.Instance.Model.OnLanguageChange -= LanguageChange;
	}

	private void LanguageChange(LanguageType languageType)
	{
		ChineseObj.SetActive(languageType == LanguageType.Chinese);
		EnglishObj.SetActive(languageType == LanguageType.English);
	}
}
